using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ACCalculator
{
    /// <summary>
    /// Shows the picture of the circuit; the picture file is chosen in this window
    /// </summary>
    public partial class FormCircuitImage : Form
    {
        private string fileName = String.Empty;

        public event FileNameChangedEvent FileNameChanged;

        public FormCircuitImage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The picture file; setting it shows the picture and raises FileNameChanged if it changed
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set
            {
                string newName = value ?? String.Empty;
                Image old = pictureBox.Image;
                pictureBox.Image = null;
                if (File.Exists(newName))
                {
                    using (Image image = Image.FromFile(newName))
                    {
                        pictureBox.Image = new Bitmap(image);
                    }
                }
                if (old != null)
                {
                    old.Dispose();
                }
                this.Text = "Circuit " + newName;
                if (newName != fileName)
                {
                    fileName = newName;
                    if (FileNameChanged != null)
                    {
                        FileNameChanged(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Lets the user choose the picture file
        /// </summary>
        private void menuItemOpenPicture_Click(object sender, EventArgs e)
        {
            OpenFileDialog od = new OpenFileDialog();
            od.Filter = "Images|*.png;*.bmp;*.jpg;*.jpeg;*.gif|All files|*.*";
            if (od.ShowDialog() == DialogResult.OK)
            {
                FileName = od.FileName;
            }
            od.Dispose();
        }
    }
}

using System.Windows.Forms;

namespace ACCalculator
{
    /// <summary>
    /// Asks for one line of text; ShowDialog returns OK or Cancel
    /// </summary>
    public partial class InputBox : Form
    {
        public InputBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The explanation shown above the input
        /// </summary>
        public string InfoText
        {
            get { return lblInfo.Text; }
            set { lblInfo.Text = value; }
        }

        /// <summary>
        /// What was typed
        /// </summary>
        public string InputString
        {
            get { return editInput.Text.Trim(); }
        }
    }
}

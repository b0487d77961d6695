using System;
using System.Reflection;
using System.Windows.Forms;

namespace ACCalculator
{
    /// <summary>
    /// Shows name, version and description of the program from its assembly attributes
    /// </summary>
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();
            Assembly asm = Assembly.GetExecutingAssembly();
            string product = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(asm,
                typeof(AssemblyProductAttribute))).Product;
            this.Text = "About " + product;
            lblProductName.Text = product;
            lblVersion.Text = "Version " + asm.GetName().Version.ToString();
            textDescription.Text = ((AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(asm,
                typeof(AssemblyDescriptionAttribute))).Description;
        }
    }
}

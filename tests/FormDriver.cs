using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ACCalculator.Tests
{
    /// <summary>
    /// Starts FormMain as Program does and reaches its controls and private members by name
    /// </summary>
    internal sealed class FormDriver : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        public FormDriver()
        {
            Form = new FormMain();
            Form.Show();
            Application.DoEvents();
        }

        public FormMain Form { get; private set; }

        public T Get<T>(string field)
        {
            return (T)typeof(FormMain).GetField(field, Private).GetValue(Form);
        }

        public void Set(string field, object value)
        {
            typeof(FormMain).GetField(field, Private).SetValue(Form, value);
        }

        public object Call(string method, params object[] args)
        {
            try
            {
                return typeof(FormMain).GetMethod(method, Private).Invoke(Form, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// Runs an event handler of the form as a click would
        /// </summary>
        public void Click(string handler)
        {
            Call(handler, Form, EventArgs.Empty);
            Application.DoEvents();
        }

        /// <summary>
        /// Types a formula into the formula box and presses Add
        /// </summary>
        public void Enter(string formula)
        {
            Get<TextBox>("editFormula").Text = formula;
            Click("btnAdd_Click");
        }

        /// <summary>
        /// File > Open without its dialog: reads the file and shows the formulas
        /// </summary>
        public bool Open(string path)
        {
            bool ok = (bool)Call("ReadFromCsvFile", path);
            Call("ShowStoredValues");
            return ok;
        }

        /// <summary>
        /// Path of a file in the test data folder
        /// </summary>
        public static string Data(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);
        }

        public string FormulaText
        {
            get { return Get<RichTextBox>("richTextBoxFormulas").Text; }
        }

        public void Dispose()
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f != Form)
                {
                    f.Hide();
                }
            }
            Form.Dispose();
        }
    }
}

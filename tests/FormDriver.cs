using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
        private readonly Queue<string[]> answers = new Queue<string[]>();
        private readonly Timer dialogTimer = new Timer();
        private readonly List<string> dialogs = new List<string>();
        private Form lastDialog;

        public FormDriver()
        {
            Form = new FormMain();
            Form.Show();
            Application.DoEvents();
            dialogTimer.Interval = 50;
            dialogTimer.Tick += AnswerDialog;
            dialogTimer.Start();
        }

        public FormMain Form { get; private set; }

        /// <summary>
        /// Titles of the dialogs and message boxes answered so far, each followed by
        /// "no button ..." where the answer's button was missing
        /// </summary>
        public List<string> Dialogs
        {
            get { return dialogs; }
        }

        /// <summary>
        /// Answers the next dialog or message box as the user does: types input (if not null)
        /// into its first edit box and presses the button with the given text.
        /// A dialog without an answer, or without that button, is closed.
        /// </summary>
        public void Answer(string input, string button)
        {
            answers.Enqueue(new[] { input, button });
        }

        private void AnswerDialog(object sender, EventArgs e)
        {
            Form dialog = new ArrayList(Application.OpenForms).Cast<Form>()
                .FirstOrDefault(f => f.Modal && f.Visible);
            if (dialog == null || dialog == lastDialog)
            {
                return;
            }
            lastDialog = dialog;
            dialogs.Add(dialog.Text);
            string[] answer = answers.Count > 0 ? answers.Dequeue() : new string[] { null, null };
            if (answer[0] != null)
            {
                Controls(dialog).First(c => c is TextBox
                    || (c is ComboBox && ((ComboBox)c).DropDownStyle != ComboBoxStyle.DropDownList)).Text = answer[0];
            }
            Button button = (Button)Controls(dialog).FirstOrDefault(c => c is Button && c.Text == answer[1]);
            if (button != null)
            {
                button.PerformClick();
            }
            else
            {
                // a dialog with no such button, or one that no answer was given for
                dialogs.Add("no button " + answer[1]);
                dialog.Close();
            }
        }

        private static IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in Controls(c))
                {
                    yield return child;
                }
            }
        }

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
            dialogTimer.Dispose();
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

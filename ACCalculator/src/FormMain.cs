/*
 * Runs an AC phasor calculator. The CParser evaluates named formulas against three shared value
 * lists: the constants (f, w and others), the circuit elements from the grid, and the stored
 * formulas. Formulas are evaluated strictly in list order, both when a file is loaded and in
 * ReCalculate, so a formula sees only values defined above it. The formula view shows exactly one
 * line per stored value, so a caret line number can be used directly as a list index for editing,
 * deleting and moving. The same lists are saved to a sectioned semicolon text file, read back from
 * it, drawn in the phasor chart window and printed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing.Printing;
using ChartLib;
using System.Xml;

using ComplexParser;

namespace ACCalculator
{
    /// <summary>
    /// Startup-From for the vector calculator 
    /// Used for calculation of voltages and currents in AC networks
    /// using complex vector values 
    /// and visually show the results by editing circuitfiles 
    /// or just simple "calculator-formulas"
    /// </summary>
    public partial class FormMain : Form
    {
        /// <summary>
        /// Signal scaling factors, needed for file output
        /// </summary>
        private double[] scalingFactors = { 1.0, 1.0, 1.0, 1.0, 1.0 };  // max 5 Signals

        /// <summary>
        /// Program name and version shown in the title bar
        /// </summary>
        private readonly string versionId = "AC-Calculator 1.27";

        /// <summary>
        /// Evaluates whatever string is assigned to its Formula property. It is built over
        /// constants, circuitElements and storedValues, so names from all three lists can appear in
        /// formulas.
        /// </summary>
        private CParser parser;
        /// <summary>
        /// The first five entries are PI, RadToDeg, DegToRad, f and w, in that order. ShowConstants
        /// reads the first three by index, while f and w are looked up by name and kept at w = 2π·f
        /// by the frequency handlers and by file loading.
        /// </summary>
        private ValueList constants;
        /// <summary>
        /// Row n of dataGridElements shows element n, because ShowElementList always rebuilds the
        /// rows in list order. Cell validation and element deletion use the row index as the list
        /// index.
        /// </summary>
        private ValueList circuitElements;
        /// <summary>
        /// Holds formulas, plain values and comment entries in evaluation order. Line n of
        /// richTextBoxFormulas always shows entry n.
        /// </summary>
        private ValueList storedValues;
        /// <summary>
        /// Phasor diagram expressions. The object holds references to storedValues and
        /// circuitElements, and it is cleared whenever a circuit is loaded, started new or has all
        /// its formulas deleted.
        /// </summary>
        private PhasorDiagramFormulas diagramData;

        /// <summary>
        /// Leading '#' lines of the last opened file. SaveToCsvFile writes them back unchanged at
        /// the top; the field stays null until a file has been opened.
        /// </summary>
        private List<string> commentLines;
        /// <summary>
        /// Written between a formula and its trailing comment on save; NewExpression splits on the
        /// same character when the file is read back.
        /// </summary>
        private const char commentSep = '#';

        /// <summary>
        /// If AutoReclaulation == true then everthing is recalculated 
        /// after every single value change
        /// </summary>
        private bool autoReCalculation;
        /// <summary>
        /// Null while no chart window exists. CreateAndInitChartView sets it and
        /// chartView_FormClosed resets it, so every use checks for null first.
        /// </summary>
        private ChartView chartView;
        /// <summary>
        /// Follows the same life cycle as chartView: created on the first View &gt; Circuit click
        /// and set back to null when that window closes.
        /// </summary>
        private FormCircuitImage circuitPictureView;

        private PrintDocument printDocument;
        /// <summary>
        /// Counts the PrintPage calls of the current job. It is reset to 0 before Print, so the
        /// first page handler sees 1 and a second call prints only the chart.
        /// </summary>
        private int pageNumber;
        /// <summary>
        /// Index into storedValues of the line under the caret, or -1 when no formula line is
        /// selected. SelectionChanged sets it and every rebuild of the formula view resets it.
        /// </summary>
        private int selectedFormulaIndex = -1;
        /// <summary>
        /// Target of File &gt; Save. It is null for a new circuit or after a failed load, which is
        /// exactly when the Save menu item is disabled.
        /// </summary>
        private string fileName;
        /// <summary>
        /// Path of the circuit bitmap, written to the Image section and used for printing. On load
        /// it is taken only when longer than five characters; an empty string means no image.
        /// </summary>
        private string pictureFileName = String.Empty;

        /// <summary>
        /// Initialize all complex values and gui types
        /// </summary>
        public FormMain()
        {
            InitializeComponent();
            // Word wrap is off so that each stored value stays on one visual line; the selection
            // handler turns a line number into a list index, and wrapped lines would shift that
            // mapping.
            richTextBoxFormulas.WordWrap = false;
            richTextBoxFormulas.Font = new Font("Consolas", 9.75F);
            // Pixel tab stops line up the tab-separated columns produced by EComplex.ToString with
            // "\t" as separator.
            richTextBoxFormulas.SelectionTabs = new int[] { 80, 280, 470, 650 };
            // ShowStoredValues and the selection handler itself detach and reattach this
            // subscription around programmatic text changes.
            richTextBoxFormulas.SelectionChanged += new EventHandler(richTextBoxFormulas_SelectionChanged);

            this.Text = versionId + " New circuit, not saved!";
            toolTipFormula.SetToolTip(editFormula, 
                "Formula Examples:\r\n" +
                "Uq = 20 ; Iq = 10 + j10\r\n" +
                "Z1=R1+j*w*L1; Z2=-j/(w*C); Z = Z1|Z2; I1 = Uq / Z1\r\n");
            InitGrids();

            // w is 2π times the default f of 50. editFrequency_Validating, editOmega_Validating
            // and ReadFromCsvFile keep the same relation.
            constants = new ValueList();
            constants.AddElement("PI", 3.141592653589793, 0.0);
            constants.AddElement("RadToDeg", 57.29577951308232, 0.0);
            constants.AddElement("DegToRad", 0.017453292519943295, 0.0);
            constants.AddElement("f", 50.0, 0.0);
            constants.AddElement("w", 314.1592653589793, 0.0);

            circuitElements = new ValueList();
            storedValues = new ValueList();
            // The parser and diagramData need the lists before any formula is evaluated. The lists
            // are still empty here; TestInit fills the elements afterwards.
            parser = new CParser(constants, circuitElements, storedValues);
            parser.DebugMode = false;
            // Receives the same list instances, so later adds, clears and value changes reach the
            // diagram without any re-wiring.
            diagramData = new PhasorDiagramFormulas(storedValues, circuitElements);

            ShowConstants();
            // Loads the sample R-C-L circuit and fills the grid, which also shows f and w.
            TestInit();
        }

        /// <summary>
        /// Initilize column styles etc. for all datagrids used in the app.
        /// </summary>
        private void InitGrids()
        {
            // Column 2 holds the prefixed unit text such as "µF", right-aligned so that it sits
            // next to the value column.
            dataGridElements.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        }

        /// <summary>
        /// In most cases the chart is not visible, but after changes in circuit elements 
        /// can be visible, must create new visual object and initialize it with data.
        /// </summary>
        private void CreateAndInitChartView()
        {
            // Called only when chartView is null; the closed handler puts it back to null so the
            // next View click calls this again.
            chartView = new ChartView();
            chartView.FormClosed += new FormClosedEventHandler(chartView_FormClosed);
            // Passes the live lists rather than copies, so UpdateChart and GetData always read the
            // current values.
            chartView.Phasors = storedValues;
            chartView.DiagramData = diagramData;
        }

        /// <summary>
        /// Predefines a simpla circuit R-L-C
        /// </summary>
        private void TestInit()
        {
            // Values are in base units: 40 Ω, 50E-6 for 50 µF and 40E-3 for 40 mH. The grid shows
            // them with prefixes.
            circuitElements.AddElement("R", new EComplex(40.0, 0.0));
            circuitElements.AddElement("C", new EComplex(50E-6, 0.0));
            circuitElements.AddElement("L", new EComplex(40E-3, 0.0));
            ShowElementList();
        }

        /// <summary>
        /// Shows the current list of circuit elements and values  
        /// </summary>
        private void ShowElementList()
        {
            // f and w are refreshed here because every caller (load, new circuit, add or delete
            // element) may have changed the constants.
            editFrequency.Text = String.Format("{0:f2}", constants["f"].Re);
            editOmega.Text = String.Format("{0:f2}", constants["w"].Re);
            // The grid is rebuilt from scratch, which keeps the row indices equal to the
            // circuitElements indices.
            dataGridElements.Rows.Clear();
            
            int n;
            int p;
            string pre;
            double v;
            string f;
            foreach (EComplex ec in circuitElements)
            {
                n = dataGridElements.Rows.Add();
                dataGridElements[0, n].Value = ec.Name;
                // GetPrefix returns the prefix text and its exponent p, and the shown number is
                // divided by 10^p. For example, if p comes back as -6 for C = 50E-6, the value
                // cell shows 50 and the unit cell shows the prefix followed by ec.Unit.
                pre = Helper.GetPrefix(ec.Abs, out p);
                v = ec.Abs / Math.Pow(10.0, p);

                // A phase within ±0.1° counts as purely real and shows the magnitude alone. Any
                // other value is shown as "magnitude;phase" with the phase in degrees to one
                // decimal, for example "40;20.2".
                if (Math.Abs(ec.PhaseInDeg) < 0.1)
                {
                    f = String.Format("{0:g5}", v);
                }
                else
                {
                    f = String.Format("{0:g5};{1:f1}", v, ec.PhaseInDeg);
                }
                dataGridElements[1, n].Value = f;
                dataGridElements[2, n].Value = pre + ec.Unit;
            }
        }

        /// <summary>
        /// Shows used constants and available functions in the textinfos box
        /// </summary>
        private void ShowConstants()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Predefined Values:");
            // Only PI, RadToDeg and DegToRad are listed; f and w have their own edit boxes.
            for (int n = 0; n < 3; n++)
            {
                sb.AppendLine(String.Format("{0} = {1:f5}", constants.GetElementAt(n).Name, constants.GetElementAt(n).Re));
            }
            sb.AppendLine("Operators: Binary: + - * / |  Unary: -z +z, z~");
            sb.AppendLine("Functions: Real, Re, Imag, Im, Abs, Mag, Angle, Arg");
            sb.AppendLine("  Sqr, Sqrt, Ln, Exp");
            sb.AppendLine("  Sin, Cos, Tan, ASin, ACos, ATan");
            textInfos.Text = sb.ToString();
        }

        /// <summary>
        /// Create new string listings for all defined formulas, update the whole view!
        /// </summary>
        private void ShowStoredValues()
        {
            // The handler is detached so that Clear and AppendText don't run the selection logic
            // against a half-built view.
            richTextBoxFormulas.SelectionChanged -= new EventHandler(richTextBoxFormulas_SelectionChanged);
            richTextBoxFormulas.Clear();
            FormatFlags flags = FormatFlags.Name | FormatFlags.Formula | FormatFlags.EqualSign | FormatFlags.Rectangular
                | FormatFlags.Polar | FormatFlags.Unit | FormatFlags.Comment;
            string line;
            foreach (Complex c in storedValues)
            {
                EComplex ec = (EComplex)c;
                // Comment entries print as "# " plus their text and all others are indented two
                // spaces. Either way each entry produces exactly one line, so line n keeps
                // matching entry n.
                if (ec.IsComment)
                {
                    richTextBoxFormulas.AppendText("# " + ec.Comment + "\r\n");
                    continue;
                }
                line = ec.ToString(flags, "", "\t") + "\r\n";
                richTextBoxFormulas.AppendText("  " + line);
            }

            // A rebuild drops any selection, so the index is reset; otherwise Delete or Move could
            // act on a stale line.
            selectedFormulaIndex = -1;
            statusLabelPosition.Text = "Nothing selected";

            richTextBoxFormulas.SelectionChanged += new EventHandler(richTextBoxFormulas_SelectionChanged);
        }

        /// <summary>
        /// Recalculates all defined stored variables/formulas
        /// When formulas are changed (can be done with file-load)
        /// each formula is parsed once more! 
        /// Values are recalculated and updated in the formula store and the formulas view
        /// All values are recalculated up to the last formula or variable
        /// </summary>
        private void ReCalculate()
        {
            // Order matters here. Each formula sees entries above it that this pass has already
            // recomputed, while entries below it still hold their previous values.
            foreach (Complex c in storedValues)
            {
                // Names starting with '#' mark comment entries, which have no formula.
                if (c.Name[0] == '#')
                {
                    continue; // comment line
                }
                // Constants keep their entered value because there is no formula to evaluate for
                // them.
                if (c.IsConstant)
                {
                    continue; // nothing to do
                }
                string formula = c.Formula;
                // Assigning Formula makes the parser read the text again, so formulas changed by
                // loading or by UpdateFormula are evaluated from their new text.
                parser.Formula = formula; // sets also Formula-Property!

                Complex val = parser.Eval();
                // A failing formula shows one message and keeps its old Re/Im, and the loop goes
                // on. Several bad formulas therefore produce one message box each in the same
                // pass.
                if (parser.HasError)
                {
                    MessageBox.Show(String.Format("Error in expression {0} : {1}",
                            formula, parser.ErrorText));
                }
                else
                {
                    c.Re = val.Re;
                    c.Im = val.Im;
                }
            }
            // The whole view is rebuilt because any line's values may have changed.
            ShowStoredValues();
            
            if (chartView != null)
            {
                chartView.UpdateChart();
            }
        }

        /// <summary>
        /// Parses the passed string and returns the result as new EComplex, 
        /// plus a result code in the result parameter
        /// Possible values are:
        ///  ParserResult.ParseOK, if new formula or new variable
        ///  ParserResult.FormulaReplaced, if already exists
        /// If there are parser errors null is returned and ErrorText describes the error!
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        private EComplex NewExpression(string expression, out ParserResult result)
        {
            // Empty input is rejected before parsing; callers show ErrorText for any result other
            // than ParseOK or FormulaReplaced.
            if (expression.Length < 1)
            {
                parser.ErrorText = "No expression defined, expression string is empty!";
                result = ParserResult.ParseGeneralError;
                return null;
            }
            // A comment line is stored in storedValues right here and returned as the last
            // element, with ParseOK although nothing was parsed.
            if (expression[0] == '#') // is a comment line
            {
                result = ParserResult.ParseOK; // nothing to parse
                storedValues.AddComment(expression);
                return (EComplex)storedValues.GetLastElement();
            }
            string[] split;
            string comment = "";
            // A '#' after the first character splits off a trailing comment, and only the text
            // between the first and second '#' is kept. For example, "Z1 = R + jwL # series"
            // leaves the expression "Z1 = R + jwL " and the comment " series".
            if (expression.IndexOf('#') > 0)  // shrink comment
            {
                split = expression.Split('#');
                expression = split[0];
                comment = split[1];
            }

            // remove all whitespace
            expression = Regex.Replace(expression, @"\s+", "");
            // use j*w*L or j*w*C instead of jwL or jwC in expression string
            expression = Regex.Replace(expression, @"jw([LC])", @"j*w*$1");

            // After whitespace removal and the jw expansion the example reads "Z1=R+j*w*L", which
            // splits into the name "Z1" and "R+j*w*L". Input with more than one '=' passes the
            // checks below and is left to the parser.
            split = expression.Split('=');

            // Input without any '=' has no name part and is rejected.
            if (split.Length < 2)
            {
                parser.ErrorText = "Expression must start with \"name = \"";
                result = ParserResult.ParseGeneralError;
                return null;
            }
            // A bare "Z1=" is rejected here before it reaches the parser.
            if (split.Length == 2 && split[1].Length == 0)
            {
                parser.ErrorText = "Formula on the right side of '=' missed!";
                result = ParserResult.ParseGeneralError;
                return null;
            }

            // new value
            string name = split[0];

            // The whole "name=formula" text goes to the parser, not only the right side, and
            // parser.ResultCode decides whether parsing succeeded.
            parser.Formula = expression; // sets also Formula-Property!
            Complex val = parser.Eval();
            ParserResult pr = parser.ResultCode;
            if (pr != ParserResult.ParseOK)
            {
                result = pr;
                return null;
            }
            // An existing name yields FormulaReplaced, and the caller decides what follows:
            // btnAdd_Click updates the entry in place, while ReadFromCsvFile only reports it.
            if (storedValues.ContainsName(name))
            {
                result = ParserResult.FormulaReplaced;
            }
            else
            {
                result = ParserResult.ParseOK;
            }

            // Apart from comment lines, storedValues is not touched here; the caller adds or
            // updates the returned value.
            EComplex res = new EComplex(val);
            res.Comment = comment;

            return res;
        }

        /// <summary>
        /// adds a new variable/formula to the storage of formulas
        /// calculates the value
        /// </summary>
        /// <param name="z"></param>
        private void AddFormula(EComplex z)
        {
            // The entry is appended, so ReCalculate evaluates it last. Only its line is appended
            // to the view instead of rebuilding it, in the same format ShowStoredValues uses, so
            // line n still matches entry n.
            storedValues.AddElement(z);
            string line;
            if (z.IsComment)
            {
                line = "# " + z.Comment + "\r\n";
                richTextBoxFormulas.AppendText(line);
                return;
            }
            line = z.ToString(FormatFlags.Name | FormatFlags.Formula | FormatFlags.EqualSign | FormatFlags.Rectangular
                | FormatFlags.Polar | FormatFlags.Unit | FormatFlags.Comment, "", "\t") + "\r\n";
            richTextBoxFormulas.AppendText("  " + line);
        }

        /// <summary>
        /// Updates an existing formula/variable
        /// </summary>
        /// <param name="z"></param>
        private void UpdateFormula(EComplex z)
        {
            // Unknown names are ignored silently. Callers reach this method only after
            // NewExpression has reported FormulaReplaced for this name.
            if (!storedValues.ContainsName(z.Name))
            {
                return;
            }
            // The existing entry is updated in place, which keeps its position in the evaluation
            // order; only the parsed fields are copied over.
            EComplex val = (EComplex)storedValues[z.Name];
            val.Re = z.Re;
            val.Im = z.Im;
            val.IsConstant = z.IsConstant;
            val.Formula = z.Formula;
            val.Comment = z.Comment;

            // A full recalculation lets the entries below the changed one pick up its new value.
            ReCalculate();
        }

        /// <summary>
        /// Output of the complete circuit model with all definitions and formulas to a simple csv file
        /// Sections in order: comment lines read before, "FileVersion;1.2", frequency,
        /// "ElementList", "Formulas", "DiagramData" and "Image"
        /// Elements are written as name;value or name;magnitude;phase in degrees
        /// Formulas are written as name = formula # comment
        /// The diagram section starts with the scaling factors, followed by the diagram expressions
        /// </summary>
        /// <param name="fName"></param>
        private void SaveToCsvFile(string fName)
        {
            // The StreamWriter path constructor overwrites an existing file of the same name.
            StreamWriter sw = new StreamWriter(fName);

            // Comment lines go first because ReadFromCsvFile collects leading '#' lines before it
            // looks for the version line.
            if (commentLines != null)
            {
                foreach (string cl in commentLines)
                {
                    sw.WriteLine(cl);
                }
            }

            // Source-Type
            sw.WriteLine("FileVersion;1.2");

            // The "r" round-trip format lets a reload restore the exact frequency, for example
            // "Frequency;50". The reader takes the last field of this line.
            sw.WriteLine("Frequency;{0:r}", constants["f"].Re);

            // write element list even if empty
            sw.WriteLine("ElementList");

            foreach (Complex c in circuitElements)
            {
                // Uses the same 0.1° threshold as the grid. A near-real element is written as
                // name;Re with its imaginary part left out, for example "R;40"; any other as
                // name;magnitude (g6);phase in degrees (f1), for example "EL0;40;20.2", which the
                // reader turns back into Re/Im with cos and sin.
                if (Math.Abs(c.PhaseInDeg) > 0.1)
                {
                    sw.WriteLine(String.Format("{0};{1:g6};{2:f1}",
                            c.Name, c.Abs, c.PhaseInDeg));
                }
                else
                {
                    sw.WriteLine(String.Format("{0};{1:g6}",
                            c.Name, c.Re));
                }
            }

            // write formula list even if empty
            sw.WriteLine("Formulas");
            // Formulas are written as text, not as values, so loading evaluates them again in this
            // same order.
            foreach (Complex c in storedValues)
            {
                EComplex ec = (EComplex)c;
                if (ec.IsComment)
                {
                    sw.WriteLine(String.Format("# {0}", ec.Comment));

                    continue;
                }
                // Written as "name = formula # comment"; NewExpression splits on the same '#' when
                // the file is read back.
                if (ec.HasComment)
                {
                    sw.WriteLine(String.Format("{0} = {1} {2} {3}", ec.Name,
                            ec.Formula, commentSep, ec.Comment));
                }
                else
                {
                    sw.WriteLine(String.Format("{0} = {1}", ec.Name,
                        ec.Formula));
                }
            }

            // write diagram-data section
            sw.WriteLine("DiagramData");
            // While a chart is open, its current scale is saved as the reciprocal of each signal's
            // XScal, so XScal 2 is stored as 0.5. menuItemViewPhasorDiagram applies 1/factor
            // again; with no chart open, the factors from the last load are kept.
            if (chartView != null)
            {
                int k = Math.Min(chartView.Chart.Signals.Count, scalingFactors.Length);
                for (int i = 0; i < k; i++)
                {
                    scalingFactors[i] = 1 / chartView.Chart.Signals[i].XScal;
                }
            }

            // The first 5 Elements of diagramData are OLD style scaling factors!!!
            // Do not write them as new formula, but as single values
            uint n = 0;
            // All five factors go on one line, separated by ';' with none after the last, for
            // example "1;1;0.5;1;1". The reader expects this line directly after the DiagramData
            // marker.
            for (; n < scalingFactors.Length - 1; n++)
            {
                sw.Write("{0:g4};", scalingFactors[n]);
            }
            sw.WriteLine("{0:g4}", scalingFactors[n]);

            // Each diagram expression goes on its own line; the reader collects lines until it
            // reaches the Image marker.
            for (int i = 0; i < diagramData.Count; i++)
            {
                sw.WriteLine(diagramData[i]);
            }

            // The image name line may be empty; the reader ignores names of five characters or
            // fewer.
            sw.WriteLine("Image");
            sw.WriteLine(pictureFileName);

            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// Reads and opens a circuit derscription file (*.ac or *.csv file)
        /// 
        /// Leading comment lines begin with '#', followed by the file version line 
        /// and the frequency line (e.g. Frequency;50)
        /// 
        /// Then the list of circuit-Values/impedances is defined
        /// e.g.: EL0;40.0;20.2
        /// 
        /// The the defined Values can be used in all following formulas.
        /// The formulas section is stored in the storedValues ValueList element!
        /// Format for formulas is:
        /// name = formula  # comment after formula
        /// lines begining with # are comments!
        /// The diagram data section and the circuit image file name follow.
        /// </summary>
        /// <param name="fName"></param>
        /// <returns>False if an error occurred</returns>
        private bool ReadFromCsvFile(string fName)
        {
            StringBuilder sb = new StringBuilder();

            bool retVal = false;
            bool oldStyleFile = false;
            // Keeps "0.0" when the version line has no ';' field, and that value selects the
            // oldest element layout below.
            string fVersion = "0.0";
            int n;
            double d;

            string[] split;
            StreamReader sr = new StreamReader(fName);
            commentLines = new List<string>();
            string line;
            /*
             * Die ersten Zeilen sind reine Kommentarzeilen mit vorangestelltem '#'
             * und anschließend kommt erst die Fileversion hierauf muss explizit getestet werden !
             * Fileversion ist ein wichtiges element, da man dann sicher sein kann dass es ein File
             * gemäß der Beschreibung dieses Programms ist! Dieses Element steht immer an der ersten Stelle
             * der Datei nach den evtl. vorhandenen Kommentarzeilen!
             */
            line = sr.ReadLine();
            // Lines starting with '#' are kept in commentLines; the loop stops at the first other
            // line or at the end of the file.
            while (line != null && line[0] == '#')
            {
                commentLines.Add(line);
                line = sr.ReadLine();
            }
            // "FileVersion;1.2" gives fVersion "1.2". Any second field sets oldStyleFile, so every
            // formula below passes through UpgradeToVersion12, which leaves lines without Z[..],
            // Y[..] or a trailing '*' as they are.
            split = line.Split(';');
            if (split.Length > 1)
            {
                fVersion = split[1].Trim();
                oldStyleFile = true;
            }

            // frequency
            line = sr.ReadLine();
            // A frequency line of one character or less leaves f and w unchanged.
            if (line.Length > 1)
            {
                split = line.Split(';');
                n = split.Length;
                // The last field is parsed, so both "Frequency;50" and a bare "50" work. w is
                // derived from it, so 50 gives about 314.159.
                if (Double.TryParse(split[n - 1], out d))
                {
                    constants["f"].Re = d;
                    constants["w"].Re = 2.0 * Math.PI * d;
                }
                else
                {
                    sb.AppendLine("Warning: Error during parsing frequency!");
                }
            }

            double re = 0.0;
            double im = 0.0;
            double phase = 0.0;
            string name;

            // The element list header line is read only to check it for the ReadOnly marker below.
            line = sr.ReadLine();  // complete element list  
            // element list header, may be marked as ReadOnly
            if (line.IndexOf("ReadOnly") > 0)
            {
                // "ReadOnly" anywhere after the first character locks the grid and greys it; only
                // menuFileNew_Click unlocks it again.
                dataGridElements.ReadOnly = true;
                dataGridElements.DefaultCellStyle.BackColor = Color.LightGray;
            }

            line = sr.ReadLine();
            retVal = true;
            // The old elements are dropped before parsing, so an error leaves only the lines that
            // parsed.
            circuitElements.Clear();
            // Element lines run until a line containing "Formulas"; blank lines are skipped.
            while (line != null && line.IndexOf("Formulas") < 0)
            {
                if (line.Length < 1)
                {
                    line = sr.ReadLine();
                    continue;
                }
                split = line.Split(';');
                try
                {

                    name = split[0];
                    // Files of version 0.0, 1.0 and 1.1 hold a real value in the third field; the
                    // second field is skipped.
                    if (fVersion == "0.0" || fVersion == "1.0" || fVersion == "1.1")
                    {
                        re = Double.Parse(split[2]);
                        im = 0.0;
                    }
                    else if (split.Length == 2)
                    {
                        // A two-field line is name;value with the value taken as real.
                        re = Double.Parse(split[1]);
                        im = 0.0;
                    }
                    else if (split.Length == 3)
                    {
                        // A three-field line is name;magnitude;phase in degrees. For
                        // "EL0;40.0;20.2", 20.2° is 0.35256 rad, giving re ≈ 40·0.9385 = 37.54 and
                        // im ≈ 40·0.3453 = 13.81.
                        double abs = Double.Parse(split[1]);
                        phase = Double.Parse(split[2]);
                        phase = phase * Math.PI / 180.0;
                        re = abs * Math.Cos(phase);
                        im = abs * Math.Sin(phase);
                    }

                    EComplex ec = new EComplex(re, im, name);
                    circuitElements.AddElement(name, ec);
                }
                catch (Exception)
                {
                    // Any parse or index failure is recorded with the offending line and reading
                    // goes on, so all bad lines are reported in one message; retVal then stays
                    // false.
                    sb.AppendFormat("Wrong format in element definition line \"{0}\"\n",
                        line);
                    retVal = false;
                }
                line = sr.ReadLine();
            }

            // The title, grid and info box are updated even when the element list had errors.
            this.Text = versionId + " " + fName;
            ShowElementList();
            textInfos.Text = String.Format("Predefined Values:\r\nPI = {0:f6}\r\nω = {1:g5} 1/s (from edit box above)\r\n",
                constants["PI"].Re, constants["w"].Re);

            // Element errors stop the load before the formulas are read: storedValues and
            // diagramData are emptied and false is returned, so the caller clears fileName and
            // disables Save.
            if (!retVal)
            {
                MessageBox.Show(sb.ToString(), "Error(s) during reading element list from file");
                storedValues.Clear();
                diagramData.Clear();
                sr.Close();
                return retVal;
            }

            storedValues.Clear();
            line = sr.ReadLine();  // formulas
            // Formula lines run until "DiagramData". Each one is evaluated at once against the
            // entries already added, so the order in the file is the evaluation order.
            while (line != null && !line.Contains("DiagramData"))
            {
                if (line.Length < 1)
                {
                    line = sr.ReadLine();
                    continue;
                }
                // Comment lines are stored directly rather than passed to NewExpression.
                if (line[0] == '#')
                {
                    storedValues.AddComment(line);

                    line = sr.ReadLine();
                    continue;
                }
                if (oldStyleFile)
                {
                    line = UpgradeToVersion12(line);
                }

                ParserResult res;
                // NewExpression only parses; this switch decides whether the result is added.
                EComplex c = NewExpression(line, out res);
                switch (res)
                {
                    case ParserResult.ParseOK:
                        storedValues.AddElement(c);
                        break;
                    case ParserResult.ParseGeneralError:
                        sb.AppendLine(parser.ErrorText);
                        break;
                    // A duplicate name is only reported and the first definition stays; the name
                    // shown is the text before the first '='.
                    case ParserResult.FormulaReplaced:
                        name = line.Substring(0, line.IndexOf('='));
                        sb.AppendLine(String.Format("{0} already exist, new formula assigned!", name));
                        break;
                    default:
                        sb.AppendLine("Undefined error: " + parser.ErrorText);
                        break;
                }
                line = sr.ReadLine();
            }

            // Formula errors are shown together, but loading continues with the diagram section.
            if (sb.Length > 0)
            {
                MessageBox.Show(sb.ToString(), "Errors in Formulas:");
                sb.Clear();
            }

            /* 
             * diagram data
             * Die ersten Eintrage sind OLD-Einträge, Skalierungsfaktoren Bild-Box
             */
            line = sr.ReadLine();
            // The first line after DiagramData holds the scaling factors. Fields beyond the fifth
            // are ignored and unparsable ones keep their previous value, so "1;1;0.5" sets only
            // the first three.
            if (line != null && line.Length > 0)
            {
                split = line.Split(';');
                double sc;
                for (int i = 0; i < split.Length && i < scalingFactors.Length; i++)
                {
                    if (Double.TryParse(split[i], out sc))
                    {
                        scalingFactors[i] = sc;
                    }
                }
            }
            diagramData.Clear();
            // The remaining lines up to the Image marker are diagram expressions; each is checked
            // with ParseExpression, and invalid ones are reported and skipped.
            while (((line = sr.ReadLine()) != null) && (line.IndexOf("Image") < 0))
            {
                if (diagramData.ParseExpression(line))
                {
                    diagramData.AddExpression(line);
                }
                else
                {
                    sb.AppendLine("Error in diagrame expression " + line);
                }
            }
            // The image name is taken only when the marker was found and the next line is longer
            // than five characters; otherwise pictureFileName keeps its previous value.
            if (line != null && line.IndexOf("Image") > -1)
            {
                // Läuft die Schleife über, ist das nächste Element der PictureFile-String
                line = sr.ReadLine();
                if (line != null && line.Length > 5)
                {
                    pictureFileName = line;
                }
            }
            sr.Close();

            if (sb.Length > 0)
            {
                // Diagram errors get their own message, but the method still returns true.
                MessageBox.Show(sb.ToString());
            }
            return retVal;
        }

        /// <summary>
        /// file verion 1.0 has differnt syntax, convert it to version 1.2
        /// i.e. Z[R] = R, Z[L] = j*w*L and Z[C] = -j/(w*C)
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        string UpgradeToVersion12(string line)
        {
            // Old Z[..] notation is rewritten by the first letter of the name: "Z[R1]" becomes
            // "R1", "Z[L1]" becomes "j*w*L1" and "Z[C2]" becomes "-j/(w*C2)". So "Z = Z[R1] +
            // Z[L1]" becomes "Z = R1 + j*w*L1".
            line = Regex.Replace(line, @"Z\[(R\w*)\]", "$1");
            line = Regex.Replace(line, @"Z\[(L\w*)\]", "j*w*$1");
            line = Regex.Replace(line, @"Z\[(C\w*)\]", "-j/(w*$1)");
            // parallel types, should never be present 
            line = Regex.Replace(line, @"Y\[(R\w*)\]", "1/$1");
            // Admittance forms follow the same pattern: Y[R..] becomes "1/R..", Y[L..] becomes
            // "-j/(w*L..)" and Y[C..] becomes "j*w*C..".
            line = Regex.Replace(line, @"Y\[(L\w*)\]", "-j/(w*$1)");
            line = Regex.Replace(line, @"Y\[(C\w*)\]", "j*w*$1");

            // A '*' at the very end of the line becomes the postfix conjugate '~' that
            // ShowConstants lists, so "I2 = I1*" becomes "I2 = I1~".
            line = Regex.Replace(line, @"\*$", "~");  // old conjugate was * ! sign
            return line;
        }

        /// <summary>
        /// assembly information and dll references
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> GetVersionNumbers()
        {
            // The keys start as empty strings, so a component that isn't found keeps "", which
            // differs from any remote version text.
            Dictionary<string, string> versions = new Dictionary<string, string>();
            versions.Add("ACCalculator", "");
            versions.Add("CParser", "");
            versions.Add("ChartLib", "");
            Assembly asm = Assembly.GetEntryAssembly();
            // The format puts no dot between minor and build, so version 1.2.7 gives "1.27".
            versions["ACCalculator"] = String.Format("{0:d}.{1:d}{2:d}", asm.GetName().Version.Major,
                asm.GetName().Version.Minor, asm.GetName().Version.Build);
            // Only referenced assemblies whose simple name exactly matches a key update that key.
            AssemblyName[] anames = asm.GetReferencedAssemblies();
            for (int n = 0; n < anames.Length; n++)
            {
                if (versions.ContainsKey(anames[n].Name))
                {
                    string val = String.Format("{0:d}.{1:d}{2:d}", anames[n].Version.Major,
                            anames[n].Version.Minor, anames[n].Version.Build);
                    versions[anames[n].Name] = val;
                }
            }
            return versions;
        }

        /// <summary>
        /// Checks if software is up to date
        /// </summary>
        /// <returns></returns>
        private bool CheckForUpdates()
        {
            Dictionary<string, string> dict = GetVersionNumbers();
            bool update = false;
            try
            {
                WebClient wc = new WebClient();
                // The list is saved as Versions.xml in the current working directory, replacing
                // any earlier copy. A network failure returns false, and the caller then shows its
                // failure message.
                wc.DownloadFile("http://updates.example/apps/ACCalculator/Versions.xml", "Versions.xml");
                wc.Dispose();
            }
            catch (Exception)
            {
                return false;
            }

            XmlDocument doc = new XmlDocument();
            // A null resolver keeps the XmlDocument from loading any external resource the file
            // refers to.
            doc.XmlResolver = null;
            StringBuilder sb = new StringBuilder();
            try
            {
                doc.Load("Versions.xml");
                // Each child of /VersionInfo is named after a component key and holds its version
                // as inner text. A missing root element throws, which is caught and returns false.
                foreach (XmlNode node in doc.SelectSingleNode("/VersionInfo").ChildNodes)
                {
                    if (dict.ContainsKey(node.Name))
                    {
                        string s = dict[node.Name];
                        // Both sides are stripped of whitespace and compared as plain strings, so
                        // any difference sets update, whether the remote version is newer or
                        // older. "1.27" against "1.28" flags an update; "1.27" against " 1.27 "
                        // does not.
                        s = Regex.Replace(s, @"\s+", "");
                        string n = node.InnerText;
                        n = Regex.Replace(n, @"\s+", "");
                        sb.AppendFormat("{0,-12}: Your version: {1}, new Version: {2}\n",
                                node.Name, s, n);
                        if (n != s) // "" is different from "1.0"
                        {
                            update = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            if (update)
            {
                sb.AppendLine("There are updates available!\nClick YES to download the updates into the application executable directory!\n");
                sb.AppendLine("Then close the ACCalculator and unzipp the downloaded Zip-File!");
                DialogResult dr;
                dr = MessageBox.Show(sb.ToString(), "Check for updates", MessageBoxButtons.YesNo);
                // On Yes the archive is saved into the working directory; unpacking is left to the
                // user, as the message says.
                if (dr == DialogResult.Yes)
                {
                    // download here, file into local directory
                    try
                    {
                        WebClient wc = new WebClient();
                        wc.DownloadFile("https://updates.example/apps/ACCalculator/ACCalculator.zip", "ACCalculator.zip");
                        wc.Dispose();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Could not download the requested file! Check your Internet-Connection!\n" +
                                "Error-Message is:\n" + ex.Message,
                                "Download Updates");
                        // After the comparison, only a failed download returns false; declining
                        // the download still returns true.
                        return false;
                    }
                }
            }
            else
            {
                sb.AppendLine("Your ACCalculator is up-to-date!");
                MessageBox.Show(sb.ToString(), "Updates", MessageBoxButtons.OK);
            }
            return true;
        }

        /// <summary>
        /// Validate the Frequency Textbox for new valid double input
        /// Set frequency and Omega in the constant modul and update Omega-Textbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void editFrequency_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double newFreq;
            // TryParse uses the current culture's number format.
            if (Double.TryParse(editFrequency.Text, out newFreq))
            {
                constants["f"].Re = newFreq;
                // w = 2πf, so 60 gives 376.991, which the omega box shows with G4 as "377".
                newFreq = 2.0 * Math.PI * newFreq;
                constants["w"].Re = newFreq;
                editOmega.Text = String.Format("{0:G4}", newFreq);
                // Values are recalculated only when autoReCalculation is set; otherwise the stored
                // values keep their old numbers until Re-Calculate is pressed.
                if (autoReCalculation)
                    ReCalculate();
            }
            else
            {
                MessageBox.Show("Please enter a number!", "Input Error");
                // Setting Cancel keeps the focus in the box until a number is entered.
                e.Cancel = true;
            }
            // Focus moves to the button whatever the outcome.
            btnReCalculate.Focus();
        }

        /// <summary>
        /// Validate the Omega Textbox for new valid double input
        /// Set frequency (f) and Omega in the constant modul and update Frequency-Textbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void editOmega_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double newO;
            if (Double.TryParse(editOmega.Text, out newO))
            {
                // Changes of 0.01 or less are ignored, so the rounded text written by
                // editFrequency_Validating doesn't change f. "377" against 376.991 differs by
                // 0.009, so f stays exactly 60.
                if (Math.Abs(constants["w"].Re - newO) > 0.01)
                {
                    constants["w"].Re = newO;
                    // f = w / 2π, so 314.16 gives 50.0.
                    newO = newO / (2.0 * Math.PI);
                    constants["f"].Re = newO;
                    editFrequency.Text = String.Format("{0:G4}", newO);
                    if (autoReCalculation)
                        ReCalculate();
                }
            }
            else
            {
                MessageBox.Show("Please enter a number!", "Input Error");
                e.Cancel = true;
            }
            btnReCalculate.Focus();
        }

        /// <summary>
        /// rectangular values are shown in dataGridElements
        /// values are validated after each cell edit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridElements_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            int col = e.ColumnIndex;
            int row = e.RowIndex;
            // Clear all previousevents error message.
            dataGridElements.Rows[row].ErrorText = "";
            // Validation also fires when focus simply leaves a cell; only cells actually in edit
            // mode are checked.
            if (!dataGridElements[col, row].IsInEditMode)
            {
                return;
            }
            // New rows need no check; the designer has AllowUserToAddRows set to false in any
            // case.
            if (dataGridElements.Rows[e.RowIndex].IsNewRow)
            {
                return;
            }
            // Existing name
            string oldName = circuitElements.GetElementAt(row).Name;

            // The row index is used directly as the element index, which relies on ShowElementList
            // keeping list order.
            EComplex val = (EComplex)circuitElements.GetElementAt(row);

            string str;
            string valStr;
            string unit;
            int value_idx = 1;
            int unit_idx = 2;
            Complex tmp = new Complex();
          
            switch (col)
            {
                case 0:
                    // Name
                    str = e.FormattedValue.ToString().Trim();
                    // An unchanged name is accepted without further work.
                    if (str == oldName)
                    {
                        return;
                    }
                    // Empty or duplicate names are rejected; Cancel keeps the editor open and the
                    // row shows the error.
                    if (str.Length > 0 && !circuitElements.ContainsName(str))
                    {
                        val.Name = str;
                        // The first letter picks the element type and its unit. When it changes,
                        // for example from "R2" to "L2", the unit cell is reset to val.Unit and
                        // the value is read again from the value cell text without prefix scaling.
                        if (val.Name[0] != oldName[0])   // other type
                        {
                            dataGridElements[unit_idx, row].Value = val.Unit;
                            valStr = (string)dataGridElements[value_idx, row].FormattedValue;
                            if (Complex.TryParse(valStr, out tmp))
                            {
                                val.Re = tmp.Re;
                                val.Im = tmp.Im;
                            }
                            else
                            {
                                dataGridElements.Rows[row].ErrorText = "Value is not a number!";
                                e.Cancel = true;
                                return;
                            }
                        }
                    }
                    else
                    {
                        dataGridElements.Rows[row].ErrorText = "Name already exist!";
                        e.Cancel = true;
                    }
                    break;
                case 1:
                    // Value
                    if (Complex.TryParse(e.FormattedValue.ToString(), out tmp))
                    {
                        // The typed number is scaled by the unit text in column 2 through
                        // Helper.GetValue, for the real and imaginary parts separately, so the
                        // element holds its value in base units.
                        unit = (string)dataGridElements[unit_idx, row].FormattedValue;
                        val.Re = Helper.GetValue(tmp.Re, unit);
                        val.Im = Helper.GetValue(tmp.Im, unit);
                    }
                    else
                    {
                        dataGridElements.Rows[row].ErrorText = "Value is not a number!";
                        e.Cancel = true;
                    }
                    break;
                case 2:
                    // Unit, not the correct new editing style
                    valStr = (string)dataGridElements[value_idx, row].FormattedValue;
                    unit = e.FormattedValue.ToString().Trim();
                    // replace O with Ω and u with µ
                    unit = unit.Replace('O', '\u03a9');  // ohms
                    // With 'O' and 'u' replaced, typing "uF" becomes "µF" and "kO" becomes "kΩ".
                    unit = unit.Replace('u', '\u00b5');  // micro

                    // The unit is accepted only if Helper.IsValidExUnit finds it valid for the
                    // element's first letter; the value cell is then re-scaled by the new unit.
                    if (Helper.IsValidExUnit(unit, val.Name[0]))
                    {
                        dataGridElements[unit_idx, row].Value = unit;
                        if (Complex.TryParse(valStr, out tmp))
                        {
                            val.Re = Helper.GetValue(tmp.Re, unit);
                            val.Im = Helper.GetValue(tmp.Im, unit);
                        }
                        else
                        {
                            // A bad number in the value column is flagged here, but the unit edit
                            // is not cancelled.
                            dataGridElements.Rows[row].ErrorText = "Invalid number in the value column!";
                        }
                    }
                    else
                    {
                        dataGridElements.Rows[row].ErrorText = "Invalid unit prefix or unit!";
                        e.Cancel = true;
                    }
                    break;
            }
            
            // Refresh redraws the row error marks and any cells changed above.
            dataGridElements.Refresh();
        }

        /// <summary>
        /// Add a new element into the list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemAddElement_Click(object sender, EventArgs e)
        {
            // The placeholder "name" with value 1 is appended at the end, so after the rebuild its
            // row is the last one.
            EComplex z = new EComplex(1.0, 0.0, "name");
            circuitElements.AddElement(z);
            ShowElementList();
            int row = dataGridElements.Rows.Count - 1;
            // The grid selects the top-left cell by default, so that selection is cleared. Editing
            // then starts on the new name cell with its text selected, so typing replaces the
            // placeholder.
            dataGridElements[0, 0].Selected = false;
            DataGridViewCell cell = dataGridElements.Rows[row].Cells[0];
            dataGridElements.CurrentCell = cell;
            dataGridElements.BeginEdit(true);
        }

        /// <summary>
        /// Delete a selected element 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemDeleteElement_Click(object sender, EventArgs e)
        {
            // SelectedRows counts only rows selected as a whole, through the row header; a single
            // selected cell does nothing.
            if (dataGridElements.SelectedRows.Count != 1)
            {
                return;
            }
            int idx = dataGridElements.SelectedRows[0].Index;
            string name = circuitElements.GetElementAt(idx).Name;
            // VariablesDependFrom returns the names of stored values that use this element. Any
            // result blocks the delete, so no formula loses a name it refers to.
            string dependFrom = storedValues.VariablesDependFrom(name);
            if (dependFrom.Length > 0)
            {
                MessageBox.Show(String.Format("{0} depends from {1}!", dependFrom, name),
                    "Warning");
                return;
            }
            circuitElements.RemoveAt(idx);
            ShowElementList();
        }
        
        /// <summary>
        /// Add a new value to the list of saved/usable values
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            ParserResult res;
            EComplex z = NewExpression(editFormula.Text, out res);
            // ParseOK appends the new entry without touching the others. FormulaReplaced updates
            // the existing entry in place and recalculates everything, and any other code shows
            // the parser's error text.
            switch (res)
            {
                case ParserResult.ParseOK:
                    AddFormula(z);
                    break;
                case ParserResult.FormulaReplaced:
                    UpdateFormula(z);
                    break;
                default:
                    MessageBox.Show(parser.ErrorText, "Parser Error!");
                    break;
            }
        }

        /// <summary>
        /// If no autorecalculation, recalculate all values!
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReCalculate_Click(object sender, EventArgs e)
        {
            ReCalculate();
        }

        /// <summary>
        /// Defines a new reference Phasor and rotates all phasors into the right position
        /// all voltage and current phasors are scaled and rotated accordingly
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetReference_Click(object sender, EventArgs e)
        {
            double magn = 1.0;
            // The reference name must exist and the magnitude must parse; otherwise only a message
            // is shown.
            if (editRefName.Text.Length > 0
                && storedValues.ContainsName(editRefName.Text)
                && Double.TryParse(editNewMagnitude.Text, out magn))
            {
                Complex refPh = storedValues[editRefName.Text];
                // The factor and rotation are chosen so the reference ends up with the requested
                // magnitude and zero phase. For U1 = 10∠30° and a new magnitude of 230, the factor
                // is 23 and the rotation -30°, so U1 becomes 230∠0°.
                double newPhase = refPh.Phase;
                double newMagn = magn / refPh.Abs;
                foreach (Complex cmp in storedValues)
                {
                    // Only names starting with I, U or V are changed, so impedances stay as they
                    // are. The reference itself is changed only if its name starts with one of
                    // these letters.
                    switch (cmp.Name[0])
                    {
                        case 'I':
                        case 'U':
                        case 'V':
                            cmp.ResizeAndRotate(newMagn, -newPhase);
                            break;
                        default :
                            continue;
                    }
                }
                // Only Re/Im are changed and the formulas are untouched, so a later ReCalculate
                // computes non-constant entries from their formulas again.
                ShowStoredValues();
                if (chartView != null) {
                    chartView.UpdateChart();
                }
            }
            else
            {
                MessageBox.Show("Set reference name and newValue!");
            }
        }
        
        /// <summary>
        /// Saves the circuit dfinition and formulas into a CSV file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuFileSave_Click(object sender, EventArgs e)
        {
            // Save is enabled only after Save As or a successful Open, and both set fileName
            // first.
            SaveToCsvFile(fileName);
        }

        /// <summary>
        /// Save an circuit description with formulas to a file chosen by the user
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuFileSaveAs_Click(object sender, EventArgs e)
        {
            SaveFileDialog sd = new SaveFileDialog();
            sd.Filter = "Ac-Dateien|*.ac|Csv-Dateien|*.csv";
            if (sd.ShowDialog() == DialogResult.OK)
            {
                fileName = sd.FileName;
                // FilterIndex counts from 1: 1 is .ac and 2 is .csv. Both write the same format;
                // the extension comes from the dialog.
                int fIdx = sd.FilterIndex;
                if (fIdx == 1 || fIdx == 2)
                {
                    SaveToCsvFile(fileName);
                }
                else
                    MessageBox.Show("File-Type not supported!");
                // The title and the Save item are updated after any confirmed dialog.
                this.Text = versionId + " " + sd.FileName;
                menuFileSave.Enabled = true;
            }
            sd.Dispose();
        }

        /// <summary>
        /// Opens a circuit file with elements, formulas and diagram data
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuFileOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog od = new OpenFileDialog();
            od.Filter = "Ac-Dateien|*.ac|Csv-Dateien|*.csv";
 
            if (od.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            bool read = ReadFromCsvFile(od.FileName);
            // Change file extension to "ac"; a file with errors in its element list is not saved over
            fileName = read ? Regex.Replace(od.FileName, @".csv$", ".ac") : null;
            // After a successful read, Save targets the same name with ".csv" replaced by ".ac",
            // so "net.csv" is saved as "net.ac" and the csv file stays unchanged; a failed read
            // clears fileName and disables Save.
            menuFileSave.Enabled = read;
            // Replaces the short info text that ReadFromCsvFile wrote.
            ShowConstants();
            ShowStoredValues();
            editFormula.Text = "";
            if (chartView != null)
            {
                // An open chart is pointed at the same diagramData instance and reloads its data.
                chartView.DiagramData = diagramData;
                chartView.GetData();
            }
        }

        /// <summary>
        /// New value complete
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void editFormula_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter in the formula box acts like the Add button.
                btnAdd.PerformClick();
                e.SuppressKeyPress = true; // no Ding sound
            }
        }

        /// <summary>
        /// Create a new empty Project
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuFileNew_Click(object sender, EventArgs e)
        {
            // Undoes the ReadOnly lock a loaded file may have set.
            dataGridElements.ReadOnly = false;
            dataGridElements.DefaultCellStyle.BackColor = SystemColors.Window;
            
            this.Text = versionId + " New circuit, not saved!";
            fileName = null;
            menuFileSave.Enabled = false;
            circuitElements.Clear();
            diagramData.Clear();
            storedValues.Clear();
            editFormula.Text = "";
            editNewMagnitude.Text = "";
            editRefName.Text = "";
            // TestInit reloads the sample R, C and L elements. f and w keep their current values,
            // which ShowElementList then displays.
            TestInit();
            ShowStoredValues();
            if (chartView != null)
            {
                chartView.DiagramData = diagramData;
                chartView.GetData();
            }
        }

        /// <summary>
        /// Show and hide the Phasor-Diagram as Vectors
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemViewPhasorDiagram_Click(object sender, EventArgs e)
        {
            // An existing chart window is shown or hidden and reused with its data.
            if (chartView != null)
            {
                if (chartView.Visible)
                {
                    chartView.Hide();
                }
                else
                {
                    chartView.Show();
                }
            }
            else
            {
                // A new chart window is placed at the right edge of the main form.
                CreateAndInitChartView();
                Point p = new Point(this.Left, this.Top);
                p.Offset(this.Width, 0);
                chartView.DesktopLocation = p;
                chartView.Show();
            }
            // Scales are applied again on each click from scalingFactors: a factor of 0.5 gives
            // XScal = YScal = 2, the reciprocal of what SaveToCsvFile stores.
            for (int n = 0; n < chartView.Chart.Signals.Count; n++)
            {
                chartView.Chart.Signals[n].XScal = chartView.Chart.Signals[n].YScal = 1.0 / scalingFactors[n];
            }
            chartView.GetData();
        }

        /// <summary>
        /// To make the form invisible, need events from closing the form!
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void chartView_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Unhooks the handler and drops the reference so the next View click builds a fresh
            // window; the menu check mark is cleared to match.
            chartView.FormClosed -= new FormClosedEventHandler(chartView_FormClosed);
            menuItemViewPhasorDiagram.Checked = false;
            chartView = null;
        }

        /// <summary>
        /// shows an Bitmap of the defined circuit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemViewCircuit_Click(object sender, EventArgs e)
        {
            // With CheckOnClick, the menu item flips its own check mark; this handler only shows
            // or hides the window.
            if (circuitPictureView != null && circuitPictureView.Visible)
            {
                circuitPictureView.Hide();
                return;
            }
            else
            {
                if (circuitPictureView == null)
                {
                    circuitPictureView = new FormCircuitImage();
                    circuitPictureView.FormClosed += new FormClosedEventHandler(circuitPictureView_FormClosed);
                    circuitPictureView.FileNameChanged += new FileNameChangedEvent(circuitPictureView_FileNameChanged);
                    // The window is created once with the current image name; after that, name
                    // changes come back through FileNameChanged.
                    circuitPictureView.FileName = pictureFileName;
                }
                circuitPictureView.Show();
            }
        }

        /// <summary>
        /// Handle picture close event, name is also used in main form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void circuitPictureView_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The last file name is copied before the window is dropped, so saving and printing
            // still use it.
            pictureFileName = circuitPictureView.FileName;
            circuitPictureView.FormClosed -= new FormClosedEventHandler(circuitPictureView_FormClosed);
            circuitPictureView.FileNameChanged -= new FileNameChangedEvent(circuitPictureView_FileNameChanged);
            menuItemViewCircuit.Checked = false;
            circuitPictureView = null;
        }

        /// <summary>
        /// Filename must be passed to the main form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void circuitPictureView_FileNameChanged(object sender, EventArgs e)
        {
            // Keeps pictureFileName current while the image window is open, so a save writes the
            // latest name.
            pictureFileName = circuitPictureView.FileName;
        }

        private void menuFilePrint_Click(object sender, EventArgs e)
        {
            // A new PrintDocument is made for each job. The page handler is attached only for this
            // job and removed after Print returns, and pageNumber starts at 0 so the first page
            // sees 1.
            printDocument = new PrintDocument();
            PrintDialog pd = new PrintDialog();
            pd.Document = printDocument;
            pd.UseEXDialog = true;
            if (pd.ShowDialog() == DialogResult.OK)
            {
                // Margins are given in hundredths of an inch.
                Margins pMargins = new Margins(20, 20, 25, 25);
                printDocument.DefaultPageSettings.Margins = pMargins;
                printDocument.PrintPage += new PrintPageEventHandler(printDocument_PrintPage);
                pageNumber = 0;
                printDocument.Print();
                printDocument.PrintPage -= new PrintPageEventHandler(printDocument_PrintPage);
            }
        }

        /// <summary>
        /// Print circuit description with formulas on the first page:
        /// preamble, circuit picture with the element values beside it, then the formulas.
        /// The phasor diagram (at most 500 x 500) follows at the bottom of the first page
        /// if enough space is left, otherwise on the second page.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;

            // Text starts at a fixed offset of 40 from the page edge; the margins only limit the
            // right edge and the chart area.
            int left = 40;
            int top = 40;
            int leftX = left;
            int topX = top;
            string printStr;
            // 500 is the chart size used when the chart is printed on page 2.
            Int32 chartDim = 500;

            Font bfont = new Font("Courier New", 10);
            
            StringFormat sf = new StringFormat();
            // StringFormat tab offsets count from the previous stop, so the columns start at 60,
            // 280, 405 and 525.
            sf.SetTabStops(0.0F, new float[] { 60F, 220F, 125F, 120F });
            pageNumber++;
            // Page 1 holds all the text; a second call prints only the chart.
            if (pageNumber == 1)
            {
                // preambel always on top of page
                printStr = String.Format("{0}: {1}   {2}", versionId, fileName,
                    DateTime.Now.ToShortDateString());
                g.DrawString(printStr, bfont, Brushes.Black, leftX, topX);
                topX += bfont.Height;
                g.DrawLine(Pens.Black, leftX, topX, e.MarginBounds.Right - 10, topX);
                topX += 5;

                // Remembers where the picture area starts, so the formula list can later be pushed
                // below the picture.
                int topXX = topX;

                // show circut image
                Bitmap picture = null;
                if (pictureFileName.Length > 0)
                {
                    if (File.Exists(pictureFileName))
                    {
                        // The picture is drawn at its own pixel size without scaling.
                        picture = new Bitmap(pictureFileName);
                        Point location = new Point(leftX, topX);
                        Rectangle rect = new Rectangle(location.X, location.Y, picture.Width, picture.Height);
                        g.DrawImage(picture, rect);
                    }
                    else
                    {
                        printStr = pictureFileName +" does not exist!";
                        g.DrawString(printStr, bfont, Brushes.Black, leftX, topX);
                        topX += bfont.Height;
                    }
                }
                
                if (picture != null)
                {
                    // The element list goes to the right of the picture, 20 to the right of it and
                    // 30 below its top.
                    leftX = left + picture.Width + 20;
                    topX = topX + 30;
                }

                // Show defined circuit elements
                foreach (Complex c in circuitElements)
                {
                    printStr = c.ToString(FormatFlags.Name | FormatFlags.Rectangular | FormatFlags.Polar | FormatFlags.Unit,
                        "", "\t");
                    g.DrawString(printStr, bfont, Brushes.Black, leftX, topX);
                    topX += bfont.Height;
                }
                topX += 4;
                printStr = String.Format("f = {0} / ω = {1:g4} 1/s",
                    Helper.Format(constants["f"].Re, "Hz"), constants["w"].Re);
                g.DrawString(printStr, bfont, Brushes.Black, leftX, topX);
                topX += bfont.Height;

                if (picture != null)
                {
                    // The formulas start below whichever ends lower: the picture plus 20, or the
                    // element list.
                    topX = Math.Max(topXX + picture.Height + 20, topX);
                    picture.Dispose();
                }
                leftX = left;
                g.DrawLine(Pens.Black, leftX, topX, e.MarginBounds.Right - 10, topX);
                topX += 5;
                foreach (Complex c in storedValues)
                {
                    EComplex ec = (EComplex)c;
                    if (ec.IsComment)
                    {
                        printStr = ec.Comment;
                    }
                    else
                    {
                        printStr = ec.ToString(FormatFlags.Name | FormatFlags.Formula | FormatFlags.EqualSign | FormatFlags.Rectangular
                            | FormatFlags.Polar | FormatFlags.Unit | FormatFlags.Comment, "", "\t");
                    }
                    SizeF size = g.MeasureString(printStr, bfont);
                    float dif = leftX + size.Width;
                    // A line too wide for the margins gets a break before its last tab, so its
                    // last column moves to a second line and uses twice the height; a line without
                    // tabs is broken at character 80.
                    if (dif > e.MarginBounds.Right)
                    {
                        Int32 n = printStr.LastIndexOf('\t');
                        if (n > 0)
                        {
                            printStr = printStr.Insert(n, "\n");
                        }
                        else
                        {
                            printStr = printStr.Insert(80, "\n");
                        }
                        g.DrawString(printStr, bfont, Brushes.Black, leftX, topX, sf);
                        topX += (bfont.Height * 2);
                    }
                    else
                    {
                        g.DrawString(printStr, bfont, Brushes.Black, leftX, topX, sf);
                        topX += bfont.Height;
                    }
                }
                topX += 5;
                g.DrawLine(Pens.Black, leftX, topX, e.MarginBounds.Right - 10, topX);
                topX += 10;

                // chart at the bottom of page 1 if enough space is left, otherwise on page 2
                bfont.Dispose();
                // The height left on the page decides where the chart goes. More than 400 means it
                // is drawn here at min(500, space); otherwise it goes to page 2 at 500 × 500. For
                // example, topX 700 with a margin height of 1050 leaves 350, so it moves to page
                // 2.
                chartDim = e.MarginBounds.Height - topX;
                if (chartDim > 400)
                {
                    chartDim = Math.Min(500, chartDim);
                    e.HasMorePages = false;
                }
                else
                {
                    chartDim = 500;
                    // A second page is requested only when a chart window exists and there is
                    // diagram data.
                    e.HasMorePages = chartView != null && diagramData.Count > 0;
                    return;  // print chart on new page
                }
            }  //  if (pageNumber == 1)...
            
            // Print page 2 or chart on first page bottom
            if (chartView != null && diagramData.Count > 0)
            {
                // On page 2 the chart starts at the top. On page 1 it continues below the last
                // rule, and leftX is back at left in both cases.
                if (pageNumber == 2)
                {
                    topX = top;
                }
                Chart chart = new Chart(g, chartDim, chartDim);
                diagramData.SetUpChart(chart);
                // The translation moves the drawing origin to the current position; the diagram is
                // drawn from the open chart window's signals.
                g.TranslateTransform(leftX, topX);
                chart.Signals = chartView.Chart.Signals;
                chartView.Draw(g);
                e.HasMorePages = false;
            }
        }

        /// <summary>
        /// Opens the HTML help page in the web browser
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemHelpView_Click(object sender, EventArgs e)
        {
            string filePath= "http://updates.example/apps/ACCalculator/help.html";
            try
            {
                // Process.Start hands the address to the shell, which opens it in the default
                // browser; any failure is shown as a message.
                System.Diagnostics.Process.Start(filePath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Web-Help - Could not find/open Helpfile!");
            }
        }

        /// <summary>
        /// About Windws Form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemHelpAbout_Click(object sender, EventArgs e)
        {
            // Shown modally, so the main form waits until the box is closed.
            AboutBox about = new AboutBox();
            about.ShowDialog();
        }

        /// <summary>
        /// Validate that input name is valid in stored values
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void editRefName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A known name pre-fills the magnitude box with its current magnitude (g4). An unknown
            // name cancels, which keeps the focus in the box.
            if (storedValues.ContainsName(editRefName.Text))
            {
                Complex c = storedValues[editRefName.Text];
                editNewMagnitude.Text = String.Format("{0:g4}", c.Abs);
            }
            else
            {
                e.Cancel = true;
                MessageBox.Show(editRefName.Text + " is not defined!");
            }
        }

        /// <summary>
        /// Validate newMagnitude box for double values only 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void editNewMagnitude_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double newMagn;
            // Only checks that the text parses; btnSetReference_Click parses it again when used.
            if (!Double.TryParse(editNewMagnitude.Text, out newMagn))
            {
                e.Cancel = true;
                MessageBox.Show("Please enter a valid number!");
            }
        }

        /// <summary>
        /// Quit appliccation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuFileExit_Click(object sender, EventArgs e)
        {
            Application.Exit(); // Mono's Close() validates every edit box first and stays open on an empty one
        }

        /// <summary>
        /// Context menu for deleting a formula 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuFormulasDelete_Click(object sender, EventArgs e)
        {
            // The index is -1 when no formula line is under the caret, and each rebuild resets it.
            if (selectedFormulaIndex < 0)
            {
                return;
            }
            storedValues.RemoveAt(selectedFormulaIndex);
            ShowStoredValues();
        }

        /// <summary>
        /// Context Menu Event to delete all formulas
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuFormulasDeleteAll_Click(object sender, EventArgs e)
        {
            // Formulas and diagram expressions are cleared together, while the circuit elements
            // stay.
            storedValues.Clear();
            ShowStoredValues();
            diagramData.Clear();
            if (chartView != null)
            {
                chartView.UpdateChart();
            }
        }

        /// <summary>
        /// Selecting a line shows its formula in the formula edit box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void richTextBoxFormulas_SelectionChanged(object sender, EventArgs e)
        {
            // Range selections are ignored; only a caret placement or the one-character selection
            // set below is handled.
            if (richTextBoxFormulas.SelectionLength > 0)  // Retrun bei Mehrfachauswahl
            {
                return;
            }
            int selCharIndex = richTextBoxFormulas.SelectionStart;
            // The line number equals the storedValues index. The empty line after the last "\r\n"
            // gives index Count, which counts as nothing selected.
            selectedFormulaIndex = richTextBoxFormulas.GetLineFromCharIndex(selCharIndex);
            if (selectedFormulaIndex > -1 && selectedFormulaIndex < storedValues.Count)
            {
                statusLabelPosition.Text = String.Format("Line: {0:d}", selectedFormulaIndex + 1);
                // select the first character of the line
                while (selCharIndex >= 0 && richTextBoxFormulas.GetLineFromCharIndex(selCharIndex) == selectedFormulaIndex)
                {
                    // Steps back until the line number changes; adding 1 afterwards gives the
                    // first character of the selected line.
                    selCharIndex--;
                }
                // The handler is detached so the programmatic selection below doesn't re-enter it.
                richTextBoxFormulas.SelectionChanged -= new EventHandler(richTextBoxFormulas_SelectionChanged);
                richTextBoxFormulas.SelectionStart = selCharIndex = selCharIndex + 1;
                richTextBoxFormulas.SelectionLength = 1;
                richTextBoxFormulas.SelectionChanged += new EventHandler(richTextBoxFormulas_SelectionChanged);

                EComplex ec = (EComplex)storedValues.GetElementAt(selectedFormulaIndex);
                if (ec.IsComment)
                {
                    // Comment entries put their Name into the box; that name starts with '#'
                    // (ReCalculate relies on this), so Add would store it again as a comment.
                    editFormula.Text = ec.Name;
                    return;
                }
                // Produces "name = formula  # comment", which NewExpression splits back apart. Add
                // then finds the existing name and updates the entry in place.
                editFormula.Text = String.Format("{0} = {1}", ec.Name, ec.Formula);
                if (ec.Comment != null && ec.Comment.Length > 0)
                {
                    editFormula.Text += ("  # " + ec.Comment);
                }
            }
            else
            {
                selectedFormulaIndex = -1;
                statusLabelPosition.Text = "Nothing selected";
            }
        }

        /// <summary>
        /// Infobox, checks if ac calculator is up to date
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemHelpUpdates_Click(object sender, EventArgs e)
        {
            // Network, file and XML failures all end in this one message.
            if (!CheckForUpdates())
            {
                MessageBox.Show("Check for updates failed!\nMay be you have no internet connection!",
                    "Check for updates", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Moves a formula to the line above the selected line
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuFormulasMove_Click(object sender, EventArgs e)
        {
            InputBox ib = new InputBox();
            ib.Text = "Move a formula";
            ib.InfoText = "Moves the selected formula to the line before the position defined with this input !" +
                "\nEnter the name of an existing variable or a line Number!";
            // The source line is taken before the dialog opens; it is -1 when nothing was
            // selected.
            int source = selectedFormulaIndex;
            if (ib.ShowDialog() == DialogResult.OK)
            {
                int dest;
                string ds = ib.InputString;
                // A number is read as a line number counting from 1; any other text is looked up
                // as a variable name with IndexOf.
                if ( !Int32.TryParse(ds, out dest))
                {
                    dest = storedValues.IndexOf(ds);
                }
                else
                {
                    dest--; // a typed line number counts from 1
                }
                string sourceName = "";
                string destName = "";
                try
                {
                    // Any exception while looking up either line is reported as an input error.
                    sourceName = storedValues.GetElementAt(source).Name;
                    destName = storedValues.GetElementAt(dest).Name;
                    if (dest < 0 || dest > storedValues.Count - 1)
                    {
                        throw new Exception("Name or line number is wrong!");
                    }
                }
                catch (Exception ee)
                {
                    MessageBox.Show(ee.Message, "Input-Error");
                    ib = null;
                    return;
                }
                // The confirmation shows line numbers counting from 1. After the move a formula
                // may sit above names it uses, which ReCalculate then reports as errors.
                if (MessageBox.Show(String.Format("After this action there could be errors in the correct sequence of formulas!" +
                    "\n\rWill you move {0} from line {1:d} to line {2:d} and insert it before {3} ?", 
                    sourceName, source + 1, dest + 1, destName),
                    "Warning", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // The entry is moved and the view rebuilt, which also resets the selected
                    // index.
                    storedValues.Move(source, dest);
                    ShowStoredValues();
                }
            }
            ib = null;
        }
    }
}

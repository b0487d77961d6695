using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using ChartLib;
using ComplexParser;

namespace ACCalculator
{
    /// <summary>
    /// One arrow of the phasor diagram: start point, length in x and y, signal and label
    /// </summary>
    internal struct DiagramVector
    {
        public int SignalNr;
        public double X;
        public double Y;
        public double DX;
        public double DY;
        public string Name;

        public DiagramVector(int signalNr, double x, double y, double dx, double dy, string name)
        {
            SignalNr = signalNr;
            X = x;
            Y = y;
            DX = dx;
            DY = dy;
            Name = name;
        }
    }

    /// <summary>
    /// Diagram formulas "[Name =] A (+|-) B (+|-) C ...": a chain of stored values or circuit
    /// elements drawn head to tail (a '-' term reversed), and, when named, the sum from the origin
    /// to the chain's end, e.g. U = UR + UL + UC.
    /// </summary>
    public class PhasorDiagramFormulas
    {
        private static readonly Regex format = new Regex(
            @"^\s*(?:([A-Za-z_]\w*)\s*=)?\s*[+-]?\s*[A-Za-z_]\w*(?:\s*[+-]\s*[A-Za-z_]\w*)*\s*$");
        private static readonly Regex term = new Regex(@"([+-]?)\s*([A-Za-z_]\w*)");

        private ValueList storedValues;
        private ValueList circuitElements;
        private List<string> expressions = new List<string>();

        public PhasorDiagramFormulas(ValueList storedValues, ValueList circuitElements)
        {
            this.storedValues = storedValues;
            this.circuitElements = circuitElements;
        }

        public int Count
        {
            get { return expressions.Count; }
        }

        /// <summary>
        /// The diagram formula as it was added
        /// </summary>
        public string this[int index]
        {
            get { return expressions[index]; }
        }

        public void Clear()
        {
            expressions.Clear();
        }

        /// <summary>
        /// True if line is a diagram formula whose terms are all stored values or circuit elements
        /// </summary>
        public bool ParseExpression(string line)
        {
            string name;
            MatchCollection terms = GetTerms(line, out name);
            if (terms == null)
            {
                return false;
            }
            foreach (Match t in terms)
            {
                if (GetValue(t.Groups[2].Value) == null)
                {
                    return false;
                }
            }
            return true;
        }

        public void AddExpression(string line)
        {
            expressions.Add(line);
        }

        /// <summary>
        /// Signal of a quantity by the first letter of its name: 0 voltage (U, V), 1 current (I),
        /// 2 impedance (all others)
        /// </summary>
        private static int GetSignalNr(string name)
        {
            switch (name[0])
            {
                case 'U':
                case 'V':
                    return 0;
                case 'I':
                    return 1;
                default:
                    return 2;
            }
        }

        /// <summary>
        /// The arrows of all diagram formulas; with no formulas each value of phasors named U...,
        /// V... or I... from the origin
        /// </summary>
        internal List<DiagramVector> GetVectors(ValueList phasors)
        {
            List<DiagramVector> vectors = new List<DiagramVector>();
            if (expressions.Count == 0)
            {
                foreach (Complex c in phasors)
                {
                    if (c.Name.Length > 0 && "UVI".IndexOf(c.Name[0]) > -1)
                    {
                        vectors.Add(new DiagramVector(GetSignalNr(c.Name), 0, 0, c.Re, c.Im, c.Name));
                    }
                }
                return vectors;
            }
            foreach (string line in expressions)
            {
                if (!ParseExpression(line))
                {
                    continue;
                }
                string sumName;
                double x = 0;
                double y = 0;
                foreach (Match t in GetTerms(line, out sumName))
                {
                    string name = t.Groups[2].Value;
                    Complex c = GetValue(name);
                    double sign = t.Groups[1].Value == "-" ? -1.0 : 1.0;
                    vectors.Add(new DiagramVector(GetSignalNr(name), x, y, sign * c.Re, sign * c.Im, name));
                    x += sign * c.Re;
                    y += sign * c.Im;
                }
                if (sumName.Length > 0)
                {
                    vectors.Add(new DiagramVector(GetSignalNr(sumName), 0, 0, x, y, sumName));
                }
            }
            return vectors;
        }

        /// <summary>
        /// Gives a chart without signals the signals U (V), I (A) and Z (Ω), and defines both axes
        /// through the origin, with equal units, so that every scaled vector fits
        /// </summary>
        public void SetUpChart(Chart chart)
        {
            if (chart.Signals == null)
            {
                chart.Signals = new Signals();
                chart.Signals.Add("U", "V", "V", 1.0, 1.0, Color.Blue, true);
                chart.Signals.Add("I", "A", "A", 1.0, 1.0, Color.Red, true);
                chart.Signals.Add("Z", "Ω", "Ω", 1.0, 1.0, Color.Green, true);
            }
            double xmin = 0, xmax = 0, ymin = 0, ymax = 0;
            foreach (DiagramVector v in GetVectors(storedValues))
            {
                Signal s = chart.Signals[v.SignalNr];
                foreach (double x in new double[] { v.X, v.X + v.DX })
                {
                    xmin = Math.Min(xmin, x * s.XScal);
                    xmax = Math.Max(xmax, x * s.XScal);
                }
                foreach (double y in new double[] { v.Y, v.Y + v.DY })
                {
                    ymin = Math.Min(ymin, y * s.YScal);
                    ymax = Math.Max(ymax, y * s.YScal);
                }
            }
            double max = Math.Max(Math.Max(-xmin, xmax), Math.Max(-ymin, ymax));
            double step = max > Helper.Eps ? Helper.GetNextScalingValue(max / 4) : 1.0;
            xmin = -step * Math.Ceiling(-xmin / step - 1e-9);
            xmax = Math.Max(step, step * Math.Ceiling(xmax / step - 1e-9));
            ymin = -step * Math.Ceiling(-ymin / step - 1e-9);
            ymax = Math.Max(step, step * Math.Ceiling(ymax / step - 1e-9));

            // page units: width 100, the top rows are kept for the scaling factors
            double k = Math.Min(80 / (xmax - xmin), (chart.Transform.PageHeight - 24) / (ymax - ymin));
            chart.DefineXAxes(10, 10 - ymin * k, (xmax - xmin) * k, xmin, xmax, step);
            chart.DefineYAxes(10 - xmin * k, 10, (ymax - ymin) * k, ymin, ymax, step);
            int digits = step < 1 ? (int)Math.Ceiling(-Math.Log10(step)) : 0;
            chart.XAxes.TickmarksDigits = digits;
            chart.YAxes.TickmarksDigits = digits;
        }

        /// <summary>
        /// The signed terms of a diagram formula and its name ("" if none); null if line has not
        /// the form of a diagram formula
        /// </summary>
        private static MatchCollection GetTerms(string line, out string name)
        {
            Match m = format.Match(line);
            name = m.Groups[1].Value;
            if (!m.Success)
            {
                return null;
            }
            return term.Matches(line.Substring(name.Length > 0 ? line.IndexOf('=') + 1 : 0));
        }

        private Complex GetValue(string name)
        {
            return storedValues[name] ?? circuitElements[name];
        }
    }
}

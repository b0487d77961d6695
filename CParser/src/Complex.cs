using System;
using System.Collections.Generic;

namespace ComplexParser
{
    /// <summary>
    /// A named complex value, with the formula it was calculated from
    /// </summary>
    public class Complex
    {
        private double re;
        private double im;
        private string name = "";
        private string formula = "";
        private bool isConstant;

        public Complex()
        {
        }

        public Complex(double re, double im)
        {
            this.re = re;
            this.im = im;
        }

        public Complex(double re, double im, string name)
            : this(re, im)
        {
            Name = name;
        }

        public double Re
        {
            get { return re; }
            set { re = value; }
        }

        public double Im
        {
            get { return im; }
            set { im = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value ?? ""; }
        }

        /// <summary>
        /// Right side of "name = formula"
        /// </summary>
        public string Formula
        {
            get { return formula; }
            set { formula = value ?? ""; }
        }

        /// <summary>
        /// True if the formula uses no names, so recalculation never changes the value
        /// </summary>
        public bool IsConstant
        {
            get { return isConstant; }
            set { isConstant = value; }
        }

        public double Abs
        {
            get { return Math.Sqrt(re * re + im * im); }
        }

        /// <summary>
        /// Phase in radians
        /// </summary>
        public double Phase
        {
            get { return Math.Atan2(im, re); }
        }

        public double PhaseInDeg
        {
            get { return Phase * 180.0 / Math.PI; }
        }

        /// <summary>
        /// Unit by the first letter of the name: R and Z Ω, L H, C F, U or V V, I A, others none
        /// </summary>
        public string Unit
        {
            get
            {
                int n = name.Length > 0 ? "RLCUVIZ".IndexOf(name[0]) : -1;
                return n < 0 ? "" : "ΩHFVVAΩ".Substring(n, 1);
            }
        }

        /// <summary>
        /// Multiplies the magnitude by factor and adds angle (radians) to the phase
        /// </summary>
        public void ResizeAndRotate(double factor, double angle)
        {
            double abs = Abs * factor;
            double phase = Phase + angle;
            re = abs * Math.Cos(phase);
            im = abs * Math.Sin(phase);
        }

        /// <summary>
        /// Writes the parts selected by flags, joined by separator.
        /// numberFormat is a .NET format such as "g5"; empty gives "g5".
        /// </summary>
        public virtual string ToString(FormatFlags flags, string numberFormat, string separator)
        {
            string fmt = "{0:" + (String.IsNullOrEmpty(numberFormat) ? "g5" : numberFormat) + "}";
            string eq = (flags & FormatFlags.EqualSign) != 0 ? "= " : "";
            string unit = ((flags & FormatFlags.Unit) != 0 && Unit.Length > 0) ? " " + Unit : "";
            List<string> parts = new List<string>();
            if ((flags & FormatFlags.Name) != 0)
            {
                parts.Add(name);
            }
            if ((flags & FormatFlags.Formula) != 0)
            {
                parts.Add("= " + formula);
            }
            if ((flags & FormatFlags.Rectangular) != 0)
            {
                string text = String.Format(fmt, re);
                string imText = String.Format(fmt, Math.Abs(im));
                if (re == 0.0 && im != 0.0)
                {
                    text = (im < 0 ? "-j" : "j") + imText;
                }
                else if (im != 0.0)
                {
                    text += (im < 0 ? " - j" : " + j") + imText;
                }
                parts.Add(eq + text + unit);
            }
            if ((flags & FormatFlags.Polar) != 0)
            {
                parts.Add(String.Format("{0}{1}{2} ∠ {3:f2}°", eq, String.Format(fmt, Abs), unit, PhaseInDeg));
            }
            return String.Join(separator, parts);
        }

        /// <summary>
        /// Reads a number ("40") or magnitude and phase in degrees ("10;30.0")
        /// </summary>
        public static bool TryParse(string s, out Complex value)
        {
            value = new Complex();
            double d;
            double phase;
            string[] split = (s ?? "").Split(';');
            if (split.Length > 2 || !Double.TryParse(split[0], out d))
            {
                return false;
            }
            value.re = d;
            if (split.Length == 2)
            {
                if (!Double.TryParse(split[1], out phase))
                {
                    return false;
                }
                value.ResizeAndRotate(1.0, phase * Math.PI / 180.0);
            }
            return true;
        }
    }
}

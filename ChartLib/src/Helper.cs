/*
 * Helpers for engineering notation: picking an SI prefix for a value, scaling a number by a
 * prefix, formatting a value with prefix and unit, rounding up to a 1-2-5 step, and checking a
 * prefixed unit string. GetPrefix, which Format uses, and GetFormatedValue have different
 * thresholds, so 0.5 gets no prefix from one and "m" from the other.
 */
using System;

namespace ChartLib
{
    /// <summary>
    /// Pairs a scaled mantissa with its prefixed unit, as GetFormatedValue builds them.
    /// </summary>
    public struct FormatedValue
    {
        public double Size;
        public string Unit;
        public FormatedValue(double d, string unit)
        {
            Size = d;
            Unit = unit;
        }
    }
    public static class Helper
    {

        #region Attributes
        public const double Eps = 1e-12;
        #endregion

        #region Methods

        /// <summary>
        /// Prefix bands go by absolute value. Values below 0.1 switch to m, and the k band starts
        /// only above 990, so 0.05 gives "m" with exponent -3, 500 gives a blank with 0, and 995
        /// gives "k" with 3. Zero falls in the lowest band, "p".
        /// </summary>
        public static string GetPrefix(double d, out int exponent)
        {
            double absVal = Math.Abs(d);
            if (absVal < 1e-10)
            {
                exponent = -12;
                return "p";
            }
            if (absVal < 1e-7)
            {
                exponent = -9;
                return "n";
            }
            if (absVal < 1e-4)
            {
                exponent = -6;
                return "µ";
            }
            if (absVal < 0.1)
            {
                exponent = -3;
                return "m";
            }
            if (absVal > 990 && absVal <= 990e3)
            {
                exponent = 3;
                return "k";
            }
            if (absVal > 990e3 && absVal <= 990e6)
            {
                exponent = 6;
                return "M";
            }
            if (absVal > 990e6 && absVal <= 990e9)
            {
                exponent = 9;
                return "G";
            }
            if (absVal > 990e9)
            {
                exponent = 12;
                return "T";
            }
            exponent = 0;
            return " ";
        }

        /// <summary>
        /// Unparsable text gives NaN instead of throwing.
        /// </summary>
        public static double GetValue(string strMantissa, string exUnit)
        {
            double val;
            if (double.TryParse(strMantissa, out val))
            {
                return GetValue(val, exUnit);
            }
            return double.NaN;
        }

        /// <summary>
        /// The mantissa times the unit's prefix, as the string version: 47 with "µF" gives 47e-6.
        /// </summary>
        public static double GetValue(double mantissa, string exUnit)
        {
            char ch = ' ';
            int n = 0;
            double mult = 1;
            // An empty or one-character unit carries no prefix and multiplies by 1. Otherwise the
            // prefix's place in the string sets the power of ten in steps of three, e.g. "kΩ": k
            // is at index 5, so 5·3 − 12 = 3 and 2.2 becomes 2200.
            if (exUnit.Length > 1)
            {
                ch = exUnit[0];
                n = "pnµm kMG".IndexOf(ch);
                n = n * 3 - 12;
                mult = Math.Pow(10, n);
            }
            return mantissa * mult;
        }

        /// <summary>
        /// Divides by the prefix's power of ten and prints three significant digits, e.g. 0.0047
        /// with "F" gives "4.7 mF". Values in the unprefixed band print a space where the prefix
        /// would be.
        /// </summary>
        public static string Format(double d, string unit)
        {
            int n;

            string exUnit = GetPrefix(Math.Abs(d), out n);
            d /= Math.Pow(10, n);
            return string.Format("{0:g3} {1}", d, exUnit + unit);
        }

        /// <summary>
        /// Rounds a positive value up to the next 1, 2 or 5 times a power of ten, and values
        /// already on such a step stay. For 37 the power is 10 and 3.7 lies above 2, so the result
        /// is 50; 2 stays 2. d must be positive for the logarithm.
        /// </summary>
        public static double GetNextScalingValue(double d)
        {
            double log10 = Math.Log10(d);
            log10 = Math.Pow(10, Math.Floor(log10));
            double d1 = d / log10;
            double d2;
            if (d1 > 5)
            {
                d2 = 10;
            }
            else if (d1 > 2)
            {
                d2 = 5;
            }
            else if (d1 > 1)
            {
                d2 = 2;
            }
            else
            {
                d2 = 1;
            }
            d2 *= log10;
            return d2;
        }

        public static bool IsValidExUnit(string exUnit, char type)
        {
            if (exUnit.Trim().Length == 0)
            {
                return true;
            }

            string charType = "ΩHFVA";
            int sub = "RLCVI".IndexOf(type);
            char ch, ch2;
            bool valid;
            if (exUnit.Length > 1)
            {
                ch = exUnit[0];
                ch2 = exUnit[1];
                valid = ("pnµmkMG".IndexOf(ch) > -1 && ch2 == charType[sub]);
            }
            else
            {
                ch2 = exUnit[0];
                valid = (ch2 == charType[sub]);
            }

            return valid;
        }

        /// <summary>
        /// Scales the value so its magnitude lies from 1 up to 1000, e.g. 0.0047 with "F" gives 4.7
        /// and "mF". Values from 1 to exactly 1000 stay unprefixed, anything above 1e9 uses G, and
        /// zero lands in the p band.
        /// </summary>
        public static FormatedValue GetFormatedValue(double d, string unit)
        {
            double d1, absVal = Math.Abs(d);
            string ex;
            if (absVal < 1e-9)
            {
                d1 = d * Math.Pow(10, 12);
                ex = "p";
            }
            else if (absVal < 1e-6)
            {
                d1 = d * Math.Pow(10, 9);
                ex = "n";
            }
            else if (absVal < 1e-3)
            {
                d1 = d * Math.Pow(10, 6);
                ex = "µ";
            }
            else if (absVal < 1)
            {
                d1 = d * Math.Pow(10, 3);
                ex = "m";
            }
            else if (absVal > 1000 && absVal <= 1e6)
            {
                d1 = d * Math.Pow(10, -3);
                ex = "k";
            }
            else if (absVal > 1e6 && absVal <= 1e9)
            {
                d1 = d * Math.Pow(10, -6);
                ex = "M";
            }
            else if (absVal > 1e9)
            {
                d1 = d * Math.Pow(10, -9);
                ex = "G";
            }
            else
            {
                d1 = d;
                ex = "";
            }
            return new FormatedValue(d1, ex + unit);
        }

        #endregion
    }
}

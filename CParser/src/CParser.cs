using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using NComplex = System.Numerics.Complex;

namespace ComplexParser
{
    /// <summary>
    /// Evaluates formulas of complex values: "[name =] expression".
    /// Expressions hold numbers (50E-6), j alone or before a number (j10), names of constants,
    /// circuit elements and stored values, binary + - * / and | (parallel: a|b = a*b/(a+b)),
    /// unary - +, postfix ~ (conjugate), parentheses and functions (see Functions).
    /// Precedence from low to high: + -, |, * /, unary - +, ~.
    /// </summary>
    public class CParser
    {
        /// <summary>
        /// Functions by name, case is ignored; Angle and Arg give radians
        /// </summary>
        private static readonly Dictionary<string, Func<NComplex, NComplex>> Functions =
            new Dictionary<string, Func<NComplex, NComplex>>(StringComparer.OrdinalIgnoreCase)
            {
                { "Real", z => z.Real }, { "Re", z => z.Real },
                { "Imag", z => z.Imaginary }, { "Im", z => z.Imaginary },
                { "Abs", z => z.Magnitude }, { "Mag", z => z.Magnitude },
                { "Angle", z => z.Phase }, { "Arg", z => z.Phase },
                { "Sqr", z => z * z }, { "Sqrt", NComplex.Sqrt },
                { "Ln", NComplex.Log }, { "Exp", NComplex.Exp },
                { "Sin", NComplex.Sin }, { "Cos", NComplex.Cos }, { "Tan", NComplex.Tan },
                { "ASin", NComplex.Asin }, { "ACos", NComplex.Acos }, { "ATan", NComplex.Atan }
            };

        private ValueList constants;
        private ValueList circuitElements;
        private ValueList storedValues;
        private string formula = "";
        private string expression = "";
        private int pos;
        private bool usesNames;
        private bool debugMode;
        private ParserResult resultCode = ParserResult.ParseOK;
        private string errorText = "";

        /// <summary>
        /// Names are looked up in constants, then circuit elements, then stored values
        /// </summary>
        public CParser(ValueList constants, ValueList circuitElements, ValueList storedValues)
        {
            this.constants = constants;
            this.circuitElements = circuitElements;
            this.storedValues = storedValues;
        }

        /// <summary>
        /// If true, each evaluation is written to the debug output
        /// </summary>
        public bool DebugMode
        {
            get { return debugMode; }
            set { debugMode = value; }
        }

        /// <summary>
        /// The formula evaluated by the next Eval: "name = expression" or an expression alone
        /// </summary>
        public string Formula
        {
            get { return formula; }
            set { formula = value ?? ""; }
        }

        public bool HasError
        {
            get { return resultCode != ParserResult.ParseOK; }
        }

        /// <summary>
        /// What went wrong and where (position counted from 1 in the expression)
        /// </summary>
        public string ErrorText
        {
            get { return errorText; }
            set { errorText = value; }
        }

        public ParserResult ResultCode
        {
            get { return resultCode; }
        }

        /// <summary>
        /// Evaluates Formula. The result has the name left of '=', Formula set to the expression
        /// and IsConstant set if no name is used. On an error it is null, and ResultCode and
        /// ErrorText tell the error.
        /// </summary>
        public Complex Eval()
        {
            resultCode = ParserResult.ParseOK;
            errorText = "";
            usesNames = false;
            string name = "";
            expression = formula;
            int eq = formula.IndexOf('=');
            try
            {
                if (eq > -1)
                {
                    name = formula.Substring(0, eq).Trim();
                    expression = formula.Substring(eq + 1);
                    if (name.Length == 0 || !Char.IsLetter(name[0]) || !IsNameChars(name))
                    {
                        throw new ParseException(ParserResult.ParseGeneralError,
                            String.Format("\"{0}\" is no valid name on the left side of '='", name));
                    }
                }
                pos = 0;
                NComplex value = ParseSum();
                if (Peek() == ')')
                {
                    throw Error(ParserResult.ParseParenthesisError, "')' without '('");
                }
                if (pos < expression.Length)
                {
                    throw Error(ParserResult.ParseSyntaxError, String.Format("unexpected '{0}'", expression[pos]));
                }
                Complex result = new Complex(value.Real, value.Imaginary, name);
                result.Formula = expression.Trim();
                result.IsConstant = !usesNames;
                if (debugMode)
                {
                    Debug.WriteLine(String.Format("{0} = {1} -> {2}", name, result.Formula, value));
                }
                return result;
            }
            catch (ParseException ex)
            {
                resultCode = ex.Code;
                errorText = ex.Message;
                return null;
            }
        }

        private static bool IsNameChars(string text)
        {
            foreach (char c in text)
            {
                if (!IsNameChar(c))
                {
                    return false;
                }
            }
            return true;
        }

        private static bool IsNameChar(char c)
        {
            return Char.IsLetterOrDigit(c) || c == '_';
        }

        private ParseException Error(ParserResult code, string what)
        {
            return new ParseException(code, String.Format("{0} at position {1} in \"{2}\"",
                what, pos + 1, expression.Trim()));
        }

        /// <summary>
        /// Skips blanks and gives the next character, '\0' at the end
        /// </summary>
        private char Peek()
        {
            while (pos < expression.Length && Char.IsWhiteSpace(expression[pos]))
            {
                pos++;
            }
            return pos < expression.Length ? expression[pos] : '\0';
        }

        private NComplex ParseSum()
        {
            NComplex value = ParseParallel();
            while (true)
            {
                char c = Peek();
                if (c == '+')
                {
                    pos++;
                    value += ParseParallel();
                }
                else if (c == '-')
                {
                    pos++;
                    value -= ParseParallel();
                }
                else
                {
                    return value;
                }
            }
        }

        private NComplex ParseParallel()
        {
            NComplex value = ParseProduct();
            while (Peek() == '|')
            {
                pos++;
                NComplex other = ParseProduct();
                value = value * other / (value + other);
            }
            return value;
        }

        private NComplex ParseProduct()
        {
            NComplex value = ParseUnary();
            while (true)
            {
                char c = Peek();
                if (c == '*')
                {
                    pos++;
                    value *= ParseUnary();
                }
                else if (c == '/')
                {
                    pos++;
                    value /= ParseUnary();
                }
                else
                {
                    return value;
                }
            }
        }

        private NComplex ParseUnary()
        {
            char c = Peek();
            if (c == '-')
            {
                pos++;
                return -ParseUnary();
            }
            if (c == '+')
            {
                pos++;
                return ParseUnary();
            }
            NComplex value = ParsePrimary();
            while (Peek() == '~')
            {
                pos++;
                value = NComplex.Conjugate(value);
            }
            return value;
        }

        private NComplex ParsePrimary()
        {
            char c = Peek();
            if (c == '(')
            {
                int open = pos;
                pos++;
                NComplex value = ParseSum();
                if (Peek() != ')')
                {
                    pos = open;
                    throw Error(ParserResult.ParseParenthesisError, "'(' without ')'");
                }
                pos++;
                return value;
            }
            if (Char.IsDigit(c) || c == '.')
            {
                return ParseNumber();
            }
            if (c == 'j')
            {
                char next = pos + 1 < expression.Length ? expression[pos + 1] : '\0';
                if (Char.IsDigit(next) || next == '.')
                {
                    pos++;
                    return NComplex.ImaginaryOne * ParseNumber();
                }
                if (!IsNameChar(next))
                {
                    pos++;
                    return NComplex.ImaginaryOne;
                }
            }
            if (Char.IsLetter(c))
            {
                return ParseName();
            }
            if (c == '\0')
            {
                throw Error(ParserResult.ParseSyntaxError, "value missing");
            }
            throw Error(ParserResult.ParseSyntaxError, String.Format("unexpected '{0}'", c));
        }

        private NComplex ParseNumber()
        {
            int start = pos;
            while (pos < expression.Length && (Char.IsDigit(expression[pos]) || expression[pos] == '.'))
            {
                pos++;
            }
            if (pos < expression.Length && (expression[pos] == 'e' || expression[pos] == 'E'))
            {
                int exp = pos + 1;
                if (exp < expression.Length && (expression[exp] == '+' || expression[exp] == '-'))
                {
                    exp++;
                }
                if (exp < expression.Length && Char.IsDigit(expression[exp]))
                {
                    pos = exp;
                    while (pos < expression.Length && Char.IsDigit(expression[pos]))
                    {
                        pos++;
                    }
                }
            }
            double d;
            if (!Double.TryParse(expression.Substring(start, pos - start), NumberStyles.Float,
                CultureInfo.InvariantCulture, out d))
            {
                pos = start;
                throw Error(ParserResult.ParseSyntaxError, "invalid number");
            }
            return d;
        }

        /// <summary>
        /// A function call "name(expression)" or the value of a name
        /// </summary>
        private NComplex ParseName()
        {
            int start = pos;
            while (pos < expression.Length && IsNameChar(expression[pos]))
            {
                pos++;
            }
            string name = expression.Substring(start, pos - start);
            int end = pos;
            if (Peek() == '(')
            {
                Func<NComplex, NComplex> function;
                if (!Functions.TryGetValue(name, out function))
                {
                    pos = start;
                    throw Error(ParserResult.ParseUnknownFunction, String.Format("unknown function '{0}'", name));
                }
                return function(ParsePrimary());
            }
            pos = end;
            Complex c = constants[name] ?? circuitElements[name] ?? storedValues[name];
            if (c == null)
            {
                pos = start;
                throw Error(ParserResult.ParseUnknownName, String.Format("unknown name '{0}'", name));
            }
            usesNames = true;
            return new NComplex(c.Re, c.Im);
        }

        /// <summary>
        /// Error inside the parser, turned into ResultCode and ErrorText by Eval
        /// </summary>
        private class ParseException : Exception
        {
            public ParseException(ParserResult code, string message)
                : base(message)
            {
                Code = code;
            }

            public ParserResult Code { get; private set; }
        }
    }
}

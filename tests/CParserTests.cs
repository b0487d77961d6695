/*
 * Tests formula evaluation in CParser and the ValueList and Complex.TryParse helpers it works
 * with. xUnit builds a new instance for each test, so each test starts with w = 100 in the
 * constants, R = 30 and L = 0.4 in the elements, and an empty stored list. The Eval helper sets
 * the formula and then evaluates it, so ResultCode, HasError and ErrorText always describe the
 * latest call.
 */
using System;
using System.Linq;
using ComplexParser;
using Xunit;

namespace ACCalculator.Tests
{
    public class CParserTests
    {
        private readonly ValueList constants = new ValueList();
        private readonly ValueList elements = new ValueList();
        private readonly ValueList stored = new ValueList();
        private readonly CParser parser;

        public CParserTests()
        {
            // With these values, R + j*w*L gives 30 + j(100*0.4) = 30 + j40, as the last
            // InlineData expects.
            constants.AddElement("w", 100.0, 0.0);
            elements.AddElement("R", 30.0, 0.0);
            elements.AddElement("L", 0.4, 0.0);
            parser = new CParser(constants, elements, stored);
        }

        private Complex Eval(string formula)
        {
            parser.Formula = formula;
            return parser.Eval();
        }

        [Theory]
        [InlineData("2+3*4-6/2", 11, 0)]          // precedence of * / over + -
        [InlineData("(2+3)*-4", -20, 0)]          // parentheses, unary minus
        [InlineData("2*3|6", 3, 0)]               // | below * : (2*3)|6
        [InlineData("1+2|2", 2, 0)]               // | above + : 1+(2|2)
        [InlineData("(3+j4)~", 3, -4)]            // conjugate
        [InlineData("10 + j10 - j.5", 10, 9.5)]   // j before a number
        [InlineData("-j/(w*1E-2)", 0, -1)]        // j alone, exponent
        [InlineData("Abs(3+j4) + j*ARG(j)", 5, Math.PI / 2)]
        [InlineData("Sqr(j) + Sqrt(-4)", -1, 2)]
        [InlineData("Re(Exp(Ln(2+j))) + Im(2+j)", 3, 0)]
        [InlineData("R + j*w*L", 30, 40)]         // names of constants and elements
        public void EvaluatesTheFormulaRules(string formula, double re, double im)
        {
            Complex z = Eval(formula);
            Assert.Equal(ParserResult.ParseOK, parser.ResultCode);
            // The third argument rounds both values to 9 decimals before comparing, so results
            // such as Arg(j) = π/2 or Exp(Ln(2+j)) can be off in the last bits and still pass.
            Assert.Equal(re, z.Re, 9);
            Assert.Equal(im, z.Im, 9);
        }

        [Fact]
        public void NamedFormulaKeepsNameFormulaAndConstancy()
        {
            Complex z = Eval("Z=R+j*w*L");
            Assert.Equal("Z", z.Name);
            Assert.Equal("R+j*w*L", z.Formula);
            // Z uses the names R, w and L, so it is not constant; "20+j5" uses no names, so it is.
            Assert.False(z.IsConstant);
            Assert.True(Eval("Uq = 20+j5").IsConstant);
        }

        [Theory]
        [InlineData("abc*2", ParserResult.ParseUnknownName, "'abc' at position 1")]
        [InlineData("2+foo(1)", ParserResult.ParseUnknownFunction, "'foo' at position 3")]
        [InlineData("2*", ParserResult.ParseSyntaxError, "position 3")]
        [InlineData("2 3", ParserResult.ParseSyntaxError, "'3'")]
        [InlineData("(2+3", ParserResult.ParseParenthesisError, "position 1")]
        [InlineData("2+3)", ParserResult.ParseParenthesisError, "position 4")]
        [InlineData("3x = 4", ParserResult.ParseGeneralError, "3x")]
        public void ErrorsSetCodeAndTextWithoutThrowing(string formula, ParserResult code, string where)
        {
            Assert.Null(Eval(formula));
            Assert.True(parser.HasError);
            Assert.Equal(code, parser.ResultCode);
            // Positions in the expected text count from 1: "(2+3" reports the opening parenthesis
            // at 1, and "2*" reports 3, one place past the last character.
            Assert.Contains(where, parser.ErrorText);

            // A successful evaluation after the error must clear HasError.
            Eval("1");
            Assert.False(parser.HasError);
        }

        [Fact]
        public void ValueListFindsRenamedValuesAndReplacesByName()
        {
            EComplex a = new EComplex(1, 0, "A");
            stored.AddElement(a);
            stored.AddElement("B", 2, 0);
            // Lookup reads each value's current Name, so renaming the stored object moves it from
            // "A" to "X" without touching the list.
            a.Name = "X";
            Assert.Same(a, stored["X"]);
            Assert.False(stored.ContainsName("A"));

            // The new value is renamed "X" and replaces the entry at index 0 in place, so Count
            // stays 2.
            stored.AddElement("X", new EComplex(5, 0));
            Assert.Equal(2, stored.Count);
            Assert.Equal(0, stored.IndexOf("X"));
            Assert.Equal(5, stored["X"].Re);
        }

        [Fact]
        public void MovePutsTheValueBeforeTheDestination()
        {
            foreach (string n in new[] { "A", "B", "C", "D" })
            {
                stored.AddElement(n, 0, 0);
            }
            // Removing A leaves B C D, and A goes before C, giving B A C D; then D goes before B,
            // giving D B A C.
            stored.Move(0, 2);   // A before C
            stored.Move(3, 0);   // D before B
            Assert.Equal("D B A C", String.Join(" ", new[] { 0, 1, 2, 3 }.Select(i => stored.GetElementAt(i).Name)));
        }

        [Fact]
        public void DependenciesAndCommentsOfStoredValues()
        {
            stored.AddElement(Eval("Z = R + j*w*L"));
            stored.AddElement(Eval("RL = 2*L"));
            stored.AddComment("#  uses R  ");
            // RL does not match because its formula "2*L" has no R; the comment line is skipped
            // because its name starts with '#'.
            Assert.Equal("Z", stored.VariablesDependFrom("R"));
            Assert.Equal("Z, RL", stored.VariablesDependFrom("L"));

            EComplex comment = (EComplex)stored.GetLastElement();
            Assert.True(comment.IsComment);
            // Substring(1) drops the '#', and the Comment setter trims the spaces.
            Assert.Equal("uses R", comment.Comment);
        }

        [Fact]
        public void TryParseReadsTheGridValueForms()
        {
            Complex z;
            // The real part is first set to 10, then rotated by 30°, giving about 8.660 + j5.
            Assert.True(Complex.TryParse("10;30", out z));
            Assert.Equal(10, z.Abs, 9);
            Assert.Equal(30, z.PhaseInDeg, 9);
            Assert.True(Complex.TryParse("47", out z));
            Assert.Equal(47, z.Re);
            Assert.False(Complex.TryParse("4x", out z));
            Assert.False(Complex.TryParse("1;2;3", out z));
        }
    }
}

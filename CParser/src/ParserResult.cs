namespace ComplexParser
{
    /// <summary>
    /// Result code of CParser.Eval; every code but ParseOK and FormulaReplaced is an error
    /// </summary>
    public enum ParserResult
    {
        ParseOK,
        FormulaReplaced,
        ParseGeneralError,
        ParseSyntaxError,
        ParseParenthesisError,
        ParseUnknownName,
        ParseUnknownFunction
    }
}

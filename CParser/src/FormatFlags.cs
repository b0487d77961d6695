using System;

namespace ComplexParser
{
    /// <summary>
    /// Parts written by Complex.ToString, in this order, joined by the separator:
    /// name, "= formula", rectangular value, polar value and "# comment".
    /// </summary>
    [Flags]
    public enum FormatFlags
    {
        None = 0,
        Formula = 2,
        Name = 4,
        Rectangular = 8,
        Polar = 16,
        Unit = 32,
        Comment = 64,
        EqualSign = 128
    }
}

namespace ComplexParser
{
    /// <summary>
    /// A stored value with a comment; a comment line is stored as an EComplex whose name is the
    /// whole line starting with '#'
    /// </summary>
    public class EComplex : Complex
    {
        private string comment = "";

        public EComplex(double re, double im)
            : base(re, im)
        {
        }

        public EComplex(double re, double im, string name)
            : base(re, im, name)
        {
        }

        /// <summary>
        /// Copies value, name, formula, IsConstant and the comment of an EComplex
        /// </summary>
        public EComplex(Complex value)
            : base(value.Re, value.Im, value.Name)
        {
            Formula = value.Formula;
            IsConstant = value.IsConstant;
            EComplex ec = value as EComplex;
            if (ec != null)
            {
                comment = ec.comment;
            }
        }

        /// <summary>
        /// Comment text without '#', trimmed
        /// </summary>
        public string Comment
        {
            get { return comment; }
            set { comment = (value ?? "").Trim(); }
        }

        public bool HasComment
        {
            get { return comment.Length > 0; }
        }

        public bool IsComment
        {
            get { return Name.Length > 0 && Name[0] == '#'; }
        }

        /// <summary>
        /// As Complex.ToString, with "# comment" appended if FormatFlags.Comment is set
        /// </summary>
        public override string ToString(FormatFlags flags, string numberFormat, string separator)
        {
            string text = base.ToString(flags, numberFormat, separator);
            if ((flags & FormatFlags.Comment) != 0 && HasComment)
            {
                text += separator + "# " + comment;
            }
            return text;
        }
    }
}

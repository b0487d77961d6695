using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ComplexParser
{
    /// <summary>
    /// Named complex values in insertion order; names are looked up by each value's current Name
    /// </summary>
    public class ValueList : IEnumerable<Complex>
    {
        private List<Complex> values = new List<Complex>();

        /// <summary>
        /// The stored value of that name, or null
        /// </summary>
        public Complex this[string name]
        {
            get
            {
                int n = IndexOf(name);
                return n < 0 ? null : values[n];
            }
        }

        public int Count
        {
            get { return values.Count; }
        }

        public void AddElement(string name, double re, double im)
        {
            AddElement(new EComplex(re, im, name));
        }

        /// <summary>
        /// Gives value that name and adds it
        /// </summary>
        public void AddElement(string name, Complex value)
        {
            value.Name = name;
            AddElement(value);
        }

        /// <summary>
        /// Adds value at the end; a value of a name already in the list replaces that entry in place
        /// </summary>
        public void AddElement(Complex value)
        {
            if (values.Contains(value))
            {
                return;
            }
            int n = IndexOf(value.Name);
            if (n < 0)
            {
                values.Add(value);
            }
            else
            {
                values[n] = value;
            }
        }

        /// <summary>
        /// Adds a comment line ("# text") as EComplex named by the whole line
        /// </summary>
        public void AddComment(string line)
        {
            EComplex ec = new EComplex(0.0, 0.0, line);
            ec.Comment = line.Substring(1);
            values.Add(ec);
        }

        public Complex GetElementAt(int index)
        {
            return values[index];
        }

        /// <summary>
        /// The last value, or null if the list is empty
        /// </summary>
        public Complex GetLastElement()
        {
            return values.Count > 0 ? values[values.Count - 1] : null;
        }

        public void Clear()
        {
            values.Clear();
        }

        public bool ContainsName(string name)
        {
            return IndexOf(name) > -1;
        }

        /// <summary>
        /// Index of the value with that name, -1 if there is none
        /// </summary>
        public int IndexOf(string name)
        {
            return values.FindIndex(c => c.Name == name);
        }

        public void RemoveAt(int index)
        {
            values.RemoveAt(index);
        }

        /// <summary>
        /// Moves the value at source to the place before the value now at dest
        /// </summary>
        public void Move(int source, int dest)
        {
            Complex item = values[source];
            Complex target = values[dest];
            if (item == target)
            {
                return;
            }
            values.RemoveAt(source);
            values.Insert(values.IndexOf(target), item);
        }

        /// <summary>
        /// Names of the values whose formula uses name, comma separated; empty if none
        /// </summary>
        public string VariablesDependFrom(string name)
        {
            Regex usesName = new Regex(@"(?<![\w.])" + Regex.Escape(name) + @"(?!\w)");
            List<string> names = new List<string>();
            foreach (Complex c in values)
            {
                if (c.Name.Length > 0 && c.Name[0] != '#' && usesName.IsMatch(c.Formula))
                {
                    names.Add(c.Name);
                }
            }
            return String.Join(", ", names);
        }

        public IEnumerator<Complex> GetEnumerator()
        {
            return values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return values.GetEnumerator();
        }
    }
}

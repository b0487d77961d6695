/*
 * Holds the chart's signals in insertion order. Each Signal carries a name, x and y units, x and y
 * scale factors, a colour and a used flag. Chart multiplies coordinates by a signal's XScal and
 * YScal, FormSignals edits their reciprocals, and Chart.DrawScalingFactors lists only signals
 * marked used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ChartLib
{
    public class Signals
    {
        private List<Signal> signalList = new List<Signal>();
        public Signals()
        {
        }

        /// <summary>
        /// An index at or past the end returns null instead of throwing; a negative index still
        /// throws from the list.
        /// </summary>
        public Signal this[int index]
        {
            get
            {
                if (index < signalList.Count)
                {
                    return signalList[index];
                }
                return null;
            }
        }

        /// <summary>
        /// Accepts any signal, duplicates and null included, and returns true in every case.
        /// </summary>
        public bool Add(Signal signal)
        {
            signalList.Add(signal);
            return true;
        }

        public void Add(string name)
        {
            signalList.Add(new Signal(name));
        }
        
        public void Add(string name, string xUnit, string yUnit, double xScal, double yScal)
        {
            signalList.Add(new Signal(name, xUnit, yUnit, xScal, yScal));
        }

        public void Add(string name, string xUnit, string yUnit, double xScal, double yScal, Color color, bool used)
        {
            signalList.Add(new Signal(name, xUnit, yUnit, xScal, yScal, color, used));
        }

        /// <summary>
        /// Unlike the indexer, this indexes the list directly, so an out-of-range index throws.
        /// </summary>
        public void SetScalingFactor(int index, double xScal, double yScal)
        {
            signalList[index].XScal = xScal;
            signalList[index].YScal = yScal;
        }

        public int Count
        {
            get { return signalList.Count; }
        }

        public void Clear()
        {
            signalList.Clear();
        }

        /// <summary>
        /// Out-of-range indices are ignored.
        /// </summary>
        public void RemoveAt(int index)
        {
            if (index > -1 && index < signalList.Count)
            {
                signalList.RemoveAt(index);
            }
        }
    }

    public class Signal
    {
        /// <summary>
        /// Factor from signal values to chart user units; the default 1 leaves coordinates as
        /// given.
        /// </summary>
        private double xScal = 1;
        private double yScal = 1;
        private string name = "";
        private string xUnit = "";
        private string yUnit = "";
        private Color color = Color.Black;
        /// <summary>
        /// New signals start unused unless the full constructor sets the flag, so
        /// DrawScalingFactors skips them.
        /// </summary>
        private bool isUsed = false;

        public Signal(string name)
        {
            this.name = name;
        }

        public Signal(string name, string xUnit, string yUnit, double xScal, double yScal)
        {
            this.xScal = xScal;
            this.yScal = yScal;
            this.name = name;
            this.xUnit = xUnit;
            this.yUnit = yUnit;
        }

        public Signal(string name, string xUnit, string yUnit, double xScal, double yScal, Color color, bool used)
        {
            this.xScal = xScal;
            this.yScal = yScal;
            this.name = name;
            this.xUnit = xUnit;
            this.yUnit = yUnit;
            this.Color = color;
            this.isUsed = used;
        }

        public double XScal
        {
            get {return xScal;}
            set {xScal = value;}
        }

        public double YScal
        {
            get { return yScal; }
            set { yScal = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string XUnit
        {
            get { return xUnit; }
            set { xUnit = value; }
        }
        public string YUnit
        {
            get { return yUnit; }
            set { yUnit = value; }
        }

        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        public bool IsUsed
        {
            get { return isUsed; }
            set { isUsed = value; }
        }

        /// <summary>
        /// Shows the factors themselves, not their reciprocals, e.g. "U: 0.5 s/U; 2 V/U" for xScal
        /// 0.5 in s and yScal 2 in V.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}: {1:g3} {2}/U; {3:g3} {4}/U", name, xScal, xUnit, yScal, yUnit);
        }
    }
}

/*
 * Declares a handler type with the standard sender and EventArgs signature.
 */
using System;

namespace ChartLib
{
    public delegate void ValuesChanged(object sender,EventArgs e);
}

using System;

namespace ACCalculator
{
    /// <summary>
    /// Same shape as EventHandler; raised when the picture file name of FormCircuitImage changes.
    /// </summary>
    public delegate void FileNameChangedEvent(object sender, EventArgs e);
}

using System;
using System.Windows;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis {
    /// <summary>
    /// The delegate for a run event handler.
    /// Handles button presses on the parameter control
    /// </summary>
    public delegate void ParamControlButtonPressEventHandler(object sender, ParamControlButtonPressEventArgs e);

    /// <summary>
    /// Explicit values give each button a fixed number from zero to twelve.
    /// </summary>
    public enum ParamControlButtons {
        Run = 0,
        Save = 1,
        Reset = 2,
        Default = 3,
        Edit = 4,
        New = 5,
        Update = 6,
        Import = 7,
        Export = 8,
        Cut = 9,
        Copy = 10,
        Paste = 11,
        Highlight = 12
    }

    /// <summary>
    /// The delegate for parameter recheck event handler.
    /// Signals notification that the parameter control has been loaded with a partial collection of
    /// data.The user may wish to take some action, such as access all parameter definitions via the
    /// GetParameters() method and read or modify the values, then perhaps place volitile parameters
    /// at the head of the collection with the ReorderParameterPresentation() method.
    /// </summary>
    public delegate void ParamControlPartialDataEventHandler(object sender, EventArgs e);
}

using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis {
    /// <summary>
    /// The delegate for handling notification that a parameter has changed.
    /// </summary>
    /// <param name="sender">The object raising the event.</param>
    /// <param name="args">Arguments specific to the event. </param>
    public delegate void ParameterChangedEventHandler(object sender, ParameterChangedEventArgs args);
}

using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Defines event handler for when any of the settings for how a data
    /// object is displayed have changed.
    /// </summary>
    public delegate void DisplaySettingsChangedEventHandler(object sender, EventArgs e);
}

using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Defines options of buttons for a dialog to display.
    /// </summary>
    [Flags]
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum DialogButtons : int
    {
        /// <summary>
        /// OK button.
        /// </summary>
        [DisplayTextResource("DialogButtons_OK")]
        OK = 1,

        /// <summary>
        /// Cancel button.
        /// </summary>
        [DisplayTextResource("DialogButtons_Cancel")]
        Cancel = 2,

        /// <summary>
        /// Default buttons.
        /// </summary>
        [DisplayTextResource("DialogButtons_Default")]
        Default = 4
    }
}

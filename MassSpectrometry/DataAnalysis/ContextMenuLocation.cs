using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Defines location in the UI where the context menu will appear.
    /// </summary>
    [Flags]
    public enum ContextMenuLocation
    {
        /// <summary>
        /// Context menu is accessed from a user interface location that is not specified.
        /// </summary>
        Unspecified     = 0x0000,

        /// <summary>
        /// Context menu appear from the plot title.
        /// </summary>
        PlotTitle       = 0x0001,

        /// <summary>
        /// Context menu appears when you right-click on an anchor point.
        /// </summary>
        Anchored        = 0x0002,

        /// <summary>
        /// Context menu appears when you right-click on a peak.
        /// </summary>
        Peak            = 0x0004,

        /// <summary>
        /// Context menu appears when you right-click on the background mass spectrum.
        /// </summary>
        Background      = 0x0008,

        /// <summary>
        /// Context menu appears when you right-click on a node of the plot.
        /// </summary>
        Node            = 0x0010,

        /// <summary>
        /// Context menu appears when you right-click on the column header in a table view.
        /// </summary>
        ColumnHeader    = 0x0020,

        /// <summary>
        /// Context menu appears when you right-click on the plot.
        /// </summary>
        Plot            = 0x0040,

        /// <summary>
        /// Context menu appears when you right-click on a row.
        /// </summary>
        ColumnRow       = 0x0080,

        /// <summary>
        /// Context menu appears when you right-click on the legend.
        /// </summary>
        Legend          = 0x0100,
    }
}

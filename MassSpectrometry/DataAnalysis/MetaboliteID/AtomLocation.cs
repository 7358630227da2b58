using System.Diagnostics;
namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID
{
    /// <summary>
    /// Represents the 3d position of a single atom in a molecular graph.
    /// </summary>
    [DebuggerDisplay("{X}, {Y}, {Z}")]
    public class AtomLocation
    {

        /// <summary>
        /// Gets or sets the X.
        /// </summary>
        /// <value>The X.</value>
        public double X { get; set; }
        /// <summary>
        /// Gets or sets the Y.
        /// </summary>
        /// <value>The Y.</value>
        public double Y { get; set; }
        /// <summary>
        /// Gets or sets the Z.
        /// </summary>
        /// <value>The Z.</value>
        public double Z { get; set; }
    }
}

using System;
using System.Drawing;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Public interface to line definitions.
    /// </summary>
    public interface ILineDefinition : ICloneable
    {
        #region public interface

        /// <summary>
        /// Color of the line.
        /// </summary>
        Color Color
        {
            // Drawing colour of the line.
            get;
            set;
        }//end of property Color

        /// <summary>
        /// Weight/width of the line.
        /// </summary>
        double Weight
        {
            // Line width as a double, so fractional widths are possible.
            get;
            set;
        }//end of property

        /// <summary>
        /// LinePattern of the line.
        /// </summary>
        LinePattern Pattern
        {
            // Dash pattern used to draw the line.
            get;
            set;
        }//end of property

        /// <summary>
        /// Clone.
        /// </summary>
        /// <returns>Clone of this object.</returns>
        new ILineDefinition Clone();

        /// <summary>
        /// This method compares two line definition objects.
        /// </summary>
        /// <param name="other">Object to compare to.</param>
        /// <returns>True if objects are equal, otherwise returns false.</returns>
        bool Equals(ILineDefinition other);
        #endregion public interface

    }//end of Interface ILineDefinition

}//end of namespace

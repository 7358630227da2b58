using System;
using System.Drawing;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// LineDefinition parameter.
    /// </summary>
    public interface ILineDefinitionParameter : IParameter, ICollectionElement, ICloneable
    {
        /// <summary>
        /// Value.
        /// </summary>
        ILineDefinition Value
        {
            // Current line style; ColorValue, PatternValue and WeightValue read its parts.
            get;
            set;
        }//end of Value property

        /// <summary>
        /// Default value.
        /// </summary>
        ILineDefinition DefaultValue
        {
            // Style to restore on reset.
            get;
            set;
        }//end of DefaultValue property

        /// <summary>
        /// This method compares two line definition parameter objects.
        /// </summary>
        /// <param name="other">Object to compare to.</param>
        /// <returns>True if objects are equal, otherwise returns false.</returns>
        bool Equals(ILineDefinitionParameter other);        

        /// <summary>
        /// Clone.
        /// </summary>
        /// <returns>Clone of this object.</returns>
        new ILineDefinitionParameter Clone();

        /// <summary>
        /// The color of the line definition.
        /// </summary>
        Color ColorValue
        {
            // Read-only shortcut to the colour of Value.
            get;
        }//end of property ColorValue

        /// <summary>
        /// The pattern of the line definition.
        /// </summary>
        LinePattern PatternValue
        {
            // Read-only shortcut to the pattern of Value.
            get;
        }//end of property PatternValue

        /// <summary>
        /// The width of the line definition.
        /// </summary>
        double WeightValue
        {
            // Read-only shortcut to the width of Value.
            get;
        }//end of property WeightValue

    }//end of Interface ILineDefinitionParameter

}//end of namespace

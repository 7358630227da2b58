using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Title element made of sub-elements joined by Separator.
    /// </summary>
    public interface ITitleElement : ICloneable
    {
        // ********************************************************************************
        // SubElementList
        // ********************************************************************************
        /// <summary>
        /// Gets and sets a list of title sub-elements
        /// </summary>
        /// <value> Returns a list of <see cref="TitleSubElement">sub-elements</see> 
        /// </value>
        ICoreList<ITitleSubElement> SubElementList
        {
            // Sub-elements in the order they appear in the title.
            get;
            set;
        }

        // ********************************************************************************
        // DisplayName
        // ********************************************************************************
        /// <summary>
        /// Gets the display name
        /// </summary>
        string DisplayName
        {
            get;
        }

        // ********************************************************************************
        // Separator
        // ********************************************************************************
        /// <summary>
        /// Gets a specified separator or empty string if no separator is specified
        /// </summary>
        string Separator
        {
            // Empty string means the sub-elements are joined without a separator.
            get;
            set;
        }

        // ********************************************************************************
        // ElementType
        // ********************************************************************************
        /// <summary>
        /// Gets a flag indicating whether the description can be used to form differing forms of a title element list
        /// </summary>
        /// <remarks>This flag is useful where different simplified forms of a title are desired, such as where
        /// a report header does not include sufficient information to define the contents
        /// of the report, but where data is printed in the body of the report which provides sufficient detail
        /// to determine the full report content without ambiguity, however where the curtailed form must be
        /// formulated without information from the mass spectrum, where using the full form of the title elements
        /// would result in too-wide of a report header.
        /// </remarks>
        TitleElementType ElementType
        {
            // Used to build shortened title forms, for example a report header that must stay
            // narrow.
            get;
        }

        // ********************************************************************************
        // Clone
        // ********************************************************************************
        new ITitleElement Clone();

        /// <summary>
        /// Compares by value against another title element.
        /// </summary>
        bool Equals(ITitleElement other);
    }
}

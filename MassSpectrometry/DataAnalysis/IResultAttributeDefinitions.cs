using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Describes result attributes; lookups on an unsupported attribute return an empty string for
    /// names and text but throw for type and suitability queries, so check IsSupported first where
    /// it matters.
    /// </summary>
    public interface IResultAttributeDefinitions : ICloneable
    {
        // ********************************************************************************
        // AbbreviatedName
        // ********************************************************************************
        /// <summary>
        /// Get an abbreviated (unlocalized) attribute display name.
        /// </summary>
        /// <param name="attribute">The result attribute.</param>
        /// <returns>A short, unlocalized string that can be used to refer
        /// to the specified result attribute in a place where only a certain number of characters are available,
        /// such as COMMAND.NET functions.
        /// If the specified result attribute is not supported, this method returns an empty string.
        /// </returns>
        string AbbreviatedName(ResultAttribute attribute);

        // ********************************************************************************
        // AttributeFromAbbreviatedName
        // ********************************************************************************
        /// <summary>
        /// Return the result attribute for the specified short, unlocalized, attribute name.
        /// </summary>
        /// <param name="name">A short, unlocalized string that can be used to refer
        /// to a result attribute in a place where only a certain number of characters are available,
        /// such as COMMAND.NET functions.</param>
        /// <returns>The result attribute for the specified attribute name, or
        /// <see cref="Agilent.MassSpectrometry.DataAnalysis.ResultAttribute.Unspecified"/> 
        /// if there is no corresponding <see cref="Agilent.MassSpectrometry.DataAnalysis.ResultAttribute"/>.
        /// </returns>
        ResultAttribute AttributeFromAbbreviatedName(string name);

        // ********************************************************************************
        // AttributeFromDisplayName
        // ********************************************************************************
        /// <summary>
        /// Return the result attribute for the specified, localized, attribute name.
        /// </summary>
        /// <param name="name">The display name of a result attribute that can be used to refer
        /// to a result attribute in a place where the full name is applicable.</param>
        /// <returns>The result attribute for the specified attribute name, or
        /// <see cref="Agilent.MassSpectrometry.DataAnalysis.ResultAttribute.Unspecified"/> 
        /// if there is no corresponding <see cref="Agilent.MassSpectrometry.DataAnalysis.ResultAttribute"/>.
        /// </returns>
        ResultAttribute AttributeFromDisplayName(string name);

        // ********************************************************************************
        // Category
        // ********************************************************************************
        /// <summary>
        /// Get a result attribute category display name.
        /// </summary>
        /// <param name="attribute">The result attribute.</param>
        /// <returns>A localized string that can be used to describe
        /// a category to which the result attribute belongs.
        /// If the specified result attribute is not supported, this method returns an empty string.
        /// </returns>
        string Category(ResultAttribute attribute);

        // ********************************************************************************
        // DataValueType
        // ********************************************************************************
        /// <summary>
        /// Gets the <see cref="Agilent.MassSpectrometry.DataAnalysis.DataValueType"/> for a result attribute.
        /// </summary>
        /// <param name="attribute">The result attribute.</param>
        /// <returns>the <see cref="Agilent.MassSpectrometry.DataAnalysis.DataValueType"/>
        /// for the specified result attribute.
        /// If the specified result attribute is not supported, this method throws an exception.
        /// </returns>
        DataValueType DataValueType(ResultAttribute attribute);

        // ********************************************************************************
        // Description
        // ********************************************************************************
        /// <summary>
        /// Get a result attribute description.
        /// </summary>
        /// <param name="attribute">The result attribute.</param>
        /// <returns>A string that describes the result attribute.
        /// If the specified result attribute is not supported, this method returns an empty string.
        /// </returns>
        string Description(ResultAttribute attribute);

        // ********************************************************************************
        // DisplayName
        // ********************************************************************************
        /// <summary>
        /// Get a result attribute display name.
        /// </summary>
        /// <param name="attribute">The result attribute.</param>
        /// <param name="casing">The desired <see cref="StringCasing"/> for the string returned by this method.</param>
        /// <returns>A localized string that can be used to refer to
        /// a result attribute in a place where the full name is applicable.
        /// If the specified result attribute is not supported, this method returns an empty string.
        /// </returns>
        string DisplayName(ResultAttribute attribute, StringCasing casing);

        // ********************************************************************************
        // IsSupported
        // ********************************************************************************
        /// <summary>
        /// Determine if a result attribute is supported.
        /// </summary>
        /// <param name="attribute">The result attribute.</param>
        /// <returns>True if the result attribute is supported, otherwise False.</returns>
        bool IsSupported(ResultAttribute attribute);

        // ********************************************************************************
        // NextLevel
        // ********************************************************************************
        /// <summary>
        /// Get the next level of result attribute definitions.
        /// </summary>
        /// <value>
        /// The <see cref="IResultAttributeDefinitions"/> of the next ResultAttribute level.
        /// </value>
        /// <remarks>Returns null if there is no next level.</remarks>
        IResultAttributeDefinitions NextLevel
        {
            // Null ends the chain of nested attribute levels; walk it until null.
            get;
        }
        // ********************************************************************************
        // ResourceAssembly
        // ********************************************************************************
        /// <summary>
        /// Get the resource assembly for a result attribute.
        /// </summary>
        /// <param name="attribute">The result attribute.</param>
        /// <param name="stringType">The stringType for the result attribute.</param>
        /// <returns>A resource assembly string that can be used to get
        /// a result attribute resource string.
        /// If the specified result attribute is not supported, this method returns an empty string.
        /// </returns>

        string ResourceAssembly(ResultAttribute attribute, StringType stringType);

        // ********************************************************************************
        // SupportedAttributes
        // ********************************************************************************
        /// <summary>
        /// Get the supported result attributes.
        /// </summary>
        /// <value>
        /// A <see cref="List{T}"/> of type <see cref="ResultAttribute"/> that contains all of the
        /// supported result attributes.</value>
        List<ResultAttribute> SupportedAttributes
        {
            // Only attributes in this list are safe to pass to the throwing members DataValueType,
            // SuitableForObjectLabel, SuitableForTable and Type.
            get;
        }

        // ********************************************************************************
        // SuitableForObjectLabel
        // ********************************************************************************
        /// <summary>
        /// Get a result if is suitable for object label.
        /// </summary>
        /// <param name="attribute">The result attribute.</param>
        /// <returns>If the result attribute is suitable for object label <see cref="bool"/>.
        /// If the specified result attribute is not supported, this method throws an exception.</returns>
        bool SuitableForObjectLabel(ResultAttribute attribute);

        // ********************************************************************************
        // SuitableForTable
        // ********************************************************************************
        /// <summary>
        /// Get a result if is suitable for tables.
        /// </summary>
        /// <param name="attribute">The result attribute.</param>
        /// <returns>If the result attribute is suitable for tables <see cref="bool"/>.
        /// If the specified result attribute is not supported, this method throws an exception.</returns>
        bool SuitableForTable(ResultAttribute attribute);

        // ********************************************************************************
        // Type
        // ********************************************************************************
        /// <summary>
        /// Gets the <see cref="Type"/> for a result attribute.
        /// </summary>
        /// <param name="attribute">The result attribute.</param>
        /// <returns>the <see cref="Type"/>
        /// for the specified result attribute.
        /// If the specified result attribute is not supported, this method throws an exception.
        /// </returns>
        Type Type(ResultAttribute attribute);
    }
}

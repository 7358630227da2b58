using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Part of a title element; optional parts can be switched off through IsEnabled.
    /// </summary>
    public interface ITitleSubElement : ICloneable
    {
        // ********************************************************************************
        // IsOptional
        // ********************************************************************************
        /// <summary>
        /// Gets whether the element is optional
        /// </summary>
        bool IsOptional
        {
            // Only optional parts are meant to be disabled.
            get;
        }

        // ********************************************************************************
        // IsEnabled
        // ********************************************************************************
        /// <summary>
        /// Gets or sets whether the element is enabled in the title formula
        /// </summary>
        bool IsEnabled
        {
            get;
            set;
        }

        // ********************************************************************************
        // DisplayName
        // ********************************************************************************
        /// <summary>
        /// Gets the element display name
        /// </summary>
        string DisplayName
        {
            get;
        }

        // ********************************************************************************
        // SubElementType
        // ********************************************************************************
        /// <summary>
        /// Gets the element <see cref="TitleSubElementType">sub-element type</see>
        /// </summary>
        TitleSubElementType SubElementType
        {
            get;
        }

        // ********************************************************************************
        // Clone
        // ********************************************************************************
        new ITitleSubElement Clone();

        // ********************************************************************************
        // Equals
        // ********************************************************************************
        /// <summary>
        /// Determines whether this instance and a specified object, which must also be 
        /// an <see cref="ITitleSubElement"/> object, have the same value.
        /// </summary>
        /// <param name="other">object</param>
        bool Equals(ITitleSubElement other);
    }
}

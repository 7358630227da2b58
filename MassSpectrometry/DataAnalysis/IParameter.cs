using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// This interface is the parent interface for all parameters stored in Mass Hunter Save files.
    /// Also used during interface layout of Parameter command UI's for ease of use, and consistency.
    /// IParameters are key objects in the parameter system, but IParameterSets are usually what
    /// gets directly directly passed between various interfaces and classes in this system
    ///  as whole chunks of parameters.
    /// </summary>
    public interface IParameter : ICollectionElement, ICloneable
    {
        /// <summary>
        /// Checks properties of the parameter are within bounds, and sets <see cref="IsValid"/>
        /// If this Override or events is used, many interfaces won't be able to call this method.
        /// Avoid this if possible for best results.
        /// </summary>
        /// <returns>true if parameter is valid</returns>
        bool Validate();

        /// <summary>
        /// Equals check based on simple datatype field equivalence.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        bool Equals(IParameter other);

        /// <summary>
        /// Copies the values over form the provided source.  Danger - unlike Restartables,
        /// this does less validation.  The param being copied should be from a known, consistent source for it to work.
        /// If you are not sure the source is from a known consistent source, use the simple type Get methods and a constructor 
        /// for this class.
        /// </summary>
        /// <param name="source">Any other copyable Parameter</param>
        void CopyFrom(IParameter source);

        /// <summary>
        /// Gets the current allowed range of a numeric parameter as a string.
        /// </summary>
        /// <returns>A string indicating the allowed range.</returns>
        /// <param name="withType">Include limit types.</param>
        string LimitString(bool withType);

        /// <summary>
        /// Gets or sets the parameter's DisplayName.
        /// Used in UIs and XML paths
        /// </summary>
        string DisplayName { get; set; }

        /// <summary>
        /// Unless two parameters are from the exact same parameter set, this may not be
        /// unique, but will at least be consistent between their parent parameter sets.
        /// </summary>
        string UsageKey { get; set; }

        /// <summary>
        /// Specifies the type of limitation imposed on the Minimum value of
        /// the parameter.
        /// </summary>
        LimitType MinimumLimitType { get; set; }

        /// <summary>
        /// Specifies the type of limitation imposed on the Maximum value of
        /// the parameter.
        /// </summary>
        LimitType MaximumLimitType { get; set; }

        /// <summary>
        /// An optional forward compatibility hint, used by UIs.
        /// The class doesn't check its string against any validation rules, UI dependent.
        /// </summary>
        string RecommendedFormat { get; set; }

        /// <summary>
        /// Result of the last call to Validate()
        /// </summary>
        bool IsValid { get; set; }

        /// <summary>
        /// If False, this parameter is just a place holder in the config, but isn't meant
        /// to be recorded in reports, etc.
        /// Examples are the inactive Smoothing and Peak Integration parameters in RTE Integrator.
        /// </summary>
        bool IsReportable { get; set; }

        /// <summary>
        /// Text explaining why validation failed.  Is a valid UI ready
        /// error message string.
        /// </summary>
        string ValidationMessage { get; set; }

        /// <summary>
        ///  A non-restarting clone fitting with the Parameter copying paradigm. Since we don't have covariance in C#, from the interfaces, unfortunately some casting work is involved
        ///  in calling this method.  However, the actual concrete object returned should be one of the same kind as the one this
        ///  method was called on and an exact copy in every way in this class.
        /// </summary>
        /// <returns>a non-restarting Iparameter we can cast and use in parameter sets, containing the exact same values as the parameter instance in the caller</returns>
        IParameter Clone();

		/// <summary>
		/// Gets the string representation of the value.
		/// </summary>
		/// <remarks>
		/// To allow for flexibility in display preferences, consider getting properties
		/// based on <see cref="DataValueType"/> and using one of the value type specific
		/// formatting methods.
		/// </remarks>
		string ValueString { get; }
	
		/// <summary>
		/// Gets the string representation of the value.
		/// </summary>
		/// <remarks>
		/// For parameters capable of it (e.g. <see cref="IRangeParameter"/> and <see cref="IRangeCollectionParameter"/>, this property includes
		/// all defined values.  If it is not, it simply returns <see cref="ValueString"/>.
		/// </remarks>
		string ExtendedValueString { get; }
		
		/// <summary>
		/// Gets the string representation of the units.
		/// </summary>
		string GetUnitString(bool abbreviate);
		
		/// <summary>
		/// If <c>false</c>, this parameter is not currently valid for use (likely due
		/// to a state along the lines of a document not being open).  The parameter
		/// should always be stored in paramSets, but the UI can use this to hide it
		/// until usage conditions are met.
		/// </summary>
		bool Applicable {get;set;}
	
		/// <summary>
		/// Gets the string representation of the default value.
		/// </summary>
		/// <remarks>
		/// To allow for flexibility in display preferences, consider getting properties
		/// based on <see cref="DataValueType"/> and using one of the value type specific
		/// formatting methods.
		/// </remarks>
		string DefaultValueString { get; }
	
		/// <summary>
		/// Sets the parameter to its defined default value.
		/// </summary>
		void SetToDefault();
		
		/// <summary>
		/// Specifies the supported conversion type for the parameter.
		/// </summary>
		ConversionSupport ConversionSupport { get;set;}
		
		/// <summary>
		/// Occurs when a validation property changes.
		/// </summary>
		event ValidationSetEventHandler ValidationSetEvent;
		
		/// <summary>
		/// Occurs when the value changes.
		/// </summary>
		event ValueChangeEventHandler ValueChangedEvent;
		
		/// <summary>
		/// Gets or sets the feature configuration tag which specifies whether the
		/// parameter is supported in the supplied configuration.
		/// </summary>
		long FeatureConfigTag {get;set;}
    }
}

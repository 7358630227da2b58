namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Indicates the type of precision
    /// </summary>
    public enum DisplayPrecisionType
    {
        /// <summary>
        /// Indicates precision in terms of digits.
        /// </summary>
        SignificantDigits,
        
        /// <summary>
        /// Indicates precision in terms of decimal places.
        /// </summary>
        Fixed,

        /// <summary>
        /// Indicates precision in terms of digits after the decimal point of the exponential form.
        /// </summary>
        Exponential
    }

    /// <summary>
    /// A representation of the precision of the display type
    /// </summary>
    public interface IPrecisionInfo : System.ICloneable
    {
        /// <summary>
        /// The type of precision used for the digits.
        /// </summary>
        DisplayPrecisionType PrecisionType { get; set; }
        
        /// <summary>
        /// The number of digits to be shown in a value
        /// </summary>
        long Digits { get; set; }

        /// <summary>
        /// Equality implementation
        /// </summary>
        bool Equals(IPrecisionInfo other);
		
        /// <summary>
        /// Cloning implementation
        /// </summary>
        new IPrecisionInfo Clone();
    }
}

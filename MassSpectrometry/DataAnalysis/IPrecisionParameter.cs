namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Parameter for storing a precision value.
    /// </summary>
    /// <remarks>
    /// Valid precision parameters do not have remainder values!
    /// </remarks>
    public interface IPrecisionParameter : IParameter
    {
        /// <summary>
        /// Value and DefaultValue are whole IPrecisionInfo objects, so changing one means replacing
        /// the whole object.
        /// </summary>
        IPrecisionInfo Value { get;set; }
        IPrecisionInfo DefaultValue {get;set;}
        new bool Equals(IPrecisionParameter other);
        /// <summary>
        /// Typed Clone and Equals, like the other parameters.
        /// </summary>
        new IPrecisionParameter Clone();
    }

}

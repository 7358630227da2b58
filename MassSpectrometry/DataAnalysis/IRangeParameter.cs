namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// A parameter that is meant to store an <see cref="IRange"/> object.
    /// </summary>
    public interface IRangeParameter : IParameter, IConvertibleValueContainer
    {
        /// <summary>
        /// Checks whether the passed <see cref="IRange"/> is a valid value for this parameter.
        /// </summary>
        /// <param name="value">
        /// The <see cref="IRange"/> object to be checked.
        /// </param>
        /// <param name="checkOrder">
        /// <c>true</c> if the input <see cref="IRange"/> "Start" and "End" should be ordered; otherwise, <c>false</c>.
        /// </param>
        /// <returns>
        /// <c>true</c> if the <paramref name="value"/>
        ///  <see cref="IRange"/> is valid; otherwise, <c>false</c>.
        /// </returns>
        bool IsValueValid(IRange value,bool checkOrder);

		/// <summary>
		/// Gets or sets the limits defined for the parameter.
		/// </summary>
        RangeParameterLimit Limits { get; }
		
		/// <summary>
		/// Sets the limits constraints for the parameter.
		/// </summary>
		void SetLimits(RangeParameterLimit limits);

		
		/// <summary>
		/// Gets or sets the value of the parameter.
		/// </summary>
        IRange Value { get; set;}

		/// <summary>
		/// Gets or sets the default parameter value.
		/// </summary>
        IRange DefaultValue { get; set; } 

		/// <summary>
		/// Gets the first value of the range.
		/// </summary>
        IDoubleParameter First { get; }
		
		/// <summary>
		/// Gets the second value of the range.
		/// </summary>
        IDoubleParameter Second {get;}
	
        /// <summary>
        /// Typed overloads next to the inherited IParameter members.
        /// </summary>
        new bool Equals(IRangeParameter other);
        new IRangeParameter Clone();
    }
}

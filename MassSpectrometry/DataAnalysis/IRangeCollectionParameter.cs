namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// A parameter that is meant to store a collection of <see cref=" IRange"/> objects.
    /// </summary>
    public interface IRangeCollectionParameter : IParameter, IConvertibleValueContainer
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
        bool IsValueValid(IRange value, bool checkOrder);

        /// <summary>
        /// Checks whether the passed <see cref="RangeCollection"/> is a valid value for this parameter.
        /// </summary>
        /// <param name="value">
        /// The <see cref=" RangeCollection "/> object to be checked.
        /// </param>
        /// <param name="checkOrder">
        /// <c>true</c> if the input <see cref=" RangeCollection "/>'s items' "Start" and "End" should be ordered; otherwise, <c>false</c>.
        /// </param>
        /// <returns>
        /// <c>true</c> if the <paramref name="value"/>
        ///  <see cref="RangeCollection"/> is valid; otherwise, <c>false</c>.
        /// </returns>
        bool IsCollectionValid(RangeCollection value, bool checkOrder);

			
        /// <summary>
        /// Gets or sets the limits defined for the parameter.
        /// </summary>
        RangeCollectionParameterLimit Limits { get; }

		/// <summary>
		/// Sets the limits constraints for the parameter.
		/// </summary>
		void SetLimits(RangeCollectionParameterLimit limits);
		
		/// <summary>
		/// Gets or sets the value of the parameter.
		/// </summary>
        RangeCollection Value { get; set; }

		/// <summary>
		/// Gets the string representation of the value.
		/// </summary>
		/// <param name="maxValues">Only the first maxValues are displayed</param>
		/// <param name="withUnits">Indicates whether units should be displayed</param>
		string ValueString(int maxValues,bool withUnits);
		
		/// <summary>
		/// Gets or sets the default parameter value.
		/// </summary>
        RangeCollection DefaultValue { get; set; }

        /// <summary>
        /// Typed overloads next to the inherited IParameter members.
        /// </summary>
        new bool Equals(IRangeCollectionParameter other);
        new IRangeCollectionParameter Clone();
    }
}

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// A parameter set that controls calculation of system suitability statistics.
    /// </summary>
    public interface IPSetSystemSuitability : IParameterSet
    {
        /// <summary>
        /// When <c>true</c>, compute system suitability statistics.
        /// </summary>
        bool EnableSuitabilityCalculation { get; set; }
        /// <summary>
        /// The pharmacopoeia scheme with which to calculate system suitability statistics.
        /// </summary>
        Pharmacopoeia PharmacopoeiaType { get; set; }
        /// <summary>
        /// Column VoidTime
        /// </summary>
        double ColumnVoidTime { get; set; }
        /// <summary>
        /// Unit of the column length.
        /// </summary>
        DataUnit ColumnLengthUnit  { get; set; }
        /// <summary>
        /// Column length
        /// </summary>
        double ColumnLength  { get; set; }

		/// <summary>
		/// Typed Clone and Equals, so callers compare and copy suitability settings without
		/// casting.
		/// </summary>
		new IPSetSystemSuitability Clone();
		new bool Equals(IPSetSystemSuitability other);
    }
}

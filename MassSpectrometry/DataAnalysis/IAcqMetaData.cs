using System.Linq;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Defines 2D data table for entire acquired data file, 
	///  contains retention time (RT) and base peak mass (BPM).
	/// </summary>
	public interface IAcqMetaData : IUnitsConverter, IConsistency
    {
		/// <summary>
		/// Gets the total number of points.
		/// </summary>
		/// <value>Count of the retention time (RT) points.</value>
		/// <remarks>
		/// The count of the base peak mass (BPM) points is the same.
		/// </remarks>
		int Count { get; }

		/// <summary>
		/// Provides the values for retention time and base peak mass for this data object.
		/// </summary>
		/// <param name="rt">The array of rt values.</param>
		/// <param name="bpm">The array of bpm values.</param>
		/// <param name="pointCount">The number of rt or bpm values to be used from each array.</param>
		void SetData(double[] rt, double[] bpm, int pointCount);

		/// <summary>
		/// Sets retention time at an index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="rt">The retention time value.</param>
		void SetRT(int index, double rt);

		/// <summary>
		/// Sets base peak mass at an index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="bpMz">The BPM value.</param>
		void SetBPM(int index, double bpMz);

		/// <summary>
		/// Gets retention time at an index.
		/// </summary>
		/// <param name="index">The index.</param>
		double GetRT(int index);

		/// <summary>
		/// Gets base peak mass at an index.
		/// </summary>
		/// <param name="index">The index.</param>
		double GetBPM(int index);

		/// <summary>
		/// Finds base peak mass at a closest retention time. The closest
		/// retention time is the one with the difference of the given retention time
		/// and the found retention time is the smallest.
		/// </summary>
		/// <param name="rtUnit">RT data unit.</param>
		/// <param name="rtValue">Retention time value.</param>
		double FindBPM(DataUnit rtUnit, double rtValue);

        /// <summary>
        /// Returns the index of the point whose retention time lies nearest to rt. Unlike FindBPM,
        /// it takes no DataUnit, so rt must already be in the object's own retention time unit.
        /// Valid indexes run from 0 to Count - 1, where both the RT and BPM arrays are used.
        /// </summary>
        int GetClosestIndexAtRT(double rt);
    }
}

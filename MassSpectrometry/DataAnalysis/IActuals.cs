using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Describes actual data table associated with each MS spectrum.
    /// </summary>
    public interface IActuals
    {
        /// <summary>
        /// Checks current actual data with specification.
        /// </summary>
        /// <returns>True if acutal data is found.</returns>
        bool IsActualsPresent();

        /// <summary>
        /// Gets actual table. The table contains all the actual names as
        /// column name. And actual values for the given time point.
        /// </summary>
        /// <param name="timeInMins">Retention time in minutes.</param>
        /// <returns>Actual table of actual values.</returns>
        DataSet GetActuals(double timeInMins);

        /// <summary>
        /// Gets all the actual name list.
        /// </summary>
        string[] GetActualNames();

        /// <summary>
        /// Gets values for the given actual name.
        /// </summary>
        /// <param name="actualDisplayName">Name of the actual.</param>
        /// <param name="xArray">The array of time in minutes for the actual</param>
        /// <param name="yArray">The array of actual values.</param>
        void GetActualValue(string actualDisplayName, out double[] xArray, out double[] yArray);
    }
}

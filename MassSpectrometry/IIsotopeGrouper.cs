using System;
using System.Diagnostics.CodeAnalysis;
using System.EnterpriseServices;
using System.Runtime.InteropServices;



namespace Agilent.MassSpectrometry
{
    #region IIsotopeGrouper.cs
    /// <summary>
    /// Provides isotope group management for MS peaks.
    /// </summary>
    /// <remarks>Be sure that SetParameters is called at least once before using the object.
    /// This object provides mechanisms to remove isotopes or adducts.</remarks>
    public interface IIsotopeGrouper
    {
        /// <summary>
        /// Sets parameters to use in deisotoping.
        /// </summary>
        /// <param name="isotopeModel">The isotope assignment model to use. The IsotopeModel must have 
        /// been calibrated before calling this method, and should not be recalibrated until isotope 
        /// grouping for the current spectrum is completely done.
        /// </param>
        /// <param name="minZ">Minimum z to test for charge-state assignment.</param>
        /// <param name="maxZ">Maximum z to test for charge-state assignmaent.</param>
        /// <param name="doDeisotope">True, identify isotopes as part of charge state correlation.</param>
        /// <param name="accuracyC0">Constant part of mass accuracy for checking <paramref name="isotopeModel"/> distribution.</param>
        /// <param name="accuracyC1">Constant for parts per million error for checking <paramref name="isotopeModel"/> distribution.</param>
        void SetParameters(IsotopeModel isotopeModel, short minZ, short maxZ, [MarshalAs(UnmanagedType.U1)] bool doDeisotope, double accuracyC0, double accuracyC1);

        /// <summary>
        /// Perform Isotope assignment.
        /// </summary>
        /// <param name="pkId">Array of IDs of peaks.
        /// Must be of length N (see Returns).</param>
        /// <param name="pkMz">Array of m/z of peaks, not necessarily sorted.
        /// Must be of length N (see Returns).</param>
        /// <param name="pkHt">Array of heights of peaks.
        /// Must be of length N (see Returns).</param>
        /// <param name="pkCs">Array for resulting charge state assignments.
        /// Must be of length N (see Returns).</param>
        /// <param name="pkCl">Array for resulting charge-reduced indices. Recommended
        /// to be N+1 in length (see Returns).</param>
        /// <returns>Number of peaks modified (allocated to clean) by deisotoping.
        /// This is the number of valid elements in <paramref name="pkCs"/>,
        /// and is one less than the number of valid elements in <paramref name="pkCl"/>.</returns>
        /// <remarks>Parameter N is the number of peaks in the list. </remarks>
        int AssignChargeStates(
            int[] pkId,
            double[] pkMz,
            double[] pkHt,
            int[] pkCs,
            int[] pkCl
        );
    }
    #endregion
}

using System.EnterpriseServices;

namespace Agilent.MassSpectrometry
{
    #region allocations.cs
    /// <summary>
    /// Defines weighting methods used in calibration.
    /// </summary>
    /// <remarks>
    /// Default weighting is AMU unweighted, which is suitable for weakly curved calibrations.
    /// For strongly curved calibrations, make sure that regions are calibrated separately,
    /// and consider using AMU weighted or Time-squared weighted to emphasize higher masses.
    /// <para>Although this interface is exposed in .NET, usability is not guaranteed
    /// when using a .NET language. If possible, utilize the classes exposed in the 
    /// managed wrapper of this library, which wrap the native C++ interfaces with a 
    /// user-friendly .NET front.</para>
    /// </remarks>
    public enum TofCalWtEnum
    {
        /// <summary>
        /// Weight all data points equally.
        /// </summary>
        NoWeighting = 0,

        /// <summary>
        /// Weight higher masses heavier to improve high-end fit.
        /// </summary>
        Mass = 1,

        /// <summary>
        /// Weight lower masses heavier to improve low-end fit.
        /// </summary>
        MassInv = 2,

        /// <summary>
        /// Weight lower masses heavier to improve low-end fit.
        /// </summary>
        MassSqInv = 3,

        /// <summary>
        /// Weight higher masses heavier to improve high-end fit.
        /// </summary>
        Time = 4,

        /// <summary>
        /// Weight lower masses heavier to improve low-end fit.
        /// </summary>
        TimeInv = 5,

        /// <summary>
        /// Weight lower masses heavier to improve low-end fit.
        /// </summary>
        TimeSqInv = 6,
    }
    #endregion
}

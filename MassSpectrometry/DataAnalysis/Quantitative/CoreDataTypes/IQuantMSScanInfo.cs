using Agilent.MassSpectrometry.DataAnalysis;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
    /// <summary>
    /// Describes which scan types, polarities, m/z values and transitions a measurement offers, for
    /// lookups by scan type.
    /// </summary>
    public interface IQuantMSScanInfo
    {
        MSScanType ScanTypes { get; }

        List<MSScanType> GetScanTypes();

        IonPolarity Polarity { get; }
        IonPolarity GetPolarity(MSScanType scanType);
        List<IonPolarity> GetPolarities(MSScanType scanType);

        List<double> GetSelectedMZs(MSScanType scanType);
        List<double> GetMZs(MSScanType scanType, IonPolarity polarity, double selectedMZ);

        /// <summary>
        /// Gets all the available MRM transitions organized into a Dictionary of transitions
        /// indexed by the Precursor Abundance M/Z.
        /// </summary>
        Dictionary<double, List<Transition>> GetMRMTransitions();

        /// <summary>
        /// Like GetMRMTransitions, keyed by precursor m/z, but limited to one scan type and
        /// polarity.
        /// </summary>
        Dictionary<double, List<Transition>> GetTransitions(MSScanType scanType, IonPolarity polarity);

        double AverageScanStep { get; }
   }
}

using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Settings for confirming a structure by its fragment ions.
    /// </summary>
    public interface IPSetFragIonConfirmation : IParameterSet
    {
        SearchPrecursionIon EnergyType { get; set; }

        /// <summary>
        /// Do structure derivation with fragment confirmation
        /// </summary>
        bool DoFragIonConfirm { get; set; }

        /// <summary>
        /// When set, the molecular ion is not required for confirmation.
        /// </summary>
        bool MolecularIsOptional { get; set; }

        /// <summary>
        /// Flag indicating the source of fragment ions from either library or spectrum
        /// </summary>
        bool bLibraryAsIonSource { get; set; }

        /// <summary>
        /// The number of fragment ions to be extracted from library
        /// </summary>
        long NumOfIonsFromLibrary { get; set; }

        /// <summary>
        /// The number of fragment ions to be extracted from the spectrum 
        /// </summary>
        long NumOfIonsFromSpectrum { get; set; }

        /// <summary>
        /// The allowable RT difference between the target and the parent
        /// </summary>
        double RTDifference { get; set; }

        /// <summary>
        /// Flag indicating whether the Sn ratio has been considered or not
        /// </summary>
        bool IsSNRatioDefined { get; set; }

        /// <summary>
        /// Sn ratio, the threshold. Only the fragments greater than this threshold will be considered in the confirmation
        /// </summary>
        double SNRatio { get; set; }

        /// <summary>
        /// Coelution score cut-off.
        /// </summary>
        double CoelutionScore { get; set; }

        /// <summary>
        /// Indicates whether we use the percent or the absolute count of fragment ions to confirm
        /// </summary>
        bool bConfirmBasedOnAbsNum { get; set; }

        /// <summary>
        /// Used when bConfirmBasedOnAbsNum is true; otherwise PercentOfConfirmedFragments applies.
        /// </summary>
        long NumOfConfirmedFragments { get; set; }

        /// <summary>
        /// A percentage of fragments, used when bConfirmBasedOnAbsNum is false.
        /// </summary>
        double PercentOfConfirmedFragments { get; set; }

        /// <summary>
        /// Creates a new <see cref="IPSetFragIonConfirmation"/> object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new <see cref="IPSetFragIonConfirmation"/> object that is a copy of this instance.</returns>
        IPSetFragIonConfirmation Clone();
        /// <summary>
        /// Compares the fragment confirmation settings by value.
        /// </summary>
        bool Equals(IPSetFragIonConfirmation other);
    }
}

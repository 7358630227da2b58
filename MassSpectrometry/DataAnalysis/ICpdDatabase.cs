/*
 * Searches a compound database in several ways, and each search returns ICpdDbSearchResults. Every
 * search takes the database, search and identity-scoring parameter sets. The mass-only,
 * mass-and-time and first compound searches add probable-species sets, while the spectrum-based
 * searches also take charge-state settings.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Summary description for ICpdDatabase.
    /// </summary>
    public interface ICpdDatabase
    {
        /// <summary>
        /// Searches by one mass with a single probable-species set.
        /// </summary>
        ICpdDbSearchResults SearchMass(
            double mass,
            IPSetCpdDatabase psetDatabase,
            IPSetCpdDbSearch psetSearch,
            IPSetIdentityScoring psetIdScoring,
            IPSetProbableSpecies psetSpecies
            );

        /// <summary>
        /// Does the same as SearchMass, but also matches a retention time.
        /// </summary>
        ICpdDbSearchResults SearchMassAndRT(
            double mass,
            double retentionTime,
            IPSetCpdDatabase psetDatabase,
            IPSetCpdDbSearch psetSearch,
            IPSetIdentityScoring psetIdScoring,
            IPSetProbableSpecies psetSpecies
            );

        /// <summary>
        /// Searches by formula, passing the observed retention time and mass alongside; this search
        /// takes no species set.
        /// </summary>
        ICpdDbSearchResults SearchFormula(
            string formula,
		    double observedRt, 
		    double observedMass,
			IPSetCpdDatabase psetDatabase,
            IPSetCpdDbSearch psetSearch,
            IPSetIdentityScoring psetIdScoring
            );

        /// <summary>
        /// Searches for a compound, with separate species sets for positive and negative polarity.
        /// </summary>
        ICpdDbSearchResults SearchCompound(
            ICompound cpdToSearch,
            IPSetCpdDatabase psetDatabase,
            IPSetCpdDbSearch psetSearch,
            IPSetIdentityScoring psetIdScoring,
            IPSetProbableSpecies psetPositiveSpecies,
            IPSetProbableSpecies psetNegativeSpecies
            );

        /// <summary>
        /// This overload also takes a mass spectrum and charge-state assignment parameters.
        /// </summary>
        ICpdDbSearchResults SearchCompound(
            ICompound cpdToSearch,
            IMassSpectrum spectrum,
            IPSetCpdDatabase psetDatabase,
            IPSetCpdDbSearch psetSearch,
            IPSetIdentityScoring psetIdScoring,
            IPSetProbableSpecies psetPositiveSpecies,
            IPSetProbableSpecies psetNegativeSpecies,
            IPSetChargeStateAssignment psetCharge
            );

        /// <summary>
        /// Searches the given m/z values within a spectrum, and also takes charge-state and
        /// peak-finder parameters.
        /// </summary>
        ICpdDbSearchResults SearchPeak(
            IMassSpectrum spectrumToSearch,
            double[] mzValuesToSearch,
            IPSetCpdDatabase psetDatabase,
            IPSetCpdDbSearch psetSearchParameters,
            IPSetIdentityScoring psetIdScoring,
            IPSetProbableSpecies psetPositiveSpecies,
            IPSetProbableSpecies psetNegativeSpecies,
            IPSetChargeStateAssignment psetChargeState,
            IPSetTofPeakFinder psetTofPeakFinder
            );
    }
}

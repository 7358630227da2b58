using System; //for ICloneable, ArgumentOutOfRangeException, DateTime
using System.Collections.Generic; // For List<T>

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// A merged identification hit built from one or more identification results.
    /// </summary>
    public interface IMergedIDHitPlus : IList<IIdentificationResults>, ICloneable, IConsistency, IChangeNotify
    {
        #region Public Members

        /// <summary>
        /// Uniquely identifies this MergedIdentificationResult within the parent container.
        /// </summary>
        long ID
        {
            // Unique only within the parent container.
            get;
            set;
        }//end of property ID

        /// <summary>
        /// True iff this is the best result.
        /// </summary>
        bool Best
        {
            get;
            set;
        }//end of property IsBest

        /// <summary>
        /// True iff this is the best result.
        /// </summary>
        bool Highlighted
        {
            // Documentation summary is copied from Best; this flag marks highlighting, separate
            // from Best.
            get;
            set;
        }//end of property IsHighlighted

        /// <summary>
        /// This is a list of of type Iidentification result that contains each of the 
        /// Id Results that attributes from this merged hit came from.  Only those attributes
        /// which supersetted to this hit will be located in this list.
        /// </summary>
        IList<IIdentificationResults> MergedHitIdentificationResults
        {
            // Holds only the results whose attributes were merged into this hit.
            get;
        }//end of property IIdentificationResults

        /// <summary>
        /// This is a list of all ion species that have been collected from the different identification hits that were merged.
        /// Each ion species will contain the scoring information it collected from the library search as well.
        /// </summary>
        IList<ISpecies> IonSpeciesList
        {
            // Species gathered from every merged hit, each with its search scores.
            get;
        }//end of property IList

        /// <summary>
        /// Search Score.
        /// </summary>
        double MergedIDHitOverallScore
        {
            // Read-only overall score.
            get;
        }//end of property 

        /// <summary>
        /// A list of the identification techniques that originated the list of IIdentificationResults
        /// For conextual and Mass Profinder ID wokflows. This will list the Extraction method and its initals
        /// in parenthasis i.e. (Formula - (MFE), Library Search - (LS), Item - Identificationt technique.
        /// ... will be used to sepearate hits.
        /// </summary>
        string IdentificationTechniques
        {
            // Techniques with short names in parentheses, for example Formula (MFE) or Library
            // Search (LS).
            get;
        }//end of property IdentificationTechnique

        /// <summary>
        /// A configurable string for the summary text box that contains attributes of all
        /// given identification results that identify this compound.
        /// </summary>
        string SummaryMoleculeFormula
        {
            // Text for the summary box built from the merged results.
            get;
        }//end of property SummaryMoleculeFormula

        /// <summary>
        /// Structure of the compound.
        /// </summary>
        string Structure
        {
            get;
            set;
        }//end of property structure

        /// <summary>
        /// The library spectrum from the Iidentification results
        /// </summary>
        ISpectrum LibrarySpectrum
        {
            get;
        }

        /// <summary>
        /// The target spectrum from the Iidentification results
        /// </summary>
        ISpectrum TargetSpectrum
        {
            get;
        }


        /// <summary>
        /// DataAnalysisResultAttributeDefinitions
        /// </summary>
        IResultAttributeDefinitions ItemAttributeDefinitions//use a specific type for new module, knowledge domain decision;
        {
            get;
        }

        /// <summary>
        /// Returns true if any Identification results are from BioMatch.
        /// </summary>
        bool ContainBioMatchResults
        {
            get;
        }

        
        /// <summary>
        /// Returns true if any Identification results are from Manual ID.
        /// </summary>
        bool ContainsManualIDResults
        {
            get;
        }

        /// <summary>
        /// Returns true if any Identification results are from MFE directly or Merged by containing MFE.
        /// </summary>
        bool ContainMolecularFormula
        {
            // True for MFE results, directly or through merging; ContainMFGResults counts direct
            // ones only.
            get;
        }

        /// <summary>
        /// Returns true if any Identification results are from MFE directly.
        /// </summary>
        bool ContainMFGResults
        {
            get;
        }

        /// <summary>
        /// Returns true if any Identification results are from library search.
        /// </summary>
        bool ContainLibSearchResults
        {
            get;
        }

        /// <summary>
        /// Find best MSMSscore from species from IIdentification results, while setting at top level only 
        /// ON MergedIDHitPlus that contains species with DifferenceMSMSScore.Sets Best ion species MergedHitPlus.
        /// </summary>
        void FindAndUpdateBestMSMSScore();

        /// <summary>
        /// In order to set Multi-Lib settings, this merged item needs to figure that out whether
        /// the current ID result IonSpecies and the relative Module param.
        /// In CatID, we will not need do so for statistic ID contribution.
        /// </summary>
        bool HasMultipleSpeciesFromLibSearch
        {
            // Used to decide if multi-library settings are needed.
            get;
        }

        /// <summary>
        /// Merge PFG source result to this MergedIDHitPlus object base on the PSet
        /// merge setting.
        /// </summary>
        /// <param name="raInterface">Source results from Bioconfirm, Identify components or Manual ID.</param>
        /// <param name="psetMergeSettings">Its Pset have all options need to merge ID from different workflow.</param>
        bool MergeIDHitPlusResult(IResultAttributes raInterface, IPSetMergeIDSettings psetMergeSettings);

        #endregion Public Members
    }//end of class IMergedIDHit
}//end of namespace

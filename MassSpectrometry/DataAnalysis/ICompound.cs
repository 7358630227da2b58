namespace Agilent.MassSpectrometry.DataAnalysis {
    using System;
    using System.Collections.Generic;


    /// <summary>
    /// This interface provides methods to access a Compound instance.
    /// </summary>
    public interface ICompound : IResultAttributeDefinitions, IResultAttributes, IConvertibleValueContainer, IUnitsConverter, IDelayTimeContainer, ICloneable {
        #region Instance Properties

        /// <summary>
        /// Gets/sets the abundance.
        /// </summary>
        double Abundance { get; set; }

        /// <summary>
        /// Gets/sets the name of the algorithm.
        /// </summary>
        /// <value>The name of the algorithm.</value>
        string AlgorithmName { get; set; }

        /// <summary>
        /// Gets/sets the area.
        /// </summary>
        double Area { get; set; }

        /// <summary>
        /// Gets/sets the BasePeakMz.
        /// </summary>
        double BasePeakMz { get; set; }

        /// <summary>
        /// Gets/sets the bio description.
        /// </summary>
        /// <value>The bio description.</value>
        string BioMatchDescription { get; set; }

        /// <summary>
        /// Gets/sets the difference between the mass of the compound and that of
        /// the best biospecies match.
        /// </summary>
        /// <value>The difference.</value>
        double BioMatchDeltaMass { get; set; }

        /// <summary>
        /// The same mass difference as BioMatchDeltaMass, expressed relative to the mass in ppm.
        /// </summary>
        double BioMatchDeltaPPM { get; set; }
        /// <summary>
        /// Gets/sets the bio match hit count.
        /// </summary>
        /// <value>The bio match hit count.</value>
        int BioMatchHitCount { get; set; }


        /// <summary>
        /// Gets/sets the CAS ID.
        /// </summary>
        /// <value>The CAS ID.</value>
        string CasId { get; set; }

        /// <summary>
        /// Gets/sets the common hit count.
        /// </summary>
        /// <value>The common hit count.</value>
        int CommonHitCount { get; set; }

        /// <summary>
        /// Gets/sets the name of the compound.
        /// </summary>
        /// <value>The name of the compound.</value>
        string CompoundName { get; set; }

        /// <summary>
        /// Gets/sets the compound number.
        /// </summary>
        /// <value>The compound number.</value>
        int CompoundNumber { get; set; }

        /// <summary>
        /// Gets/sets the compounds in group.
        /// </summary>
        /// <value>The compounds in group.</value>
        int CpdsInGroup { get; set; }

        /// <summary>
        /// Gets/sets the name of the data file.
        /// </summary>
        /// <value>The name of the data file.</value>
        string DataFileName { get; set; }

        /// <summary>
        /// Gets/sets the DB match score.
        /// </summary>
        /// <value>The DB match score.</value>
        double DbMatchScore { get; set; }

        /// <summary>
        /// Gets the difference.
        /// </summary>
        /// <value>The difference.</value>
        double Difference { get; }

        /// <summary>
        /// Gets/sets the digestenzyme used to produce the cpd if any.  can be empty string.
        /// </summary>
        /// <value>The digestenzyme.</value>
        string DigestEnzyme { get; set; }

        /// <summary>
        /// Gets/sets the end time.
        /// </summary>
        /// <value>The end time.</value>
        double EndTime { get; set; }

        /// <summary>
        /// Gets/sets the fragmentor voltage.
        /// </summary>
        /// <value>The fragmentor voltage.</value>
        double FragmentorVoltage { get; set; }

        /// <summary>
        /// Gets/sets the generated formula mass.
        /// </summary>
        /// <value>The generated formula mass.</value>
        double GeneratedFormulaMass { get; set; }


        /// <summary>
        /// Gets/sets the generated formula score.
        /// </summary>
        /// <value>The generated formula score.</value>
        double GeneratedFormulaScore { get; set; }

        /// <summary>
        /// Gets the generated mass difference.
        /// </summary>
        /// <value>The generated mass difference.</value>
        double GeneratedMassDifference { get; }

        /// <summary>
        /// Gets/sets the generated molecular formula.
        /// </summary>
        /// <value>The generated molecular formula.</value>
        string GeneratedMolecularFormula { get; set; }

        /// <summary>
        /// Gets/sets the group number.
        /// </summary>
        /// <value>The group number.</value>
        int GroupNumber { get; set; }

        /// <summary>
        /// Gets/sets the height.
        /// </summary>
        /// <value>The height.</value>
        double Height { get; set; }

        /// <summary>
        /// Gets/sets the hit count.
        /// </summary>
        /// <value>The hit count.</value>
        int HitCount { get; set; }

        /// <summary>
        /// Gets/sets the HMP ID.
        /// </summary>
        /// <value>The HMP ID.</value>
        string HmpId { get; set; }

        /// <summary>
        /// Gets/sets the identification techniques.
        /// </summary>
        /// <value>The identification techniques.</value>
        string IdentificationTechniques { get; set; }

        /// <summary>
        /// The single technique chosen as best among those listed in IdentificationTechniques.
        /// </summary>
        string IdentificationTechniqueBest { get; set; }

        /// <summary>
        /// Gets/sets the ion count.
        /// </summary>
        /// <value>The ion count.</value>
        int IonCount { get; set; }

        /// <summary>
        /// Gets/sets the ionpolarity.
        /// </summary>
        /// <value>The ionpolarity.</value>
        IonPolarity IonPolarity { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is identified.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is identified; otherwise, <c>false</c>.
        /// </value>
        bool IsIdentified { get; }

        /// <summary>
        /// Gets/sets the KEGG ID.
        /// </summary>
        /// <value>The KEGG ID.</value>
        string KeggId { get; set; }

        /// <summary>
        /// Gets the Label of the Compound.
        /// </summary>
        /// <value>The Label of the Compound.</value>
        string Label { get; }

        /// <summary>
        /// Gets/sets the LIB search score.
        /// </summary>
        /// <value>The LIB search score.</value>
        double LibSearchScore { get; set; }

        /// <summary>
        /// Gets/sets the links.
        /// </summary>
        /// <value>The links.</value>
        string Links { get; set; }

        /// <summary>
        /// Gets/sets the ID for LIPIDBANK
        /// </summary>
        /// <value>The LIPIDBANK ID.</value>
        string LipidId { get; set; }


        /// <summary>
        /// Gets/sets the location.
        /// </summary>
        /// <value>The location.</value>
        string Location { get; set; }

        /// <summary>
        /// Gets/sets the mass.
        /// </summary>
        /// <value>The mass.</value>
        double Mass { get; set; }

        /// <summary>
        /// Gets/sets the mass STD dev.
        /// </summary>
        /// <value>The mass STD dev.</value>
        double MassStdDev { get; set; }

        /// <summary>
        /// Gets/sets the match score.
        /// </summary>
        /// <value>The match score.</value>
		int MatchScore { get; set; }

        /// <summary>
        /// Gets/sets the max Z.
        /// </summary>
        /// <value>The max Z.</value>
        int MaxZ { get; set; }

        /// <summary>
        /// Gets/sets the merged hit overall score.
        /// </summary>
        /// <value>The merged hit overall score.</value>
        double MergedHitOverallScore { get; set; }


        /// <summary>
        /// Gets/sets the min Z.
        /// </summary>
        /// <value>The min Z.</value>
        int MinZ { get; set; }

        /// <summary>
        /// Gets/sets the missed cleavages.
        /// </summary>
        /// <value>The missed cleavages.</value>
        string MissedCleavages { get; set; }

        /// <summary>
        /// Gets/sets the modifications in a string.  this string is used inside
        /// the molecularformulafinder and librarysearch UIs
        /// </summary>
        /// <value>The string modifications.</value>
        string Modifications { get; set; }

        /// <summary>
        /// Gets/sets a value indicating whether [modified by user].
        /// </summary>
        /// <value><c>true</c> if [modified by user]; otherwise, <c>false</c>.</value>
        bool ModifiedByUser { get; set; }

        /// <summary>
        /// Gets or sets the MPP ID.
        /// </summary>
        /// <value>The MPP ID.</value>
        string MPPID { get; set; }

        /// <summary>
        /// Gets or sets the NCBI ID.
        /// </summary>
        /// <value>The NCBI ID.</value>
        string NCBIID { get; set; }

        /// <summary>
        /// Gets/sets the notes.
        /// </summary>
        /// <value>The notes.</value>
        string Notes { get; set; }

        /// <summary>
        /// gets the # of spectra that hit this peak's time gate window.
        /// for use in obtaining background spectra
        /// </summary>
        int NumMSMSSpectra { get; }

        /// <summary>
        /// Gets the predicted modifications.
        /// </summary>
        /// <value>The predicted modifications.</value>
        string PredictedModifications { get; set; }

        /// <summary>
        /// Gets/sets the name of the primary base.
        /// </summary>
        /// <value>The name of the primary base.</value>
        string PrimaryBase { get; set; }


        /// <summary>
        /// Gets/sets the name of the primary note.
        /// </summary>
        /// <value>The name of the primary note.</value>
        string PrimaryNote { get; set; }


        /// <summary>
        /// Gets/sets the purity summary object.
        /// </summary>
        /// <value>The purity.</value>
        double PurityByADCPctArea { get; set; }

        /// <summary>
        /// Gets/sets the purity summary object.
        /// </summary>
        /// <value>The purity.</value>
        double PurityByADCPctHeight { get; set; }


        /// <summary>
        /// Gets/sets the purity summary object.
        /// </summary>
        /// <value>The purity.</value>
        double PurityByEICTICPctArea { get; set; }

        /// <summary>
        /// Gets/sets the purity summary object.
        /// </summary>
        /// <value>The purity.</value>
        double PurityByEICTICPctHeight { get; set; }


        /// <summary>
        /// Gets/sets the purity summary object.
        /// </summary>
        /// <value>The purity.</value>
        double PurityByUVAPctArea { get; set; }

        /// <summary>
        /// Gets/sets the purity summary object.
        /// </summary>
        /// <value>The purity.</value>
        double PurityByUVAPctHeight { get; set; }


        /// <summary>
        /// Gets/sets the purity summary object.
        /// </summary>
        /// <value>The purity.</value>
        double PurityByUVBPctArea { get; set; }

        /// <summary>
        /// Gets/sets the purity summary object.
        /// </summary>
        /// <value>The purity.</value>
        double PurityByUVBPctHeight { get; set; }

        /// <summary>
        /// Gets/sets the purity summary object.
        /// </summary>
        /// <value>The purity.</value>
        double PurityByUVCPctArea { get; set; }

        /// <summary>
        /// Gets/sets the purity summary object.
        /// </summary>
        /// <value>The purity.</value>
        double PurityByUVCPctHeight { get; set; }


        /// <summary>
        /// Gets/sets the purity summary object.
        /// </summary>
        /// <value>The purity.</value>
        double PurityByTICPctArea { get; set; }

        /// <summary>
        /// Gets/sets the purity summary object.
        /// </summary>
        /// <value>The purity.</value>
        double PurityByTICPctHeight { get; set; }


        /// <summary>
        /// Gets/sets the purity summary object.
        /// </summary>
        /// <value>The purity.</value>
        double PurityByTWCPctArea { get; set; }

        /// <summary>
        /// Gets/sets the purity summary object.
        /// </summary>
        /// <value>The purity.</value>
        double PurityByTWCPctHeight { get; set; }

        /// <summary>
        /// Gets/sets the Comments for the purity value determination.
        /// </summary>
        /// <value>The comments.</value>
        string PurityComments { get; set; }

        /// <summary>
        /// Gets/sets the purity result.
        /// </summary>
        /// <value>The purity result.</value>
        SamplePurityResult PurityResult { get; set; }

        /// <summary>
        /// Gets/sets the Purity of the Analyte
        /// </summary>
        /// <value>The purity.</value>
        double PurityValue { get; set; }
        /// <summary>
        /// Gets/sets the reference formula.
        /// </summary>
        /// <value>The reference formula.</value>
        string ReferenceMolecularFormula { get; set; }

        /// <summary>
        /// Gets/sets the reference mass.
        /// </summary>
        /// <value>The reference mass.</value>
        double ReferenceMass { get; set; }

        /// <summary>
        /// Gets the reference mass difference.
        /// </summary>
        /// <value>The reference mass difference.</value>
        double ReferenceMassDifference { get; }

        /// <summary>
        /// Gets/sets the reference retention time.
        /// </summary>
        /// <value>The reference retention time.</value>
        double ReferenceRetentionTime { get; set; }

        /// <summary>
        /// Gets the relative difference.
        /// </summary>
        /// <value>The relative difference.</value>
        double RelativeDifference { get; }


        /// <summary>
        /// Gets the relative generated mass difference.
        /// </summary>
        /// <value>The relative generated mass difference.</value>
        double RelativeGeneratedMassDifference { get; }


        /// <summary>
        /// Gets the relative reference mass difference.
        /// </summary>
        /// <value>The relative reference mass difference.</value>
        double RelativeReferenceMassDifference { get; }

        /// <summary>
        /// Gets/sets the relative volume PCT.
        /// </summary>
        /// <value>The relative volume PCT.</value>
        double RelativeVolumePct { get; set; }

        /// <summary>
        /// Gets the retention time difference.
        /// </summary>
        /// <value>The retention time difference.</value>
        double RetentionTimeDifference { get; }

        /// <summary>
        /// Gets/sets the retention time.
        /// </summary>
        /// <value>The retention time.</value>
        double RetentionTime { get; set; }


        /// <summary>
        /// Gets/sets the saturation warning.
        /// </summary>
        /// <value>The saturation warning.</value>
        bool SaturationWarning { get; set; }

        /// <summary>
        /// Gets/sets the sequence.
        /// </summary>
        /// <value>The sequence.</value>
        string Sequence { get; set; }

        /// <summary>
        /// Gets/sets the name of the sequence.
        /// </summary>
        /// <value>The name of the sequence.</value>
        string SequenceName { get; set; }

        /// <summary>
        /// Gets/sets the type of the sequence.
        /// </summary>
        /// <value>The type of the sequence.</value>
        string SequenceType { get; set; }

        /// <summary>
        /// Gets/sets the significant ion mass to careg (used in DE Autoquant)
        /// to match peaks and compounds for ID purposes.
        /// </summary>
        /// <value>The significant ion mass.</value>
        double SignificantIonMz { get; set; }

        /// <summary>
        /// Gets/sets the summary molecular formula.
        /// </summary>
        /// <value>The summary molecular formula.</value>
        string SummaryMolecularFormula { get; set; }


        /// <summary>
        /// Gets/sets the start time.
        /// </summary>
        /// <value>The start time.</value>
        double StartTime { get; set; }


        /// <summary>
        /// Gets/sets the Swiss Prot ID.
        /// </summary>
        /// <value>The Swiss Prot ID.</value>
        string SwissProtID { get; set; }


        /// <summary>
        /// Gets/sets the target formula mass.
        /// </summary>
        /// <value>The target formula mass.</value>
        double TargetFormulaMass { get; set; }


        /// <summary>
        /// Gets/sets the target match score.
        /// </summary>
        /// <value>The target match score.</value>
        double TargetMassMatch { get; set; }
 
        /// <summary>
        /// Gets/sets the target molecular formula.
        /// </summary>
        /// <value>The target molecular formula.</value>
        string TargetMolecularFormula { get; set; }

        /// <summary>
        /// Gets/sets the tgt flag string.
        /// </summary>
        /// <value>The tgt flag string.</value>
        string TgtFlagString { get; set; }

        /// <summary>
        /// Gets/sets the tgt flag severity.
        /// </summary>
        /// <value>The tgt flag severity.</value>
        TgtFlagSeverity TgtFlagSeverity { get; set; }

        /// <summary>
        /// Gets the tgt flag severity as a string.
        /// </summary>
        /// <value>The tgt flag severity.</value>
        string TgtFlagSeverityString { get; }


        /// <summary>
        /// Gets/sets the tgt match score.
        /// </summary>
        /// <value>The tgt match score.</value>
        double TgtMatchScore { get; set; }


        /// <summary>
        /// Gets the tgt MFG hit.
        /// </summary>
        /// <value>The tgt MFG hit.</value>
        int TgtMfgHit { get; }

        /// <summary>
        /// Gets the tgt MFG score change.
        /// </summary>
        /// <value>The tgt MFG score change.</value>
        double TgtMfgScoreChange { get; }

        /// <summary>
        /// Gets/sets the tgt retention time.
        /// </summary>
        /// <value>The tgt retention time.</value>
        double TgtRetentionTime { get; set; }

        /// <summary>
        /// Gets the tgt retention time difference.
        /// </summary>
        /// <value>The tgt retention time difference.</value>
        double TgtRetentionTimeDifference { get; }


        /// <summary>
        /// Gets/sets the uncertainty.
        /// </summary>
        /// <value>The uncertainty.</value>
        double Uncertainty { get; set; }

        /// <summary>
        /// Gets/sets the Signal to Noise.
        /// </summary>
        /// <value>The Significance.</value>
        double Significance { get; set; }


        /// <summary>
        /// Gets/sets the unique hit count.
        /// </summary>
        /// <value>The unique hit count.</value>
        int UniqueHitCount { get; set; }

        /// <summary>
        /// Gets/sets the volume.
        /// </summary>
        /// <value>The volume.</value>
        double Volume { get; set; }

        /// <summary>
        /// Gets/sets the width.
        /// </summary>
        /// <value>The width.</value>
        double Width { get; set; }

        /// <summary>
        /// Gets/sets the Z count.
        /// </summary>
        /// <value>The Z count.</value>
        int ZCount { get; set; }

        /// <summary>
        /// Gets/sets the Agilent ID.
        /// </summary>
        /// <value>The Agilent ID.</value>
        int AgilentId { get; set; }

        /// <summary>
        /// Gets/sets the Accurate Mass ID.
        /// </summary>
        /// <value>The Accurate Mass ID.</value>
        int CompoundId { get; set; }

        /// <summary>
        /// Gets/sets the METLIN ID.
        /// </summary>
        /// <value>The METLIN ID.</value>
        string MetlinId { get; set; }


        /// <summary>
        /// the current molecular feature's matching ms2 product ion mass
        /// </summary>

        double ProductIonMz { get; set; }

        /// <summary>
        /// the current molecular feature's matching ms2 product ion's collision energy
        /// </summary>
        double CollisionEnergy { get; set; }

        /// <summary>
        /// Average mass, as opposed to the monoisotopic Mass.
        /// </summary>
        double AverageMass { get; set; }

        /// <summary>
        /// A score for the quality of the feature.
        /// </summary>
        double QualityScore { get; set; }

        /// <summary>
        /// Where the fragment ions used for confirmation came from.
        /// </summary>
        FragmentIonSource FragmentIonsSource { get; set; }

        /// <summary>
        /// the current molecular feature's masses used to verify a compound identification
        /// </summary>
        int FragmentIonsSpecified { get; set; }

        /// <summary>
        /// the current molecular feature's masses that were confirmed to a compound identification
        /// </summary>
        int FragmentIonsConfirmed { get; set; }

        /// <summary>
        /// the current molecular feature's masses confirmed to compound searched masses
        /// </summary>
        double FragmentIonsConfirmedPercent { get; set; }

        /// <summary>
        /// the current molecular feature's masses textual suggestions on confirmation
        /// </summary>
        string FragmentIonsNotes { get; set; }

        /// <summary>
        /// returns true if there are any Fragment/MS2 confirmation stats
        /// </summary>
        bool HasFragIonConfirmationResults { get; }

        /// <summary>
        /// A coelution score averaged over the ions of the compound.
        /// </summary>
        double AvgColeutionScore
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a deep copy.
        /// </summary>
        /// <returns>A deep copy of itself in Compound type.</returns>
        ICompound Clone();

        /// <summary>
        /// Which mining algorithm produced this compound.
        /// </summary>
        CpdMiningAlgorithm CpdMiningAlgorithm { get; set; }

        /// <summary>
        /// The results attached to this compound.
        /// </summary>
        IResultList ResultList { get; set; }

        /// <summary>
        /// True when a reference mass or formula is known for the compound.
        /// </summary>
        bool HasKnownMass { get; }

        /// <summary>
        /// True when a formula is present that a search can use.
        /// </summary>
        bool HasSearchableFormula { get; }

        IList<ICpdDetails> CpdDetailsList { get; }

        /// <summary>
        /// Each algorithm type holds its own details, so setting again with the same type replaces
        /// the earlier entry.
        /// </summary>
        void SetCpdDetails( Type algorithmType, ICpdDetails cpdDetails );
        ICpdDetails GetCpdDetails( Type algorithmType );
        List<Type> GetFindCompoundAlgorithmTypes();

        /// <summary>
        /// The kinds of spectra available for this compound.
        /// </summary>
        CpdSpectralTypes CpdSpectralTypes { get; set; }

        /// <summary>
        /// Refreshes the summary properties from ResultList, so call it after the results change.
        /// </summary>
        void UpdateFromResults();
        #endregion
    }
}

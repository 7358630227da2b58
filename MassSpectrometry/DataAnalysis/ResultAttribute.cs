using Agilent.MassSpectrometry.DataAnalysis.Properties;


namespace Agilent.MassSpectrometry.DataAnalysis
{
    #region ResultAttribute enumeration
    /// <summary>
    /// Defines the possible valued for the attribute identifier parameter of
    /// methods in the <see cref="IFeature"/> interface. 
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum ResultAttribute : int
    {
        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_None")]
        None = 0,

        /// <summary>
        /// The intensity of a mass spectral feature in counts.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Abundance")]
        Abundance,                          // Peak, IsotopeCluster

        /// <summary>
        /// The name of a spectral feature-finding algorithm.
        /// </summary>
        [DisplayTextResource("ResultAttribute_AlgorithmName")]
        AlgorithmName,                      // Peak, IsotopeCluster

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_AnalysisPass")]
        AnalysisPass,

        /// <summary>
        /// Area takes the implicit value 4 (None = 0, Abundance 1, AlgorithmName 2, AnalysisPass
        /// 3). Every member from here to MinZ is numbered by position. Stored results keep the
        /// number, so inserting, removing or reordering anything above Mz changes what those
        /// numbers mean.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Area")]
        Area,                               // Peak               

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_AreaPercent")]
        AreaPercent,

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_AreaSum")]
        AreaSum,

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_AreaSumPercent")]
        AreaSumPercent,

        /// <summary>
        /// Base1End through Base2Start take 8 to 11 by position. The End/Start order in each pair
        /// is part of the stored numbering and must not be swapped.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Base1End")]
        Base1End,                           // Peak

        /// <summary>
        /// Base1Start = 9, one more than Base1End.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Base1Start")]
        Base1Start,                         // Peak

        /// <summary>
        /// Base2End = 10.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Base2End")]
        Base2End,                           // Peak

        /// <summary>
        /// Base2Start = 11.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Base2Start")]
        Base2Start,                         // Peak

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_BaselineOffset")]
        BaselineOffset,                     // Peak

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_BaselinePoints")]
        BaselinePoints,                     // Peak

        /// <summary>
        /// The standard deviation of chromatogram intensity values in chromatographic peak
        /// baselines.
        /// </summary>
        [DisplayTextResource("ResultAttribute_BaselineStandardDeviation")]
        BaselineStdDev,                     // Peak

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_BaselineType")]
        BaselineType,                       // Peak

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_BasePeakMz")]
        BasePeakMz,                         // Peak

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_CenterX")]
        CenterX,

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Center2D")]
        Center2D,                           // Peak

        /// <summary>
        /// ChargeState = 19 by position. A peak and a primary compound both report charge under
        /// this one number.
        /// </summary>
        [DisplayTextResource("ResultAttribute_ChargeState")]
        ChargeState,                        // Peak, PrimaryCompound

        /// <summary>
        /// CompoundName = 20.
        /// </summary>
        [DisplayTextResource("ResultAttribute_CompoundName")]
        CompoundName,                       // PrimaryCompound

        /// <summary>
        /// CompoundNumber = 21.
        /// </summary>
        [DisplayTextResource("ResultAttribute_CompoundNumber")]
        CompoundNumber,                     // PrimaryCompound

        /// <summary>
        /// CpdsInGroup = 22.
        /// </summary>
        [DisplayTextResource("ResultAttribute_CpdsInGroup")]
        CpdsInGroup,                        // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_DataFileName")]
        DataFileName,

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_GeneratedMolecularFormula")]
        GeneratedMolecularFormula,

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_EndBaselineY")]
        EndBaselineY,                       // Peak

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_EndTime")]
        EndTime,                            // IsotopeCluster

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_EndX")]
        EndX,                               // Peak

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_EndY")]
        EndY,                               // Peak

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_FilterWidth")]
        FilterWidth,

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_GroupNumber")]
        GroupNumber,                        // PrimaryCompound

        /// <summary>
        /// Height = 31 by position.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Height")]
        Height,                             // Peak

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_HeightPercent")]
        HeightPercent,

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_IonCount")]
        IonCount,                           // Peak, IsotopeCluster

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_IsotopeCluster")]
        IsotopeCluster,                     // Peak

        /// <summary>
        /// The molecular mass of a molecular feature.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Mass")]
        Mass,                               // Peak, IsotopeCluster

        /// <summary>
        /// MassStdDev = 36 by position.
        /// </summary>
        [DisplayTextResource("ResultAttribute_MassStdDev")]
        MassStdDev,                         // Peak

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_MaxArea")]
        MaxArea,

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_MaxHeight")]
        MaxHeight,

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_MaxMergeHeight")]
        MaxMergeHeight,

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_MaxY")]
        MaxY,

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_MaxZ")]
        MaxZ,                               // Peak

        /// <summary>
        /// MergedPeakCount = 42. Counting on from here, MinZ lands on 44, which is one below the
        /// explicit Mz = 45. A member added above Mz would push MinZ to 45. C# allows duplicate
        /// enum values without a compile error, so MinZ and Mz would then share a number and stored
        /// values would become ambiguous.
        /// </summary>
        [DisplayTextResource("ResultAttribute_MergedPeakCount")]
        MergedPeakCount,                    // Peak

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_MfApexIndex")]
        MfApexIndex,

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_MinZ")]
        MinZ,                               // Peak

        /// <summary>
        /// The mass-to-charge value of a molecular or chromatographic feature.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Mz")]
        Mz = 45,                            // Peak, IsotopeCluster

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_NormalizedHeightPct")]
        NormalizedHeightPct,

        /// <summary>
        /// PeakError = 47, numbered by position from the pinned Mz = 45 (NormalizedHeightPct is
        /// 46).
        /// </summary>
        [DisplayTextResource("ResultAttribute_PeakError")]
        PeakError,                          // Peak

        /// <summary>
        /// The identifier value of a molecular feature.
        /// </summary>
        [DisplayTextResource("ResultAttribute_PeakNumber")]
        PeakNumber,                         // Peak

        /// <summary>
        /// PeakStatus = 49.
        /// </summary>
        [DisplayTextResource("ResultAttribute_PeakStatus")]
        PeakStatus,                         // Peak

        /// <summary>
        /// PeakType = 50.
        /// </summary>
        [DisplayTextResource("ResultAttribute_PeakType")]
        PeakType,                           // Peak

        /// <summary>
        /// SignificantIonMz = 51. It sits between PeakType and Resolution by number, not by name,
        /// so the list is not alphabetical and must not be sorted.
        /// </summary>
        [DisplayTextResource("ResultAttribute_SignificantIonMz")]
        SignificantIonMz,                   // Peak

        /// <summary>
        /// The resolution of measurement for a chromatographic feature.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Resolution")]
        Resolution,                         // Peak

        /// <summary>
        /// The retention time for a chromatographic feature in minutes.
        /// </summary>
        [DisplayTextResource("ResultAttribute_RetentionTime")]
        RetentionTime,                      // Peak

        /// <summary>    
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_SaturationWarning")]
        SaturationWarning,                  // Peak

        /// <summary>
        /// SignalToNoise = 55 by position.
        /// </summary>
        [DisplayTextResource("ResultAttribute_SignalToNoise")]
        SignalToNoise,                      // Peak

        /// <summary>
        /// IonSpecies = 56. This is a result attribute value, separate from the "IonSpecies" owner
        /// tag used in the trailing comments.
        /// </summary>
        [DisplayTextResource("ResultAttribute_IonSpecies")]
        IonSpecies,                         // IsotopeCluster

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_SpikeCount")]
        SpikeCount,                         // Peak

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_StartBaselineY")]
        StartBaselineY,                     // Peak

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_StartTime")]
        StartTime,                          // IsotopeCluster

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_StartX")]
        StartX,                             // Peak

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_StartY")]
        StartY,                             // Peak

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Symmetry")]
        Symmetry,                           // Peak

        /// <summary>
        /// The sum of measurement intensities over a chromatographic feature integration range.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Volume")]
        Volume,                             // Peak

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Width")]
        Width,                              // Peak

        /// <summary>
        /// Width2D = 65 by position.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Width2D")]
        Width2D,                            // Peak

        /// <summary>
        /// ZCount = 66.
        /// </summary>
        [DisplayTextResource("ResultAttribute_ZCount")]
        ZCount,                             // Peak

        /// <summary>
        /// The magnitude value of a numeric compound identifier result attribute.
        /// </summary>
        [DisplayTextResource("ResultAttribute_AbsoluteValue")]
        AbsoluteValue,                      // PrimaryCompound

        /// <summary>
        /// The accumulation time for an ion detected.
        /// </summary>
        [DisplayTextResource("ResultAttribute_AccumulationTime")]
        AccumulationTime,                   // Peak

        /// <summary>
        /// An indication if a compound is the best hit returned for a database search operation.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Best")]
        Best,                               // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_CalculatedHeight")]
        CalculatedHeight,                   // AnalyteSpecies

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_CalculatedHeightPercent")]
        CalculatedHeightPercent,

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_CalculatedMass")]
        CalculatedMass,

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_CalculatedMz")]
        CalculatedMz,                       // AnalyteSpecies

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Coverage")]
        Coverage,                           // CompoundList

        /// <summary>
        /// CrossScore is the only member here without a DisplayTextResource attribute, so it has no
        /// display-text key. Its value is 75, the one before the pinned DeconvolutedMass = 76, so
        /// nothing may be inserted or removed between Mz and this line.
        /// </summary>
        CrossScore,                         // IsotopeCluster

        /// <summary>
        /// The mass calculated from the mass and charge state of a feature.
        /// </summary>
        [DisplayTextResource("ResultAttribute_DeconvolutedMass")]
        DeconvolutedMass = 76,              // Peak

        /// <summary>
        /// The difference between a compound database reference value and a measured analyte species value.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Difference")]
        Difference,                         // PrimaryCompound

        /// <summary>
        /// DoubleBondEquivalent = 78, counted from the pinned DeconvolutedMass = 76 (Difference is
        /// 77). From DeconvolutedMass to the end, every value depends only on position, so new
        /// members belong only after HitFlags.
        /// </summary>
        [DisplayTextResource("ResultAttribute_DoubleBondEquivalent")]
        DoubleBondEquivalent,               // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_FormulaDifference")]
        FormulaDifference,                  // PrimaryCompound

        /// <summary>
        /// The percentage of all fragment ions present in a spectral library search hit.
        /// </summary>
        [DisplayTextResource("ResultAttribute_FragmentMatchScore")]
        FragmentMatchScore,                 // PrimaryCompound

        /// <summary>
        /// ID = 81 by position.
        /// </summary>
        [DisplayTextResource("ResultAttribute_ID")]
        ID,                                 // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_IonDetectorMode")]
        IonDetectorMode,                    // PrimaryCompound

        /// <summary>
        /// The fractional part of a molecular mass value.
        /// </summary>
        [DisplayTextResource("ResultAttribute_MassDefect")]
        MassDefect,                         // IonSpecies, PrimaryCompound

        /// <summary>
        /// The percentage of database reference isotopic peaks present in a compound hit.
        /// </summary>
        [DisplayTextResource("ResultAttribute_MatchScore")]
        MatchScore,                         // IonSpecies, PrimaryCompound

        /// <summary>
        /// The mass-to-charge value of the lowest isotope in an isotopic cluster.
        /// </summary>
        [DisplayTextResource("ResultAttribute_LowestIsotopeMz")]
        LowestIsotopeMz,                    // IsotopeCluster

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_NeutralLossMass")]
        NeutralLossMass,                    // PrimaryCompound

        /// <summary>
        /// The overall score value for the results of a database search algorithm.
        /// </summary>
        [DisplayTextResource("ResultAttribute_OverallMatchScore")]
        OverallMatchScore,                  // PrimaryCompound

        /// <summary>
        /// The scaled difference between two mass or mass-to-charge values.
        /// </summary>
        [DisplayTextResource("ResultAttribute_RelativeDifference")]
        RelativeDifference,                 // PrimaryCompound

        /// <summary>
        /// The units used for value display in the Compound Details pane.
        /// </summary>
        [DisplayTextResource("ResultAttribute_RelativeDifferenceUnits")]
        RelativeDifferenceUnits,            // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_RejectionFlag")]
        RejectionFlag,                      // Peak

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_SpikeList")]
        SpikeList,                          // Peak

        /// <summary>
        /// The chemical abstract services identifier for a compound.
        /// </summary>
        [DisplayTextResource("ResultAttribute_CasId")]
        CasId,                              // PrimaryCompound

        /// <summary>
        /// The number of database search hits that were in common to the three types of ions scanned in a row.
        /// </summary>
        [DisplayTextResource("ResultAttribute_CommonHitCount")]
        CommonHitCount,                     // IonSpecies, PrimaryCompound

        /// <summary>
        /// The identifier for a compound.
        /// </summary>
        [DisplayTextResource("ResultAttribute_CompoundId")]
        CompoundId,                         // PrimaryCompound

        /// <summary>
        /// The name of a compound database.
        /// </summary>
        [DisplayTextResource("ResultAttribute_DatabaseName")]
        DatabaseName,                       // PrimaryCompound

        /// <summary>
        /// The version of a compound database.
        /// </summary>
        [DisplayTextResource("ResultAttribute_DatabaseVersion")]
        DatabaseVersion,                    // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_GeneratedFormulaIonSpecies")]
        GeneratedFormulaIonSpecies,         // IonSpecies

        /// <summary>
        /// The molecular mass value generated for a compound.
        /// </summary>
        [DisplayTextResource("ResultAttribute_GeneratedFormulaMass")]
        GeneratedFormulaMass,               // IonSpecies, PrimaryCompound

        /// <summary>
        /// The difference between the generated mass and the reference mass for a compound.
        /// </summary>
        [DisplayTextResource("ResultAttribute_GeneratedMassDifference")]
        GeneratedMassDifference,            // IonSpecies, PrimaryCompound

        /// <summary>
        /// The number of ion species found to be qualified hits for a compound.
        /// </summary>
        [DisplayTextResource("ResultAttribute_HitCount")]
        HitCount,                           // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_HmpId")]
        HmpId,                              // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_IonFormula")]
        IonFormula,                         // AnalyteSpecies

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_IonPolarity")]
        IonPolarity,                        // AnalyteSpecies

        /// <summary>
        /// The probability that an isotopic pattern match is correct.
        /// </summary>
        [DisplayTextResource("ResultAttribute_IsotopeAbundanceMatchProbability")]
        IsotopeAbundanceMatchProbability,   // IonSpecies, PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_IsotopeSpacingMatchProbability")]
        IsotopeSpacingMatchProbability,     // IonSpecies, PrimaryCompound

        /// <summary>
        /// The identifier for a compound.
        /// </summary>
        [DisplayTextResource("ResultAttribute_KeggId")]
        KeggId,                             // PrimaryCompound

        /// <summary>
        /// The lowest mass value of the isotopes in a generated molecular composition.
        /// </summary>
        [DisplayTextResource("ResultAttribute_LowestIsotopicMass")]
        LowestIsotopicMass,                 // IonSpecies

        /// <summary>
        /// The scaled difference between two mass or mass-to-charge values.
        /// </summary>
        [DisplayTextResource("ResultAttribute_MassDifference")]
        MassDifference,                     // IonSpecies

        /// <summary>
        /// The probability that the mass of a matched compound is correct.
        /// </summary>
        [DisplayTextResource("ResultAttribute_MassMatchProbability")]
        MassMatchProbability,               // IonSpecies, PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_ModifiedByUser")]
        ModifiedByUser,                     // IonSpecies, PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_MonoisotopicMass")]
        MonoisotopicMass,                   // IonSpecies

        /// <summary>
        /// MonoisotopicMz is numbered by position like its neighbours. The trailing owner tag reads
        /// AnalyteSpecies, while the nearby members read IonSpecies.
        /// </summary>
        [DisplayTextResource("ResultAttribute_MonoisotopicMz")]
        MonoisotopicMz,                     // AnalyteSpecies

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Notes")]
        Notes,                              // IonSpecies, PrimaryCompound

        /// <summary>
        /// The mass from a compound database that matches an analyte species.
        /// </summary>
        [DisplayTextResource("ResultAttribute_ReferenceMass")]
        ReferenceMass,                      // IonSpecies, PrimaryCompound

        /// <summary>
        /// ReferenceMolecularFormula is numbered by position, after ReferenceMass and before
        /// ReferenceMz.
        /// </summary>
        [DisplayTextResource("ResultAttribute_ReferenceMolecularFormula")]
        ReferenceMolecularFormula,          // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_ReferenceMz")]
        ReferenceMz,                        // IonSpecies

        /// <summary>
        /// The ion species from a compound database that matches the ion species of an analyte.
        /// </summary>
        [DisplayTextResource("ResultAttribute_ReferenceIonSpecies")]
        ReferenceIonSpecies,                // IonSpecies

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_ReferenceRetentionTime")]
        ReferenceRetentionTime,             // PrimaryCompound

        /// <summary>
        /// The difference between an analyte mass from a sample and a compound database reference value.
        /// </summary>
        [DisplayTextResource("ResultAttribute_ReferenceMassDifference")]
        ReferenceMassDifference,            // IonSpecies

        /// <summary>
        /// The relative difference between two mass or mass-to-charge values.
        /// </summary>
        [DisplayTextResource("ResultAttribute_RelativeGeneratedMassDifference")]
        RelativeGeneratedMassDifference,    // IonSpecies

        /// <summary>
        /// The relative difference between two mass or mass-to-charge values.
        /// </summary>
        [DisplayTextResource("ResultAttribute_RelativeReferenceMassDifference")]
        RelativeReferenceMassDifference,    // IonSpecies

        /// <summary>
        /// The difference between a chromatographic feature retention time and a compound database reference value.
        /// </summary>
        [DisplayTextResource("ResultAttribute_RetentionTimeDifference")]
        RetentionTimeDifference,            // PrimaryCompound

        /// <summary>
        /// The chemical structure of a generated formula.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Structure")]
        Structure,                          // PrimaryCompound

        /// <summary>
        /// The molecular formula of a generated formula.
        /// </summary>
        [DisplayTextResource("ResultAttribute_SummaryMolecularFormula")]
        SummaryMolecularFormula,            // IonSpecies

        /// <summary>
        /// The ion species of a target compound.
        /// </summary>
        [DisplayTextResource("ResultAttribute_TargetCpdIonSpecies")]
        TargetCpdIonSpecies,                // PrimaryCompound

        /// <summary>
        /// The molecular mass of a targeted formula.
        /// </summary>
        [DisplayTextResource("ResultAttribute_TargetFormulaMass")]
        TargetFormulaMass,                  // PrimaryCompound

        /// <summary>
        /// The molecular formula of a target compound.
        /// </summary>
        [DisplayTextResource("ResultAttribute_TargetMolecularFormula")]
        TargetMolecularFormula,             // PrimaryCompound

        /// <summary>
        /// The number of molecular formula hits where a target formula fits within a mass tolerance.
        /// </summary>
        [DisplayTextResource("ResultAttribute_UniqueHitCount")]
        UniqueHitCount,                     // PrimaryCompound

        /// <summary>
        /// The difference between the residue ion mass values of two compounds in a matched sequence.
        /// </summary>
        [DisplayTextResource("ResultAttribute_BioMatchDeltaMass")]
        BioMatchDeltaMass,

        /// <summary>
        /// The mass difference in ppm between two compounds in a sequence database search result.
        /// </summary>
        [DisplayTextResource("ResultAttribute_BioMatchDeltaPPM")]
        BioMatchDeltaPPM,

        /// <summary>
        /// The number of sequence search hits found from ion mass value matches.
        /// </summary>
        [DisplayTextResource("ResultAttribute_BioMatchHitCount")]
        BioMatchHitCount,                   // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_CalculatedHeightSumPercent")]
        CalculatedHeightSumPercent,

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_CapacityFactor")]
        CapacityFactor,                     // PrimaryCompound

        /// <summary>
        /// The score calculated for a database compound hit result.
        /// </summary>
        [DisplayTextResource("ResultAttribute_DbMatchScore")]
        DbMatchScore,

        /// <summary>
        /// A text description for a result attribute value.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Description")]
        Description,                        // IonSpecies, PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_DigestEnzyme")]
        DigestEnzyme,                       // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_HeightSumPercent")]
        HeightSumPercent,                   // IonSpecies

        /// <summary>
        /// The user-generated name for a result attribute value.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Label")]
        Label,

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Links")]
        Links,                              // CompoundList

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_LipidId")]
        LipidId,                            // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Location")]
        Location,                           // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_MissedCleavages")]
        MissedCleavages,                    // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Modifications")]
        Modifications,                      // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_MfgMatchScore")]
        MfgMatchScore,                      // CompoundList

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Plates")]
        Plates,                             // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_PlatesPerMeter")]
        PlatesPerMeter,                     // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_PredictedModifications")]
        PredictedModifications,             // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_PrimaryBase")]
        PrimaryBase,                        // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_PrimaryBase")]
        PrimaryNote,                        // CompoundList

        /// <summary>
        /// The purity percentage of a compound as determined by counts in an ion chromatogram.
        /// </summary>
        [DisplayTextResource("ResultAttribute_PurityByADCPctArea")]
        PurityByADCPctArea,                 // PrimaryCompound

        /// <summary>
        /// The purity percentage of a compound as determined by intensity in an ion chromatogram.
        /// </summary>
        [DisplayTextResource("ResultAttribute_PurityByADCPctHeight")]
        PurityByADCPctHeight,               // PrimaryCompound

        /// <summary>
        /// The purity percentage of a compound as determined by minimum of EIC and TIC normalized counts.
        /// </summary>
        [DisplayTextResource("ResultAttribute_PurityByEICTICPctArea")]
        PurityByEICTICPctArea,              // PrimaryCompound

        /// <summary>
        /// The purity percentage of a compound as determined by minimum of EIC and TIC normalized signal.
        /// </summary>
        [DisplayTextResource("ResultAttribute_PurityByEICTICPctHeight")]
        PurityByEICTICPctHeight,            // PrimaryCompound

        /// <summary>
        /// The purity percentage of a compound as determined by normalized counts in a time-of-flight total ion chromatogram.
        /// </summary>
        [DisplayTextResource("ResultAttribute_PurityByTICPctArea")]
        PurityByTICPctArea,                 // PrimaryCompound

        /// <summary>
        /// The purity percentage of a compound as determined by normalized intensity in a time-of-flight total ion chromatogram.
        /// </summary>
        [DisplayTextResource("ResultAttribute_PurityByTICPctHeight")]
        PurityByTICPctHeight,               // PrimaryCompound

        /// <summary>
        /// The purity percentage of a compound as determined by counts in a spectrophotometer total chromatogram.
        /// </summary>
        [DisplayTextResource("ResultAttribute_PurityByTWCPctArea")]
        PurityByTWCPctArea,                 // PrimaryCompound

        /// <summary>
        /// The purity percentage of a compound as determined by intensity in a spectrophotometer total chromatogram.
        /// </summary>
        [DisplayTextResource("ResultAttribute_PurityByTWCPctHeight")]
        PurityByTWCPctHeight,               // PrimaryCompound

        /// <summary>
        /// The purity percentage of a compound as determined by counts in an ultraviolet chromatogram for wavelength A.
        /// </summary>
        [DisplayTextResource("ResultAttribute_PurityByUVAPctArea")]
        PurityByUVAPctArea,                 // PrimaryCompound

        /// <summary>
        /// The purity percentage of a compound as determined by intensity in an ultraviolet chromatogram for wavelength A.
        /// </summary>
        [DisplayTextResource("ResultAttribute_PurityByUVAPctHeight")]
        PurityByUVAPctHeight,               // PrimaryCompound

        /// <summary>
        /// The purity percentage of a compound as determined by counts in an ultraviolet chromatogram for wavelength B.
        /// </summary>
        [DisplayTextResource("ResultAttribute_PurityByUVBPctArea")]
        PurityByUVBPctArea,                 // PrimaryCompound

        /// <summary>
        /// The purity percentage of a compound as determined by intensity in an ultraviolet chromatogram for wavelength B.
        /// </summary>
        [DisplayTextResource("ResultAttribute_PurityByUVBPctHeight")]
        PurityByUVBPctHeight,               // PrimaryCompound

        /// <summary>
        /// The purity percentage of a compound as determined by counts in an ultraviolet chromatogram for wavelength C.
        /// </summary>
        [DisplayTextResource("ResultAttribute_PurityByUVCPctArea")]
        PurityByUVCPctArea,                 // PrimaryCompound

        /// <summary>
        /// The purity percentage of a compound as determined by intensity in an ultraviolet chromatogram for wavelength C.
        /// </summary>
        [DisplayTextResource("ResultAttribute_PurityByUVCPctHeight")]
        PurityByUVCPctHeight,               // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_PurityComments")]
        PurityComments,                     // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_PurityResult")]
        PurityResult,                       // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_PurityValue")]
        PurityValue,                        // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_RelativeVolumePct")]
        RelativeVolumePct,                  // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_RtMatchProbability")]
        RtMatchProbability,                 // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Sequence")]
        Sequence,                           // PrimaryCompound

        /// <summary>
        /// The name of a database containing reference masses for sequence matching.
        /// </summary>
        [DisplayTextResource("ResultAttribute_SequenceName")]
        SequenceName,                       // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_SequenceType")]
        SequenceType,                       // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_TailingFactor")]
        TailingFactor,                      // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_TargetMassToMatch")]
        TargetMassToMatch,                  // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_TgtMatchScore")]
        TgtMatchScore,                      // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_TgtMfgHit")]
        TgtMfgHit,                          // CompoundList

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_TgtMfgScoreChange")]
        TgtMfgScoreChange,                  // CompoundList

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_TgtRetentionTime")]
        TgtRetentionTime,                   // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_TgtRetentionTimeDifference")]
        TgtRetentionTimeDifference,         // PrimaryCompound

        /// <summary>
        /// Metabolite Pathway ID
        /// </summary>
        [DisplayTextResource("ResultAttribute_MPPID")]
        MPPID,

        /// <summary>
        /// NCBI ID
        /// </summary>
        [DisplayTextResource("ResultAttribute_NCBIID")]
        NCBIID,

        /// <summary>
        /// Swissprot ID
        /// </summary>
        [DisplayTextResource("ResultAttribute_SwissProtID")]
        SwissProtID,

        /// <summary>
        /// The source database for a result attribute value.
        /// </summary>
        [DisplayTextResource("ResultAttribute_IdentificationSource")]
        IdentificationSource,

        /// <summary>
        /// The total score for a compound identified using merged PCDL results.
        /// </summary>
        [DisplayTextResource("ResultAttribute_MergedIDOverallMatchScore")]
        MergedIDOverallMatchScore,

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_ForwardScore")]
        ForwardScore,                        // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_ReverseScore")]
        ReverseScore,                        // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_CollisionEnergy")]
        CollisionEnergy,

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_FragmentorVoltage")]
        FragmentorVoltage,

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_InstrumentType")]
        InstrumentType,

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_ScanType")]
        ScanType,

        /// <summary>
        /// The score for a match performed by a user.
        /// </summary>
        [DisplayTextResource("ResultAttribute_ManualIDScore")]
        ManualIDScore,

        /// <summary>
        /// The METLIN ID number of a PCDL compound.
        /// </summary>
        [DisplayTextResource("ResultAttribute_MetlinId")]
        MetlinId,

        /// <summary>
        /// The internal vendor ID number assigned to a PCDL compound.
        /// </summary>
        [DisplayTextResource("ResultAttribute_AgilentId")]
        AgilentId,

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_AcqMethodPrecursor")]
        AcqMethodPrecursor,

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_AcqMethodProduct")]
        AcqMethodProduct,

        /// <summary>
        /// The score value for the match attribute of sequence information in a database.
        /// </summary>
        [DisplayTextResource("ResultAttribute_AcqMethodMatchScore")]
        AcqMethodMatchScore,

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Deviation")]
        Deviation,                           // PCDL Annotation

        /// <summary>
        /// The sequence start value for a compound result.
        /// </summary>
        [DisplayTextResource("ResultAttribute_SequenceStartPosition")]
        SequenceStartPosition,

        /// <summary>
        /// The sequence end value for a compound peptide result.
        /// </summary>
        [DisplayTextResource("ResultAttribute_SequenceEndPosition")]
        SequenceEndPosition,

        /// <summary>
        /// The score value of an isotope spacing search algorithm.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Charge")]
        Charge,

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_DigestLocationName")]
        DigestLocationName,

        /// <summary>
        /// The width of a chromatographic peak at half of its maximum height.
        /// </summary>
        [DisplayTextResource("ResultAttribute_FullWidthAtHalfMaximum")]
        FullWidthAtHalfMaximum,

        /// <summary>
        /// The index value of a peak first detected in a series of related
        /// increasing values.  
        /// </summary>
        [DisplayTextResource("ResultAttribute_StartIndex")]
        StartIndex,

        /// <summary>
        /// The index value of a peak last detected in a series of related
        /// decreasing values.
        /// </summary>
        [DisplayTextResource("ResultAttribute_EndIndex")]
        EndIndex,

        /// <summary>
        /// A flag indicating if a compound was targeted for a small molecule search or library search.
        /// </summary>
        [DisplayTextResource("ResultAttribute_HighlightFlag")]
        HighlightFlag,                      // Featured Compound merged ID

        /// <summary>
        /// A flag indicating if a compound was not part of a sequence.
        /// </summary>
        [DisplayTextResource("ResultAttribute_SpecialFlag")]
        SpecialFlag,

        /// <summary>
        /// Not supported.
        /// </summary>
        [DisplayTextResource("ResultAttribute_VisibleFlag")]
        VisibleFlag,

        /// <summary>
        /// Not supported.
        /// </summary>
        [DisplayTextResource("ResultAttribute_AnchorFlag")]
        AnchorFlag,

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_ChainID")]
        ChainID,                             // PrimaryCompound

        /// <summary>
        /// The polymer chain of a sequenced compound hit.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Chain")]
        Chain,                               // PrimaryCompound

        /// <summary>
        /// The mass-to-charge value for a product ion in a sequence search result.
        /// </summary>
        [DisplayTextResource("ResultAttribute_ProductIonMZ")]
        ProductIonMZ,

        /// <summary>
        /// The charge state value for a product ion in a sequence search result.
        /// </summary>
        [DisplayTextResource("ResultAttribute_ProductIonZ")]
        ProductIonZ,

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_ProductIonName")]
        ProductIonName,

        /// <summary>
        /// The charge state value for a precursor ion in a sequence search result.
        /// </summary>
        [DisplayTextResource("ResultAttribute_PrecursorZ")]
        PrecursorZ,

        /// <summary>
        /// The mass-to-charge value for a parent ion in a sequence search result. 
        /// </summary>
        [DisplayTextResource("ResultAttribute_PrecursorTargetedMZ")]
        PrecursorTargetedMZ,

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_BIonCount")]
        BIonCount,                          // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_YIonCount")]
        YIonCount,                          // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_BioMSMSScore")]
        BioMSMSScore,                       // PrimaryCompound

        /// <summary>
        /// The experimentally observed ion fragment mass-to-charge value 
        /// from a sequence search result.
        /// </summary>
        [DisplayTextResource("ResultAttribute_ProductIonTargetedMZ")]
        ProductIonTargetedMZ,

        /// <summary>
        /// The amino acid sequence for an observed ion fragment mass-to-charge value 
        /// from a sequence search result.
        /// </summary>
        [DisplayTextResource("ResultAttribute_ProductIonSequence")]
        ProductIonSequence,

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_AAonNTerm")]
        AAonNTerm,                          // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_AAonCTerm")]
        AAonCTerm,                          // PrimaryCompound

        /// <summary>
        /// The percentage of theoretical fragment ions present for a sequence search hit.
        /// </summary>
        [DisplayTextResource("ResultAttribute_BioConfirmMatchScore")]
        BioConfirmMatchScore,

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Color")]
        Color,                              // Peak

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Width2dInMinutes")]
        Width2dInMinutes,                   // Peak

        /// <summary>
        /// The mass-to-charge value of a precursor ion in a sequence result.
        /// </summary>
        [DisplayTextResource("ResultAttribute_PrecursorMZ")]
        PrecursorMZ,                        // PrimaryCompound

        /// <summary>
        /// Not used. 
        /// </summary>
        [DisplayTextResource("ResultAttribute_SPI")]
        SPI,                                // PrimaryCompound

        /// <summary>
        /// The value of the similarity score as the ratio of number of matched fragment masses in MS/MS spee two with respect to the library compound's total fragments.
        /// </summary>
        [DisplayTextResource("ResultAttribute_MatchedIonScore")]
        MatchedIonScore,                    // PrimaryCompound

        /// <summary>
        /// The value of the combined score of MS and MS/MS quality based on the library spectrum.
        /// The MS scoring function is composed of isotopic abundance pattern matching and isotopic spacing in addition to database mass matching,
        /// and the MS/MS scoring function is composed of matching percentage of MS/MS fragments.
        /// </summary>
        [DisplayTextResource("ResultAttribute_BioCombinedScore")]
        BioCombinedScore,                   // PrimaryCompound

        /// <summary>
        /// The MS/MS score for the MS/MS spectrum spec that has the highest overall match score.
        /// </summary>
        [DisplayTextResource("ResultAttribute_BioHitBestMSMSScore")]
        BioHitBestMSMSScore,                // PrimaryCompound

        /// <summary>
        /// The relative percent value of the um of the target compound AND qualifying ion count values compared to the 
        /// sum of the confirming ion count values.
        /// </summary>
        [DisplayTextResource("ResultAttribute_AbundanceRatio")]
        AbundanceRatio,

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_AverageMass")]
        AverageMass,                        // PrimaryCompound

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_AverageRetentionTime")]
        AverageRetentionTime,               // PrimaryCompound

        /// <summary>
        /// A numeric compound attribute value indicating if a feature attribute value increased or decreased in comparisons for different biological states.
        /// </summary>
        [DisplayTextResource("ResultAttribute_FoldChangeDirection")]
        FoldChangeDirection,

        /// <summary>
        /// A numeric compound attribute value indicating if a feature is found or is missed in comparisons for different biological states.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Found")]
        Found,

        /// <summary>
        /// The databases used to search for a compound match.
        /// </summary>
        [DisplayTextResource("ResultAttribute_IdentificationSourceAll")]
        IdentificationSourceAll,             // PrimaryCompound

        /// <summary>
        /// The database most likely used to search for a compound match.
        /// </summary>
        [DisplayTextResource("ResultAttribute_IdentificationSourceBest")]
        IdentificationSourceBest,            // PrimaryCompound

        /// <summary>
        /// The number of mass spectra averaged to generate a compound spectrum.
        /// </summary>
        [DisplayTextResource("ResultAttribute_NumSpectra")]
        NumSpectra,                          // PrimaryCompound

        /// <summary>
        /// A numeric value indicating if a spectral library compound results are available for a compound.
        /// </summary>
        [DisplayTextResource("ResultAttribute_ReferenceRetentionTimeAvailable")]
        ReferenceRetentionTimeAvailable,     // PrimaryCompound

        /// <summary>
        /// The total number of peaks selected from a mass spectrum to use in a library search.
        /// </summary>
        [DisplayTextResource("ResultAttribute_NumSpecPeaks")]
        NumSpecPeaks,

        /// <summary>
        /// An iteger number representing a compound search result match score.
        /// </summary>
        [DisplayTextResource("ResultAttribute_LibMatchScore")]
        LibMatchScore,

        /// <summary>
        /// The calculate percentage difference value of a theoretical compound formula attribute value when compared to a reference value.
        /// </summary>
        [DisplayTextResource("ResultAttribute_NormalizedScore")]
        NormalizedScore,

        /// <summary>
        /// The number of MS/MS spectra collected together for a compound.
        /// </summary>
        [DisplayTextResource("ResultAttribute_NumMSMSSpectra")]
        NumMSMSSpectra,                  // PrimaryCompound

        /// <summary>
        /// The original attribute value for a compound that can be edited by a user.
        /// </summary>
        [DisplayTextResource("ResultAttribute_TgtFlagString")]
        TgtFlagString,

        /// <summary>
        /// A flag used to provide feedback to a user to check a result.
        /// </summary>
        [DisplayTextResource("ResultAttribute_TgtFlagSeverity")]
        TgtFlagSeverity,

        /// <summary>
        ///  A numeric attribute value indicating the probability that a compound is a chemical hit in a search result.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Significance")]
        Significance,

        /// <summary>
        /// The value of the score calculated using spectral library search results and a quality of match spectrum similarity rating system.
        /// </summary>
        [DisplayTextResource("ResultAttribute_QualityScore")]
        QualityScore,

        /// <summary>
        /// The contributing chemical formula(s) and ion species data for a compound that is part of a search algorithm where isotope cluster
        /// and chemistry limits are combined to predict a compound identity.
        /// </summary>
        [DisplayTextResource("ResultAttribute_FormulaPlusIonSpecies")]
        FormulaPlusIonSpecies,

        /// <summary>
        /// The fully qualified path name of a spectral library file.
        /// </summary>
        [DisplayTextResource("ResultAttribute_LibraryPath")]
        LibraryPath,

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_CoelutionScore")]
        CoelutionScore,

        /// <summary>
        /// FragmentIonsSource through TgtFlagSeverityString have no summary. They are still
        /// numbered by position, so their order must be kept.
        /// </summary>
        [DisplayTextResource("ResultAttribute_FragmentIonsSource")]
        FragmentIonsSource,

        /// <summary>
        /// FragmentIonsSpecified follows FragmentIonsSource by one.
        /// </summary>
        [DisplayTextResource("ResultAttribute_FragmentIonsSpecified")]
        FragmentIonsSpecified,

        /// <summary>
        /// FragmentIonsConfirmed follows FragmentIonsSpecified by one.
        /// </summary>
        [DisplayTextResource("ResultAttribute_FragmentIonsConfirmed")]
        FragmentIonsConfirmed,                  // PrimaryCompound

        /// <summary>
        /// FragmentIonsConfirmedPercent follows FragmentIonsConfirmed by one.
        /// </summary>
        [DisplayTextResource("ResultAttribute_FragmentIonsConfirmedPercent")]
        FragmentIonsConfirmedPercent,

        /// <summary>
        /// FragmentIonsNotes follows FragmentIonsConfirmedPercent by one.
        /// </summary>
        [DisplayTextResource("ResultAttribute_FragmentIonsNotes")]
        FragmentIonsNotes,

        /// <summary>
        /// FragmentIonConfirmationFlag is singular "Ion", unlike the FragmentIons group above. Its
        /// key matches that spelling, and the name is kept as it stands.
        /// </summary>
        [DisplayTextResource("ResultAttribute_FragmentIonConfirmationFlag")]
        FragmentIonConfirmationFlag,             // Peak

        /// <summary>
        /// DeconvolutionUncertainty is numbered by position.
        /// </summary>
        [DisplayTextResource("ResultAttribute_DeconvolutionUncertainty")]
        DeconvolutionUncertainty,

        /// <summary>
        /// MaximumEntropyPeakHeight is numbered by position.
        /// </summary>
        [DisplayTextResource("ResultAttribute_MaximumEntropyPeakHeight")]
        MaximumEntropyPeakHeight,

        /// <summary>
        /// ObservedIonType is numbered by position.
        /// </summary>
        [DisplayTextResource("ResultAttribute_ObservedIonType")]
        ObservedIonType,

        /// <summary>
        /// TgtFlagSeverityString is a separate member from TgtFlagSeverity, with its own number and
        /// key.
        /// </summary>
        [DisplayTextResource("ResultAttribute_TgtFlagSeverityString")]
        TgtFlagSeverityString,

        /// <summary>
        /// Not used.
        /// </summary>
        [DisplayTextResource("ResultAttribute_FragIonParentCpdName")]
        FragIonParentCpdName,

       /// <summary>
        /// Compound attribute that represents the median mass for the particular compound.
        /// And Spots median mass column header
        /// </summary>
        [DisplayTextResource("ResultAttribute_MedianMass")]
        MedianMass,

        /// <summary>
        /// Compound attribute that represents the median retention time for the particular compound.
        /// And Spots median retention time column header
        /// </summary>
        [DisplayTextResource("ResultAttribute_MedianRT")]
        MedianRT,

        /// <summary>
        /// Compound attribute that represents the Retention Time span for the
        /// particular compound.
        /// And Spots Retention Time span column header
        /// </summary>
        [DisplayTextResource("ResultAttribute_RTSpan")]
        RTSpan,

        /// <summary>
        /// Compound attribute that represents the list of compounds that this compound was scored with.
        /// And Spots full sample list column header
        /// </summary>

        [DisplayTextResource("ResultAttribute_CompoundList")]
        CompoundList,

        /// <summary>
        /// Compound attribute that represents the frequency of appearance for the particular compound
        /// And Spots Frequency Found column header
        /// </summary>
        [DisplayTextResource("ResultAttribute_FrequencyFound")]
        FrequencyFound,

        /// <summary>
        /// Compound attribute that represents the frequency of missing for the particular compound
        /// And Spots Frequency Missed column header
        /// </summary>
        [DisplayTextResource("ResultAttribute_FrequencyMissed")]
        FrequencyMissed,

        /// <summary>
        /// Compound attribute that represents the minimum EIC/TIC area for the particular compound
        /// And Spots Area Min column header
        /// </summary>
        [DisplayTextResource("ResultAttribute_AreaMin")]
        AreaMin,

        /// <summary>
        /// Compound attribute that represents the median EIC/TIC area for the particular compound
        /// And Spots Area Median column header
        /// </summary>
        [DisplayTextResource("ResultAttribute_AreaMedian")]
        AreaMedian,

        /// <summary>
        /// Compound attribute that represents the maximum EIC/TIC area for the particular compound
        /// And Spots Area Max column header
        /// </summary>
        [DisplayTextResource("ResultAttribute_AreaMax")]
        AreaMax,

        /// <summary>
        /// Compound attribute that represents the minimum height for the particular compound
        /// And Spots Height Min column header
        /// </summary>
        [DisplayTextResource("ResultAttribute_HeightMin")]
        HeightMin,

        /// <summary>
        /// Compound attribute that represents the median height for the particular compound
        /// And Spots Height Median column header
        /// </summary>
        [DisplayTextResource("ResultAttribute_HeightMedian")]
        HeightMedian,

        /// <summary>
        /// Compound attribute that represents the maximum height for the particular compound
        /// And Spots Height Max column header
        /// </summary>
        [DisplayTextResource("ResultAttribute_HeightMax")]
        HeightMax,

        /// <summary>
        /// Compound attribute that represents the minimum ion count for the particular compound.
        /// And Spots Ion Count Min column header
        /// </summary>
        [DisplayTextResource("ResultAttribute_IonCountMin")]
        IonCountMin,

        /// <summary>
        /// Compound attribute that represents the maximum ion count for the particular compound.
        /// And Spots Ion Count Max column header
        /// </summary>
        [DisplayTextResource("ResultAttribute_IonCountMax")]
        IonCountMax,

        /// <summary>
        /// Compound attribute that represents the number of single ion features for the particular compound
        /// And Spots SIF Count column header
        /// </summary>
        [DisplayTextResource("ResultAttribute_SingleIonFeatures")]
        SingleIonFeatures,

        /// <summary>
        /// Compound attribute that represents the mass PPM %RSD for the particular compound
        /// And Spots Mass PPM % RSD column header
        /// </summary>
        [DisplayTextResource("ResultAttribute_MassPpmRSD")]
        MassPpmRSD,

        /// <summary>
        /// Compound attribute that represents the DBMatch % RSD for the particular compound
        /// And Spots Target Score % RSD
        /// </summary>
        [DisplayTextResource("ResultAttribute_TgtScorePctRSD")]
        TgtScorePctRSD,

        /// <summary>
        /// Compound attribute that represents the minimum Full IdCompound score % RSD for the particular compound
        /// And Spots Q-Score % RSD
        /// </summary>
        [DisplayTextResource("ResultAttribute_QScorePctRSD")]
        QScorePctRSD,

        /// <summary>
        /// Compound attribute that represents the minimum EIC/TIC volume for the particular compound
        /// </summary>
        [DisplayTextResource("ResultAttribute_VolumeMin")]
        VolumeMin,

        /// <summary>
        /// Compound attribute that represents the median EIC/TIC volume for the particular compound
        /// </summary>
        [DisplayTextResource("ResultAttribute_VolumeMedian")]
        VolumeMedian,

        /// <summary>
        /// Compound attribute that represents the maximum EIC/TIC volume for the particular compound
        /// </summary>
        [DisplayTextResource("ResultAttribute_VolumeMax")]
        VolumeMax,

        /// <summary>
        /// FragIonSource is a separate member from FragmentIonsSource, with its own number and
        /// display key. The two are not interchangeable in stored results.
        /// </summary>
        [DisplayTextResource("ResultAttribute_FragIonSource")]
        FragIonSource,

        /// <summary>
        /// Compound attribute that represents the average coelution score for the particular compound
        /// </summary>
        [DisplayTextResource("ResultAttribute_AvgColeutionScore")]
        AvgColeutionScore,

		/// <summary>
		/// Compound editing attribute that indicates for the user to manually edit the compound formula.
		/// </summary>
		[DisplayTextResource("ResultAttribute_ManuallyEditFormula")]
		ManuallyEditFormula,

		/// <summary>
		/// Compound editing attribute that indicates for the user to manually edit the compound ion species.
		/// </summary>
		[DisplayTextResource("ResultAttribute_ManuallyEditIonSpecies")]
		ManuallyEditIonSpecies,

		/// <summary>
		/// Compound editing attribute that indicates for the auto to manually edit the compound ion type.
		/// </summary>
		[DisplayTextResource("ResultAttribute_ManuallyEditIonType")]
		ManuallyEditIonType,

		/// <summary>
		/// Compound attribute that indicates for qualitative identification which colored bolded attribute result values of the compound should be displayed.
		/// </summary>
		[DisplayTextResource("ResultAttribute_HitFlags")]
		HitFlags
        }
    #endregion
}

namespace Agilent.MassSpectrometry.DataAnalysis {


    #region Namespace Imports

    using System;
    using System.Collections.Generic;


    #endregion

    /// <summary>
    /// This interface provides methods to access a CompoundGroup instance.
    /// </summary>
    public interface ICompoundGroup : IDictionary<string, ICompound>, IResultAttributeDefinitions, ICloneable, IResultAttributes {
        #region Instance Properties

        #region Fields contained in ATM AdductIon Info attribute group

        /// <summary>
        /// Target name, mass and retention time shared by the features in the group.
        /// </summary>
        string CompoundName { get; set; }

        /// <summary>
        /// Gets/sets the mass.
        /// </summary>
        /// <value>The mass.</value>
        double TargetMass { get; set; }

        /// <summary>
        /// Gets/sets the retention time.
        /// </summary>
        /// <value>The retention time.</value>
        double TargetRetentionTime { get; set; }

        /// <summary>
        /// Gets IonPolarity of this compound group.
        /// </summary>
        IonPolarity IonPolarity { get; }
        #endregion

        #region Fields contained in ATM Frequency Info attribute group

        /// <summary>
        /// Gets the arithmetic mean of the TargetMass of every feature in this compound group
        /// </summary>
        double MassMedian { get; }

        /// <summary>
        /// Gets the percentage RSD of the TargetMass of every feature in this compound group
        /// </summary>
        double MassPpmRSD { get; }

        /// <summary>
        /// Gets the largest absolute value of TargetMass - MassMedian every feature in this compound group
        /// </summary>
        double MaxAbsDiff { get; }

        /// <summary>
        /// Gets the arithmetic mean of the RT of every feature in this compound group
        /// </summary>
        double RetentionTimeMedian { get; }

        /// <summary>
        /// The spread of retention times across the features of the group.
        /// </summary>
        double RetentionTimeSpan { get; }

        /// <summary>
        /// The difference between the target retention time and the retention time of the group.
        /// </summary>
        double RetentionTimeDifference { get; }

        /// <summary>
        /// Gets the arithmetic mean of the Peak Width at Base of every feature in this compound group
        /// </summary>
        double RetentionTimeWidthAtBase { get; }

        /// <summary>
        /// The MS peaks that make up the group.
        /// </summary>
        List<IMsPeak> PeakList { get; set; }

        /// <summary>
        /// Gets/sets the CG name.
        /// </summary>
        /// <value>The CG name.</value>
        string CompoundGroupName { get; set; }

        /// <summary>
        /// CG formula when all features share the same formula else empty string
        /// Gets/sets the CG formula.
        /// </summary>
        /// <value>The CG formula.</value>
        string CompoundGroupFormula { get; set; }

        /// <summary>
        /// Gets of every feature in this compound group this represents the number that appear in at least one sample
        /// </summary>
        int FrequencyFound { get; }

        /// <summary>
        /// Gets of every feature in this compound group this represents the number that appear in at least one file but not inside this group.  
        /// FrequencyFound + FrequencyMissed = total # of input files (/data files)
        /// </summary>
        int FrequencyMissed { get; }

        /// <summary>
        /// Min, median and max over the features of the group. These are truncated to whole
        /// numbers.
        /// </summary>
        long AreaMin { get; }
        long AreaMedian { get; }
        long AreaMax { get; }
        long HeightMin { get; }
        long HeightMedian { get; }
        long HeightMax { get; }
        long VolumeMin { get; }
        long VolumeMedian { get; }
        long VolumeMax { get; }
        /// <summary>
        /// Ion count range over the features of the group.
        /// </summary>
        int IonCountMin { get; }
        int IonCountMax { get; }
        /// <summary>
        /// The number of features in the group that have only one ion.
        /// </summary>
        int SingleIonFeatures { get; }
        /// <summary>
        /// The spread of scores across the features, given as percent relative standard deviation.
        /// </summary>
        double QScorePctRSD { get; }
        double TgtScorePctRSD { get; }

        #endregion

        /// <summary>
        /// Gets/sets the CG number.
        /// </summary>
        /// <value>The CG number.</value>
        int CompoundGroupNumber { get; set; }

        /// <summary>
        /// Gets/sets the CAS ID.
        /// </summary>
        /// <value>The CAS ID.</value>
        string CASID { get; set; }

        /// <summary>
        /// Gets/sets the HMP ID.
        /// </summary>
        /// <value>The HMP ID.</value>
        string HMPID { get; set; }

        /// <summary>
        /// Gets/sets the KEGG ID.
        /// </summary>
        /// <value>The KEGG ID.</value>
        string KEGGID { get; set; }

        /// <summary>
        /// Gets/sets the LipidBank ID.
        /// </summary>
        /// <value>The LipidBank ID.</value>
        string LIPIDID { get; set; }

        /// <summary>
        /// Gets/sets the METLIN ID.
        /// </summary>
        /// <value>The METLIN ID.</value>
        string METLINID { get; set; }

        /// <summary>
        /// Gets/sets the NCBI ID.
        /// </summary>
        /// <value>The NCBI ID.</value>
        string NCBIID { get; set; }

        /// <summary>
        /// Gets/sets the Swiss Prot ID.
        /// </summary>
        /// <value>The Swiss Prot ID.</value>
        string SwissProtID { get; set; }

        #endregion
    }
}

using System;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Chooses which processing steps run and which chromatograms are extracted during compound
    /// processing.
    /// </summary>
    public interface IPSetCpdProcessing: IParameterSet
    {
        #region ICloneable<IPSetCpdProcessing> Members

        /// <summary>
        /// Gets or sets the compound mining algorithm
        /// </summary>
        CpdMiningAlgorithm CpdMiningAlgorithm { get; set; }

        /// <summary>
        /// Indicates whether database search task should be enabled or not.
        /// </summary>
        bool DoDbSearch { get; set; }

        /// <summary>
        /// Indicates whether molecular feature generation task should be enabled or not.
        /// </summary>
        bool DoMfg { get; set; }

        /// <summary>
        /// True if peaks that have formulas assigned from GetUnknowns should not undergo MFG processing and only 
        /// be searched in the database. If MFG is selected, then only those peaks that dont have formulas will undergo MFG.
        /// If GetFormulasOnly is selected, then it defaults to false, and all peaks undergo search.
        /// </summary>
        bool SkipMfgForPeaksWithFormulas { get; set; }

        /// <summary>
        /// Chromatogram Polarity
        /// </summary>
        IonPolarity ChromatogramPolarity { get; set; }

        /// <summary>
        /// gets or sets the flag that gets TIC
        /// </summary>
        bool ExtractTIC { get; set; }

        /// <summary>
        /// gets or sets the flag that gets BPC (should be enabled always)
        /// </summary>
        bool ExtractBPC { get; set; }

        /// <summary>
        /// Flag to allow extraction of TWC
        /// </summary>
        bool ExtractTWC { get; set; }

        /// <summary>
        /// Enables signal extraction from the device given by SignalDeviceType.
        /// </summary>
        bool ExtractSignal { get; set; }

        ///<summary>
        /// If specified, extraction will happen for the range specified.
        /// If not specified, the default will be used (from parameters, currently 100-3000)
        /// </summary>
        RangeCollection BpcMzRange { get; set; }

        /// <summary>
        /// The device that ExtractSignal reads from.
        /// </summary>
        DeviceType SignalDeviceType { get; set; }

        /// <summary>
        /// If true, the algorithm will attempt to match gene/peptide sequences
        /// </summary>
        bool MatchSequences { get; set; }

        /// <summary>
        /// Determines if only confirmed compounds should be shown in the report and results
        /// </summary>
        bool ShowOnlyIdentifiedCpds { get; set; }

        /// <summary>
        /// Determines if library search should be performed
        /// </summary>
        bool DoLibrarySearch { get; set; }

        /// <summary>
        /// Returns an independent copy of the processing settings.
        /// </summary>
        IPSetCpdProcessing Clone();
        /// <summary>
        /// Compares the processing settings by value.
        /// </summary>
        bool Equals(IPSetCpdProcessing other);
        #endregion
    }
}

using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Parameter set containing settings/selections of a report to be generated.
    /// </summary>
    public interface IPSetAnalysisReportSettings : IParameterSet, IParameter, ICollectionElement, ICloneable
    {
        /// <summary>
        /// Each Show flag adds one section to the report.
        /// </summary>
        bool ShowUserChromatograms
        {
            get;
            set;
        }//end of ShowUserChromatograms

        bool ShowChromPeakTables
        {
            get;
            set;
        }//end of ShowChromPeakTables

        bool ShowUserSpectra
        {
            get;
            set;
        }//end of ShowUserSpectra

        bool ShowSpecPeakTables
        {
            get;
            set;
        }//end of ShowSpecPeakTables

        bool ShowLibrarySpectrum
        {
            get;
            set;
        }//end of ShowLibrarySpectrum

        bool ShowDifferenceSpectrum
        {
            get;
            set;
        }//end of ShowDifferenceSpectrum

        bool ShowCpdChromatograms
        {
            get;
            set;
        }//end of ShowCpdChromatograms

        bool ShowCpdSpectra
        {
            get;
            set;
        }//end of ShowCpdSpectra

        bool ShowCpdChromPeakTables
        {
            get;
            set;
        }//end of ShowCpdChromPeakTables

        bool ShowCpdSpectraPeakTables
        {
            get;
            set;
        }//end of ShowCpdSpectraPeakTables

        bool ShowSignalToNoiseResultTables
        {
            get;
            set;
        }//end of ShowSignalToNoiseResultTables

        /// <summary>
        /// Simple, Standard and Detailed set the Show flags in steps of growing detail.
        /// </summary>
        void PresetSimpleSelections();

        void PresetStandardSelections();

        void PresetDetailedSelections();

        new IPSetAnalysisReportSettings Clone();
        bool Equals(IPSetAnalysisReportSettings other);
    }
}

/*
 * Declares the settings for a compound report. It chooses which tables, chromatograms and spectra
 * to show, the attribute and direction for sorting the compound table, and the left and right
 * padding for the zoomed MS spectrum. Three Preset methods with no parameters are declared next to
 * the switches, along with a typed Clone and Equals.
 */
using System;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetCompoundReportSettings : IParameterSet
    {
        bool ShowCompoundTable { get; set; }
        ResultAttribute SortCpdTableBy { get; set; }
        bool SortIncreasing { get; set; }

        bool ShowUserChromatograms { get; set; }
        bool ShowCpdChroms { get; set; }
        bool OverlayCpdChroms { get; set; }

        bool ShowFullMSSpectrum { get; set; }
        bool ShowLibrarySpectrum { get; set; }
        bool ShowDifferenceSpectrum { get; set; }
        bool ShowMSPeakTable { get; set; }
        bool ShowPredictedIsotopeTable { get; set; }
        bool ShowZoomedInMSSpectrum { get; set; }
        /// <summary>
        /// The padding values are doubles with no unit stated, and the interface sets no sign or
        /// range rule on them.
        /// </summary>
        double LeftZoomPadding { get; set; }
        double RightZoomPadding { get; set; }

        bool OverlayIsotopePredictions { get; set; }

        bool ShowFullMSMSSpectrum { get; set; }

        bool ShowMSMSPeakTable { get; set; }
        bool ExcludeUnIdentifiedCompoundsDetails { get; set; }

        /// <summary>
        /// All three presets take no arguments and return nothing, so any effect they have can only
        /// show through the instance's own state.
        /// </summary>
        void PresetSimpleSelections();
        void PresetStandardSelections();
        void PresetDetailedSelections();

        #region ICloneable<IPSetCompoundReportSettings> Members


        IPSetCompoundReportSettings Clone();
        bool Equals(IPSetCompoundReportSettings other);
        #endregion
    }


}

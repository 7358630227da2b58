/*
 * Parameter set carrying the options of report commands, grouped for CTX, HTML and XLS/CSV output,
 * plus a spectral peak limit for a PCDL XML report. Shared fields choose which results are
 * included, whether only visible columns are used and whether the call blocks. Column names, sort
 * columns and sort order appear both as flat lists and as nested jagged arrays.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetReportCommand : IParameterSet
    {
        ContentToInclude ResultsToInclude { get; set; }
        bool OnlyVisibleColumns { get; set; }
        bool ShowOverlayedSignals { get; set; }
        bool ChromagtogramAnchoredMode { get; set; }
        bool UseBlockingCall { get; set; }

        // CTX Report Command
        ReportContents SelectedContents { get; set; }
        long DataItemID { get; set; }
        Object TableObject { get; set; }
        string TableTitle { get; set; }
        string SelectedTemplate { get; set; }

        // HTML Report Command
        ReportDestination SelectedDestination { get; set; }
        bool UseDefaultFilename { get; set; }
        bool OverwriteExistingData { get; set; }
        string DestinationPath { get; set; }
        long TopPlotID { get; set; }

        // XLS/CSV Report Command.
        ICoreList<string> ColumnNames { get; set; }
        ICoreList<string> SortingColumnNames { get; set; }
        ICoreList<string> SortingOrder { get; set; }
        string Delimiter { get; set; }
        long Counter { get; set; }
        // for PCDL XML report.
        Int64 SpectralPeakLimit { get; set; }

        /// <summary>
        /// Clone is not redeclared here, so callers get the base return type and must cast to reach
        /// this interface.
        /// </summary>
        bool Equals(IPSetReportCommand other);

        string[][] NestedColumnNames { get; set; }
        string[][] NestedSortingColumnNames { get; set; }
        string[][] NestedSortingOrder { get; set; }

        bool EnableSpectralPeakLimit { get; set; }
        bool IsFilteredRowRequired { get; set; }
    }
}

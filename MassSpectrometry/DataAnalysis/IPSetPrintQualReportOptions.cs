/*
 * Parameter set with the print and save choices for a qualitative report: printer, preview, PDF
 * output, target folder and overwrite behavior.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetPrintQualReportOptions : IParameterSet
    {
        ContentToInclude ContentToInclude { get; set; }
        bool PrintReport { get; set; }
        string PrinterName { get; set; }
        bool PrintPreview { get; set; }

        bool SaveReport { get; set; }
        bool SaveReportToPDF { get; set; }
        bool SeparateReportPerDataFile { get; set; }
        bool SaveReportInsideDataFile { get; set; }
        string SpecifiedReportDirectory { get; set; }
        bool OverwriteExistingReport { get; set; }
        /// <summary>
        /// Redeclared with new so that a copy comes back typed as this interface, with no cast
        /// needed.
        /// </summary>
        new IPSetPrintQualReportOptions Clone();
        new bool Equals(IPSetPrintQualReportOptions other);

        ReportStyleType ReportType { get; set; }
        bool WorklistSettings { get; set; }
    }
}

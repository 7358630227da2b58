/*
 * Parameter set for window report layout: a footer option with left, center and right custom text,
 * fit-to-one-page-wide, and page orientation.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetWindowReportOptions : IParameterSet
    {
        ReportFooterOptions FooterOption { get; set; }
        string CustomFooterText_Left { get; set; }
        string CustomFooterText_Center { get; set; }
        string CustomFooterText_Right { get; set; }
        bool FitToOnePageWide { get; set; }
        ReportOrientationType ReportOrientation { get; set; }
        new IPSetWindowReportOptions Clone();
        new bool Equals(IPSetWindowReportOptions other);
    }
}

/*
 * Parameter set holding the chosen template name for each kind of report, alongside the set of
 * available templates.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetReportTemplateSelection : IParameterSet
    {
        IPSetAvailableReportTemplates PSetAvailableReportTemplates { get; set; }

        string AnalysisReportTemplate { get; set; }
        string PlotWindowReportTemplate { get; set; }
        string RawDataReportTemplate { get; set; }
        string TableWindowReportTemplate { get; set; }
        string MSTuneReportTemplate { get; set; }
        string DAMethodReportTemplate { get; set; }
        string AcqMethodReportTemplate { get; set; }
        string CompoundReportTemplate { get; set; }

        /// <summary>
        /// Read-only: callers can see the template folder but cannot set it through this interface.
        /// </summary>
        string ReportTemplateFolderPath { get; }

        new IPSetReportTemplateSelection Clone();
        new bool Equals(IPSetReportTemplateSelection other);
    }
}

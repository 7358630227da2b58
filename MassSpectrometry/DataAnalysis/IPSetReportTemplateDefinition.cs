/*
 * Parameter set naming a report template and the report style it uses.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetReportTemplateDefinition : IParameterSet
    {
        string TemplateName { get; set; }
        ReportStyleType ReportTemplate { get; set; }
        new IPSetReportTemplateDefinition Clone();
        new bool Equals(IPSetReportTemplateDefinition other);
    }
}

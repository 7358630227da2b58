using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Parameter set listing the available report templates.
    /// </summary>
    public interface IPSetAvailableReportTemplates : IParameterSet, IParameter, ICollectionElement, ICloneable
    {
        /// <summary>
        /// Folder holding the report templates.
        /// </summary>
        string Path
        {
            get;
            set;
        }//end of property Path

        /// <summary>
        /// Number of templates that are available.
        /// </summary>
        int CountTemplates
        {
            get;
        }//end of property CountTemplates

        /// <summary>
        /// A new object, filled with the appropriate ReportTemplate values by using the index
		/// as a key to the ReportTemplateDictionary.
        /// </summary>
        /// <param name="index">Id of the value to look up in the ReportTemplateDictionary.</param>
        /// <returns>A new object, filled with the appropriate ReportTemplate values by using the index
		/// as a key to the ReportTemplateDictionary.</returns>
        IPSetReportTemplateDefinition GetReportTemplate(int index);

        /// <summary>
        /// Get the RDL_AcqMethod report templates
        /// </summary>
        /// <returns>a Collection of RDL@AcqMethod template id.</returns>
        List<string> GetRDLAcqMethodReportTemplate();

        /// <summary>
        /// Checks the specified report template.
        /// </summary>
        /// <param name="templateName">Name of the report template.</param>
        /// <returns>Result of the check.</returns>
        bool CheckReportTemplate(string templateName);

        new IPSetAvailableReportTemplates Clone();
        bool Equals(IPSetAvailableReportTemplates other);
    }
}

/*
 * Declares a parameter set that holds a switch for keeping intermediate report directories and a
 * string location for intermediate data, with a typed Clone and Equals.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetIntermediateReportData : IParameterSet
    {

        #region ICloneable<IPSetIntermediateReportData> Members


        bool KeepIntermediateReportDirectories { get; set; }

        string IntermediateDataLocation { get; set; }


        IPSetIntermediateReportData Clone();
        bool Equals(IPSetIntermediateReportData other);
        #endregion
    }
}

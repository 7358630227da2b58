/*
 * Declares a parameter set with one switch, SaveCompleteResults, plus a typed Clone and Equals
 * over this interface.
 */
using System;

using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetFileSaveOptions : IParameterSet
    {

        bool SaveCompleteResults { get; set; }


        #region ICloneable<IPSetFileSaveOptions> Members


        IPSetFileSaveOptions Clone();
        bool Equals(IPSetFileSaveOptions other);
        #endregion


    }
}

/*
 * Declares a parameter set with no members of its own beyond IParameterSet, adding only a typed
 * Clone and an Equals that compares against the same interface.
 */
using System;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetDynamicStrings : IParameterSet
    {
        #region ICloneable<IPSetDynamicStrings> Members


        IPSetDynamicStrings Clone();
        bool Equals(IPSetDynamicStrings other);
        #endregion
    }
}

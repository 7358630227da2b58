/*
 * Parameter set that wraps a formula calculator set and an identity scoring set so that they are
 * held as one; it is marked as not CLS-compliant.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [CLSCompliant(false)]
    public interface IPSetStandaloneFormulaCalculator : IParameterSet
    {
        IPSetFormulaCalculator PSetFormulaCalculator { get; set; }
        IPSetIdentityScoring PSetIdentityScoring { get; set; }
        new IPSetStandaloneFormulaCalculator Clone();
        new bool Equals(IPSetStandaloneFormulaCalculator other);
    }
}

/*
 * Looks up a parameter set in an array of references by an interface it implements, returning
 * either the current or the original set. A lookup that no entry satisfies throws.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis;
using Xunit;

namespace Tests.Interface
{
    /// <summary>
    /// IGainSet is an empty marker interface, so only GainSet matches and the plain MethodSet
    /// entries are skipped.
    /// </summary>
    public interface IGainSet : IParameterSet
    {
    }

    public class GainSet : MethodSet, IGainSet
    {
    }

    public class PSetReferenceTests
    {
        [Fact]
        public void ParameterSetIsFoundByTheInterfaceItImplements()
        {
            GainSet current = new GainSet(), original = new GainSet();
            PSetReferences[] refs =
            {
                new PSetReferences { CurrentPSet = new MethodSet(), OriginalPSet = new MethodSet() },
                new PSetReferences { CurrentPSet = current, OriginalPSet = original },
            };
            Assert.Same(current, refs.CurrentPSet<IGainSet>());
            Assert.Same(original, refs.OriginalPSet<IGainSet>());
            // No entry implements IPSetUnits, so the lookup throws.
            Assert.Throws<InvalidOperationException>(() => refs.CurrentPSet<IPSetUnits>());
        }
    }
}

/*
 * Serializable pair of current and original IParameterSet references. Copying the struct copies
 * only the references.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis {
    [Serializable()]
    public struct PSetReferences {
        public IParameterSet CurrentPSet;
        public IParameterSet OriginalPSet;
    }
}

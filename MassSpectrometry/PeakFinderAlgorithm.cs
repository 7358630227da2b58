using System.Diagnostics.CodeAnalysis;
using System.EnterpriseServices;
using System.Runtime.CompilerServices;

namespace Agilent.MassSpectrometry
{
    /// <summary>
    /// Peak finding algorithm choice.
    /// </summary>
    public enum PeakFinderAlgorithm
    {
        /// <summary>
        /// Use the most recent peak finding algorithm.
        /// </summary>
        PF_Latest = 0,
    }
}

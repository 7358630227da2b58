using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Chooses which integrator is used.
    /// </summary>
    public interface IPSetIntegratorSelection : IParameterSet
    {
        IntegratorAlgorithm IntegratorAlgorithm { get; set; }

        /// <summary>
        /// When set, the RTE integrator is used.
        /// </summary>
        bool UseRTEIntegrator { get; set; }

        /// <summary>
        /// Creates a new <see cref="IPSetIntegratorSelection"/> object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new <see cref="IPSetIntegratorSelection"/> object that is a copy of this instance.</returns>
        IPSetIntegratorSelection Clone();
        /// <summary>
        /// Compares two selections by value.
        /// </summary>
        bool Equals(IPSetIntegratorSelection other);
    }
}

using System;
using System.Collections.Generic;
using System.Linq;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Interface defines common properties for algorithm information.
    /// </summary>
    public interface IAlgorithmInfo : ICloneable
    {
        /// <summary>
        /// Gets the name of the algorithm.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the name of the algorithm variation.
        /// </summary>
        string VariationName { get; }

        /// <summary>
        /// Gets version number of current algorithm.
        /// </summary>
        string Version { get; }

        /// <summary>
        /// Gets author of the algorithm.
        /// </summary>
        string Author { get; }

        /// <summary>
        /// Gets list of parameter sets.
        /// </summary>
        List<IParameterSet> ParameterSets { get; }

        /// <summary>
        /// Gets spectrum extract details which defines  how much
        /// of a spectrum should be extracted from an acquired file.
        /// </summary>
        SpectrumExtractDetails SpectrumDetails { get; }

        /// <summary>
        /// Returns a copy of the current instance of an algorithm info.
        /// </summary>
        /// <returns> A new duplicate of the current algorithm info.</returns>
        IAlgorithmInfo Clone();
    }
}

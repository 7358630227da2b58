/*
 * Declares the settings for a deconvolution run. These cover the output mass range and step, a
 * signal-to-noise threshold, an optional m/z input range, the isotope width choice, ion species,
 * singlet width settings, the iteration count, the algorithm choice and baseline subtraction. All
 * are get/set properties, with a typed Clone and Equals.
 */
using System;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetDeconvolution : IParameterSet
    {
        IRange MassRange { get; set; }

        double MassStep { get; set; }



        double SnrThreshold { get; set; }
        /// <summary>
        /// This switch is declared next to MzRange, but the IRange stays part of the contract
        /// whatever the switch holds.
        /// </summary>
        bool LimitMzRange { get; set; }
        IRange MzRange { get; set; }
        DeconvolutionIsotopeWidthType IsotopeWidthType { get; set; }
        double SpecifiedIsotopeWidth { get; set; }

        ICoreList<ISpeciesDefinition> IonSpecies { get; set; }

        double AverageMass { get; set; }
        long MinimumConsecutiveIonSet { get; set; }
        long MinimumProteinFitScore { get; set; }
        bool ExtractEIC { get; set; }
        /// <summary>
        /// SingletIsWidth, WidthType, SingletWidth and SingletResolution are separate properties,
        /// so an implementation can hold a width and a resolution value at the same time.
        /// </summary>
        bool SingletIsWidth { get; set; }
        SingletWidthType WidthType { get; set; }
        double SingletWidth { get; set; }
        double SingletResolution { get; set; }
        long NumberOfIterations { get; set; }

        DeconvolutionAlgorithmType DeconvolutionAlgorithm { get; set; }

        bool SubtractBaseline { get; set; }

        double BaselineCutOffFactor { get; set; }


        #region ICloneable<IPSetDeconvolution> Members


        IPSetDeconvolution Clone();
        bool Equals(IPSetDeconvolution other);
        #endregion
    }
}

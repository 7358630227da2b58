/*
 * Turns subclass-supplied composition data into per-mass estimates: element counts per dalton, a
 * carbon mass fraction range, a mass defect model and missing-peak thresholds. Element counts are
 * scaled by the lowest isotope mass m0 and passed with a peak count to
 * IsotopePatternCalculatorAlgebra. That yields either a peak array or a pattern object carrying
 * user parameters, and the array also feeds the average mass. CreateModel returns Averagine or
 * GlycanModel, and null for Biological or any other value.
 */
using System;
using System.Collections.Generic;
using Mathematics;
using Agilent.MassSpectrometry.DataAnalysis;
using BasicTypes;
using Mfe;

namespace Biochemistry
{
    public abstract class CompositionModel
    {
        public static CompositionModel CreateModel(Mfe.IsotopeCharacter isotopeCharacter)
        {
            CompositionModel model = null;
            switch (isotopeCharacter)
            {
                case Mfe.IsotopeCharacter.Averagine:
                    model = new Averagine();
                    break;
                case Mfe.IsotopeCharacter.Glycan:
                    model = new GlycanModel();
                    break;
                case Mfe.IsotopeCharacter.Biological:
                    break;
            }
            return model;
        }

        /// <summary>
        /// Returns the index of the first threshold above mass; past the last threshold, one more
        /// is allowed per A2DominatingMass. With thresholds {1000, 3000} and A2DominatingMass 2000,
        /// mass 500 gives 0, 2000 gives 1 and 7000 gives 2 + 2 = 4.
        /// </summary>
        public int GetMaxMissingLeadingPeakAllowrance(double mass)
        {
            IList<float> counts = this.MaxMissingPeakCounts;

            int allowance = -1;

            int numCounts = counts.Count;
            for (int i = 0; i < numCounts; i++)
            {
                if (mass < counts[i])
                {
                    allowance = i;
                    break;
                }
            }

            if (allowance < 0)
            {
                float lastCount = counts[numCounts - 1];
                allowance = numCounts + (int)((mass - lastCount) / this.A2DominatingMass);
            }

            return allowance;
        }

        public RangeInt GetCarbonRange(double mass)
        {
            RangeDouble weightFraction = this.CarbonMassFractionRange;

            // The carbon count is mass times fraction over 12, truncated: 1000 Da with fractions
            // 0.4 to 0.6 gives 33 to 50.
            int minC = (int)(mass * weightFraction.Min / 12.0);
            int maxC = (int)(mass * weightFraction.Max / 12.0);
            return new RangeInt(minC, maxC);
        }

        public bool AllowsMass(double mass)
        {
            double massDefectStep;
            return this.DefectModel.AllowsMass(mass, out massDefectStep);
        }

        public SpectralPeak[] CalculateIsotopePattern(double m0)
        {
            Dictionary<byte, float> elementCounts = this.GetElementCounts(m0);
            return IsotopePatternCalculator.IsotopePatternCalculatorAlgebra.CalculateIsotopePattern(
                elementCounts, this.GetPeakCount(m0), m0);
        }

        /// <summary>
        /// One peak plus ten standard deviations of the pattern width, truncated. With
        /// SquaredMassSDPerDa 0.01 and m0 1000, sqrt(11) is about 3.32, giving 1 + 33 = 34 peaks.
        /// </summary>
        private int GetPeakCount(double m0)
        {
            const double sdCovered = 10;
            double minSigmaSquared = 1 + m0 * this.SquaredMassSDPerDa; // m0 is deliberately included
            double covered = sdCovered * Math.Sqrt(minSigmaSquared);
            return 1 + (int)(covered);
        }

        /// <summary>
        /// Per-dalton counts are scaled to m0: 0.05 carbons per dalton at 1000 Da gives 50.
        /// </summary>
        private Dictionary<byte, float> GetElementCounts(double m0)
        {
            Dictionary<Byte, float> countsPerMass = this.ElementCountsPerMass;

            Dictionary<Byte, float> output = new Dictionary<byte, float>(countsPerMass.Count);
            foreach (byte element in countsPerMass.Keys)
            {
                output.Add(element, countsPerMass[element] * (float) m0);
            }
            return output;
        }

        public IsotopePatternCalculator.IIsotopePattern GetIsotopePattern(double m0, IsotopePatternCalculator.IsotopePatternCalculatorParameters userParameter)
        {
            Dictionary<byte, float> elementCounts = this.GetElementCounts(m0);
            return new IsotopePatternCalculator.IsotopePatternCalculatorAlgebra(
                elementCounts, this.GetPeakCount(m0), m0, userParameter);
        }

        /// <summary>
        /// Abundance-weighted mean m/z of the computed pattern; if every height is 0, the result is
        /// NaN.
        /// </summary>
        public double GetAverageMassFromLowestMass(double lowestMass)
        {
            SpectralPeak[] isotopes = this.CalculateIsotopePattern(lowestMass);
            double weightedSum = 0;
            double totalAbu = 0;
            foreach (SpectralPeak pk in isotopes)
            {
                float abu = pk.Height;
                weightedSum += abu * pk.CentroidMZ;
                totalAbu += abu;
            }
            return weightedSum / totalAbu;
        }

        /// <summary>
        /// Carbon atoms per dalton times 12 gives carbon's mass fraction; a model without a carbon
        /// entry gives 0.
        /// </summary>
        public float CarbonMassFraction
        {
            get
            {
                Dictionary<byte, float> elementCounts = this.ElementCountsPerMass;
                if (elementCounts.ContainsKey(ElementCharacter.Carbon))
                {
                    return elementCounts[ElementCharacter.Carbon] * 12f;
                }
                return 0;
            }
        }

        protected abstract IList<float> MaxMissingPeakCounts{get;}
        // greater than this dominating A2 mass, the chances of finding large missing A1 are so slim
        public abstract float A2DominatingMass { get;}

        public abstract RangeDouble CarbonMassFractionRange { get;}
        public abstract float GetIsotopeMassOffset(int isotopeIndex, float m0);

        protected abstract MassDefectModel DefectModel { get;}
        protected abstract Dictionary<byte, float> ElementCountsPerMass { get;}
        protected abstract float SquaredMassSDPerDa { get;}
    }
}

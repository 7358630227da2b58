/*
 * Supplies Averagine peptide constants to the CompositionModel base, which scales the per-dalton
 * element counts by mass to compute isotope patterns and uses the other properties for peak
 * counts, carbon ranges and missing-peak allowances. The element dictionary and mass defect model
 * are static, built once by the static constructor and shared by every instance, and the element
 * dictionary is handed out as the same object rather than a copy.
 */
using System;
using System.Collections.Generic;
using Mfe;
using BasicTypes;
using Mathematics;
using Biochemistry;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Averagine-style peptide composition expressed per dalton.
    /// </summary>
    public class Averagine : CompositionModel
    {
        /// <summary>
        /// Spacing from the monoisotopic peak, shrinking slightly with mass. Beyond index 5 it
        /// grows by 1.0024 per step.
        /// </summary>
        public override float GetIsotopeMassOffset(int isotopeIndex, float m0)
        {
            double offset = 0;
            // Any index other than 0 to 5, including a negative one, falls to the default branch;
            // index 1 at m0 = 1000 gives 1.0029 - 0.00004 = 1.00286.
            switch (isotopeIndex)
            {
                case 0:
                    offset = 0.0;
                    break;
                case 1:
                    offset = 1.0029 - 4.0e-8*m0;
                    break;
                case 2:
                    offset = 2.0052 - 4.0e-8*m0;
                    break;
                case 3:
                    offset = 3.0077 - 7.0e-8*m0;
                    break;
                case 4:
                    offset = 4.0100 - 1.0e-7*m0;
                    break;
                case 5:
                    offset = 5.0124 - 1.0e-7*m0;
                    break;
                default:
                    // Index 6 at m0 = 1000 gives 5.0124 + 1.0024 - 0.0001 = 6.0147.
                    offset = 5.0124 + 1.0024*(isotopeIndex - 5) - 1.0e-7*m0;
                    break;
            }
            return (float) offset;
        }

        protected override MassDefectModel DefectModel
        {
            get { return m_massDefectModel; }
        }

        protected override Dictionary<byte, float> ElementCountsPerMass
        {
            get { return m_elementCountsPerMass; }
        }

        protected override float SquaredMassSDPerDa
        {
            get
            {
                // At m0 = 5000 the base peak count is 1 + (int)(10 * sqrt(1 + 3.52)) = 1 + 21 =
                // 22.
                return 0.000704f;
            }
        }
        public override RangeDouble CarbonMassFractionRange
        {
            // The lower bound comes from a shared constant; the upper 0.9 caps 1000 Da at
            // (int)(900 / 12) = 75 carbons.
            get { return new RangeDouble(EmpiricalConstants.MinCarbonWeightContentAveragine, 0.9f); }
        }

        protected override IList<float> MaxMissingPeakCounts
        {
            // Ascending mass thresholds; index i allows i missing leading peaks.
            get { return new float[] { 3000f, 10000f, 16000f, 18000f }; }
        }

        public override float A2DominatingMass
        {
            // At 19999 Da the allowance is 4 + (int)(1999 / 2000) = 4; at 20000 Da it becomes 5.
            get { return 2000; }
        }

        #region static initialization
        /// <summary>
        /// Per-dalton element counts, for example 1000 Da gives about 44.5 C and 69.9 H.
        /// </summary>
        static Averagine()
        {
            m_massDefectModel = new MassDefectModel(
                0, MassSlope, Window0, Window1, Window0, Window1);
            m_elementCountsPerMass = null;
            m_elementCountsPerMass = new Dictionary<byte, float>(5);
            m_elementCountsPerMass.Add(ElementCharacter.Carbon, 0.044468f);
            m_elementCountsPerMass.Add(ElementCharacter.Hydrogen, 0.06986f);
            m_elementCountsPerMass.Add(ElementCharacter.Nitrogen, 0.012226f);
            m_elementCountsPerMass.Add(ElementCharacter.Oxygen, 0.013303f);
            // Sulfur is fractional too, about 0.375 atoms at 1000 Da.
            m_elementCountsPerMass.Add(ElementCharacter.Sulfur, 0.00037549f);
        }
        #endregion

        private static MassDefectModel m_massDefectModel;
        private static Dictionary<Byte, float> m_elementCountsPerMass;
        private const double MassSlope = 0.00048;
        private const double Window0 = 0.2;
        private const double Window1 = 0.00013;
    }
}

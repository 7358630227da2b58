/*
 * Supplies the glycan composition constants that the CompositionModel base turns into isotope
 * patterns, peak counts, carbon ranges and missing-peak allowances. The element counts and mass
 * defect model are static fields, built once by the static constructor and shared by every
 * instance; the other properties return fixed values, the thresholds as a new array on each call.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using Mfe;
using BasicTypes;
using Mathematics;

namespace Biochemistry
{
    /// <summary>
    /// Glycan composition per dalton, with more oxygen and less nitrogen than Averagine and no
    /// sulfur.
    /// </summary>
    public class GlycanModel : CompositionModel
    {
        /// <summary>
        /// Unlike Averagine, the spacing grows with mass; steps beyond index 5 are 1.00252.
        /// </summary>
        public override float GetIsotopeMassOffset(int isotopeIndex, float m0)
        {
            double offset = 0;
            // Any index outside 0 to 5, including a negative one, takes the default branch.
            // Example: index 2 at m0 = 2000 gives 2.0060 + 0.000052 = 2.006052.
            switch (isotopeIndex)
            {
                case 0:
                    offset = 0.0;
                    break;
                case 1:
                    offset = 1.00329;
                    break;
                case 2:
                    offset = 2.0060 + 2.6e-8*m0;
                    break;
                case 3:
                    offset = 3.00866 + 5.1e-8*m0;
                    break;
                case 4:
                    offset = 4.01122 + 7.9e-8*m0;
                    break;
                case 5:
                    offset = 5.01374 + 1.07e-7*m0;
                    break;
                default:
                    // Index 7 at m0 = 1000 gives 5.01374 + 2.00504 + 0.000107 ≈ 7.018887.
                    offset = 5.01374 + 1.00252*(isotopeIndex - 5) + 1.07e-7*m0;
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
                // At m0 = 5000 the base peak count is 1 + (int)(10 * sqrt(1 + 3.31)) = 1 + 20 =
                // 21.
                return 0.000662f;
            }
        }
        /// <summary>
        /// For 1000 Da the base gives 33 to 43 carbons; this model's own 0.03839 carbons per Da
        /// times 12 is about 0.461, inside the window.
        /// </summary>
        public override RangeDouble CarbonMassFractionRange
        {
            // Narrow carbon weight window, 40 to 52 percent.
            get { return new RangeDouble(0.4, 0.52); }
        }

        protected override IList<float> MaxMissingPeakCounts
        {
            // Thresholds must ascend: 12000 Da first falls below 18500 at index 2, and 25000 Da
            // gives 4 + (int)(4000 / 2250) = 5.
            get { return new float[] { 3500f, 11500f, 18500f, 21000f }; }
        }

        public override float A2DominatingMass
        {
            get { return 2250f; }
        }

        #region static initialization
        static GlycanModel()
        {
            m_massDefectModel = new MassDefectModel(
                0, MassSlope, Window0, 0.0001, Window0, 0.0001);
            m_elementCountsPerMass = null;
            m_elementCountsPerMass = new Dictionary<byte, float>(4);
            m_elementCountsPerMass.Add(ElementCharacter.Carbon, 0.038390f);
            m_elementCountsPerMass.Add(ElementCharacter.Hydrogen, 0.063130f);
            m_elementCountsPerMass.Add(ElementCharacter.Nitrogen, 0.002570f);
            m_elementCountsPerMass.Add(ElementCharacter.Oxygen, 0.027490f);
        }
        #endregion

        private static MassDefectModel m_massDefectModel;
        private static Dictionary<Byte, float> m_elementCountsPerMass;
        private const double MassSlope = 0.000369;
        private const double Window0 = 0.1;
    }
}

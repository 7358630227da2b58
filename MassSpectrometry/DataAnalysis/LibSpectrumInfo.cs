/*
 * Holds one library spectrum as public fields. The constructor calls Clear, which marks every
 * field as "no value": IDs become -1, numeric values NaN, the arrays null and the ion species
 * empty.
 */
using System.Data.OleDb;
using System.Xml.Serialization;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class LibSpectrumInfo
    {
        public int SpectrumId;
        public double CE;
        public int CpdId;
        public double PrecursorIon;
        public IonPolarity SpecPolarity;
        public double[] XValues;
        public double[] YValues;
        public string IonSpecies;

        public LibSpectrumInfo()
        {
            Clear();
        }

        /// <summary>
        /// Callers should test IDs against -1 and CE or PrecursorIon with double.IsNaN, because NaN
        /// never equals itself.
        /// </summary>
        public void Clear()
        {
            SpectrumId = -1;
            CE = double.NaN;
            CpdId = -1;
            PrecursorIon = double.NaN;
            SpecPolarity = IonPolarity.Unspecified;
            XValues = null;
            YValues = null;
            IonSpecies = string.Empty;
        }
    }
}

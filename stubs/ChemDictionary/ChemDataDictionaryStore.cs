// Stand-in for the vendor chemistry data dictionary (ChemDataDictionaryStore in
// Agilent.MassSpectrometry.DataAnalysis), which cannot be had here. It holds only the member that
// SearchReview/AppendLibrary.cs calls, GetFormulaMass, and hands it on to the formula masses of the library's
// (Molecule and its isotope pattern).
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public static class ChemDataDictionaryStore
    {
        public static ChemDataDictionary Dictionary { get; } = new ChemDataDictionary();
    }

    public class ChemDataDictionary
    {
        /// <summary>
        /// Monoisotopic, average (isotope centroid) and most abundant (apex) mass of a formula;
        /// throws when the formula cannot be parsed.
        /// </summary>
        public void GetFormulaMass(string strFormula, out double dMonoMass, out double dAvgMass, out double dApexMass)
        {
            var molecule = Molecule.Parse(strFormula);
            dMonoMass = molecule.MonoisotopicMass;
            dAvgMass = molecule.CentroidMass;
            var pattern = new IsotopePatternCalculator.IsotopePatternCalculatorAlgebra(molecule, 0, new IsotopePatternCalculator.IsotopePatternCalculatorParameters()).Peaks;
            int apex = 0;
            for (int i = 1; i < pattern.Length; i++)
                if (pattern.GetY(i) > pattern.GetY(apex))
                    apex = i;
            dApexMass = pattern.GetX(apex);
        }
    }
}

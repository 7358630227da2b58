/*
 * Checks formula parsing and arithmetic, monoisotopic masses and m/z of ion species, the double
 * bond equivalent, species compatibility, isotope patterns by two calculators, composition and
 * mass defect models, and the radioactive isotope table. Expected values are built from the
 * isotope masses declared at the top, so each assertion traces back to plain arithmetic.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;
using BasicTypes;
using Biochemistry;
using Mathematics;
using IsotopePatternCalculator;
using Xunit;

namespace Tests.Mathematics
{
    public class ChemistryTests
    {
        /// <summary>
        /// Monoisotopic masses in daltons; carbon-12 needs no constant because it is 12 by
        /// definition. Electron is subtracted for positive ions.
        /// </summary>
        const double H = 1.0078250319, C13 = 13.003354838, O = 15.9949146223, Na = 22.98976966, Electron = 0.0005485802;
        const double Cl35 = 34.96885271, Cl37 = 36.96590260;

        [Fact]
        public void FormulasParseCombineAndPrint()
        {
            // CH3(CH2)2OH counts C 1 + 2 = 3, H 3 + 4 + 1 = 8 and O 1, printed carbon first, then
            // hydrogen.
            Molecule m = Molecule.Parse("CH3(CH2)2OH");
            Assert.Equal("C3H8O", m.HillFormula);
            // Adding HCl twice gives H 8 + 2 = 10 and Cl 2.
            m.Add(Molecule.Parse("HCl"), 2);
            Assert.Equal(10, m.GetAtomCountOf("H"));
            Assert.Equal(2, m.GetAtomCountOf("Cl"));
            Assert.True(Molecule.Parse("H2O").IsSubsetOf(m));
            // Both formulas reduce to two C, six H and one O.
            Assert.True(MSCalculator.FormulasAreCompositionallySame("C2H6O", "CH3CH2OH"));
            Assert.Equal("C6 H12 O6", Molecule.SpacedFormula("C6H12O6"));
        }

        [Fact]
        public void FormulaThatDoesNotParseIsRejected()
        {
            // Parse returns null for an unknown token instead of throwing.
            Assert.Null(Molecule.Parse("C6H1O2x"));
            Assert.False(MSCalculator.FormulaIsValid("C6H1O2x"));
            Assert.False(MSCalculator.SymbolIsElement("Xx"));
        }

        [Fact]
        public void MassesAndPeriodicTable()
        {
            // 72 + 6 * 1.0078250319 = 78.04695; the nominal mass drops the defect to give 78.
            Assert.Equal(6 * 12 + 6 * H, MSCalculator.CalculateMonoisotopicMass("C6H6"), 9);
            Assert.Equal(78, MSCalculator.CalculateMonoisotopicNominalMass("C6H6"));
            // [13C] is a labelled carbon: the mass takes 13C instead of 12C.
            Assert.Equal(5 * 12 + C13 + 6 * H, MSCalculator.CalculateMonoisotopicMass("C5[13C]H6"), 9);
            Assert.Equal(PeriodicTable.C, PeriodicTable.GetAtomicNumber("C"));
            Assert.Equal(C13, PeriodicTable.GetMass(13, "C"), 9);
        }

        [Fact]
        public void DoubleBondEquivalent()
        {
            // Double bond equivalent is C - H/2 + N/2 + 1: 6 - 3 + 1 = 4 for benzene and 5 - 2.5 +
            // 0.5 + 1 = 4 for pyridine.
            Assert.Equal(4f, MSCalculator.CalculateDoubleBondEquivalent("C6H6"));
            Assert.Equal(4f, MSCalculator.CalculateDoubleBondEquivalent("C5H5N"));
            // No carbon: no value.
            Assert.True(float.IsNaN(MSCalculator.CalculateDoubleBondEquivalent("H2O")));
        }

        [Fact]
        public void IonSpeciesMzAndBinarySaveLoad()
        {
            IonSpeciesDetails protonated = IonSpeciesDetails.Parse("(M+H)+");
            Assert.Equal("(M+H)+", ((IIonSpeciesDetails)protonated).ShorthandSpeciesFormula);
            // A proton is a hydrogen atom less one electron, added to 78.04695.
            Assert.Equal(6 * 12 + 6 * H + H - Electron, MSCalculator.CalculateMonoisotopicMZ("C6H6", protonated), 9);

            IModificationSpecies sodiumDimer = QualSpeciesExpressionUtilities.Parse("(2M+Na)+");
            MemoryStream stream = new MemoryStream();
            ((ModificationSpecies)sodiumDimer).BinaryWrite(new BinaryWriter(stream));
            // The stream is rewound so that reading starts at the first byte written.
            stream.Position = 0;
            ModificationSpecies loaded = new ModificationSpecies();
            loaded.BinaryRead(new BinaryReader(stream));
            Assert.Equal("(2M+Na)+", QualSpeciesExpressionUtilities.FormatQualSpecies(loaded));
            // Two molecules plus a sodium atom less one electron, at charge 1.
            Assert.Equal(2 * (6 * 12 + 6 * H) + Na - Electron, ModificationUtils.GetIonMz("C6H6", loaded), 9);

            // The text FormatQualSpecies writes for a neutral modification parses back.
            string withWater = QualSpeciesExpressionUtilities.FormatQualSpecies(QualSpeciesExpressionUtilities.Parse("(M+H)+[H2O]"));
            Assert.Equal(withWater, QualSpeciesExpressionUtilities.FormatQualSpecies(QualSpeciesExpressionUtilities.Parse(withWater)));
        }

        [Fact]
        public void SpeciesThatTakesAwayMoreAtomsThanTheMoleculeHasIsNotCompatible()
        {
            // CH4 has no oxygen to lose, while C2H6O less H2O leaves C2H4.
            Assert.False(MSCalculator.IonSpeciesIsCompatible("CH4", IonSpeciesDetails.Parse("(M-H2O)+")));
            Assert.True(MSCalculator.IonSpeciesIsCompatible("C2H6O", IonSpeciesDetails.Parse("(M-H2O)+")));
            MSDAApplicationException e = Assert.Throws<MSDAApplicationException>(() => MSCalculator.GetIonMolecule("CH4", IonSpeciesDetails.Parse("(M-H2O)+")));
            Assert.Equal("Number of atoms to substract must be larger than or equal to 0", e.Message);
        }

        [Fact]
        public void IsotopePatternAlgebraAndFft()
        {
            // Cl2+: M, M+2, M+4 in the ratio 1 : 2r : r^2 with r = 0.2424/0.7576.
            double r = 0.2424 / 0.7576;
            IsotopePattern pattern = MSCalculator.CalculateIsotopePattern("Cl2", IonSpeciesDetails.Parse("M+"), new FunctionPolynomial(new double[] { 0, 50e-6 }));
            // Heights are relative to the monoisotopic peak, so M is 1, M+2 is 2r ≈ 0.640 and M+4
            // is r² ≈ 0.102, all above the 0.001 cut.
            SpectralPeak[] peaks = pattern.Peaks.Where(p => p.Height > 0.001).ToArray();
            Assert.Equal(3, peaks.Length);
            // The positive ion has lost one electron.
            Assert.Equal(2 * Cl35 - Electron, peaks[0].CentroidMZ, 6);
            Assert.Equal(Cl35 + Cl37 - Electron, peaks[1].CentroidMZ, 6);
            Assert.Equal(2 * r, peaks[1].Height, 4);
            Assert.Equal(r * r, peaks[2].Height, 4);

            IsotopePatternCalculatorFFT fft = new IsotopePatternCalculatorFFT(Molecule.Parse("Cl2"), 1, new IsotopePatternCalculatorParameters());
            Assert.Equal(3, fft.Peaks.Length);
            Assert.Equal(2 * Cl35 - Electron, fft.MZMono, 6);
            // The FFT calculator is checked to three decimals instead of six.
            Assert.Equal(Cl35 + Cl37 - Electron, fft.Peaks[1].Location, 3);
            Assert.Equal(2 * r, fft.Peaks[1].Height, 3);
        }

        [Fact]
        public void CompositionModels()
        {
            CompositionModel averagine = CompositionModel.CreateModel(Mfe.IsotopeCharacter.Averagine);
            // Carbon mass fraction 0.49..0.9 of 1300 Da, 12 Da a carbon: 53.08 .. 97.5.
            RangeInt carbons = averagine.GetCarbonRange(1300);
            // Both bounds are truncated to whole carbons, 53.08 to 53 and 97.5 to 97.
            Assert.Equal(53, carbons.Min);
            Assert.Equal(97, carbons.Max);
            // 4 thresholds up to 18000, then one more per 2000 Da: 4 + 4000/2000.
            Assert.Equal(6, averagine.GetMaxMissingLeadingPeakAllowrance(22000));
            // Glycan: 0.03839 carbons per Da, 12 Da each.
            Assert.Equal(0.03839 * 12, CompositionModel.CreateModel(Mfe.IsotopeCharacter.Glycan).CarbonMassFraction, 5);

            // Mass defect window at 300 Da: +0.016+0.00112*300 = +0.352, -(0.016+0.00085*300) = -0.271.
            MassDefectModel defects = MassDefectModel.CreateCommonOrganicModel(false, 0, 0);
            double deviation;
            // The defect is taken from the nearest whole mass: 300.1 gives +0.1, inside the
            // window, while 300.6 reads as 301 - 0.4, below the lower limit of about -0.27.
            Assert.True(defects.AllowsMass(300.1, out deviation));
            Assert.False(defects.AllowsMass(300.6, out deviation));
            Assert.Equal(-0.4, deviation, 9);
        }

        [Fact]
        public void RadioactiveIsotopeMassComesFromTheCsvBesideTheProgram()
        {
            // The table is read beside the running program, so this runs a small program of its own,
            // under a decimal-comma culture.
            string dir = Path.Combine(Path.GetTempPath(), "radio" + Guid.NewGuid().ToString("N"));
            // A unique name keeps runs from colliding in the temporary folder.
            Directory.CreateDirectory(dir);
            string output = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in new[] { "MassSpectrometry.dll", "radioactiveIsotopes.csv" })
                File.Copy(Path.Combine(output, file), Path.Combine(dir, file));
            // The probe is compiled against the copied library, so it runs from the folder that
            // holds the CSV.
            CompilerParameters settings = new CompilerParameters(new[] { Path.Combine(dir, "MassSpectrometry.dll") }, Path.Combine(dir, "probe.exe"));
            settings.GenerateExecutable = true;
            // The German culture uses a decimal comma, so reading the CSV and printing the mass
            // with the invariant culture show whether the table is read independently of culture.
            CompilerResults compiled = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(settings,
                "class P { static void Main() { System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(\"de-DE\");"
                + " System.Console.Write(Agilent.MassSpectrometry.DataAnalysis.PeriodicTable.GetMass((ushort)18, \"F\").ToString(System.Globalization.CultureInfo.InvariantCulture)); } }");
            Assert.Empty(compiled.Errors);
            // The probe runs under mono with its output redirected to be read back.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + settings.OutputAssembly + "\"");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            using (Process probe = Process.Start(start))
            {
                string mass = probe.StandardOutput.ReadToEnd();
                // The output is read to the end before waiting, so the child cannot block on a
                // full pipe.
                probe.WaitForExit();
                Assert.Equal("18.000938", mass);
            }
            Directory.Delete(dir, true);
        }
    }
}

/*
 * Checks that the accurate-mass parameters are read from AccuMassMetricsParams.xml beside the
 * library's assembly. Construction throws ApplicationException when the file is absent or names an
 * unknown isotope model, and values from the file fill the parameter groups, with the other unit
 * of each tolerance derived.
 */
using System;
using System.IO;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Xunit;

namespace Tests.Quant
{
    public class AccurateMassParameterTests
    {
        [Fact]
        public void ParametersComeFromTheFileBesideTheAssemblyOverDefaults()
        {
            // The file must sit in the same folder as the assembly that defines the parameters.
            string path = Path.Combine(Path.GetDirectoryName(typeof(AccuMassMetricsParameters).Assembly.Location), "AccuMassMetricsParams.xml");
            Assert.Throws<ApplicationException>(() => new AccuMassMetricsParameters());   // no file yet

            File.WriteAllText(path, @"<params>
  <ionGroupingParamSpacingPpm>3.5</ionGroupingParamSpacingPpm>
  <ionGroupingParamIsotopeModel>Peptidic</ionGroupingParamIsotopeModel>
  <mzDeviationMDaForMS>1.25</mzDeviationMDaForMS>
  <massScoreWeight>100</massScoreWeight>
</params>");
            try
            {
                var p = new AccuMassMetricsParameters();
                Assert.Equal(3.5, p.IonGroupingParameters.MzSpacingTolerancePpm);
                // Only ppm is given for the spacing tolerance; 3.5 ppm comes out as 7.0 mDa.
                Assert.Equal(7.0, p.IonGroupingParameters.MzSpacingToleranceMDa);
                Assert.Equal(IsotopeModel.Peptidic, p.IonGroupingParameters.IsotopeModel);
                Assert.Equal(1.25, p.ExpectedDeviation.MzDeviationMDa);
                // Only mDa is given for the expected deviation; 1.25 mDa comes out as 5.0 ppm.
                Assert.Equal(5.0, p.ExpectedDeviation.MzDeviationPpm);
                Assert.Equal(100f, p.WeightingParameters.MassScoreWeight);

                // A file with an isotope model that is not one of the enum's values is rejected.
                File.WriteAllText(path, "<params><ionGroupingParamIsotopeModel>Unknown</ionGroupingParamIsotopeModel></params>");
                Assert.Throws<ApplicationException>(() => new AccuMassMetricsParameters());
            }
            finally
            {
                // Removed so that later constructions find no file again.
                File.Delete(path);
            }
        }
    }
}

using System.Linq;
using SearchReview;
using Xunit;

namespace Tests.Program
{
    [Collection("WinForms")]
    public class QuantTests
    {
        public QuantTests() => ProgramFolder.Use();

        private static Peak Tic(Batch batch, string sample, string name) =>
            batch.PeakList.Single(p => p.Chromatogram.Sample.FileNameWithoutExtension == sample && p.ChromatogramType == ChromatogramType.Tic && p.Name == name);

        [Fact]
        public void QuantResultsAreImportedAndFidAmountsComeFromTheCommentsIstd()
        {
            var batch = DemoBatch.Fresh();
            // The main window's idle timer imports the newest results file.
            using (var form = new FormSample(batch))
                ReviewTests.Call(form, "timerIdle_Tick", form, System.EventArgs.Empty);
            // QuantResults/Demo.batch.bin: Limonene 3.000 in Sample01; Sample02's Eugenol is a Q value outlier.
            Assert.Equal(3.0, Tic(batch, "Sample01", "Limonene").QuantConcentration, 3);
            Assert.True(Tic(batch, "Sample02", "Caryophyllene").IsQuantFound);
            Assert.False(Tic(batch, "Sample02", "Eugenol").IsQuantFound);
            Assert.False(Tic(batch, "Sample01", "Toluene").IsQuantFound);
            // "AMT=10 MO=0.5": methyl octanoate is the ISTD at 0.5, RRF 1 (MoFactor). Limonene
            // 0.5 x FID area ratio x RRF ratio = 0.5 x (FID area / ISTD FID area) x 0.76434 / 1, and / 10 x 100 %.
            var ester = Tic(batch, "Sample01", "Methyl octanoate");
            var limonene = Tic(batch, "Sample01", "Limonene");
            Assert.Same(ester, limonene.Istd);
            Assert.Equal(0.5, ester.FidAmount, 6);
            Assert.Equal(0.5 * limonene.FidArea / ester.FidArea * 0.764336, limonene.FidAmount, 5);
            Assert.Equal(limonene.FidAmount * 10, limonene.FinalFidConcentration, 6);
        }
    }
}

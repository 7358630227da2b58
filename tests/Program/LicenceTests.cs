using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using SearchReview;
using Xunit;

namespace Tests.Program
{
    [Collection("WinForms")]
    public class LicenceTests
    {
        public LicenceTests() => ProgramFolder.Use();

        [Fact]
        public void AfterTheTrialAnUnlicensedSerialNumberLoadsNoDataAndIsListed()
        {
            // A fresh install is in its trial: the demo data loads.
            Assert.NotEmpty(DemoBatch.Get().ChromatogramList);
            var common = AppSettings.Instance.Common;
            var firstUse = common.FirstUseDate;
            try
            {
                // The trial is 21 days from the first use; data older than 30 days loads without
                // a licence, so the sample is acquired now.
                common.FirstUseDate = DateTime.Now.AddDays(-22);
                var dataPath = DemoBatch.CopyData("Sample01.D");
                var info = Path.Combine(dataPath, "Sample01.D", "AcqData", "sample_info.xml");
                File.WriteAllText(info, Regex.Replace(File.ReadAllText(info), @"\d{4}-\d\d-\d\dT[\d:]+Z", DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ")));
                var batch = DemoBatch.Fresh(dataPath: dataPath);
                Assert.Single(batch.SampleList);
                Assert.Empty(batch.ChromatogramList);
                Assert.Empty(batch.PeakList);
                Assert.Equal(new[] { "MS2026DEMO1" }, File.ReadAllLines(Path.Combine(common.LicenseFolder, "withoutlicense.txt")));
            }
            finally
            {
                common.FirstUseDate = firstUse;
            }
        }
    }
}

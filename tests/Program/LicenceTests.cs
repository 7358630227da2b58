using System;
using System.IO;
using System.Linq;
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
                // The trial is 21 days from the first use; the demo data was acquired today.
                common.FirstUseDate = DateTime.Now.AddDays(-22);
                var batch = DemoBatch.Fresh();
                Assert.Equal(3, batch.SampleList.Count);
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

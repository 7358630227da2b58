/*
 * Builds Excel reports through the report window and checks the output files with ClosedXML. The
 * Report helper sets the method's template and a new export folder, chooses batch or per-sample
 * mode by radio button, clicks Report and returns the created files sorted by name. The tests use
 * either the shipped template or a minimal one made on the spot. Values reads the cells of a
 * single-range defined name as numbers or text. The sample-report tests share one lazily built
 * batch with a reference sample, so it is set up only once.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using SearchReview;
using SearchReview.AppSettingsCore;
using Xunit;

namespace Tests.Program
{
    [Collection("WinForms")]
    public class ReportTests
    {
        /// <summary>
        /// The template shipped in the default report template folder.
        /// </summary>
        private static readonly string Shipped = Path.Combine(AppPaths.DefaultReportTemplatePath, "Report.xlsx");

        // Sample01 is the reference sample; the sample reports are made for Sample01 and Sample02.
        private static readonly Lazy<Batch> WithReference = new Lazy<Batch>(() =>
        {
            var batch = DemoBatch.Fresh();
            // Flagging Sample01 as reference lets each sample report include a reference sample's
            // data.
            batch.SampleList.Single(s => s.FileNameWithoutExtension == "Sample01").IsReferenceSample = true;
            // Deselecting Alkanes leaves two selected samples, so per-sample mode writes two
            // reports.
            batch.SampleList.SetSelection(batch.SampleList.Where(s => s.FileNameWithoutExtension != "Alkanes"));
            return batch;
        });

        public ReportTests()
        {
            ProgramFolder.Use();
            // The batch report takes the main window's title.
            _ = FormSample.Instance ?? new FormSample(new Batch());
        }

        /// <summary>Runs the report window with the template of the method and a new export folder.</summary>
        private static string[] Report(Batch batch, string template, bool oneByOne)
        {
            // The template is set on the default method before the report window opens.
            AppSettings.Instance.DefaultMethod.ReportTemplateFileName = template;
            // A new export folder on every call ensures that GetFiles returns only this run's
            // files.
            var folder = AppSettings.Instance.Common.ExportFolder = Path.Combine(ProgramFolder.Root, "reports-" + Guid.NewGuid().ToString("N"));
            using (var form = new FormReport(batch))
            {
                form.Show();
                // The first radio button is batch mode and the second is per-sample mode.
                form.Controls.OfType<RadioButton>().ElementAt(oneByOne ? 1 : 0).Checked = true;
                form.Controls.OfType<Button>().Single(b => b.Text == "Report").PerformClick();
                form.Close();
            }
            // Sorting by name puts Sample01's report before Sample02's, which files[0] and
            // files[1] rely on.
            return Directory.GetFiles(folder).OrderBy(f => f).ToArray();
        }

        /// <summary>
        /// Single requires the name to refer to exactly one range; numeric cells become doubles and
        /// all others become their text.
        /// </summary>
        private static object[] Values(XLWorkbook wb, string name) =>
            wb.DefinedName(name).Ranges.Single().Cells().Select(c => c.Value.IsNumber ? (object)c.Value.GetNumber() : c.Value.ToString()).ToArray();

        [Fact]
        public void BatchReportHoldsEverySampleAndLineupOfTheBatch()
        {
            var batch = DemoBatch.Get();
            // Batch mode writes a single file for the whole batch.
            var file = Report(batch, Shipped, false).Single();

            Assert.EndsWith(".xlsx", file);
            using (var wb = new XLWorkbook(file))
            {
                // One column per sample, in batch order.
                Assert.Equal("Sample!$A$7:$C$7", wb.DefinedName("Sample_SampleName").RefersTo);
                Assert.Equal(new object[] { "n-Alkanes C8-C16", "Fragrance mix A", "Fragrance mix B" }, Values(wb, "Sample_SampleName"));
                // The first points of each sample's signals (time, value, label): TIC = the first
                // scan's sum, FID = the first line of FID1A.txt.
                Assert.Equal(2462.0, wb.Worksheet("Sample_Tic").Cell("B1").Value.GetNumber());
                Assert.Equal(5.01, wb.Worksheet("Sample_Fid").Cell("B1").Value.GetNumber());
                Assert.Equal(4.963, wb.Worksheet("Sample_Fid").Cell("E1").Value.GetNumber());
                // Line-up columns beyond Z hold their own property too (Mw of toluene, C7H8).
                Assert.Contains("108-88-3", Values(wb, "Lineup_Cas"));
                Assert.Contains(Values(wb, "Lineup_Mw"), mw => Math.Abs((double)mw - 92.14) < 0.01);
                // The data path is stored as a quoted text constant in the defined name, not as a
                // cell reference.
                Assert.Equal($"\"{batch.DataPath}\"", wb.DefinedName("Batch_DataPath").RefersTo);
            }
        }

        [Fact]
        public void SampleReportFillsTheTemplateForEachSelectedSampleWithItsReference()
        {
            var batch = WithReference.Value;
            var files = Report(batch, Shipped, true);

            Assert.Equal(2, files.Length);
            Assert.Contains("_Sample02_Report_", files[1]);
            using (var wb = new XLWorkbook(files[1]))
            {
                var ws = wb.Worksheet("Report");
                // B3 holds this sample's name and B8 holds the reference sample's name.
                Assert.Equal("Fragrance mix B", ws.Cell("B3").Value.ToString());
                Assert.Equal("Fragrance mix A", ws.Cell("B8").Value.ToString());
                // Toluene's row is found by its name in column B, so the checks do not depend on
                // row order.
                var toluene = ws.Column("B").CellsUsed().Single(c => c.Value.ToString() == "Toluene").Address.RowNumber;
                Assert.Equal("108-88-3", ws.Cell(toluene, "C").Value.ToString());
                Assert.InRange(ws.Cell(toluene, "D").Value.GetNumber(), 3.53, 3.57);
                // The reference sample's area in the same line.
                Assert.True(ws.Cell(toluene, "I").Value.GetNumber() > 0);
                // FID signals of the sample and of the reference.
                Assert.Equal(5.007, wb.Worksheet("ChromatogramFID").Cell("C2").Value.GetNumber());
                Assert.Equal(4.963, wb.Worksheet("ChromatogramFID_Ref").Cell("C2").Value.GetNumber());
                Assert.Equal($"\"{batch.DataPath}\"", wb.DefinedName("DataPath").RefersTo);
            }
        }

        [Fact]
        public void ReportNamesAreTheAttributeNameOrElseThePropertyNameSortedBelowTheMarker()
        {
            // files[0] is Sample01's report.
            using (var wb = new XLWorkbook(Report(WithReference.Value, Shipped, true)[0]))
            {
                var names = wb.Worksheet("NamesSample").Column(1).CellsUsed().Select(c => c.Value.ToString()).ToArray();
                // The marker comes first, and the names after it must already be in sorted order.
                Assert.Equal("__CLEAR___", names[0]);
                Assert.Equal(names.Skip(1).OrderBy(n => n), names.Skip(1));
                Assert.Contains("SampleComment", names);
                // SampleComment appears while Comment does not, which shows the attribute name
                // replacing the property name.
                Assert.DoesNotContain("Comment", names);
            }
        }

        [Fact]
        public void ReportTraceKeepsEveryPointBeyondTheTolerance()
        {
            // The spike at x=2 is the farthest point from the flat end-to-end line and splits it;
            // (6,3) stands 3 above its flat neighbours, six times the 0.5 tolerance.
            var ys = new double[] { 0, 0, 10, 0, 0, 0, 3, 0, 0 };
            var kept = SimplifyLine.DouglasPeuckerReduction(ys.Select((y, x) => new DataPoint(x, y)).ToList(), 0.5);
            Assert.Contains(new DataPoint(6, 3), kept);
        }

        [Fact]
        public void TemplateLackingNamesAndSheetsGetsWhatItHasAndTheBatchNamesAsText()
        {
            var template = Path.Combine(ProgramFolder.Root, "Plain.xlsx");
            using (var wb = new XLWorkbook())
            {
                wb.Worksheets.Add("Report");
                // The template has only a Report sheet and two defined names, so the report must
                // fill what exists and add nothing else the shipped template has.
                wb.DefinedNames.Add("_SampleName", "Report!$A$1");
                wb.DefinedNames.Add("_Cas", "Report!$B$1");
                wb.SaveAs(template);
            }
            var batch = WithReference.Value;
            var files = Report(batch, template, true);

            using (var wb = new XLWorkbook(files[0]))
            {
                var ws = wb.Worksheet("Report");
                Assert.Equal("Fragrance mix A", ws.Cell("A1").Value.ToString());
                Assert.Contains("108-88-3", ws.Column("B").CellsUsed().Select(c => c.Value.ToString()));
                // The NamesSample sheet is not created when the template lacks it.
                Assert.False(wb.Worksheets.Contains("NamesSample"));
                // The chromatogram sheet is still added, with RT as its first header.
                Assert.Equal("RT", wb.Worksheet("ChromatogramMS").Cell("A1").Value.ToString());
                Assert.Equal($"\"{template}\"", wb.DefinedName("TemplateFileName").RefersTo);
                // This batch is never given a name, so BatchName is written as empty quoted text.
                Assert.Equal("\"\"", wb.DefinedName("BatchName").RefersTo);
            }
        }
    }
}

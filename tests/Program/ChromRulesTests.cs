/*
 * Checks the chromatogram window's geometry first on bare value types and a ChromPlot with no
 * form, then on a shown FormChromatogram whose controls are found by name. Those window tests
 * drive protected handlers through reflection and pump Application.DoEvents so pending updates
 * take effect before asserting. The pane scrolling test reads the shared demo batch, while the
 * overlay test works on a fresh batch because it rewrites RI calibrations and the reference
 * sample.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SearchReview;
using Xunit;

namespace Tests.Program
{
    /// <summary>
    /// The rules the chromatogram window rests on: data rectangles dragged either way, zoom about a
    /// point with a least size, scale limits, how far the panes scroll, and the reference overlay
    /// on FID times aligned to the TIC.
    /// </summary>
    [Collection("WinForms")]
    public class ChromRulesTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test.
        /// </summary>
        public ChromRulesTests() => ProgramFolder.Use();

        [Fact]
        public void RectangleDraggedLeftAndDownIsNormalised()
        {
            // The arguments are X1, Y1, X2, Y2 as given: the corners are (5, 10) and (2, 1). Left,
            // Right, Bottom, Top, Width and Height come out in order whichever way the corners
            // were given.
            var rect = new DataRect(5, 10, 2, 1);
            Assert.Equal((2d, 5d, 1d, 10d, 3d, 9d), (rect.Left, rect.Right, rect.Bottom, rect.Top, rect.Width, rect.Height));
            var normalised = rect.Normalized();
            Assert.Equal((2d, 1d, 5d, 10d), (normalised.X1, normalised.Y1, normalised.X2, normalised.Y2));
            // Only the x corners are ordered; the y values keep their given order, 10 then 1.
            var normalisedX = rect.NormalizedX();
            Assert.Equal((2d, 10d, 5d, 1d), (normalisedX.X1, normalisedX.Y1, normalisedX.X2, normalisedX.Y2));
        }

        [Fact]
        public void ZoomAboutAPointStopsAtTheLeastSize()
        {
            var least = new DataSize(0.1, 10);
            var rect = new DataRect(2, 0, 6, 100);
            // Halving about x = 4 halves each end's distance to it: 2 goes to 3, 6 goes to 5; the
            // y factor of 1 leaves 0 to 100 as it was.
            rect.Multiply(new DataPoint(4, 0), new DataVector(0.5, 1), least);
            Assert.Equal((3d, 0d, 5d, 100d), (rect.X1, rect.Y1, rect.X2, rect.Y2));
            // A hundredth of 2 min would be 0.02 min: held at 0.1 min about the same point.
            rect.Multiply(new DataPoint(4, 0), new DataVector(0.01, 1), least);
            // The least width of 0.1 is held centred on the zoom point 4, giving 3.95 to 4.05.
            Assert.Equal(3.95, rect.X1, 9);
            Assert.Equal(4.05, rect.X2, 9);
        }

        [Fact]
        public void ScaleLimitsKeepTheViewInsideTheData()
        {
            // The data runs from 3 to 14.5 min.
            var plot = new ChromPlot { DataMinMax = new DataRect(3, 0, 14.5, 1000) };
            DataRect Limit(double x1, double x2) => plot.ApplyScaleLimits(new DataRect(x1, 0, x2, 500), AxisSelection.X);
            // A view that starts before the data keeps its width of 4 and is shifted to start at
            // 3; one past the end is shifted to end at 14.5.
            Assert.Equal((3d, 7d), (Limit(1, 5).X1, Limit(1, 5).X2));
            Assert.Equal((12.5, 14.5), (Limit(14, 16).X1, Limit(14, 16).X2));
            // A width of 0.02 is widened to 0.1 about its centre 5.01, giving 4.96 to 5.06; a view
            // wider than the data is cut to the data.
            Assert.Equal(4.96, Limit(5, 5.02).X1, 9);
            Assert.Equal(5.06, Limit(5, 5.02).X2, 9);
            Assert.Equal((3d, 14.5), (Limit(0, 20).X1, Limit(0, 20).X2));
        }

        [Fact]
        public void PanesScrollNoFurtherThanTheLastFullView()
        {
            using (var form = new FormChromatogram(DemoBatch.Get()))
            {
                form.Show();
                var control = (ChromControl)form.Controls.Find("plot", true).Single(c => c is ChromControl);
                var plot = control.Plot;
                var count = form.Controls.Find("cbxVisiblePanesCount", true).OfType<ComboBox>().Single();
                var ordered = plot.DisplayedPanes.OrderBy(p => p.Chromatogram.Sample.DisplayOrder)
                    .ThenByDescending(p => p.Chromatogram.ChromatogramType).ToArray();

                // Two of six panes: a start of 5 shows the last two.
                count.SelectedIndex = 1;
                plot.ScrollToPane(5);
                Assert.Equal(ordered.Skip(4), plot.VisiblePanes);

                // From pane 4, three panes a view: the view starts at pane 3, the last full view.
                plot.FirstVisiblePane = 4;
                count.SelectedIndex = 2;
                Assert.Equal(3, plot.FirstVisiblePane);
                Assert.Equal(ordered.Skip(3), plot.VisiblePanes);

                // The wheel goes one pane a notch, not past the last full view.
                void Wheel(int delta) => typeof(ChromPlot).GetMethod("OnMouseWheel", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(plot, new object[] { new MouseEventArgs(MouseButtons.None, 0, 10, 10, delta) });
                Wheel(-120);
                Assert.Equal(3, plot.FirstVisiblePane);
                Wheel(120);
                Assert.Equal(2, plot.FirstVisiblePane);
                form.Close();
            }
        }

        [Fact]
        public void ReferenceOverlayTakesTheAlignedFidTimesOfThePanesOwnCurve()
        {
            var batch = DemoBatch.Fresh();
            AppSettings.Instance.User.ChromatogramDisplayFidAlign = true;
            AppSettings.Instance.User.ChromatogramOverlayReferenceSampleSignal = true;
            // The FID elutes 0.5 min after the TIC, so FID 4.5 min shows at TIC 4.0 min.
            foreach (var sample in batch.SampleList)
            {
                sample.Tic.RiCal = new RiCal(null, ChromatogramType.Tic);
                sample.Tic.RiCal.FromStrings(new[] { "C8,,800,4.000", "C16,,1600,14.000" });
                sample.GetChromatogram(ChromatogramType.Fid).RiCal = new RiCal(null, ChromatogramType.Fid);
                sample.GetChromatogram(ChromatogramType.Fid).RiCal.FromStrings(new[] { "C8,,800,4.500", "C16,,1600,14.500" });
            }
            using (var form = new FormChromatogram(batch))
            {
                form.Show();
                Application.DoEvents();
                var control = (ChromControl)form.Controls.Find("plot", true).Single(c => c is ChromControl);
                batch.SampleList.Current = batch.SampleList[0];
                ReviewTests.Call(control, "tsmiSetAsReferenceSample_Click", null, System.EventArgs.Empty);
                batch.InvokeChangeHandlers();
                Application.DoEvents();
                // Sorting on IsReferenceSample descending puts the reference sample's FID pane
                // first.
                var fidPanes = control.Plot.Panes.Where(p => p.Chromatogram.ChromatogramType == ChromatogramType.Fid)
                    .OrderByDescending(p => p.Chromatogram.Sample.IsReferenceSample).ToArray();
                var own = fidPanes[0].CurveList[0].Points;
                var overlay = fidPanes[1].CurveList[1].Points;
                // The overlay drawn as the second curve on another FID pane must use exactly the x
                // values of the reference pane's own curve.
                Assert.Equal(Enumerable.Range(0, own.Count).Select(i => own[i].X), Enumerable.Range(0, overlay.Count).Select(i => overlay[i].X));
                batch.IsSavedToFile = true;
                form.Close();
            }
        }
    }
}

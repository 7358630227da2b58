using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SearchReview;
using Xunit;
using ZedGraph;

namespace Tests.Program
{
    /// <summary>
    /// The chromatogram window's mouse tools and range commands on the demo batch, driven through
    /// the plot's own mouse handlers with the pointer put where each event says (the plot reads the
    /// axis or chart under Cursor.Position). Sample01 "Fragrance mix A" TIC: Limonene 6.78-7.01 min,
    /// Eugenol 10.82-11.07, Caryophyllene 11.64-11.86; the trace is 2429 at 6.75 and 2428 at 7.10.
    /// </summary>
    [Collection("WinForms")]
    public class ChromToolsTests
    {
        public ChromToolsTests() => ProgramFolder.Use();

        private static FormChromatogram Open(Batch batch, out ChromPlot plot, out ChromPane pane)
        {
            var form = new FormChromatogram(batch);
            form.Show();
            form.Size = new Size(1500, 1000);
            Application.DoEvents();
            plot = ((ChromControl)form.Controls.Find("plot", true).Single(c => c is ChromControl)).Plot;
            // All six panes in view, zoomed out (the window keeps the last zoom); the pane worked on
            // is sample A's TIC.
            form.Controls.Find("cbxVisiblePanesCount", true).OfType<ComboBox>().Single().SelectedIndex = 5;
            ReviewTests.Key(form, Keys.Control | Keys.Z);
            var tic = batch.SampleList.Single(s => s.SampleName == "Fragrance mix A").GetChromatogram(ChromatogramType.Tic);
            pane = plot.VisiblePanes.Single(p => p.Chromatogram == tic);
            return form;
        }

        private static void Mouse(ChromPlot plot, string handler, MouseButtons button, ChromPane pane, double x, double y)
        {
            var point = Point.Round(pane.GeneralTransform(new PointF((float)x, (float)y), CoordType.AxisXYScale));
            Cursor.Position = plot.PointToScreen(point);
            ReviewTests.Call(plot, handler, new MouseEventArgs(button, 1, point.X, point.Y, 0));
        }

        /// <summary>Hover, press, move and release; the same point twice is a click.</summary>
        private static void Drag(ChromPlot plot, MouseButtons button, ChromPane pane, double x1, double y1, double x2, double y2)
        {
            Mouse(plot, "OnMouseMove", MouseButtons.None, pane, x1, y1);
            Mouse(plot, "OnMouseDown", button, pane, x1, y1);
            Mouse(plot, "OnMouseMove", button, pane, x2, y2);
            Mouse(plot, "OnMouseUp", button, pane, x2, y2);
        }

        [Fact]
        public void ManualIntegrationIntegratesTheDraggedRangeOnTheTraceAndAClickSplitsIt()
        {
            var batch = DemoBatch.Fresh();
            using (var form = Open(batch, out var plot, out var pane))
            {
                // A right drag zooms the pane to the box and the other panes to its X range.
                Drag(plot, MouseButtons.Right, pane, 6.5, 2.5e6, 7.3, -1e5);
                Assert.Equal(6.5, pane.GetScaleRect().Left, 1);
                Assert.Equal(7.3, plot.Panes[0].GetScaleRect().Right, 1);

                // A selection over Limonene, then M and a drag from 6.75 to 7.10 above the trace: the
                // baseline ends are pulled down onto the trace.
                Drag(plot, MouseButtons.Left, pane, 6.55, 2e6, 7.25, 1e6);
                ReviewTests.Key(form, Keys.M);
                Drag(plot, MouseButtons.Left, pane, 6.75, 1e6, 7.10, 1e6);
                var peak = pane.Chromatogram.Peaks.Single(p => p.StartX < 7.1 && p.EndX > 6.75);
                Assert.Equal((6.75, 7.10), (peak.StartX, peak.EndX));
                Assert.Equal(2429, peak.StartBl, 2);
                Assert.Equal(2428, peak.EndBl, 2);
                Assert.Equal("Limonene", peak.CompoundName);

                // A click at 6.95 splits it on its baseline into two peaks that share the point and
                // together hold its area; each is searched again, and the tail is the eucalyptol
                // that elutes under limonene in mix A.
                Drag(plot, MouseButtons.Left, pane, 6.95, 1e6, 6.95, 1e6);
                var halves = pane.Chromatogram.Peaks.Where(p => p.StartX < 7.1 && p.EndX > 6.75).OrderBy(p => p.StartX).ToArray();
                Assert.Equal(2, halves.Length);
                Assert.Equal((6.75, 6.95, 6.95, 7.10), (halves[0].StartX, halves[0].EndX, halves[1].StartX, halves[1].EndX));
                Assert.Equal(2429 - 0.2 / 0.35, halves[0].EndBl, 2);
                Assert.Equal(peak.Area, halves[0].Area + halves[1].Area, 3);
                Assert.Equal(new[] { "Limonene", "Eucalyptol" }, halves.Select(h => h.CompoundName));
                form.Close();
            }
        }

        [Fact]
        public void SpectrumToolsExtractTheDraggedRangesForTheSelectedPeakAndSearchAgain()
        {
            var batch = DemoBatch.Fresh();
            using (var form = Open(batch, out var plot, out var pane))
            {
                Drag(plot, MouseButtons.Right, pane, 6.5, 2.5e6, 7.3, -1e5);
                Drag(plot, MouseButtons.Left, pane, 6.55, 2e6, 7.25, 1e6);
                var limonene = batch.PeakList.Selection.Single();

                // S: the peak spectrum from the scans of 6.86 to 6.90 only; B: the background from
                // 7.10 to 7.20, subtracted in the result.
                ReviewTests.Key(form, Keys.S);
                Drag(plot, MouseButtons.Left, pane, 6.86, 1e6, 6.90, 1e6);
                Assert.Equal("6.86-6.90", limonene.PeakSpectrum.Title);
                ReviewTests.Key(form, Keys.B);
                Drag(plot, MouseButtons.Left, pane, 7.10, 1e6, 7.20, 1e6);
                Assert.Equal("7.10-7.20", limonene.BackgroundSpectrum.Title);
                Assert.Equal("6.86-6.90 (7.10-7.20)", limonene.Spectrum.Title);
                Assert.Equal("Limonene", limonene.CompoundName);
                Assert.Equal(new[] { limonene }, batch.PeakList.Selection);
                form.Close();
            }
        }

        [Fact]
        public void RangeCommandsFindPeaksOnlyInsideTheSelection()
        {
            var batch = DemoBatch.Fresh();
            using (var form = Open(batch, out var plot, out var pane))
            {
                var control = form.Controls.Find("plot", true).Single(c => c is ChromControl);
                var outside = pane.Chromatogram.Peaks.Where(p => p.Rt < 9.5).ToArray();
                // Eugenol and Caryophyllene are selected in 9.5-12.5, deleted, then found again by
                // each command: peaks in the range only, with their hits; the rest stay as they were.
                Drag(plot, MouseButtons.Left, pane, 9.5, 2e6, 12.5, 1e6);
                foreach (var command in new[] { "tsmiIntegratePlot_Click", "tsmiDeconvolutePlot_Click" })
                {
                    ReviewTests.Call(control, "tsmiDeleteSelectedPeaks_Click", null, EventArgs.Empty);
                    Assert.Equal(outside, pane.Chromatogram.Peaks);
                    ReviewTests.Call(control, command, null, EventArgs.Empty);
                    var found = pane.Chromatogram.Peaks.Except(outside).OrderBy(p => p.Rt).ToArray();
                    Assert.Equal(new[] { "Eugenol", "Caryophyllene" }, found.Select(p => p.CompoundName));
                    Assert.All(found, p => Assert.True(p.StartX > 9.5 && p.EndX < 12.5));
                    Assert.Equal(found, batch.PeakList.Selection.OrderBy(p => p.Rt));
                }
                form.Close();
            }
        }

        /// <summary>Sets the buttons held in Mono's mouse state, which Control.MouseButtons reads.</summary>
        private static void Buttons(MouseButtons buttons)
        {
            ReviewTests.Driver.GetType().GetField("MouseState", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, buttons);
        }

        [Fact]
        public void PanningTheTimeAxisStopsAtTheStartOfTheData()
        {
            var batch = DemoBatch.Fresh();
            using (var form = Open(batch, out var plot, out var pane))
            {
                Drag(plot, MouseButtons.Right, pane, 4, 2.5e6, 9, -1e5);
                // A left drag along the time axis far to the right pans back to the start of the
                // data (3 min), no further.
                var axis = pane.XAxisRect();
                var y = (int)(axis.Top + axis.Height / 2);
                foreach (var (handler, button, x) in new[] { ("OnMouseMove", MouseButtons.None, axis.Left + 20), ("OnMouseDown", MouseButtons.Left, axis.Left + 20), ("OnMouseMove", MouseButtons.Left, axis.Right - 20), ("OnMouseUp", MouseButtons.Left, axis.Right - 20) })
                {
                    Cursor.Position = plot.PointToScreen(new Point((int)x, y));
                    Buttons(handler == "OnMouseUp" ? MouseButtons.None : button);
                    ReviewTests.Call(plot, handler, new MouseEventArgs(button, 1, (int)x, y, 0));
                }
                Assert.Equal(3, pane.GetScaleRect().Left, 6);
                // The pan's timer hands the range on to all panes before the window closes.
                System.Threading.Thread.Sleep(50);
                Application.DoEvents();
                Assert.Equal(3, plot.Panes[0].GetScaleRect().Left, 6);
                form.Close();
            }
        }
    }
}

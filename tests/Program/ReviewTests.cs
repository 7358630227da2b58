using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClosedXML.Excel;
using SearchReview;
using TenTec.Windows.iGridLib;
using Xunit;
using Grid = Lanraren.Grid.Grid;

namespace Tests.Program
{
    /// <summary>
    /// P5 chromatogram window, P6 peak table, P8 line-ups and P17 well-known compounds on the
    /// analysed demo batch (Sample01 "Fragrance mix A", Sample02 "Fragrance mix B", Alkanes),
    /// through the windows' own handlers.
    /// </summary>
    [Collection("WinForms")]
    public class ReviewTests
    {
        public ReviewTests() => ProgramFolder.Use();

        internal static object Call(object o, string name, params object[] args) =>
            o.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(o, args);

        internal static void Key(Form form, Keys keys) => Call(form, "OnKeyDown", new KeyEventArgs(keys));

        /// <summary>Mono's windowing driver, which holds the keyboard and mouse state.</summary>
        internal static object Driver => typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI")
            .GetField("driver", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

        /// <summary>Holds or releases Ctrl in Mono's keyboard state, which Control.ModifierKeys reads.</summary>
        private static void Ctrl(bool down)
        {
            var driver = Driver;
            var field = driver.GetType().GetField("Keyboard", BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance);
            var keyboard = field.GetValue(field.IsStatic ? null : driver);
            var table = (byte[])keyboard.GetType().GetField("key_state_table", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(keyboard);
            table[(int)Keys.ControlKey] = (byte)(down ? 0x80 : 0);
        }

        /// <summary>A left click on a grid cell, as the grid's view reports it.</summary>
        private static void ClickCell(Grid grid, int row, string colKey)
        {
            var col = grid.Cols[colKey].Index;
            Call(grid, "ViewCellMouseDown", row, col, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Call(grid, "ViewCellMouseUp", row, col);
        }

        private static Sample SampleA(Batch batch) => batch.SampleList.Single(s => s.SampleName == "Fragrance mix A");

        private static Peak Tic(Sample sample, string name) =>
            sample.GetChromatogram(ChromatogramType.Tic).Peaks.Single(p => p.CompoundName == name);

        [Fact]
        public void ChromatogramWindowShowsPanesScrollsZoomsAndSelects()
        {
            var batch = DemoBatch.Fresh();
            BatchUndoService.ClearUndo();
            BatchUndoService.WriteToUndo(batch);
            using (var form = new FormChromatogram(batch))
            {
                form.Show();
                Application.DoEvents();
                var control = (ChromControl)form.Controls.Find("plot", true).Single(c => c is ChromControl);
                var plot = control.Plot;
                // Three samples with TIC and FID: six panes; one snapshot leaves nothing to undo.
                Assert.Equal(6, plot.Panes.Count);
                Assert.False(form.Controls.Find("btUndo", true).Single().Enabled);

                // Pane count 3, then End shows the last three panes.
                form.Controls.Find("cbxVisiblePanesCount", true).OfType<ComboBox>().Single().SelectedIndex = 2;
                Key(form, Keys.End);
                Assert.Equal(plot.DisplayedPanes.OrderBy(p => p.Chromatogram.Sample.DisplayOrder)
                    .ThenByDescending(p => p.Chromatogram.ChromatogramType).Skip(3), plot.VisiblePanes);

                // "+" halves the X range about its middle; Ctrl+Z zooms out to the data (3 to 14.5 min).
                var before = plot.Panes[0].GetScaleRect();
                Key(form, Keys.Add);
                var zoomed = plot.Panes[0].GetScaleRect();
                Assert.Equal(before.Width / 2, zoomed.Width, 6);
                Assert.Equal((before.Left + before.Right) / 2, (zoomed.Left + zoomed.Right) / 2, 6);
                Key(form, Keys.Control | Keys.Z);
                Assert.Equal(3, plot.Panes[0].GetScaleRect().Left, 6);
                Assert.Equal(14.5, plot.Panes[0].GetScaleRect().Right, 6);

                // A click on toluene's apex selects the peak; Ctrl+click on another pane only adds
                // its sample to the selection.
                var top = plot.VisiblePanes[0];
                var toluene = top.Chromatogram.Peaks.First();
                var point = top.GeneralTransform(new System.Drawing.PointF((float)top.Chromatogram.GetTicEquivalentFidRt(toluene.Rt), 10), ZedGraph.CoordType.AxisXYScale);
                var click = new MouseEventArgs(MouseButtons.Left, 1, (int)point.X, (int)point.Y, 0);
                Call(plot, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, click.X, click.Y, 0));
                Call(plot, "OnMouseDown", click);
                Call(plot, "OnMouseUp", click);
                Assert.Equal(new[] { toluene }, batch.PeakList.Selection);
                // A click beside the peaks clears the selection (it held null, on which the
                // commands for the selected peaks failed).
                var beside = top.GeneralTransform(new System.Drawing.PointF(3.2f, 10), ZedGraph.CoordType.AxisXYScale);
                Call(plot, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, (int)beside.X, (int)beside.Y, 0));
                Assert.Empty(batch.PeakList.Selection);
                Call(plot, "OnMouseDown", click);
                var other = plot.VisiblePanes[1];
                Ctrl(true);
                try
                {
                    Call(plot, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, click.X, (int)(other.Chart.Rect.Top + 20), 0));
                    Call(plot, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, click.X, (int)(other.Chart.Rect.Top + 20), 0));
                }
                finally
                {
                    Ctrl(false);
                }
                Assert.Equal(new[] { toluene }, batch.PeakList.Selection);
                Assert.Contains(other.Chromatogram.Sample, batch.SampleList.Selection);

                // Ctrl+G hides the samples not selected: two samples, four panes left.
                Key(form, Keys.Control | Keys.G);
                Assert.Equal(4, plot.DisplayedPanes.Length);
                form.Close();
            }
        }

        [Fact]
        public void PeakTableShowsTheSampleExportsAndDeletes()
        {
            var batch = DemoBatch.Fresh();
            batch.Name = "Demo";
            var sample = SampleA(batch);
            batch.SampleList.Current = sample;
            using (var form = new FormPeak(batch))
            {
                form.Show();
                Application.DoEvents();
                var grid = form.Controls.Find("grid", true).OfType<Grid>().Single();
                // Mix A: twelve TIC and twelve FID peaks, grouped by correlate.
                Assert.Equal(24, grid.Rows.Count);
                Assert.Equal("Peaks - Sample01 - Fragrance mix A", form.Text);
                var toluene = Tic(sample, "Toluene");
                var row = grid.GetItems<Peak>().ToList().IndexOf(toluene);
                var rows = toluene.Correlate.Peaks.Select(p => grid.GetItems<Peak>().ToList().IndexOf(p)).OrderBy(r => r).ToArray();
                Assert.Equal(new[] { rows[0], rows[0] + 1 }, rows);

                // Export: a header row and one row per peak, then the data folder is opened (here
                // there is no program to open it).
                try { ((Button)form.Controls.Find("btExport", true).Single()).PerformClick(); }
                catch (System.ComponentModel.Win32Exception) { }
                var file = Directory.GetFiles(batch.DataPath, "Demo_Sample01_Peaks_*.xlsx").Single();
                using (var workbook = new XLWorkbook(file))
                {
                    var sheet = workbook.Worksheet("Peaks");
                    Assert.Equal(25, sheet.LastRowUsed().RowNumber());
                    var rtColumn = sheet.Row(1).CellsUsed().Single(c => c.GetString() == "RT").Address.ColumnNumber;
                    Assert.Equal(grid.GetItem<Peak>(0).Rt, sheet.Cell(2, rtColumn).GetDouble(), 6);
                }

                // Delete selected (context menu): the peak leaves the table and the line-ups are
                // lined up again.
                ClickCell(grid, row, "Rt");
                Call(form, "tsmiDeleteSelectedPeaks_Click", null, EventArgs.Empty);
                Assert.Equal(23, grid.Rows.Count);
                Assert.DoesNotContain(sample.GetChromatogram(ChromatogramType.Tic).Peaks, p => p.CompoundName == "Toluene");
                Assert.DoesNotContain(batch.LineupList, l => l.RequireLineup);
                form.Close();
            }
        }

        [Fact]
        public void LineupTableLinesUpBreaksAndResets()
        {
            var batch = DemoBatch.Fresh();
            AppSettings.Instance.User.LineupHeatMapField = LineupHeatMapField.Area;
            var a = Tic(SampleA(batch), "Linalool");
            var b = Tic(batch.SampleList.Single(s => s.SampleName == "Fragrance mix B"), "Linalool");
            // The analysis lines up linalool of both mixes: TIC and FID of each.
            Assert.Same(a.Lineup, b.Lineup);
            Assert.Equal(4, a.Lineup.Peaks.Count);
            using (var form = new FormLineup(batch))
            {
                form.Show();
                Application.DoEvents();
                var grid = form.Controls.Find("grid", true).OfType<Grid>().Single();
                Assert.Equal(batch.LineupList.Count, grid.Rows.Count);
                // The sample columns show the heat-map field, the TIC area, of the sample's peak.
                var row = grid.GetItems<Lineup>().ToList().IndexOf(a.Lineup);
                Assert.Equal($"{a.Area:0}", grid.Cells[row, "Sample:Sample01"].Text);
                Assert.Equal($"{b.Area:0}", grid.Cells[row, "Sample:Sample02"].Text);
                Assert.Equal("", grid.Cells[row, "Sample:Alkanes"].Text);

                // Shift+L breaks mix A's linalool out into a manual line-up: one row more.
                batch.PeakList.SetSelection(a);
                Key(form, Keys.Shift | Keys.L);
                Assert.NotSame(a.Lineup, b.Lineup);
                Assert.True(a.Lineup.IsManual);
                Assert.Equal(new[] { a, a.Correlate.Peaks.Single(p => p != a) }.OrderBy(p => p.Rt), a.Lineup.Peaks.OrderBy(p => p.Rt));
                Assert.Equal(batch.LineupList.Count, grid.Rows.Count);

                // L lines the two up again, by hand.
                batch.PeakList.SetSelection(a, b);
                Key(form, Keys.L);
                Assert.Same(a.Lineup, b.Lineup);
                Assert.True(a.Lineup.IsManual);
                form.Close();
            }

            // Reset (chromatogram context menu) hands the line-up back to the liner, which lines
            // the two up again; Break takes mix A's linalool out once more.
            using (var form = new FormChromatogram(batch))
            {
                form.Show();
                var control = (ChromControl)form.Controls.Find("plot", true).Single(c => c is ChromControl);
                Call(control, "tsmiResetManualLineup_Click", null, EventArgs.Empty);
                Assert.Same(a.Lineup, b.Lineup);
                Assert.False(a.Lineup.IsManual);
                batch.PeakList.SetSelection(a);
                Call(control, "tsmiBreakLineup_Click", null, EventArgs.Empty);
                Assert.NotSame(a.Lineup, b.Lineup);
                Assert.True(a.Lineup.IsManual);
                form.Close();
            }
        }

        [Fact]
        public void LineupTableExportsEachSamplesPeakPerLineup()
        {
            var batch = DemoBatch.Fresh();
            batch.Name = "Demo";
            var a = Tic(SampleA(batch), "Linalool");
            var b = Tic(batch.SampleList.Single(s => s.SampleName == "Fragrance mix B"), "Linalool");
            using (var form = new FormLineup(batch))
            {
                form.Show();
                Application.DoEvents();
                var grid = form.Controls.Find("grid", true).OfType<Grid>().Single();
                // Export saves the file, then opens the data folder (no shell here to open it).
                try { ((Button)form.Controls.Find("btExport", true).Single()).PerformClick(); }
                catch (System.ComponentModel.Win32Exception) { }
                var file = Directory.GetFiles(batch.DataPath, "Demo_Lineups_*.xlsx").Single();
                using (var workbook = new XLWorkbook(file))
                {
                    // A header row and one row per line-up; linalool's row holds each mix's TIC peak
                    // with its FID values, and nothing for the alkanes.
                    var sheet = workbook.Worksheet("Lineups");
                    Assert.Equal(grid.Rows.Count + 1, sheet.LastRowUsed().RowNumber());
                    var header = sheet.Row(1).CellsUsed().ToDictionary(c => c.GetString(), c => c.Address.ColumnNumber);
                    var row = sheet.Row(grid.GetItems<Lineup>().ToList().IndexOf(a.Lineup) + 2);
                    Assert.Equal(a.Lineup.LineupPrimaryIndex, row.Cell(header["Lineup"]).GetDouble());
                    Assert.Equal(a.Rt, row.Cell(header["Sample01 Fragrance mix A RT"]).GetDouble(), 6);
                    Assert.Equal(a.Area, row.Cell(header["Sample01 Fragrance mix A Area"]).GetDouble(), 6);
                    Assert.Equal(b.Rt, row.Cell(header["Sample02 Fragrance mix B RT"]).GetDouble(), 6);
                    Assert.Equal(b.FidArea, row.Cell(header["Sample02 Fragrance mix B FArea"]).GetDouble(), 6);
                    Assert.Equal(b.FidAmount, row.Cell(header["Sample02 Fragrance mix B FAmount"]).GetDouble(), 6);
                    Assert.True(row.Cell(header[grid.Cols["Sample:Alkanes"].Text + " RT"]).IsEmpty());
                }
                form.Close();
            }
        }

        [Fact]
        public void WellKnownCompoundIsSetOnTheSelectedPeaks()
        {
            var list = WellKnownCompoundList.FromFile();
            foreach (var (name, cas, ri) in new[] { ("Octane", "111-65-9", 800), ("Limonene", "138-86-3", 1030) })
            {
                var compound = list.AddNewItem();
                compound.Name = name;
                compound.Cas = cas;
                compound.RetentionIndex = ri;
                compound.Formula = name == "Octane" ? "C8H18" : "C10H16";
                compound.MolWeight = name == "Octane" ? 114.2 : 136.2;
            }
            list.WriteToFile();
            WellKnownCompoundList.RefreshCache();

            var batch = DemoBatch.Fresh();
            var peak = Tic(SampleA(batch), "Limonene");
            batch.PeakList.Current = peak;
            batch.PeakList.SetSelection(peak);
            using (var form = new FormChromatogram(batch))
            {
                form.Show();
                var control = (ChromControl)form.Controls.Find("plot", true).Single(c => c is ChromControl);
                control.tsmiSetKnownCompound.PerformClick();
                var dialog = Application.OpenForms.OfType<FormSetKnownCompound>().Single();
                var grid = dialog.Controls.Find("grid", true).OfType<Grid>().Single();
                ClickCell(grid, grid.GetItems<WellKnownCompound>().ToList().FindIndex(c => c.Name == "Limonene"), "Name");
                ((Button)dialog.Controls.Find("btSet", true).Single()).PerformClick();
                Assert.True(dialog.IsDisposed || !dialog.Visible);
                form.Close();
            }
            Assert.Equal("Limonene", peak.CompoundName);
            Assert.Equal("138-86-3", peak.Cas);
            Assert.Equal("C10H16", peak.Formula);
            Assert.Equal(136.2, peak.Mw);
            Assert.Equal(1030, peak.LibRi);
            Assert.True(peak.IsManualHit);
            Assert.Null(peak.LibraryFileName);
        }
    }
}

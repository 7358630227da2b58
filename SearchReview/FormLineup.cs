using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Documents.Excel;
using Lanraren.Extensions;
using Lanraren.Grid;
using Lanraren.Utils;
using TenTec.Windows.iGridLib;

namespace SearchReview
{
    /// <summary>
    /// The line-up table of the batch: one row per line-up with the Lineup grid columns, then one
    /// column per sample showing that sample's peak in the line-up, coloured as a heat map of the
    /// field chosen in User.LineupHeatMapField (None shows the RT and the peak colour). Selecting
    /// cells selects their peaks (a line-up column cell: all peaks of the line-up), so Manual
    /// lineup (L), Break lineup (Shift+L) and Reset lineup (Ctrl+L) act on them.
    /// </summary>
    public class FormLineup : BatchWindow<FormLineup>
    {
        private const string SampleKey = "Sample:";
        private readonly Grid grid = new Grid { Name = "grid", Dock = DockStyle.Fill };
        private readonly ComboBox cxHeatMap = new ComboBox { Name = "cxHeatMap", DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
        private readonly ContextMenuStrip contextMenu = new ContextMenuStrip();
        private readonly ToolStripMenuItem[] _commands;

        public FormLineup(Batch batch) : base(batch, "Lineup table", true)
        {
            var panelTop = new Panel { Dock = DockStyle.Top, Height = 27 };
            panelTop.Controls.Add(new Label { Text = "Heat map", AutoSize = true, Location = new Point(3, 6) });
            cxHeatMap.Location = new Point(70, 2);
            cxHeatMap.Items.AddRange(Enum.GetNames(typeof(LineupHeatMapField)));
            cxHeatMap.SelectedItem = $"{AppSettings.Instance.User.LineupHeatMapField}";
            cxHeatMap.SelectedIndexChanged += cxHeatMap_SelectedIndexChanged;
            panelTop.Controls.Add(cxHeatMap);
            Controls.Add(grid);
            Controls.Add(panelTop);
            grid.BringToFront();
            _windowButtons.ClickExportButton += ButtonsOnClickExportButton;

            _commands = new[]
            {
                AddMenuItem("Manual lineup", "L", (s, e) => LineupService.ManualLineup(this, _batch)),
                AddMenuItem("Break lineup", "Shift+L", (s, e) => LineupService.BreakLineup(this, _batch)),
                AddMenuItem("Reset lineup", "Ctrl+L", (s, e) => LineupService.ResetManualLineup(this, _batch))
            };

            grid.SetupColumns<Lineup>(true);
            grid.MergeContextMenu(contextMenu);
            grid.CellDynamicContents += GridOnCellDynamicContents;
            grid.CellDynamicFormatting += GridOnCellDynamicFormatting;
            grid.CurCellChanged += GridOnCurCellChanged;
            grid.SelectionChanged += GridOnSelectionChanged;

            KeyPreview = true;
            KeyDown += FormLineup_KeyDown;
            _batch.LineupList.OnListModified += OnListModified;
            _batch.SampleList.OnListModified += OnListModified;
        }

        private ToolStripMenuItem AddMenuItem(string text, string keys, EventHandler click)
        {
            var item = new ToolStripMenuItem(text) { ShortcutKeyDisplayString = keys };
            // Each command ends with the table rebuilt from the new line-ups.
            item.Click += (s, e) =>
            {
                click(s, e);
                UpdateList();
            };
            contextMenu.Items.Add(item);
            return item;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            UpdateList();
        }

        protected override void OnClosed(EventArgs e)
        {
            _batch.LineupList.OnListModified -= OnListModified;
            _batch.SampleList.OnListModified -= OnListModified;
            var sampleCol = grid.Cols.Cast<iGCol>().FirstOrDefault(c => c.Visible && c.Tag is Sample);
            if (sampleCol != null)
                AppSettings.Instance.User.FormLineupGridSampleColumnWidth = sampleCol.Width;
            base.OnClosed(e);
        }

        private void OnListModified()
        {
            // A change made from this window is shown by the command itself.
            if (ContainsFocus) return;
            UpdateList();
        }

        /// <summary>
        /// One column per sample in display order; a sample that left the batch keeps its column,
        /// hidden. The line-ups are listed by retention time.
        /// </summary>
        private void UpdateList()
        {
            var samples = _batch.SampleList.OrderBy(s => s.DisplayOrder).ToList();
            foreach (var col in grid.Cols.Cast<iGCol>().Where(c => c.Tag is Sample))
                col.Visible = samples.Contains((Sample)col.Tag);
            foreach (var sample in samples.Where(s => !grid.Cols.Cast<iGCol>().Any(c => c.Tag == s)))
            {
                var col = grid.Cols.Add(SampleKey + sample.FileNameWithoutExtension, sample.FileNameWithoutExtension + " " + sample.SampleName);
                col.Tag = sample;
                col.Width = AppSettings.Instance.User.FormLineupGridSampleColumnWidth;
                col.CellStyle.ReadOnly = iGBool.True;
            }
            grid.SetItems(_batch.LineupList.OrderBy(l => l.RetentionTimeDominantPhaseChromatogramType));
            grid.SetCurrentItem(_batch.LineupList.Current);
            grid.Invalidate(true);
        }

        /// <summary>
        /// The peak of a sample column: the one of the heat-map field's detector where the field
        /// names one (FID fields the FID peak, Area and Amount the TIC peak), else the first.
        /// </summary>
        private Peak GetPeak(int rowIndex, int colIndex)
        {
            var lineup = grid.GetItem<Lineup>(rowIndex);
            if (!(grid.Cols[colIndex].Tag is Sample sample) || lineup == null) return null;
            var peaks = lineup.Peaks.Where(p => p.Chromatogram.Sample == sample).ToArray();
            switch (AppSettings.Instance.User.LineupHeatMapField)
            {
                case LineupHeatMapField.FidArea:
                case LineupHeatMapField.FidAmount:
                    return peaks.FirstOrDefault(p => p.ChromatogramType == ChromatogramType.Fid);
                case LineupHeatMapField.Area:
                case LineupHeatMapField.Amount:
                case LineupHeatMapField.Match:
                    return peaks.FirstOrDefault(p => p.ChromatogramType == ChromatogramType.Tic);
                default:
                    return peaks.FirstOrDefault();
            }
        }

        private static double HeatMapValue(Peak peak)
        {
            switch (AppSettings.Instance.User.LineupHeatMapField)
            {
                case LineupHeatMapField.FidArea:
                case LineupHeatMapField.Area:
                    return peak.Area;
                case LineupHeatMapField.FidAmount:
                    return peak.FidAmount;
                case LineupHeatMapField.Amount:
                    return peak.QuantConcentration;
                case LineupHeatMapField.Match:
                    return peak.Match;
                case LineupHeatMapField.BatchMatch:
                    return peak.BatchMatch;
                default:
                    return peak.Rt;
            }
        }

        private void GridOnCellDynamicContents(object sender, iGCellDynamicContentsEventArgs e)
        {
            if (!(grid.Cols[e.ColIndex].Tag is Sample)) return;
            var peak = GetPeak(e.RowIndex, e.ColIndex);
            if (peak == null) return;
            var value = HeatMapValue(peak);
            e.Text = AppSettings.Instance.User.LineupHeatMapField == LineupHeatMapField.None ? $"{value:0.000}"
                : AppSettings.Instance.User.LineupHeatMapField == LineupHeatMapField.FidAmount ? $"{value:0.00}" : $"{value:0}";
        }

        /// <summary>
        /// Heat map: the cell is blended towards red by its value over the largest value of the row.
        /// </summary>
        private void GridOnCellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            var lineup = grid.GetItem<Lineup>(e.RowIndex);
            if (lineup == null) return;
            if (!(grid.Cols[e.ColIndex].Tag is Sample))
            {
                e.BackColor = e.BackColor.Blend(lineup.Color, 0.15);
                return;
            }
            var peak = GetPeak(e.RowIndex, e.ColIndex);
            if (peak == null) return;
            if (AppSettings.Instance.User.LineupHeatMapField == LineupHeatMapField.None)
            {
                e.BackColor = e.BackColor.Blend(peak.Color, 0.3);
                return;
            }
            var max = grid.Cols.Cast<iGCol>().Where(c => c.Visible && c.Tag is Sample)
                .Select(c => GetPeak(e.RowIndex, c.Index)).Where(p => p != null).Max(p => HeatMapValue(p));
            if (max > 0)
                e.BackColor = e.BackColor.Blend(Color.Red, 0.6 * Math.Max(0, HeatMapValue(peak)) / max);
        }

        private void GridOnCurCellChanged(object sender, EventArgs e)
        {
            if (!ContainsFocus || grid.CurCell == null) return;
            _batch.LineupList.Current = grid.GetItem<Lineup>(grid.CurCell.RowIndex);
            var peak = GetPeak(grid.CurCell.RowIndex, grid.CurCell.ColIndex);
            if (peak == null) return;
            _batch.SampleList.Current = peak.Chromatogram.Sample;
            _batch.PeakList.Current = peak;
        }

        private void GridOnSelectionChanged(object sender, EventArgs e)
        {
            if (!ContainsFocus) return;
            var cells = grid.SelectedCells.Cast<iGCell>().ToArray();
            _batch.LineupList.SetSelection(cells.Select(c => grid.GetItem<Lineup>(c.RowIndex)).Distinct());
            _batch.PeakList.SetSelection(cells.SelectMany(c => c.Col.Tag is Sample
                ? grid.GetItem<Lineup>(c.RowIndex).Peaks.Where(p => p.Chromatogram.Sample == c.Col.Tag)
                : grid.GetItem<Lineup>(c.RowIndex).Peaks).Distinct());
        }

        private void ButtonsOnClickExportButton(object sender, EventArgs e)
        {
            using (new HourGlass()) { Export(); }
        }

        /// <summary>
        /// One row per line-up in the table's order: the Lineup grid columns, then for each shown
        /// sample column the Peak properties marked with ExportLineupAttribute, headed with the
        /// column's text and the property's GridColumnAttribute (else its name). A sample's peak is
        /// the one the batch report shows (Lineup.GetReportPeak).
        /// </summary>
        private void Export()
        {
            var workbook = new Workbook(WorkbookFormat.Excel2007);
            Worksheet worksheet = workbook.Worksheets.Add("Lineups");

            var peakProperties = typeof(Peak).GetProperties().Where(p => Attribute.IsDefined(p, typeof(ExportLineupAttribute))).ToArray();
            var columns = grid.Cols.Cast<iGCol>().Where(c => c.Tag is PropertyInfo || c.Visible && c.Tag is Sample)
                .SelectMany(c => c.Tag is PropertyInfo info ? new[] { (c, info) } : peakProperties.Select(p => (c, p))).ToArray();
            for (int cellIndex = 0; cellIndex < columns.Length; cellIndex++)
            {
                var (col, propertyInfo) = columns[cellIndex];
                var atr = propertyInfo.GetCustomAttribute<GridColumnAttribute>();
                worksheet.Rows[0].Cells[cellIndex].Value = (col.Tag is Sample ? col.Text + " " : "") + (atr != null ? atr.Value : propertyInfo.Name);
                var align = propertyInfo.GetCustomAttribute<GridContentAlignAttribute>();
                var format = propertyInfo.GetCustomAttribute<GridFormatAttribute>();
                for (int rowIndex = 0; rowIndex < grid.Rows.Count; rowIndex++)
                {
                    var lineup = grid.GetItem<Lineup>(rowIndex);
                    object item = col.Tag is Sample sample ? lineup.GetReportPeak(sample) : (object)lineup;
                    if (item == null) continue;
                    WorksheetCell cell = worksheet.Rows[rowIndex + 1].Cells[cellIndex];
                    cell.Value = propertyInfo.GetValue(item);
                    if (align != null)
                        cell.CellFormat.Alignment = align.GetHorizontalCellAlignment();
                    if (format != null)
                        cell.CellFormat.FormatString = format.Value;
                }
            }

            // The file name is built from DataPath, the batch name, "_Lineups_" and the current
            // time. The data folder is opened after saving.
            string fileName = Path.Combine(_batch.DataPath, _batch.Name) + "_Lineups_" + DateTime.Now.ToNumbers() + ".xlsx";
            workbook.Save(fileName);
            Process.Start(_batch.DataPath);
        }

        private void cxHeatMap_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Enum.TryParse(cxHeatMap.Text, out LineupHeatMapField field))
                AppSettings.Instance.User.LineupHeatMapField = field;
            grid.Invalidate(true);
        }

        private void FormLineup_KeyDown(object sender, KeyEventArgs e)
        {
            if (grid.IsEditing) return;
            var index = e.KeyData == Keys.L ? 0 : e.KeyData == (Keys.Shift | Keys.L) ? 1 : e.KeyData == (Keys.Control | Keys.L) ? 2 : -1;
            if (index < 0) return;
            _commands[index].PerformClick();
            e.SuppressKeyPress = true;
        }
    }
}

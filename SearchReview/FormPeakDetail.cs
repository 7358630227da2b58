/*
 * Shows the batch's current peak in a horizontal split. The top pane is a read-only two-column
 * grid of the peak's grid-column properties, and the bottom pane is its spectrum as a stick plot.
 * UpdatePeak rebuilds both on load and whenever the peak list's current peak changes or an item is
 * modified. The window drops both subscriptions when it closes. The split height is restored from
 * user settings on load and saved whenever the window is deactivated.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lanraren.Grid;
using ZedGraph;

namespace SearchReview
{
    /// <summary>
    /// Details of the current peak: its peak-table values one per line above, its spectrum below.
    /// </summary>
    public class FormPeakDetail : BatchWindow<FormPeakDetail>
    {
        /// <summary>
        /// Built once for the type: the Peak properties that carry GridColumnAttribute, in the
        /// order reflection returns them.
        /// </summary>
        private static readonly PropertyInfo[] Columns = typeof(Peak).GetProperties()
            .Where(p => p.GetCustomAttribute<GridColumnAttribute>() != null).ToArray();

        private readonly SplitContainer splitContainer = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
        private readonly DataGridView grid = new DataGridView
        {
            Name = "grid", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, SelectionMode = DataGridViewSelectionMode.FullRowSelect
        };
        private readonly SpectrumPlot plot = new SpectrumPlot { Name = "plot", Dock = DockStyle.Fill };

        public FormPeakDetail(Batch batch) : base(batch, "Peak detail", true)
        {
            grid.Columns.Add("Name", "Name");
            grid.Columns.Add("Value", "Value");
            splitContainer.Panel1.Controls.Add(grid);
            splitContainer.Panel2.Controls.Add(plot);
            Controls.Add(splitContainer);
            splitContainer.BringToFront();
            plot.GraphPane.YAxis.Title.Text = "Abundance";
            plot.InitPaneObjects();
            // Both events redraw the whole view; OnClosing removes them, so a closed window is not
            // updated.
            _batch.PeakList.OnCurrentChanged += UpdatePeak;
            _batch.PeakList.OnItemModified += UpdatePeak;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // A stored height of zero or less means none was saved, so the default split stays.
            if (AppSettings.Instance.User.FormPeakDetailGridHeight > 0)
                splitContainer.SplitterDistance = AppSettings.Instance.User.FormPeakDetailGridHeight;
            UpdatePeak();
        }

        protected override void OnDeactivate(EventArgs e)
        {
            // Saved on every deactivation, not only when the window closes.
            AppSettings.Instance.User.FormPeakDetailGridHeight = splitContainer.SplitterDistance;
            base.OnDeactivate(e);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            _batch.PeakList.OnCurrentChanged -= UpdatePeak;
            _batch.PeakList.OnItemModified -= UpdatePeak;
            base.OnClosing(e);
        }

        /// <summary>
        /// Each peak-table column gives a line with its title and its value in the column's
        /// format; the spectrum is scaled to 100 with its masses labelled.
        /// </summary>
        private void UpdatePeak()
        {
            var peak = _batch.PeakList.Current;
            // The title gives sample, chromatogram type and RT, for example "Peak detail - S1 Tic
            // RT 12.345".
            Text = peak == null ? "Peak detail" : $"Peak detail - {peak.Chromatogram.Sample.FileNameWithoutExtension} {peak.ChromatogramType} RT {peak.Rt:0.000}";
            // The rows are cleared first, so a null peak leaves an empty grid.
            grid.Rows.Clear();
            if (peak != null)
                foreach (var column in Columns)
                {
                    object value;
                    // Reflection wraps an exception thrown by a getter in
                    // TargetInvocationException; that property's line is then skipped.
                    try { value = column.GetValue(peak); }
                    catch (TargetInvocationException) { continue; }
                    var format = column.GetCustomAttribute<GridFormatAttribute>()?.Value;
                    // The format applies only to non-enum IFormattable values: 3.14159 with "0.00"
                    // gives "3.14". Enums use ToString, and a null value gives an empty cell.
                    var text = value is IFormattable formattable && !(value is Enum) && format != null ? formattable.ToString(format, null) : value?.ToString();
                    grid.Rows.Add(column.GetCustomAttribute<GridColumnAttribute>().Value, text);
                }

            plot.Clear();
            var points = peak?.Spectrum?.SpectrumPoints;
            // Plots only when there is a peak and its spectrum holds data.
            if (points?.HasData() == true)
            {
                var data = points.DataPoints;
                var max = data.Max(p => p.Y);
                // Intensities are scaled so the largest is 100: with a maximum of 2000, a point of
                // 500 is drawn at 25.
                plot.GraphPane.AddStick(peak.CompoundName ?? "Peak", data.Select(p => p.X).ToArray(), data.Select(p => 100 * p.Y / max).ToArray(), Color.Black);
                plot.AddCurvePointLabels(plot.GraphPane, 0);
                // The mass range is padded by 10 on each side (masses 41 to 300 give 31 to 310),
                // and the height runs to 110 so the labels fit above 100.
                var scale = new DataRect(data.Min(p => p.X) - 10, 0, data.Max(p => p.X) + 10, 110);
                plot.ScaleLimits[plot.GraphPane] = scale;
                plot.SetScaleRect(plot.GraphPane, scale, AxisSelection.Both);
            }
            // Runs in every case, so a cleared plot also repaints empty.
            plot.AxisChange();
            plot.Invalidate();
        }
    }
}

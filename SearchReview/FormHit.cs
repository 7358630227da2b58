/*
 * Keeps the hit grid and the two-pane spectrum plot in step with the batch's current peak. A
 * change of current peak reloads the grid through UpdateHits, and a change of current grid cell
 * redraws the plot through UpdatePlot. The window subscribes to the peak list's events in its
 * constructor and drops them in OnClosing, so a closed window is not called back. The grid height
 * is read from the user settings on load and written back each time the window loses focus.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lanraren.Extensions;
using Lanraren.Grid;
using TenTec.Windows.iGridLib;
using ZedGraph;

namespace SearchReview
{
    /// <summary>
    /// Hit review of the current peak: its library hits with match colours above, the peak
    /// spectrum (up) against the spectrum of the current hit (down) below. A hit is accepted by
    /// double-click or the context menu; hits can be deleted from an editable library.
    /// </summary>
    public class FormHit : BatchWindow<FormHit>
    {
        private readonly SplitContainer splitContainer = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
        private readonly Grid grid = new Grid { Name = "grid", Dock = DockStyle.Fill };
        private readonly SpectrumPlot plot = new SpectrumPlot { Name = "plot", Dock = DockStyle.Fill };
        private readonly ContextMenuStrip contextMenu = new ContextMenuStrip();
        private Font _boldFont;
        private Peak _peak;

        public FormHit(Batch batch) : base(batch, "Hit review", true)
        {
            splitContainer.Panel1.Controls.Add(grid);
            splitContainer.Panel2.Controls.Add(plot);
            Controls.Add(splitContainer);
            splitContainer.BringToFront();

            contextMenu.Items.Add("Accept hit", null, (sender, e) => AcceptHit());
            contextMenu.Items.Add("Delete from editable library", null, (sender, e) => DeleteFromLibrary());
            grid.SetupColumns<Hit>(false);
            grid.MergeContextMenu(contextMenu);
            grid.CellDynamicFormatting += GridOnCellDynamicFormatting;
            grid.CurCellChanged += (sender, e) => UpdatePlot();
            grid.CellDoubleClick += (sender, e) => AcceptHit();
            // UpdatePlot indexes PaneList at 0 for the peak and 1 for the hit, so this second pane
            // must join the plot's first one; SetLayout then stacks them in one column.
            var libraryPane = new GraphPane();
            plot.InitPane(libraryPane);
            plot.AddPane(libraryPane);
            using (var graphics = plot.CreateGraphics())
                plot.MasterPane.SetLayout(graphics, PaneLayout.SingleColumn);

            _batch.PeakList.OnCurrentChanged += UpdateHits;
            _batch.PeakList.OnItemModified += grid.Invalidate;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            splitContainer.SplitterDistance = AppSettings.Instance.User.FormHitGridHeight;
            UpdateHits();
        }

        protected override void OnDeactivate(EventArgs e)
        {
            AppSettings.Instance.User.FormHitGridHeight = splitContainer.SplitterDistance;
            base.OnDeactivate(e);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            _batch.PeakList.OnCurrentChanged -= UpdateHits;
            _batch.PeakList.OnItemModified -= grid.Invalidate;
            base.OnClosing(e);
        }

        /// <summary>
        /// Shows the hits of the current peak, best match first, with the accepted hit current.
        /// </summary>
        private void UpdateHits()
        {
            _peak = _batch.PeakList.Current;
            Text = _peak == null ? "Hit review" : $"Hit review - {_peak.Chromatogram.Sample.FileNameWithoutExtension} {_peak.ChromatogramType} RT {_peak.Rt:0.000} {_peak.CompoundName}";
            // Hits are sorted by Match, best first, before the current item is chosen, so with no
            // accepted hit the best match becomes current; a null peak gives an empty grid and no
            // current hit.
            grid.SetItems((_peak?.Hits ?? Enumerable.Empty<Hit>()).OrderByDescending(h => h.Match));
            grid.SetCurrentItem(_peak?.AcceptedHit ?? grid.GetItems<Hit>().FirstOrDefault());
            UpdatePlot();
        }

        private void GridOnCellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            var hit = grid.GetItem<Hit>(e.RowIndex);
            if (hit == null) return;
            switch (grid.Cols[e.ColIndex].Key)
            {
                case "Match":
                    // A blend factor of 0.3 tints the cell's existing background instead of
                    // replacing it.
                    e.BackColor = e.BackColor.Blend(Hit.GetMatchColor(hit.Match), 0.3);
                    break;
                case "RiDelta":
                case "RiMatch":
                    // A NaN RiDelta leaves both RI cells untinted; otherwise the cast truncates
                    // toward zero, e.g. -12.7 becomes -12.
                    if (!double.IsNaN(hit.RiDelta))
                        e.BackColor = e.BackColor.Blend(Hit.GetRiDeltaColor((int)hit.RiDelta), 0.3);
                    break;
            }
            // The bold font is created on first need and reused for every later cell of the
            // accepted hit.
            if (hit == _peak?.AcceptedHit) e.Font = _boldFont ?? (_boldFont = new Font(grid.Font, FontStyle.Bold));
        }

        /// <summary>
        /// The peak spectrum in black above, the current hit's library spectrum in blue below, on
        /// one m/z scale, each scaled to 100 with its masses labelled.
        /// </summary>
        private void UpdatePlot()
        {
            plot.Clear();
            var hit = grid.GetCurrentItem<Hit>();
            var spectra = new[] { _peak?.Spectrum?.SpectrumPoints, hit?.SpectrumPoints };
            var titles = new[] { "Peak", hit == null ? "Hit" : $"{hit.CompoundName} ({hit.Match})" };
            // Masses of both spectra build one shared x scale; with no data in either,
            // DefaultIfEmpty(0) gives an x range of -10 to 10. Example: masses 41 to 207 give x 31
            // to 217, and y runs 0 to 110, above the tallest stick at 100.
            var masses = spectra.Where(s => s?.HasData() == true).SelectMany(s => s.DataPoints.Select(p => p.X)).DefaultIfEmpty(0).ToArray();
            var scale = new DataRect(masses.Min() - 10, 0, masses.Max() + 10, 110);
            for (var i = 0; i < 2; i++)
            {
                var pane = plot.MasterPane.PaneList[i];
                pane.YAxis.Title.Text = titles[i];
                if (spectra[i]?.HasData() == true)
                {
                    var points = spectra[i].DataPoints;
                    // Each intensity is divided by its own spectrum's largest one, so a point of
                    // 2500 in a spectrum peaking at 5000 plots at 50.
                    var max = points.Max(p => p.Y);
                    pane.AddStick(titles[i], points.Select(p => p.X).ToArray(), points.Select(p => 100 * p.Y / max).ToArray(), i == 0 ? Color.Black : Color.Blue);
                    plot.AddCurvePointLabels(pane, 0);
                }
                plot.ScaleLimits[pane] = scale;
                plot.SetScaleRect(pane, scale, AxisSelection.Both);
            }
            plot.AxisChange();
            plot.Invalidate();
        }

        private void AcceptHit()
        {
            var hit = grid.GetCurrentItem<Hit>();
            if (_peak == null || hit == null) return;
            _peak.AcceptHit(hit);
            // Redrawing moves the bold face to the newly accepted hit.
            grid.Invalidate();
        }

        /// <summary>
        /// Removes the selected hits' entries from their library files where the library list
        /// allows editing, and the hits from the peak.
        /// </summary>
        private void DeleteFromLibrary()
        {
            var hits = grid.GetSelectedItems<Hit>();
            if (hits.Length == 0) return;
            AppendLibrary.Delete(hits);
            // AppendLibrary.Delete gets every selected hit, but only hits whose library file is
            // marked AllowEdit in the cached list, compared case-insensitively, are removed from
            // the peak; UpdateHits then reloads the grid.
            var editable = LibraryDefinitionList.FromCache().Where(l => l.AllowEdit).Select(l => l.FileName).ToArray();
            hits.Where(h => editable.Contains(h.LibraryFileName, StringComparer.OrdinalIgnoreCase)).ToList().ForEach(h => h.Delete());
            UpdateHits();
        }
    }
}

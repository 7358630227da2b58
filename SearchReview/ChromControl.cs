/*
 * Binds one batch's sample and peak lists to a stacked chromatogram plot, and turns context-menu
 * and public commands into edits of that batch's peaks, statuses, libraries and settings. Init
 * stores the batch, subscribes to its list events and loads the chromatograms into the plot;
 * OnHandleDestroyed removes those subscriptions. The list-event handlers repaint at once but do
 * the heavier rebuild or scroll only when the hosting form does not hold focus. The peak-deleting
 * commands all follow one order: flag peaks for lineup, remove them, re-correlate the affected
 * samples, run the batch lineup, recompute lineup colours, then refresh the panes. Integrate,
 * Deconvolute and Search spectra instead run modal progress dialogs around async analysis, then
 * refresh the plot and reselect the resulting peaks.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lanraren;
using Lanraren.Logging;
using Lanraren.Utils;
using MoreLinq;
using ZedGraph;

namespace SearchReview
{
    /// <summary>
    /// Review surface for one batch: a stacked ChromPlot with one pane per chromatogram, a pane
    /// scroll bar and a peak context menu. Init must be called before any member that reads _batch.
    /// </summary>
    public class ChromControl : UserControl
    {

        #region Private Fields

        /// <summary>
        /// Null until Init runs. Nearly every handler and command reads it without a null check.
        /// </summary>
        private Batch _batch;
        private IContainer components;
        private ChromPlot plot;
        private ContextMenuStrip contextMenuPeaks;
        private ToolStripMenuItem tsmiSearchSpectra;
        private ToolStripMenuItem tsmiMergePeaks;
        private ToolStripSeparator tsmiSep5;
        private ToolStripMenuItem tsmiDeleteSelectedPeaks;
        private ToolStripMenuItem tsmiDeleteSmallerThanSelected;
        private ToolStripMenuItem tsmiDeleteAllSmallerThan20PctOfSelected;
        private ToolStripMenuItem tsmiDeleteAllAfterSelected;
        private ToolStripSeparator tsmiSep2;
        private ToolStripMenuItem tsmiIntegratePlot;
        private ToolStripMenuItem tsmiDeconvolutePlot;
        private ToolStripSeparator tsmiSep8;
        private ToolStripMenuItem tsmiSameYScaleForAll;
        private ToolStripMenuItem tsmiSelectionForAll;
        private ToolStripMenuItem tsmiMatch;
        private ToolStripSeparator tsmiSep3;
        private ToolStripMenuItem tsmiManualLineup;
        private ToolStripMenuItem tsmiBreakLineup;
        private ToolStripMenuItem tsmiResetManualLineup;
        private ToolStripMenuItem tsmiReviewHit;
        private ToolStripSeparator tsmiSep1;
        private ToolStripSeparator tsmiSep9;
        private ToolStripMenuItem tsmiYZoom;
        /// <summary>
        /// Shared with the plot as its VScrollBar. SampleItemModified and SampleListChanged read
        /// its Value as the current pane position.
        /// </summary>
        public VScrollBar PanesScrollBar;

        private ToolStripMenuItem tsmiStatusExclude;
        private ToolStripMenuItem tsmiStatusReport;
        private ToolStripMenuItem tsmiStatusHighlight;
        private ToolStripSeparator tsmiSep6;
        private ToolStripMenuItem tsmiStatusUnknown;
        private ToolStripMenuItem tsmiStatusTentative;
        private ToolStripMenuItem tsmiStatusApproved;
        private ToolStripMenuItem tsmiStatusFullyApproved;
        private ToolStripMenuItem tsmiStatusNone;

        private ToolStripMenuItem tsmiManualCorrelate;
        private ToolStripMenuItem tsmiBreakCorrelate;
        private ToolStripSeparator tsmiSep7;
        private ToolStripMenuItem tsmiResetCorrelate;
        private ToolStripMenuItem tsmiAcceptHitInfoForAllInLine;
        private ToolStripMenuItem tsmiHideSelectedSamples;
        private ToolStripMenuItem tsmiChromatogramAll;
        private ToolStripMenuItem tsmiHideNonSelectedSamples;
        private ToolStripMenuItem tsmiAddApprovedToLibrary;
        public ToolStripMenuItem tsmiSetKnownCompound;
        private ToolStripMenuItem tsmiUseSelectedRange;
        private ToolStripMenuItem tsmiIgnoreZoomTimeRange;
        private ToolStripMenuItem tsmiExcludePeakDetectionTimeRange;
        private ToolStripMenuItem tsmiDeleteAllNonSelected;
        private ToolStripMenuItem tsmiAddUnknownToLibrary;
        private ToolStripMenuItem tsmiPeakDetectionTimeRange;
        private ToolStripMenuItem tsmiAddTentativeToLibrary;
        private ToolStripMenuItem tsmiSetAsReferenceSample;
        private ToolStripMenuItem tsmiReportStatus;
        private ToolStripMenuItem tsmiReviewStatus;

        #endregion Private Fields

        #region Constructors

        /// <summary>
        /// The plot only exists after InitializeComponent, so the menu, scroll bar and pane count
        /// are set here. This pane count of 10 replaces the designer value of 1.
        /// </summary>
        public ChromControl()
        {
            InitializeComponent();
            // Opening on this menu fires contextMenuPeaks_Opening, which rebuilds the three
            // library submenus each time the menu is shown.
            plot.SelectionContextMenuStrip = contextMenuPeaks;
            // This repeats the designer assignment. The scroll bar's Maximum is what
            // SampleSelectionChanged clamps its pane index to.
            plot.VScrollBar = PanesScrollBar;
            plot.VisiblePaneCount = 10;
        }

        #endregion Constructors

        #region Public Events

        /// <summary>
        /// Raised by the Review hit menu item; with no handler attached the click does nothing.
        /// </summary>
        public EventHandler ReviewHit;

        #endregion Public Events

        #region Public Properties

        /// <summary>
        /// Hidden from the designer's property grid. The value lives only in the plot; this
        /// property just forwards it.
        /// </summary>
        [Browsable(false)]
        public int VisiblePaneCount
        {
            get { return plot.VisiblePaneCount; }
            set { plot.VisiblePaneCount = value; }
        }

        public ChromPlot Plot
        {
            // Exposes the inner plot to callers. SampleListChanged also goes through this
            // property.
            get { return plot; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Sorting by height before DistinctBy keeps the tallest selected peak of each lineup as
        /// its source. For example, if selected peaks of 500 and 300 share a lineup, every peak in
        /// that lineup copies the hit info of the 500 peak.
        /// </summary>
        public void AcceptHitInfoForAllInLine()
        {
            // An empty selection passes this check, runs no copies and only refreshes the labels.
            if (_batch.PeakList.Selection == null) return;
            // Each lineup's peaks include the source peak itself, so it also receives a copy of
            // its own hit info.
            _batch.PeakList.Selection.OrderByDescending(p => p.Height).
                DistinctBy(p => p.Lineup).ForEach(m => m.Lineup.Peaks.ForEach(p => p.CopyHitInfoFrom(m)));
            // The labels are redrawn so the copied hit info is shown.
            plot.UpdatePeakLabels();
        }

        /// <summary>
        /// Shared by the Match menu item and the plot's chromatogram double click, which is wired
        /// in Init.
        /// </summary>
        private void BatchMatch()
        {
            // Match colouring is on only while a current peak exists. If that peak's correlate has
            // no main MS peak, every BatchMatch is reset to 0 instead.
            _batch.UseBatchMatchColor = _batch.PeakList.Current != null;
            // The wait cursor lasts until the using block ends, after the colour update.
            using (new HourGlass())
            {
                if (_batch.UseBatchMatchColor)
                {
                    // The main MS peak of the current peak's correlate is the reference that
                    // MatchWithBatch compares the batch against.
                    var match = _batch.PeakList.Current?.Correlate.MainMsPeak;
                    if (match == null)
                        _batch.PeakList.ForEach(p => p.BatchMatch = 0);
                    else
                        match.MatchWithBatch();
                }
                else
                {
                    _batch.UseBatchMatchColor = false;
                    _batch.PeakList.ForEach(p => p.BatchMatch = 0);
                }
                // Colours are refreshed on every path, so clearing the match also shows at once.
                plot.UpdatePeakColors();
            }
        }

        private void contextMenuPeaks_Opening(object sender, CancelEventArgs e)
        {
            var cms = sender as ContextMenuStrip;
            // Only a ContextMenuStrip sender gets its submenus rebuilt.
            if (cms == null) return;
            // The submenus are rebuilt on every opening so they follow the cached library list;
            // clearing first keeps items from piling up.
            tsmiAddApprovedToLibrary.DropDownItems.Clear();
            tsmiAddTentativeToLibrary.DropDownItems.Clear();
            tsmiAddUnknownToLibrary.DropDownItems.Clear();
            // Only editable libraries are offered, in Priority order. The Tag carries the
            // definition to the click handler.
            foreach (var l in LibraryDefinitionList.FromCache().Where(ld => ld.AllowEdit).OrderBy(ld => ld.Priority).ToList())
            {
                // The extension is stripped twice, so "plants.lib.db" shows as "plants".
                var approved = new ToolStripMenuItem(Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(l.FileName))){Tag = l};
                // The three items for one library share the same label and Tag and differ only in
                // the click handler attached.
                tsmiAddApprovedToLibrary.DropDownItems.Add(approved);
                approved.Click += tsmiAppendApprovedToSelectedLibrary_Click;
                var tentative = new ToolStripMenuItem(Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(l.FileName))){Tag = l};
                tsmiAddTentativeToLibrary.DropDownItems.Add(tentative);
                tentative.Click += tsmiAppendTentativeToSelectedLibrary_Click;
                var unknown = new ToolStripMenuItem(Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(l.FileName))){Tag = l};
                tsmiAddUnknownToLibrary.DropDownItems.Add(unknown);
                unknown.Click += tsmiAppendUnknownToSelectedLibrary_Click;
            }
        }

        private void DoubleClickChromatogram(object sender, EventArgs e)
        {
            // Double clicking a chromatogram has the same effect as the Match menu item.
            BatchMatch();
        }

        public void ZoomOutY()
        {
            plot.ZoomOutY();
            // AxisChange recalculates the axis scales after the zoom, and Invalidate then
            // repaints.
            plot.AxisChange();
            plot.Invalidate();
        }

        public void ZoomOutAll()
        {
            // Same sequence as ZoomOutY, but the zoom is undone on both axes.
            plot.ZoomOut();
            plot.AxisChange();
            plot.Invalidate();
        }

        public void ZoomStep(int factor)
        {
            // The step size and direction are interpreted by the plot; nothing is redrawn here.
            plot.ZoomStep(factor);
        }

        /// <summary>
        /// Only selected peaks inside the displayed panes are removed. Peaks are flagged for lineup
        /// before removal. Then each affected sample is re-correlated before the batch-wide lineup,
        /// and lineup colours are recomputed after it.
        /// </summary>
        public void DeleteSelectedPeaks()
        {
            if (_batch.PeakList.Selection == null) return;
            // Only the chromatograms of displayed panes are used, so selected peaks scrolled out
            // of view are kept.
            var panes = plot.DisplayedPanes.Select(p => p.Chromatogram).ToList();
            var pks = panes.SelectMany(c => c.Peaks);
            // Intersect also drops duplicates, so each peak is flagged and removed once.
            var peaks = _batch.PeakList.Selection.Intersect(pks).ToArray();
            peaks.ForEach(p => p.SetRequireLineup());
            _batch.PeakList.RemovePeaks(peaks);
            // Highlights are cleared because some of the highlighted peaks no longer exist.
            plot.RemoveHighlightFromAllPeaks();
            // Distinct makes sure a sample shown in several panes is re-correlated only once.
            panes.Select(c => c.Sample).Distinct().ForEach(s => s.CorrelatePeaks());
            // The lineup covers the whole batch, with the form passed as its owner window.
            Liner.Execute(FindForm(), _batch);
            _batch.RecalculateLineupColor();
            // All panes are refreshed, not only the displayed ones, since the lineup can change
            // peaks anywhere in the batch.
            plot.Panes.ForEach(p => p.UpdatePeaks());
            plot.AxisChange();
        }

        public void MergeSelectedPeaks()
        {
            // The merge service receives the whole batch selection, not just the displayed peaks.
            PeakMergeService.MergeSelectedPeaks(FindForm(), _batch.PeakList.Selection);
            plot.Panes.ForEach(p => p.UpdatePeaks());
            // Any exception from AxisChange is discarded so that the merged peaks are still
            // highlighted.
            try
            {
                plot.AxisChange();
            }
            catch
            {
            }
            plot.HighlightSelectedPeaks();
        }

        public DataRect GetDragRectangle()
        {
            // The rectangle comes straight from the plot, in its data coordinates.
            return plot.GetDragRectangle();
        }

        /// <summary>
        /// Each call adds the handlers again. OnHandleDestroyed removes one set only.
        /// </summary>
        public void Init(Batch batch)
        {
            _batch = batch;
            // These eight subscriptions correspond one to one with the removals in
            // OnHandleDestroyed.
            _batch.SampleList.OnListModified += SampleListChanged;
            _batch.SampleList.OnItemModified += SampleItemModified;
            _batch.SampleList.OnSelectionChanged += SampleSelectionChanged;
            _batch.SampleList.OnCurrentChanged += SampleCurrentChanged;
            _batch.PeakList.OnCurrentChanged += PeakCurrentChanged;
            _batch.PeakList.OnSelectionChanged += PeakSelectionChanged;
            _batch.PeakList.OnListModified += PeakListChanged;
            _batch.PeakList.OnItemModified += PeakItemModified;
            // The plot gets an array snapshot. Changes to the chromatogram list reach it only
            // through SampleListChanged.
            plot.SetChromatograms(_batch.ChromatogramList.ToArray());
            // This event is on the child plot, not on the batch, so it is not removed with the
            // batch handlers.
            plot.DoubleClickChromatogram += DoubleClickChromatogram;
        }

        /// <summary>
        /// The batch lists hold these handlers, and through them this control, until they are
        /// removed here.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // When the handle goes away before Init has run, there is nothing to unsubscribe.
            if (_batch != null)
            {
                _batch.SampleList.OnListModified -= SampleListChanged;
                _batch.SampleList.OnItemModified -= SampleItemModified;
                _batch.SampleList.OnSelectionChanged -= SampleSelectionChanged;
                _batch.SampleList.OnCurrentChanged -= SampleCurrentChanged;
                _batch.PeakList.OnCurrentChanged -= PeakCurrentChanged;
                _batch.PeakList.OnSelectionChanged -= PeakSelectionChanged;
                _batch.PeakList.OnListModified -= PeakListChanged;
                _batch.PeakList.OnItemModified -= PeakItemModified;
            }
            // The base call comes last so the batch subscriptions are gone before the base
            // handling runs.
            base.OnHandleDestroyed(e);
        }

        public bool IsMouseInSelection()
        {
            // Goes through the Plot property to the same inner plot instance.
            return Plot.IsMouseInSelection();
        }

        /// <summary>
        /// While this form has focus, only a repaint is done. The full peak rebuild runs only when
        /// the change came with focus elsewhere. The same rule applies to the handlers below.
        /// </summary>
        private void PeakItemModified()
        {
            // The repaint comes before the focus check so it happens even when the rebuild is
            // skipped.
            plot.Invalidate();
            if (FindForm().ContainsFocus) return;
            plot.UpdatePeaks();
        }

        private void PeakListChanged()
        {
            // Same rule as PeakItemModified, applied to additions and removals in the peak list.
            plot.Invalidate();
            if (FindForm().ContainsFocus) return;
            plot.UpdatePeaks();
        }

        public void PeakSelectionChanged()
        {
            plot.Invalidate();
            if (FindForm().ContainsFocus) return;
            // SampleSelectionChanged repeats the focus check that has just passed, then scrolls to
            // the selected samples' panes.
            SampleSelectionChanged();
            plot.HighlightSelectedPeaks();
            // Passing an empty selection changes nothing, because All on an empty array is true
            // and ScrollToPeaks returns at once.
            ScrollToPeaks(_batch.PeakList.Selection.ToArray());
        }

        public void PeakCurrentChanged()
        {
            // Unlike the other handlers there is no repaint here, so with focus held a
            // current-peak change does nothing.
            if (FindForm().ContainsFocus) return;
            // With no current peak the array is a single null, which makes ScrollToPeaks return at
            // once.
            ScrollToPeaks(new []{_batch.PeakList.Current});
        }

        /// <summary>
        /// If every entry is null, nothing happens. Otherwise the view is centred on the mean
        /// correlated RT.
        /// </summary>
        public void ScrollToPeaks(Peak[] peaks)
        {
            if (peaks.All(p => p == null)) return;
            // The centre is the mean of each peak's correlate AvgRt. For correlates at 5.0 and 5.6
            // the view centres on 5.3.
            plot.ScrollRtInCenter(peaks.Average(p => p.Correlate.AvgRt));
            // A copy of the list, so removing the Y-zoomed panes below does not alter plot.Panes.
            var ungroupedChromatograms = plot.Panes.ToList();
            // This uses the whole batch selection, not the peaks argument. Each pane holding
            // selected peaks is Y-zoomed to its tallest one and is then left out of the range zoom
            // below.
            _batch.PeakList.Selection.GroupBy(p => p.Chromatogram).ForEach(g =>
                {
                    var ps = g.OrderByDescending(p => p.Height).ToArray();
                    // The tallest selected peak of each chromatogram sets that pane's Y zoom.
                    plot.ZoomOutPeakY(ps.First());
                    var ungrouped = plot.Panes.FirstOrDefault(pn => pn.Chromatogram == ps.First().Chromatogram);
                    // When no pane shows that chromatogram, ungrouped is null and Remove does
                    // nothing.
                    ungroupedChromatograms.Remove(ungrouped);
                });
            // A single range object is used for every type, and each type overwrites both Min and
            // Max before use.
            var range = new DataRange();
            foreach (ChromatogramType ct in Chromatogram.ChromatogramTypes)
            {
                var pks = peaks.Where(p => p.ChromatogramType == ct).ToList();
                // Types with no peaks in the argument leave their panes unzoomed.
                if (pks.Count < 1) continue;
                // Per chromatogram type, the window reaches half a PeakWindow beyond the extreme
                // peaks. With a PeakWindow of 0.4 and peaks at 5.0 and 5.6, the range is 4.8 to
                // 5.8.
                range.Min = pks.Min(p => p.Rt - AppSettings.Instance.Common.ZoomSettings.PeakWindow / 2);
                range.Max = pks.Max(p => p.Rt + AppSettings.Instance.Common.ZoomSettings.PeakWindow / 2);
                foreach (var pn in ungroupedChromatograms.Where(p => p.Chromatogram.ChromatogramType == ct))
                {
                    // The pane's deconvolution state is passed to the range zoom, taken as true
                    // when any of its peaks is deconvoluted.
                    var deconvoluted = pn.Chromatogram.Peaks.Any(p => p.Deconvoluted);
                    plot.ZoomOutZRangeY(pn, range, deconvoluted);
                    plot.AxisChange();
                }
            }
        }

        /// <summary>
        /// Subscribed in Init, but a change of the current sample causes no plot update here.
        /// </summary>
        public void SampleCurrentChanged()
        {
        }

        private void SampleSelectionChanged()
        {
            if (FindForm().ContainsFocus) return;
            // These are the displayed panes in display order, so their index is the scroll
            // position before the frozen ones are taken off.
            var scrolledPanes = plot.DisplayedPanes;
            // A pane counts as selected when its chromatogram's sample is in the sample selection.
            var selectedPanes = scrolledPanes.Where(p => _batch.SampleList.Selection.Contains(p.Chromatogram.Sample)).ToArray();
            // The last and then the first selected pane are visited, so the view ends on the first
            // selected pane. With a single selected pane it is visited once.
            var scrollToPanes = selectedPanes.TakeLast(1).Union(selectedPanes.Take(1)).Distinct().Where(p=>p!=null).ToArray();
            if(!scrollToPanes.Any())return;
            foreach(var pane in scrollToPanes)
            {
                // The count is redone for each pane visited, since the set of visible panes may
                // change after each scroll.
                var frozen = plot.VisiblePanes.Count(p => p.Chromatogram?.Sample.DisplayFrozen ?? false);
                // The index is the pane's position among displayed panes, less the frozen visible
                // panes, clamped to 0..Maximum. A pane at index 7 with 2 frozen gives 5, and a
                // pane not found counts as 0.
                int paneIndex = Math.Min(Math.Max(Math.Max(Array.IndexOf(scrolledPanes, pane), 0)-frozen,0),plot.VScrollBar.Maximum);
                // Setting Value from code does not raise the scroll bar's Scroll event, so the
                // plot is scrolled explicitly on the next line.
                plot.VScrollBar.Value = paneIndex;
                plot.ScrollToPane(paneIndex);
            }
            // Repaints once after both scroll steps.
            plot.Invalidate();
        }

        private void SampleItemModified()
        {
            // Reapplies the current scroll position so panes reflect the modified sample.
            plot.ScrollToPane(PanesScrollBar.Value);
            // Each pane redraws its overlay of the reference sample's signal.
            plot.Panes.ForEach(p=>p.OverlayReferenceSampleSignal());
        }

        /// <summary>
        /// The scroll position is kept across the rebuild. If the list has shrunk, the ScrollBar
        /// rejects a Value above Maximum, and that exception is ignored.
        /// </summary>
        private void SampleListChanged()
        {
            var current = PanesScrollBar.Value;
            // Rebuilding the plot from a fresh snapshot can reset its scroll position, which is
            // why it was saved above.
            plot.SetChromatograms(_batch.ChromatogramList.ToArray());
            try
            {
                // The assignment expression sets Value and passes that same value to ScrollToPane.
                Plot.ScrollToPane(PanesScrollBar.Value = current);
            }
            catch
            {
                // ignored
            }
        }

        public void ScrollToPane(int value)
        {
            // Unlike SampleSelectionChanged, this does not move the scroll bar.
            plot.ScrollToPane(value);
        }

        public void ScrollX(int direction)
        {
            // The direction value is interpreted by the plot's ScrollPane.
            plot.ScrollPane(direction);
        }

        public void SelectionForAllPanes()
        {
            // The user setting decides whether the selection box is shown for all panes, whereas
            // the menu item always passes true.
            plot.ShowSelection(AppSettings.Instance.User.ChromatogramSelectionBoxForAll);
        }

        public void StatusApproved()
        {
            // ReviewStatus and ReportCalculation are separate properties, so a review status set
            // here leaves the report choice alone. A repaint is enough; the peaks are not rebuilt.
            _batch.PeakList.Selection.ForEach(p => p.ReviewStatus = ReviewStatus.Approved);
            plot.Invalidate();
        }

        public void StatusFullyApproved()
        {
            _batch.PeakList.Selection.ForEach(p => p.ReviewStatus = ReviewStatus.FullyApproved);
            plot.Invalidate();
        }

        public void StatusNone()
        {
            _batch.PeakList.Selection.ForEach(p => p.ReviewStatus = ReviewStatus.None);
            plot.Invalidate();
        }

        public void StatusExclude()
        {
            // The three report commands set ReportCalculation only and leave the review status
            // untouched.
            _batch.PeakList.Selection.ForEach(p => p.ReportCalculation = ReportCalculation.Exclude);
            plot.Invalidate();
        }

        public void StatusReport()
        {
            _batch.PeakList.Selection.ForEach(p => p.ReportCalculation = ReportCalculation.Report);
            plot.Invalidate();
        }

        public void StatusHighlight()
        {
            _batch.PeakList.Selection.ForEach(p => p.ReportCalculation = ReportCalculation.Highlight);
            plot.Invalidate();
        }

        public void StatusUnknown()
        {
            _batch.PeakList.Selection.ForEach(p => p.ReviewStatus = ReviewStatus.Unknown);
            plot.Invalidate();
        }

        public void StatusTentative()
        {
            _batch.PeakList.Selection.ForEach(p => p.ReviewStatus = ReviewStatus.Tentative);
            plot.Invalidate();
        }

        public void UpdatePeakLabels()
        {
            plot.UpdatePeakLabels();
        }

        public void UpdatePeaks()
        {
            plot.UpdatePeaks();
        }

        public void UpdateVisiblePanes()
        {
            // Scrolling to pane 0 makes the plot recompute which panes are visible, starting from
            // the top.
            plot.ScrollToPane(0);
        }

        /// <summary>
        /// Each pane of the current sample passes its scale to every pane of the same chromatogram
        /// type.
        /// </summary>
        public void YScaleForAll()
        {
            plot.GetCurrentPane().GetScaleRect();
            // The panes of the current sample are the scale sources.
            Sample sample = _batch.SampleList.Current;
            plot.Panes.Where(p => p.Chromatogram.Sample == sample).ToArray().ForEach(pane =>
            {
                // The source pane is also in the target set and keeps its own scale. With
                // current-sample panes A of type X and B of type Y, every X pane takes A's scale
                // and every Y pane takes B's. If the current sample had two panes of one type, the
                // later one would win.
                plot.Panes.Where(p=>p.Chromatogram.ChromatogramType == pane.Chromatogram.ChromatogramType).ForEach(p => p.SetScaleRect(pane.GetScaleRect(), AxisSelection.Both));
            });
            plot.Invalidate();
        }

        /// <summary>
        /// Only designer components are disposed here. Batch handlers are removed in
        /// OnHandleDestroyed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Standard dispose pattern: managed components are released only on an explicit
            // Dispose, not during finalisation.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Public Methods

        #region Private Methods

        private void PanesScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            // Raised only by user scrolling. NewValue is the pane index to show at the top.
            plot.ScrollToPane(e.NewValue);
        }

        /// <summary>
        /// Builds the menu items and wires their Click handlers. The three Add-to-library items get
        /// no handler here; their submenus are filled on each opening. The two bold items with
        /// Enabled false act as section headings within the menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.PanesScrollBar = new System.Windows.Forms.VScrollBar();
            this.contextMenuPeaks = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiHideSelectedSamples = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiChromatogramAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHideNonSelectedSamples = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSameYScaleForAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSelectionForAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiYZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUseSelectedRange = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPeakDetectionTimeRange = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExcludePeakDetectionTimeRange = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiIgnoreZoomTimeRange = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSep9 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiReviewHit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAcceptHitInfoForAllInLine = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSetKnownCompound = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiSearchSpectra = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMergePeaks = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSep5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiDeleteSelectedPeaks = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDeleteSmallerThanSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDeleteAllSmallerThan20PctOfSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDeleteAllAfterSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDeleteAllNonSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiIntegratePlot = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDeconvolutePlot = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSep8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiManualCorrelate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBreakCorrelate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiResetCorrelate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiMatch = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSep7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiManualLineup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBreakLineup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiResetManualLineup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatusExclude = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatusReport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatusHighlight = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSep6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiStatusNone = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatusUnknown = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatusTentative = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatusApproved = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatusFullyApproved = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddApprovedToLibrary = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddUnknownToLibrary = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddTentativeToLibrary = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSetAsReferenceSample = new System.Windows.Forms.ToolStripMenuItem();
            this.plot = new SearchReview.ChromPlot();
            this.tsmiReportStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiReviewStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuPeaks.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanesScrollBar
            // 
            this.PanesScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.PanesScrollBar.Location = new System.Drawing.Point(805, 0);
            this.PanesScrollBar.Name = "PanesScrollBar";
            this.PanesScrollBar.Size = new System.Drawing.Size(17, 455);
            this.PanesScrollBar.TabIndex = 0;
            this.PanesScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.PanesScrollBar_Scroll);
            // 
            // contextMenuPeaks
            // 
            this.contextMenuPeaks.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiIntegratePlot,
            this.tsmiDeconvolutePlot,
            this.tsmiSearchSpectra,
            this.tsmiMatch,
            this.tsmiReviewHit,
            this.tsmiMergePeaks,
            this.tsmiSep1,
            this.tsmiManualCorrelate,
            this.tsmiBreakCorrelate,
            this.tsmiResetCorrelate,
            this.tsmiSep2,
            this.tsmiDeleteSelectedPeaks,
            this.tsmiDeleteAllNonSelected,
            this.tsmiDeleteSmallerThanSelected,
            this.tsmiDeleteAllSmallerThan20PctOfSelected,
            this.tsmiDeleteAllAfterSelected,
            this.tsmiSep3,
            this.tsmiReportStatus,
            this.tsmiStatusExclude,
            this.tsmiStatusReport,
            this.tsmiStatusHighlight,
            this.tsmiReviewStatus,
            this.tsmiStatusNone,
            this.tsmiStatusUnknown,
            this.tsmiStatusTentative,
            this.tsmiStatusApproved,
            this.tsmiStatusFullyApproved,
            this.tsmiAcceptHitInfoForAllInLine,
            this.tsmiSep5,
            this.tsmiManualLineup,
            this.tsmiBreakLineup,
            this.tsmiResetManualLineup,
            this.tsmiSep6,
            this.tsmiAddApprovedToLibrary,
            this.tsmiAddTentativeToLibrary,
            this.tsmiAddUnknownToLibrary,
            this.tsmiSep7,
            this.tsmiSetAsReferenceSample,
            this.tsmiHideNonSelectedSamples,
            this.tsmiHideSelectedSamples,
            this.tsmiChromatogramAll,
            this.tsmiSep8,
            this.tsmiSetKnownCompound,
            this.tsmiSep9,
            this.tsmiSameYScaleForAll,
            this.tsmiSelectionForAll,
            this.tsmiYZoom,
            this.tsmiUseSelectedRange});
            this.contextMenuPeaks.Name = "contextMenu";
            this.contextMenuPeaks.Size = new System.Drawing.Size(300, 954);
            this.contextMenuPeaks.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuPeaks_Opening);
            // 
            // tsmiHideSelectedSamples
            // 
            this.tsmiHideSelectedSamples.Name = "tsmiHideSelectedSamples";
            this.tsmiHideSelectedSamples.ShortcutKeyDisplayString = "Shift+Ctrl+H";
            this.tsmiHideSelectedSamples.Size = new System.Drawing.Size(299, 22);
            this.tsmiHideSelectedSamples.Text = "Hide selected samples";
            this.tsmiHideSelectedSamples.Click += new System.EventHandler(this.tsmiHideSelectedSamples_Click);
            // 
            // tsmiChromatogramAll
            // 
            this.tsmiChromatogramAll.Name = "tsmiChromatogramAll";
            this.tsmiChromatogramAll.ShortcutKeyDisplayString = "Shift+Ctrl+G";
            this.tsmiChromatogramAll.Size = new System.Drawing.Size(299, 22);
            this.tsmiChromatogramAll.Text = "Show all samples";
            this.tsmiChromatogramAll.Click += new System.EventHandler(this.tsmiChromatogramAll_Click);
            // 
            // tsmiHideNonSelectedSamples
            // 
            this.tsmiHideNonSelectedSamples.Name = "tsmiHideNonSelectedSamples";
            this.tsmiHideNonSelectedSamples.ShortcutKeyDisplayString = "Ctrl+G";
            this.tsmiHideNonSelectedSamples.Size = new System.Drawing.Size(299, 22);
            this.tsmiHideNonSelectedSamples.Text = "Hide not selected samples";
            this.tsmiHideNonSelectedSamples.Click += new System.EventHandler(this.tsmiHideNonSelectedSamples_Click);
            // 
            // tsmiSameYScaleForAll
            // 
            this.tsmiSameYScaleForAll.Name = "tsmiSameYScaleForAll";
            this.tsmiSameYScaleForAll.ShortcutKeyDisplayString = "Y";
            this.tsmiSameYScaleForAll.Size = new System.Drawing.Size(299, 22);
            this.tsmiSameYScaleForAll.Text = "Same Y scale for all";
            this.tsmiSameYScaleForAll.Click += new System.EventHandler(this.tsmiYScaleForAll_Click);
            // 
            // tsmiSelectionForAll
            // 
            this.tsmiSelectionForAll.Name = "tsmiSelectionForAll";
            this.tsmiSelectionForAll.Size = new System.Drawing.Size(299, 22);
            this.tsmiSelectionForAll.Text = "Selection for all";
            this.tsmiSelectionForAll.Click += new System.EventHandler(this.tsmiSelectionForAll_Click);
            // 
            // tsmiYZoom
            // 
            this.tsmiYZoom.Name = "tsmiYZoom";
            this.tsmiYZoom.ShortcutKeyDisplayString = "Z";
            this.tsmiYZoom.Size = new System.Drawing.Size(299, 22);
            this.tsmiYZoom.Text = "Zoom Y";
            this.tsmiYZoom.ToolTipText = "Zoom Y in display or selection";
            this.tsmiYZoom.Click += new System.EventHandler(this.tsmiYZoom_Click);
            // 
            // tsmiUseSelectedRange
            // 
            this.tsmiUseSelectedRange.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiPeakDetectionTimeRange,
            this.tsmiExcludePeakDetectionTimeRange,
            this.tsmiIgnoreZoomTimeRange});
            this.tsmiUseSelectedRange.Name = "tsmiUseSelectedRange";
            this.tsmiUseSelectedRange.Size = new System.Drawing.Size(299, 22);
            this.tsmiUseSelectedRange.Text = "Use selected time range";
            // 
            // tsmiPeakDetectionTimeRange
            // 
            this.tsmiPeakDetectionTimeRange.Name = "tsmiPeakDetectionTimeRange";
            this.tsmiPeakDetectionTimeRange.Size = new System.Drawing.Size(245, 22);
            this.tsmiPeakDetectionTimeRange.Text = "Peak detection";
            this.tsmiPeakDetectionTimeRange.Click += new System.EventHandler(this.tsmiPeakDetectionTimeRange_Click);
            // 
            // tsmiExcludePeakDetectionTimeRange
            // 
            this.tsmiExcludePeakDetectionTimeRange.Name = "tsmiExcludePeakDetectionTimeRange";
            this.tsmiExcludePeakDetectionTimeRange.Size = new System.Drawing.Size(245, 22);
            this.tsmiExcludePeakDetectionTimeRange.Text = "Exclude peak detection (solvent)";
            this.tsmiExcludePeakDetectionTimeRange.Click += new System.EventHandler(this.tsmiExcludePeakDetectionTimeRange_Click);
            // 
            // tsmiIgnoreZoomTimeRange
            // 
            this.tsmiIgnoreZoomTimeRange.Name = "tsmiIgnoreZoomTimeRange";
            this.tsmiIgnoreZoomTimeRange.Size = new System.Drawing.Size(245, 22);
            this.tsmiIgnoreZoomTimeRange.Text = "Ignore zoom (solvent)";
            this.tsmiIgnoreZoomTimeRange.Click += new System.EventHandler(this.tsmiIgnoreZoomTimeRange_Click);
            // 
            // tsmiSep9
            // 
            this.tsmiSep9.Name = "tsmiSep9";
            this.tsmiSep9.Size = new System.Drawing.Size(296, 6);
            // 
            // tsmiReviewHit
            // 
            this.tsmiReviewHit.Name = "tsmiReviewHit";
            this.tsmiReviewHit.Size = new System.Drawing.Size(299, 22);
            this.tsmiReviewHit.Text = "Review hit";
            this.tsmiReviewHit.Click += new System.EventHandler(this.tsmiReviewHit_Click);
            // 
            // tsmiAcceptHitInfoForAllInLine
            // 
            this.tsmiAcceptHitInfoForAllInLine.Name = "tsmiAcceptHitInfoForAllInLine";
            this.tsmiAcceptHitInfoForAllInLine.ShortcutKeyDisplayString = "Ctrl+Enter";
            this.tsmiAcceptHitInfoForAllInLine.Size = new System.Drawing.Size(299, 22);
            this.tsmiAcceptHitInfoForAllInLine.Text = "Accept hit info for in line peaks";
            this.tsmiAcceptHitInfoForAllInLine.Click += new System.EventHandler(this.tsmiAcceptHitInfoForInAllInLine_Click);
            // 
            // tsmiSetKnownCompound
            // 
            this.tsmiSetKnownCompound.Name = "tsmiSetKnownCompound";
            this.tsmiSetKnownCompound.Size = new System.Drawing.Size(299, 22);
            this.tsmiSetKnownCompound.Text = "Set well known compound ...";
            this.tsmiSetKnownCompound.Click += new System.EventHandler(this.tsmiSetKnownCompound_Click);
            // 
            // tsmiSep1
            // 
            this.tsmiSep1.Name = "tsmiSep1";
            this.tsmiSep1.Size = new System.Drawing.Size(296, 6);
            // 
            // tsmiSearchSpectra
            // 
            this.tsmiSearchSpectra.Name = "tsmiSearchSpectra";
            this.tsmiSearchSpectra.Size = new System.Drawing.Size(299, 22);
            this.tsmiSearchSpectra.Text = "Search spectra";
            this.tsmiSearchSpectra.Click += new System.EventHandler(this.tsmiSearchSpectra_Click);
            // 
            // tsmiMergePeaks
            // 
            this.tsmiMergePeaks.Name = "tsmiMergePeaks";
            this.tsmiMergePeaks.ShortcutKeyDisplayString = "Ctrl+M";
            this.tsmiMergePeaks.Size = new System.Drawing.Size(299, 22);
            this.tsmiMergePeaks.Text = "Merge peaks";
            this.tsmiMergePeaks.Click += new System.EventHandler(this.tsmiMergePeaks_Click);
            // 
            // tsmiSep5
            // 
            this.tsmiSep5.Name = "tsmiSep5";
            this.tsmiSep5.Size = new System.Drawing.Size(296, 6);
            // 
            // tsmiDeleteSelectedPeaks
            // 
            this.tsmiDeleteSelectedPeaks.Name = "tsmiDeleteSelectedPeaks";
            this.tsmiDeleteSelectedPeaks.ShortcutKeyDisplayString = "Ctrl+Del";
            this.tsmiDeleteSelectedPeaks.Size = new System.Drawing.Size(299, 22);
            this.tsmiDeleteSelectedPeaks.Text = "Delete selected peaks";
            this.tsmiDeleteSelectedPeaks.Click += new System.EventHandler(this.tsmiDeleteSelectedPeaks_Click);
            // 
            // tsmiDeleteSmallerThanSelected
            // 
            this.tsmiDeleteSmallerThanSelected.Name = "tsmiDeleteSmallerThanSelected";
            this.tsmiDeleteSmallerThanSelected.Size = new System.Drawing.Size(299, 22);
            this.tsmiDeleteSmallerThanSelected.Text = "Delete all smaller than selected";
            this.tsmiDeleteSmallerThanSelected.Click += new System.EventHandler(this.tsmiDeleteSmallerThanSelected_Click);
            // 
            // tsmiDeleteAllSmallerThan20PctOfSelected
            // 
            this.tsmiDeleteAllSmallerThan20PctOfSelected.Name = "tsmiDeleteAllSmallerThan20PctOfSelected";
            this.tsmiDeleteAllSmallerThan20PctOfSelected.Size = new System.Drawing.Size(299, 22);
            this.tsmiDeleteAllSmallerThan20PctOfSelected.Text = "Delete all smaller than 20% of selected";
            this.tsmiDeleteAllSmallerThan20PctOfSelected.Click += new System.EventHandler(this.tsmiDeleteAllSmallerThan20PctOfSelected_Click);
            // 
            // tsmiDeleteAllAfterSelected
            // 
            this.tsmiDeleteAllAfterSelected.Name = "tsmiDeleteAllAfterSelected";
            this.tsmiDeleteAllAfterSelected.Size = new System.Drawing.Size(299, 22);
            this.tsmiDeleteAllAfterSelected.Text = "Delete all after selected";
            this.tsmiDeleteAllAfterSelected.Click += new System.EventHandler(this.tsmiDeleteAllAfterSelected_Click);
            // 
            // tsmiDeleteAllNonSelected
            // 
            this.tsmiDeleteAllNonSelected.Name = "tsmiDeleteAllNonSelected";
            this.tsmiDeleteAllNonSelected.Size = new System.Drawing.Size(299, 22);
            this.tsmiDeleteAllNonSelected.Text = "Delete all non-selected";
            this.tsmiDeleteAllNonSelected.Click += new System.EventHandler(this.tsmiDeleteAllNonSelected_Click);
            // 
            // tsmiSep2
            // 
            this.tsmiSep2.Name = "tsmiSep2";
            this.tsmiSep2.Size = new System.Drawing.Size(296, 6);
            // 
            // tsmiIntegratePlot
            // 
            this.tsmiIntegratePlot.Name = "tsmiIntegratePlot";
            this.tsmiIntegratePlot.Size = new System.Drawing.Size(299, 22);
            this.tsmiIntegratePlot.Text = "Integrate";
            this.tsmiIntegratePlot.Click += new System.EventHandler(this.tsmiIntegratePlot_Click);
            // 
            // tsmiDeconvolutePlot
            // 
            this.tsmiDeconvolutePlot.Name = "tsmiDeconvolutePlot";
            this.tsmiDeconvolutePlot.Size = new System.Drawing.Size(299, 22);
            this.tsmiDeconvolutePlot.Text = "Deconvolute";
            this.tsmiDeconvolutePlot.Click += new System.EventHandler(this.tsmiDeconvolutePlot_Click);
            // 
            // tsmiSep8
            // 
            this.tsmiSep8.Name = "tsmiSep8";
            this.tsmiSep8.Size = new System.Drawing.Size(296, 6);
            // 
            // tsmiManualCorrelate
            // 
            this.tsmiManualCorrelate.Name = "tsmiManualCorrelate";
            this.tsmiManualCorrelate.ShortcutKeyDisplayString = "K";
            this.tsmiManualCorrelate.Size = new System.Drawing.Size(299, 22);
            this.tsmiManualCorrelate.Text = "Manual correlate";
            this.tsmiManualCorrelate.Click += new System.EventHandler(this.tsmiManualCorrelate_Click);
            // 
            // tsmiBreakCorrelate
            // 
            this.tsmiBreakCorrelate.Name = "tsmiBreakCorrelate";
            this.tsmiBreakCorrelate.ShortcutKeyDisplayString = "Shift+K";
            this.tsmiBreakCorrelate.Size = new System.Drawing.Size(299, 22);
            this.tsmiBreakCorrelate.Text = "Break correlation";
            this.tsmiBreakCorrelate.Click += new System.EventHandler(this.tsmiBreakCorrelate_Click);
            // 
            // tsmiResetCorrelate
            // 
            this.tsmiResetCorrelate.Name = "tsmiResetCorrelate";
            this.tsmiResetCorrelate.ShortcutKeyDisplayString = "Ctrl+K";
            this.tsmiResetCorrelate.Size = new System.Drawing.Size(299, 22);
            this.tsmiResetCorrelate.Text = "Reset manual correlation";
            this.tsmiResetCorrelate.Click += new System.EventHandler(this.tsmiResetCorrelate_Click);
            // 
            // tsmiSep3
            // 
            this.tsmiSep3.Name = "tsmiSep3";
            this.tsmiSep3.Size = new System.Drawing.Size(296, 6);
            // 
            // tsmiMatch
            // 
            this.tsmiMatch.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.tsmiMatch.Name = "tsmiMatch";
            this.tsmiMatch.Size = new System.Drawing.Size(299, 22);
            this.tsmiMatch.Text = "Match";
            this.tsmiMatch.Click += new System.EventHandler(this.tsmiMatch_Click);
            // 
            // tsmiSep7
            // 
            this.tsmiSep7.Name = "tsmiSep7";
            this.tsmiSep7.Size = new System.Drawing.Size(296, 6);
            // 
            // tsmiManualLineup
            // 
            this.tsmiManualLineup.Name = "tsmiManualLineup";
            this.tsmiManualLineup.ShortcutKeyDisplayString = "L";
            this.tsmiManualLineup.Size = new System.Drawing.Size(299, 22);
            this.tsmiManualLineup.Text = "Manual lineup";
            this.tsmiManualLineup.Click += new System.EventHandler(this.tsmiManualLineup_Click);
            // 
            // tsmiBreakLineup
            // 
            this.tsmiBreakLineup.Name = "tsmiBreakLineup";
            this.tsmiBreakLineup.ShortcutKeyDisplayString = "Shift+L";
            this.tsmiBreakLineup.Size = new System.Drawing.Size(299, 22);
            this.tsmiBreakLineup.Text = "Break lineup";
            this.tsmiBreakLineup.Click += new System.EventHandler(this.tsmiBreakLineup_Click);
            // 
            // tsmiResetManualLineup
            // 
            this.tsmiResetManualLineup.Name = "tsmiResetManualLineup";
            this.tsmiResetManualLineup.ShortcutKeyDisplayString = "Ctrl+L";
            this.tsmiResetManualLineup.Size = new System.Drawing.Size(299, 22);
            this.tsmiResetManualLineup.Text = "Reset lineup";
            this.tsmiResetManualLineup.Click += new System.EventHandler(this.tsmiResetManualLineup_Click);
            // 
            // tsmiStatusExclude
            // 
            this.tsmiStatusExclude.Name = "tsmiStatusExclude";
            this.tsmiStatusExclude.ShortcutKeyDisplayString = "Ctrl+1";
            this.tsmiStatusExclude.Size = new System.Drawing.Size(299, 22);
            this.tsmiStatusExclude.Text = "Exclude";
            this.tsmiStatusExclude.Click += new System.EventHandler(this.tsmiStatusExclude_Click);
            // 
            // tsmiStatusReport
            // 
            this.tsmiStatusReport.Name = "tsmiStatusReport";
            this.tsmiStatusReport.ShortcutKeyDisplayString = "Ctrl+2";
            this.tsmiStatusReport.Size = new System.Drawing.Size(299, 22);
            this.tsmiStatusReport.Text = "Report";
            this.tsmiStatusReport.Click += new System.EventHandler(this.tsmiStatusReport_Click);
            // 
            // tsmiStatusHighlight
            // 
            this.tsmiStatusHighlight.Name = "tsmiStatusHighlight";
            this.tsmiStatusHighlight.ShortcutKeyDisplayString = "Ctrl+3";
            this.tsmiStatusHighlight.Size = new System.Drawing.Size(299, 22);
            this.tsmiStatusHighlight.Text = "Highlight";
            this.tsmiStatusHighlight.Click += new System.EventHandler(this.tsmiStatusHighlight_Click);
            // 
            // tsmiSep6
            // 
            this.tsmiSep6.Name = "tsmiSep6";
            this.tsmiSep6.Size = new System.Drawing.Size(296, 6);
            // 
            // tsmiStatusNone
            // 
            this.tsmiStatusNone.Name = "tsmiStatusNone";
            this.tsmiStatusNone.ShortcutKeyDisplayString = "Ctrl+0";
            this.tsmiStatusNone.Size = new System.Drawing.Size(299, 22);
            this.tsmiStatusNone.Text = "None";
            this.tsmiStatusNone.Click += new System.EventHandler(this.tsmiStatusNone_Click);
            // 
            // tsmiStatusUnknown
            // 
            this.tsmiStatusUnknown.Name = "tsmiStatusUnknown";
            this.tsmiStatusUnknown.ShortcutKeyDisplayString = "Ctrl+4";
            this.tsmiStatusUnknown.Size = new System.Drawing.Size(299, 22);
            this.tsmiStatusUnknown.Text = "Unknown";
            this.tsmiStatusUnknown.Click += new System.EventHandler(this.tsmiStatusUnknown_Click);
            // 
            // tsmiStatusTentative
            // 
            this.tsmiStatusTentative.Name = "tsmiStatusTentative";
            this.tsmiStatusTentative.ShortcutKeyDisplayString = "Ctrl+5";
            this.tsmiStatusTentative.Size = new System.Drawing.Size(299, 22);
            this.tsmiStatusTentative.Text = "Tentative";
            this.tsmiStatusTentative.Click += new System.EventHandler(this.tsmiStatusTentative_Click);
            // 
            // tsmiStatusApproved
            // 
            this.tsmiStatusApproved.Name = "tsmiStatusApproved";
            this.tsmiStatusApproved.ShortcutKeyDisplayString = "Ctrl+6";
            this.tsmiStatusApproved.Size = new System.Drawing.Size(299, 22);
            this.tsmiStatusApproved.Text = "Approved";
            this.tsmiStatusApproved.Click += new System.EventHandler(this.tsmiStatusApproved_Click);
            // 
            // tsmiStatusFullyApproved
            // 
            this.tsmiStatusFullyApproved.Name = "tsmiStatusFullyApproved";
            this.tsmiStatusFullyApproved.ShortcutKeyDisplayString = "Ctrl+7";
            this.tsmiStatusFullyApproved.Size = new System.Drawing.Size(299, 22);
            this.tsmiStatusFullyApproved.Text = "Fully Approved";
            this.tsmiStatusFullyApproved.Click += new System.EventHandler(this.tsmiStatusFullyApproved_Click);
            // 
            // tsmiAddApprovedToLibrary
            // 
            this.tsmiAddApprovedToLibrary.Name = "tsmiAddApprovedToLibrary";
            this.tsmiAddApprovedToLibrary.Size = new System.Drawing.Size(299, 22);
            this.tsmiAddApprovedToLibrary.Text = "Add approved selected peaks to library";
            // 
            // tsmiAddUnknownToLibrary
            // 
            this.tsmiAddUnknownToLibrary.Name = "tsmiAddUnknownToLibrary";
            this.tsmiAddUnknownToLibrary.Size = new System.Drawing.Size(299, 22);
            this.tsmiAddUnknownToLibrary.Text = "Add unknown selected peaks to library";
            // 
            // tsmiAddTentativeToLibrary
            // 
            this.tsmiAddTentativeToLibrary.Name = "tsmiAddTentativeToLibrary";
            this.tsmiAddTentativeToLibrary.Size = new System.Drawing.Size(299, 22);
            this.tsmiAddTentativeToLibrary.Text = "Add tentative selected peaks to library";
            // 
            // tsmiSetAsReferenceSample
            // 
            this.tsmiSetAsReferenceSample.Name = "tsmiSetAsReferenceSample";
            this.tsmiSetAsReferenceSample.Size = new System.Drawing.Size(299, 22);
            this.tsmiSetAsReferenceSample.Text = "Set as reference sample";
            this.tsmiSetAsReferenceSample.Click += new System.EventHandler(this.tsmiSetAsReferenceSample_Click);
            // 
            // plot
            // 
            this.plot.ActiveTool = null;
            this.plot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plot.FirstVisiblePane = 0;
            this.plot.IsEnableHPan = false;
            this.plot.IsEnableHZoom = false;
            this.plot.IsEnableVPan = false;
            this.plot.IsEnableVZoom = false;
            this.plot.IsEnableWheelZoom = false;
            this.plot.IsShowContextMenu = false;
            this.plot.Location = new System.Drawing.Point(0, 0);
            this.plot.Name = "plot";
            this.plot.ScrollGrace = 0D;
            this.plot.ScrollMaxX = 0D;
            this.plot.ScrollMaxY = 0D;
            this.plot.ScrollMaxY2 = 0D;
            this.plot.ScrollMinX = 0D;
            this.plot.ScrollMinY = 0D;
            this.plot.ScrollMinY2 = 0D;
            this.plot.SelectionTool = null;
            this.plot.Size = new System.Drawing.Size(805, 455);
            this.plot.TabIndex = 1;
            this.plot.UseExtendedPrintDialog = true;
            this.plot.VisiblePaneCount = 1;
            this.plot.VScrollBar = this.PanesScrollBar;
            this.plot.ZoomTool = null;
            // 
            // tsmiReportStatus
            // 
            this.tsmiReportStatus.Enabled = false;
            this.tsmiReportStatus.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.tsmiReportStatus.Name = "tsmiReportStatus";
            this.tsmiReportStatus.Size = new System.Drawing.Size(299, 22);
            this.tsmiReportStatus.Text = "Report status";
            // 
            // tsmiReviewStatus
            // 
            this.tsmiReviewStatus.Enabled = false;
            this.tsmiReviewStatus.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.tsmiReviewStatus.Name = "tsmiReviewStatus";
            this.tsmiReviewStatus.Size = new System.Drawing.Size(299, 22);
            this.tsmiReviewStatus.Text = "Review status";
            // 
            // ChromControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.plot);
            this.Controls.Add(this.PanesScrollBar);
            this.Name = "ChromControl";
            this.Size = new System.Drawing.Size(822, 455);
            this.contextMenuPeaks.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void tsmiSearchSpectra_Click(object sender, EventArgs e)
        {
            // The selection is copied once, so the progress maximum, the lineup flags and the
            // reselection all use the same peaks.
            if (_batch.PeakList.Selection == null) return;
            var li = _batch.PeakList.Selection.ToList();
            // The dialog is created before the count check, so it is unused when the selection is
            // empty.
            FormProgress dlg = new FormProgress();
            if (li.Count < 1) return;
            // The bar starts at 1, so the maximum is one more than the peak count. The modal
            // ShowDialog holds the handler here while the async search runs.
            dlg.Maximum = li.Count + 1;
            dlg.Value = 1;
            dlg.Description = "Searching libraries";
            // The search starts before the dialog is shown and reports its progress to that
            // dialog.
            Analyzer.SearchPeaksAsync(dlg, li.ToArray());
            dlg.ShowDialog(this);
            // After the search, each searched peak is flagged for lineup.
            li.ForEach(p => p.SetRequireLineup());
            // The plot updates the batch with the searched peaks.
            plot.UpdateBatch(li);
            // The first searched peak becomes current. The count check above guarantees it exists.
            _batch.PeakList.Current = li.FirstOrDefault();
            // The same peaks are reselected, so the selection survives the update.
            _batch.PeakList.SetSelection(li);
        }

        private void tsmiMergePeaks_Click(object sender, EventArgs e)
        {
            MergeSelectedPeaks();
        }

        private void tsmiDeleteSelectedPeaks_Click(object sender, EventArgs e)
        {
            DeleteSelectedPeaks();
        }

        private void tsmiDeleteSmallerThanSelected_Click(object sender, EventArgs e)
        {
            // A fraction of 1 removes every peak with a smaller area than the smallest selected
            // one.
            using (new HourGlass())
                DeleteSmallerThanSelected(1);
        }

        /// <summary>
        /// The threshold is set per chromatogram type: the smallest selected area in the displayed
        /// panes times fraction. Only peaks strictly below it are removed. With selected areas of
        /// 1000 and 4000 and a fraction of 0.2, the limit is 200. Types with no selected peak are
        /// left alone. With fractions up to 1, selected peaks are never removed.
        /// </summary>
        private void DeleteSmallerThanSelected(double fraction)
        {
            if (_batch.PeakList.Selection == null) return;
            var panes = plot.DisplayedPanes.Select(p => p.Chromatogram).ToList();
            var np = new List<Peak>();
            // Grouping by type keeps a limit set on one type from removing peaks of another.
            foreach (var type in panes.Select(p => p.ChromatogramType).Distinct())
            {
                var chrms = panes.Where(c => c.ChromatogramType == type).ToList();
                var pks = chrms.SelectMany(c => c.Peaks).ToList();
                // Only selected peaks of this type inside the displayed panes count toward the
                // limit.
                var selectedPeaks = _batch.PeakList.Selection.Intersect(pks).ToList();
                var limit = selectedPeaks.OrderBy(p=>p.Area).FirstOrDefault();
                if (limit == null) continue;
                // Unselected peaks from every displayed pane of this type are tested, not just the
                // panes holding selected peaks.
                np.AddRange(pks.Where(p => p.Area < limit.Area * fraction));
            }
            // The follow-up runs in the same order as DeleteSelectedPeaks, even when no peak was
            // removed.
            np.ForEach(p => p.SetRequireLineup());
            _batch.PeakList.RemovePeaks(np.ToArray());
            panes.Select(c => c.Sample).Distinct().ForEach(s => s.CorrelatePeaks());
            Liner.Execute(this.FindForm(), _batch);
            _batch.RecalculateLineupColor();
            plot.Panes.ForEach(p => p.UpdatePeaks());
            // Here the plot is only repainted; axes are not recalculated as they are in
            // DeleteSelectedPeaks.
            plot.Invalidate();
        }

        private void tsmiDeleteAllSmallerThan20PctOfSelected_Click(object sender, EventArgs e)
        {
            // With a fraction of 0.2, selected areas of 1000 and 4000 give a limit of 200.
            using (new HourGlass())
                DeleteSmallerThanSelected(.2);
        }

        private void tsmiDeleteAllAfterSelected_Click(object sender, EventArgs e)
        {
            using (new HourGlass())
            {
                var panes = plot.DisplayedPanes.Select(p => p.Chromatogram).ToList();
                var np = new List<Peak>();
                var pks = panes.SelectMany(c => c.Peaks).ToList();
                // Only selected peaks inside the displayed panes set the cut-off.
                var selectedPeaks = _batch.PeakList.Selection.Intersect(pks).ToList();
                // The cut-off is the latest RT among the selected peaks. Later peaks of every
                // displayed pane are removed, whatever their chromatogram type.
                var limit = selectedPeaks.OrderByDescending(p => p.Rt).FirstOrDefault();
                // With no selected peak on screen, nothing is removed; the HourGlass is still
                // disposed as the using block exits.
                if (limit == null) return;
                // The comparison is strict. With selected peaks at 12.0 and 15.5 the limit is
                // 15.5, so a peak at 15.5 stays and one at 15.6 is removed.
                np.AddRange(pks.Where(p => p.Rt > limit.Rt));
                np.ForEach(p => p.SetRequireLineup());
                _batch.PeakList.RemovePeaks(np.ToArray());
                panes.Select(c => c.Sample).Distinct().ForEach(s => s.CorrelatePeaks());
                Liner.Execute(this.FindForm(), _batch);
                _batch.RecalculateLineupColor();
                plot.Panes.ForEach(p => p.UpdatePeaks());
                plot.Invalidate();
            }
        }

        private void tsmiIntegratePlot_Click(object sender, EventArgs e)
        {
            var panes = plot.DisplayedPanes;
            // The current pane picks both which panes are integrated and the time range used.
            var current = plot.GetCurrentPane();
            // If the current pane has a selection, every pane with a selection is integrated.
            // Otherwise only the current pane is. The time range always comes from the current
            // pane, and an empty range means the full run.
            if (current.HasSelection) panes = panes.Where(p => p.HasSelection).ToArray();
            else panes = new[] {current};
            var r = current.SelectedRange();
            
            // An empty selection range falls back to the full run.
            if (r.IsEmpty) r = DataRange.Full;
            using (new HourGlass())
            {
                var ps = new List<Peak>();
                foreach (var pane in panes)
                {
                    var c = pane.Chromatogram;
                    // A pane without a chromatogram ends the whole command before spectra are
                    // extracted or searched.
                    if (c == null) return;
                    // Each pane gets an Analyzer bound to its own sample.
                    var an = new Analyzer(c.Sample);
                    // The new peaks between r.Min and r.Max are gathered for the spectra and
                    // search steps below.
                    var p = an.Integrate(c, r.Min, r.Max);
                    ps.AddRange(p);
                    // Re-correlation runs per pane, so a sample shown in several panes is
                    // correlated more than once.
                    c.Sample.CorrelatePeaks();
                }
                // Spectra are extracted before the library search. Each step waits on its own
                // modal progress dialog.
                var ds = new FormProgress {Maximum = ps.Count + 1, Value = 1, Description = "Extracting spectra"};
                // This runs in the background while the modal dialog below waits for it.
                Analyzer.ExtractSpectraAsync(ds, ps.ToArray());
                ds.ShowDialog(FindForm());
                var dlg = new FormProgress {Maximum = ps.Count + 1, Value = 1, Description = "Searching libraries"};
                Analyzer.SearchPeaksAsync(dlg, ps.ToArray());
                dlg.ShowDialog(FindForm());
                // Only the new peaks are passed to the batch update, and they then become the
                // selection.
                plot.UpdateBatch(ps.ToList());
                panes.ForEach(p => p.UpdatePeaks());
                plot.AxisChange();
                _batch.PeakList.SetSelection(ps);
                // Highlighting follows the selection set just above.
                plot.HighlightSelectedPeaks();
            }
        }

        private void tsmiDeconvolutePlot_Click(object sender, EventArgs e)
        {
            var panes = plot.DisplayedPanes;
            var current = plot.GetCurrentPane();
            // Panes are chosen as in Integrate: every pane with a selection if the current one has
            // one, otherwise only the current pane.
            if (current.HasSelection) panes = panes.Where(p => p.HasSelection).ToArray();
            else panes = new[] { current };
            using (new HourGlass())
            {
                // Filled by the async deconvolution, so a concurrent collection is used. Its order
                // is not defined, so the resulting selection has no set order.
                var ps = new ConcurrentBag<Peak>();
                // Distinct samples, so a sample shown in several panes is deconvoluted once.
                var ss = panes.Select(p => p.Chromatogram?.Sample).Where(s => s != null).Distinct().ToArray();
                // The time range comes from the current pane, as in Integrate.
                var r = current.SelectedRange();
                if (r.IsEmpty) r = DataRange.Full;
                // This progress bar counts samples, whereas the search bar below counts the peaks
                // found.
                var dlg = new FormProgress() { Maximum = ss.Length + 1, Value = 1, Description = "Deconvolution" };
                // The new peaks are added to ps during the run, and are only read after the dialog
                // closes.
                Analyzer.DeconvoluteSamplesAsync(dlg, ss, r, ps);
                dlg.ShowDialog(FindForm());
                foreach (var pane in panes)
                {
                    var c = pane.Chromatogram;
                    // A pane without a chromatogram stops the command here, after deconvolution
                    // but before the library search.
                    if (c == null) return;
                    // Each displayed sample is re-correlated after deconvolution, before its peaks
                    // are searched.
                    c.Sample.CorrelatePeaks();
                }
                var dlg2 = new FormProgress() { Maximum = ps.Count + 1, Value = 1, Description = "Searching libraries" };
                Analyzer.SearchPeaksAsync(dlg2, ps.ToArray());
                dlg2.ShowDialog(FindForm());
                plot.UpdateBatch(ps.ToList());
                panes.ForEach(p => p.UpdatePeaks());
                plot.AxisChange();
                // The deconvoluted peaks become the selection, to be highlighted next.
                _batch.PeakList.SetSelection(ps);
                plot.HighlightSelectedPeaks();
            }
        }

        private void tsmiYScaleForAll_Click(object sender, EventArgs e)
        {
            YScaleForAll();
        }

        private void tsmiSelectionForAll_Click(object sender, EventArgs e)
        {
            // Always shows the selection for all panes, whatever the user setting read in
            // SelectionForAllPanes.
            plot.ShowSelection(true);
        }

        private void tsmiManualLineup_Click(object sender, EventArgs e)
        {
            // The lineup service works on the batch with the form as owner. The plot is then
            // rebuilt and repainted.
            LineupService.ManualLineup(FindForm(), _batch);
            plot.UpdatePeaks();
            plot.Invalidate();
        }

        private void tsmiBreakLineup_Click(object sender, EventArgs e)
        {
            // Same refresh pattern as Manual lineup.
            LineupService.BreakLineup(FindForm(), _batch);
            plot.UpdatePeaks();
            plot.Invalidate();
        }

        private void tsmiResetManualLineup_Click(object sender, EventArgs e)
        {
            // Same refresh pattern as Manual lineup.
            LineupService.ResetManualLineup(FindForm(), _batch);
            plot.UpdatePeaks();
            plot.Invalidate();
        }

        private void tsmiMatch_Click(object sender, EventArgs e)
        {
            // Same as double clicking a chromatogram.
            BatchMatch();
        }

        private void tsmiReviewHit_Click(object sender, EventArgs e)
        {
            // Nothing happens when no handler is attached.
            ReviewHit?.Invoke(this, new EventArgs());
        }

        private void tsmiYZoom_Click(object sender, EventArgs e)
        {
            // Same steps as ZoomOutY.
            plot.ZoomOutY();
            plot.AxisChange();
            plot.Invalidate();
        }

        private void tsmiStatusExclude_Click(object sender, EventArgs e)
        {
            StatusExclude();
        }

        private void tsmiStatusReport_Click(object sender, EventArgs e)
        {
            StatusReport();
        }

        private void tsmiStatusHighlight_Click(object sender, EventArgs e)
        {
            StatusHighlight();
        }

        private void tsmiStatusUnknown_Click(object sender, EventArgs e)
        {
            StatusUnknown();
        }

        private void tsmiStatusTentative_Click(object sender, EventArgs e)
        {
            StatusTentative();
        }

        private void tsmiStatusApproved_Click(object sender, EventArgs e)
        {
            StatusApproved();
        }

        private void tsmiStatusFullyApproved_Click(object sender, EventArgs e)
        {
            StatusFullyApproved();
        }

        private void tsmiStatusNone_Click(object sender, EventArgs e)
        {
            StatusNone();
        }

        private void tsmiBreakCorrelate_Click(object sender, EventArgs e)
        {
            // The correlate service acts on the batch; the plot is then rebuilt and repainted, as
            // for the lineup commands.
            CorrelateService.BreakCorrelation(FindForm(), _batch);
            plot.UpdatePeaks();
            plot.Invalidate();
        }

        private void tsmiManualCorrelate_Click(object sender, EventArgs e)
        {
            // Same refresh pattern as Break correlation.
            CorrelateService.ManualCorrelate(FindForm(), _batch);
            plot.UpdatePeaks();
            plot.Invalidate();
        }

        private void tsmiResetCorrelate_Click(object sender, EventArgs e)
        {
            // Same refresh pattern as Break correlation.
            CorrelateService.ResetManualCorrelation(FindForm(), _batch);
            plot.UpdatePeaks();
            plot.Invalidate();
        }

        private void tsmiAcceptHitInfoForInAllInLine_Click(object sender, EventArgs e)
        {
            AcceptHitInfoForAllInLine();
        }

        private void tsmiHideSelectedSamples_Click(object sender, EventArgs e)
        {
            // The plot decides which samples count as selected and hides their panes.
            plot.HideSelectedSamples();
        }

        private void tsmiHideNonSelectedSamples_Click(object sender, EventArgs e)
        {
            // The inverse of hiding the selected samples.
            plot.HideNoneSelectedSamples();
        }

        private void tsmiChromatogramAll_Click(object sender, EventArgs e)
        {
            // Undoes either hide command.
            plot.ShowAllSamples();
        }

        private void tsmiAppendApprovedToSelectedLibrary_Click(object sender, EventArgs e)
        {
            // Only peaks with a spectrum and a status ordered at or above Approved are written. If
            // none qualify, an error is logged and the library is left untouched.
            var l = _batch.PeakList.Selection.Where(p => p.HasSpectrum && p.ReviewStatus >= ReviewStatus.Approved).ToArray();
            // The sender must be one of the items built in contextMenuPeaks_Opening, since the
            // target library comes from its Tag.
            if (!(sender is ToolStripMenuItem tsmi)) return;
            if (!(tsmi.Tag is LibraryDefinition ld)) return;
            if (l.Length == 0)
            {
                Logging.Error("No valid spectra found in the selected peaks",
                                "tsmiAppendApprovedToSelectedLibrary_Click");
                return;
            }
            // The library file named by the Tag's definition receives the qualifying peaks.
            AppendLibrary.Append(ld.FileName, l);
        }

        private void tsmiAppendTentativeToSelectedLibrary_Click(object sender, EventArgs e)
        {
            // Statuses ordered at or above Tentative qualify here.
            var l = _batch.PeakList.Selection.Where(p => p.HasSpectrum && p.ReviewStatus >= ReviewStatus.Tentative).ToArray();
            if (!(sender is ToolStripMenuItem tsmi)) return;
            // Same Tag lookup as the approved handler.
            if (!(tsmi.Tag is LibraryDefinition ld)) return;

            if (l.Length == 0)
            {
                Logging.Error("No valid spectra found in the selected peaks",
                                "tsmiAppendTentativeToSelectedLibrary_Click");
                return;
            }
            // Same library target as the approved handler.
            AppendLibrary.Append(ld.FileName, l);
        }

        private void tsmiAppendUnknownToSelectedLibrary_Click(object sender, EventArgs e)
        {
            // Only peaks whose status is exactly Unknown qualify.
            var l = _batch.PeakList.Selection.Where(p => p.HasSpectrum && p.ReviewStatus == ReviewStatus.Unknown).ToArray();
            if (!(sender is ToolStripMenuItem tsmi)) return;
            // Same Tag lookup as the approved handler.
            if (!(tsmi.Tag is LibraryDefinition ld)) return;
            if (l.Length == 0)
            {
                Logging.Error("No valid spectra found in the selected peaks",
                                "tsmiAppendUnknownToSelectedLibrary_Click");
                return;
            }
            // Same library target as the approved handler.
            AppendLibrary.Append(ld.FileName, l);
        }

        private void tsmiSetKnownCompound_Click(object sender, EventArgs e)
        {
        }

        private void tsmiDeleteAllNonSelected_Click(object sender, EventArgs e)
        {
            using (new HourGlass())
            {
                // Only panes with a selection box are touched. Every peak in them that is not in
                // the batch selection is removed.
                var panes = plot.DisplayedPanes.Where(p=>p.HasSelection).Select(p => p.Chromatogram).ToList();
                var np = new List<Peak>();
                var pks = panes.SelectMany(c => c.Peaks).ToList();
                var selectedPeaks = _batch.PeakList.Selection.Intersect(pks).ToList();
                // The remaining peaks are all those in the chosen panes that are not in the batch
                // selection.
                np.AddRange(pks.Except(selectedPeaks));
                np.ForEach(p => p.SetRequireLineup());
                // Same follow-up order as the other delete commands.
                _batch.PeakList.RemovePeaks(np.ToArray());
                panes.Select(c => c.Sample).Distinct().ForEach(s => s.CorrelatePeaks());
                Liner.Execute(FindForm(), _batch);
                _batch.RecalculateLineupColor();
                plot.Panes.ForEach(p => p.UpdatePeaks());
                plot.Invalidate();
            }
        }

        private void tsmiIgnoreZoomTimeRange_Click(object sender, EventArgs e)
        {
            // One pane per chromatogram type is used, the first with a selection. The bounds are
            // rounded to two decimals and floored at 0, so -0.037 becomes 0 and 3.456 becomes
            // 3.46. The values go into the shared zoom settings for that type.
            plot.DisplayedPanes.Where(p => p.HasSelection).DistinctBy(p => p.Chromatogram.ChromatogramType).ToList().
                ForEach(p =>
                {
                    // The zoom range object for the type is changed in place.
                    var zr = AppSettings.Instance.Common.ZoomSettings.GetZoomRange(p.Chromatogram.ChromatogramType);
                    zr.SolventBegin = Math.Max(Math.Round(p.SelectionTool.DataRect.Left, 2), 0);
                    zr.SolventEnd = Math.Max(Math.Round(p.SelectionTool.DataRect.Right, 2), 0);
                });
        }

        private void tsmiExcludePeakDetectionTimeRange_Click(object sender, EventArgs e)
        {
            plot.DisplayedPanes.Where(p => p.HasSelection).DistinctBy(p => p.Chromatogram.ChromatogramType).ToList().
                ForEach(p =>
                {
                    // Writes to the default method's peak filter, so every chromatogram of that
                    // type is affected, not just this pane.
                    var pf = AppSettings.Instance.DefaultMethod.GetPeakFilter(p.Chromatogram.ChromatogramType);
                    // Rounded and floored at 0 in the same way as the zoom range bounds.
                    pf.ExcludeBeginTime = Math.Max(Math.Round(p.SelectionTool.DataRect.Left, 2), 0);
                    pf.ExcludeEndTime = Math.Max(Math.Round(p.SelectionTool.DataRect.Right, 2), 0);
                });
        }

        /// <summary>
        /// Sets the detection window of the default method's peak filter for each type that has a
        /// selection, using the same rounding as the exclusion range.
        /// </summary>
        private void tsmiPeakDetectionTimeRange_Click(object sender, EventArgs e)
        {
            plot.DisplayedPanes.Where(p => p.HasSelection).DistinctBy(p => p.Chromatogram.ChromatogramType).ToList().
                ForEach(p =>
                {
                    var pf = AppSettings.Instance.DefaultMethod.GetPeakFilter(p.Chromatogram.ChromatogramType);
                    // Rounded to two decimals and floored at 0, as in the other time-range
                    // commands.
                    pf.BeginTime = Math.Max(Math.Round(p.SelectionTool.DataRect.Left, 2), 0);
                    pf.EndTime = Math.Max(Math.Round(p.SelectionTool.DataRect.Right, 2), 0);
                });
        }
        private void tsmiSetAsReferenceSample_Click(object sender, EventArgs e)
        {
            // The current sample becomes the reference, and may be null. No pane is redrawn here.
            _batch.ReferenceSample = _batch.SampleList.Current;
        }

        public void ReloadFidSignals()
        {
            // Reassigning the same chromatogram runs the pane's Chromatogram setter again for each
            // FID pane.
            plot.Panes.Where(p => p.Chromatogram.ChromatogramType == ChromatogramType.Fid).ForEach(p => p.Chromatogram = p.Chromatogram);
        }

        #endregion Private Methods
    }
}

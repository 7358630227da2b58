/*
 * Draws a vertical stack of chromatogram panes inside one ZedGraph master pane and turns raw mouse
 * input into axis pans and zooms, box zooms, peak and sample selection, and peak re-integration.
 * Each mouse handler stores its event as a UserActionEvent snapshot, and the later handlers
 * compare these snapshots (their times, panes and sections) to tell hovering from dragging and
 * clicks from drags. The X range is shared: a change on one pane is copied to the other panes, and
 * a one-millisecond timer copies the dragged pane's X range to every pane in Panes after each drag
 * step. Only a window of Panes sits in MasterPane at a time; ScrollToPane picks it from
 * DisplayedPanes, with frozen samples pinned first, and the scroll bar and the mouse wheel drive
 * it. Peak edits (manual integration, splitting, spectrum replacement) end in UpdateBatch, which
 * rebuilds lineups and selects the changed peaks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Lanraren.Utils;
using MoreLinq;
using SearchReview.ChromTools;
using ZedGraph;

namespace SearchReview
{
    public class ChromPlot : ZedGraphControl
    {
        /// <summary>
        /// Assigned only through the VScrollBar property, which also hooks its Scroll event; the
        /// paging members return early or fall back to 0 while it is null.
        /// </summary>
        private VScrollBar _vScrollBar;
        /// <summary>
        /// Number of panes ScrollToPane puts into MasterPane at once; it is separate from the user
        /// setting VisiblePaneCount, which the scroll bar clamps use.
        /// </summary>
        private int _visiblePaneCount = 1;
        /// <summary>
        /// Bounding box of every chromatogram in Panes, filled by CalculateDataMinMax; axis pans,
        /// full zoom-outs and ApplyScaleLimits keep views inside it.
        /// </summary>
        public DataRect DataMinMax;
        /// <summary>
        /// Smallest width and height a view may shrink to (0.1 in X and 10 in Y from the
        /// constructor), used by axis zooms and ApplyScaleLimits.
        /// </summary>
        public DataSize DataDisplayResolutionLimit;
        /// <summary>
        /// Raised on a left double-click in the chart that ProcessAxisAction did not take as an
        /// axis gesture.
        /// </summary>
        public EventHandler DoubleClickChromatogram;
        /// <summary>
        /// Raised on every assignment of ActiveTool, including each hover move that reassigns it.
        /// </summary>
        public EventHandler ActiveToolChanged;
        /// <summary>
        /// Each handler replaces only its own snapshot; a press whose Time is later than the last
        /// release means a button is still held, which ProcessAxisAction and DrawAxisHighlight both
        /// test.
        /// </summary>
        private UserActionEvent
            _mouseMoveUserEvent,
            _mouseDownUserEvent,
            _mouseUpUserEvent,
            _doubleClickUserEvent;
        /// <summary>
        /// Holds back the right-click context menu until a double-click has had its chance;
        /// OnMouseClick starts it, and OnMouseDoubleClick or its own tick stops it.
        /// </summary>
        private readonly Timer _doubleClickTimer;
        /// <summary>
        /// Shown by ShowContextMenu on a right click over the chart that did not turn into a drag;
        /// may be left null.
        /// </summary>
        public ContextMenuStrip SelectionContextMenuStrip;
        /// <summary>
        /// Rounded axis rectangle highlighted last, so HighlightActiveAxis repaints only when the
        /// hovered section changes.
        /// </summary>
        private Rectangle _prevHighlightedRect;
        /// <summary>
        /// One-shot timer restarted on every axis pan or zoom step; its tick copies the dragged
        /// pane's X range to all of Panes, not just the panes laid out.
        /// </summary>
        private Timer _setXScaleTimer;

        public ChromPlot()
        {
            // Until SetChromatograms runs, MasterPane holds one placeholder pane built without a
            // chromatogram; the paint and count helpers check for that null chromatogram.
            Panes = new List<ChromPane>();
            MasterPane.PaneList.Clear();
            MasterPane.Add(new ChromPane(_batch));
            MasterPane.InnerPaneGap = 0;
            DataDisplayResolutionLimit = new DataSize(0.1, 10);
            // ZedGraph's own context menu, pan and zoom are turned off because the mouse overrides
            // below implement them; the wheel scrolls panes instead.
            IsShowContextMenu = false;
            IsEnableHPan = false;
            IsEnableVPan = false;
            IsEnableWheelZoom = false;
            IsEnableZoom = false;
            // The extra 10 ms puts the tick after the system double-click window, so a second
            // click reaches OnMouseDoubleClick and stops the timer before the menu opens.
            _doubleClickTimer = new Timer
            {
                Interval = SystemInformation.DoubleClickTime + 10
            };
            _doubleClickTimer.Tick += DoubleClickTimerOnTick;

            // With a 1 ms interval the tick arrives on the UI thread right after the current mouse
            // message; restarting it on each drag step folds many steps into one copy.
            _setXScaleTimer = new Timer
            {
                Interval = 1
            };
            _setXScaleTimer.Tick += SetXScaleTimerOnTick;
        }
        
        /// <summary>
        /// Restores the full data X range on every pane, then lets each pane zoom its own Y axis
        /// out; AxisChange then rebuilds the layout for the new scales.
        /// </summary>
        internal void ZoomOut()
        {
            Panes.ForEach(p => p.SetScaleRect(DataMinMax, AxisSelection.X));
            Panes.ForEach(p => p.ZoomOutY());
            AxisChange();
            Invalidate();
        }

        /// <summary>
        /// The pane under the last press, or the pane under the pointer when the press has no pane.
        /// </summary>
        public ChromPane GetCurrentPane()
        {
            return _mouseDownUserEvent.Pane ?? _mouseMoveUserEvent.Pane;
        }

        /// <summary>
        /// Returns true when the action was an axis gesture and has been handled, so the caller
        /// skips chart handling; the gesture kind comes from the section where the button went
        /// down.
        /// </summary>
        private bool ProcessAxisAction(UserAction userAction)
        {
            switch (userAction)
            {
                // Any press that began off the chart, with a pane, ends by copying the pressed
                // pane's final X range to every pane in Panes, making an axis pan or zoom final
                // everywhere.
                case UserAction.MouseUp:
                    if (_mouseDownUserEvent.Section == PlotSection.Chart)
                    {
                        return false;
                    }

                    if (_mouseDownUserEvent.Pane == null)
                    {
                        return false;
                    }

                    Panes.ForEach(p => p.SetScaleRect(_mouseDownUserEvent.Pane.GetScaleRect(), AxisSelection.X));
                    return true;

                // Hover highlighting is refreshed on every move before the gesture checks below.
                case UserAction.MouseMove:
                    HighlightActiveAxis(_mouseMoveUserEvent.Pane, _mouseMoveUserEvent.Section);
                    // Presses that began on the chart go back to OnMouseMove for the zoom box,
                    // tools and selection.
                    if (_mouseDownUserEvent.Section == PlotSection.Chart)
                    {
                        if (_mouseMoveUserEvent.MouseEventArgs.Button != MouseButtons.None &&
                        (_mouseDownUserEvent.Section == PlotSection.XAxis || _mouseDownUserEvent.Section == PlotSection.YAxis))
                        {
                            return true;
                        }

                        return false;
                    }

                    // A press no later than the last release means no button is held, so the move
                    // is only a hover.
                    if (_mouseDownUserEvent.Time <= _mouseUpUserEvent.Time)
                    {
                        return false;
                    }

                    // The live Control.MouseButtons state picks the gesture: a left drag pans and
                    // a right drag zooms; any other button state is still reported as handled so
                    // chart code does not run.
                    switch (_mouseDownUserEvent.Section)
                    {
                        case PlotSection.XAxis:
                            if (Control.MouseButtons == MouseButtons.Left)
                            {
                                AxisPanX();
                            }
                            else if (Control.MouseButtons == MouseButtons.Right)
                            {
                                AxisZoomX();
                            }

                            return true;

                        case PlotSection.YAxis:
                            if (Control.MouseButtons == MouseButtons.Left)
                            {
                                AxisPanY();
                            }
                            else if (Control.MouseButtons == MouseButtons.Right)
                            {
                                AxisZoomY();
                            }

                            return true;
                    }

                    return false;

                // A press only refreshes the highlight and is never consumed, so OnMouseDown still
                // updates the sample selection.
                case UserAction.MouseDown:
                    HighlightActiveAxis(_mouseMoveUserEvent.Pane, _mouseMoveUserEvent.Section);
                    return false;

                // Double-clicks on an axis restore its full range: the X axis on every pane, the Y
                // axis on one pane, or both at the origin. With a modifier held the X or Y
                // double-click does nothing but is still consumed.
                case UserAction.MouseDoubleClick:
                    switch (_doubleClickUserEvent.Section)
                    {
                        case PlotSection.XAxis:
                            if (_doubleClickUserEvent.MouseEventArgs.Button == MouseButtons.Left || _doubleClickUserEvent.MouseEventArgs.Button == MouseButtons.Right)
                            {
                                if (Control.ModifierKeys == Keys.None)
                                {
                                    ZoomOutX();
                                }
                            }

                            return true;

                        case PlotSection.YAxis:
                            if (_doubleClickUserEvent.MouseEventArgs.Button == MouseButtons.Left || _doubleClickUserEvent.MouseEventArgs.Button == MouseButtons.Right)
                            {
                                if (Control.ModifierKeys == Keys.None)
                                {
                                    // The pane comes from the release snapshot, which is the pane
                                    // where the preceding click ended.
                                    _mouseUpUserEvent.Pane.ZoomOutY();
                                }
                            }

                            return true;

                        case PlotSection.Origin:
                            ZoomOut();
                            return true;

                        // Chart and title double-clicks refresh the highlight and fall through to
                        // OnMouseDoubleClick.
                        default:
                            HighlightActiveAxis(_mouseMoveUserEvent.Pane, _mouseMoveUserEvent.Section);
                            return false;
                    }
                default:
                    return false;
            }
        }

        /// <summary>
        /// Pans relative to the view saved at the press instead of adding up per-move steps, so
        /// each move recomputes the whole offset. Example: chart 500 px wide, view 10 units wide,
        /// pointer 50 px left of the press: 50 / 500 × 10 = 1 unit, scaled to 1.5, so the view
        /// moves 1.5 units toward higher X.
        /// </summary>
        private void AxisPanX()
        {
            var pane = _mouseDownUserEvent.Pane;
            var mousePointDiff = new Point(
                _mouseDownUserEvent.MouseEventArgs.X - _mouseMoveUserEvent.MouseEventArgs.X,
                _mouseDownUserEvent.MouseEventArgs.Y - _mouseMoveUserEvent.MouseEventArgs.Y);
            var dataPointDiff = new PointF(0, 0);
            // Chart.Rect is a RectangleF, so the division is done in floating point.
            dataPointDiff.X =
                (float) ((_mouseDownUserEvent.MouseEventArgs.Location.X - _mouseMoveUserEvent.MouseEventArgs.Location.X) /
                pane.Chart.Rect.Width * _mouseDownUserEvent.ScaleRect.Width);
            // Moves of one pixel or less are ignored.
            if (Math.Abs(mousePointDiff.X) > 1)
            {
                var newScaleRect = _mouseDownUserEvent.ScaleRect;
                // The offset is scaled by 1.5 before it is clamped to DataMinMax.
                dataPointDiff.X *= 1.5f;
                // Example: view 2 to 12 with DataMinMax.Left at 0 and an offset of -3: the offset
                // becomes -2, leaving the left edge exactly at 0; the right edge is clamped the
                // same way.
                if (dataPointDiff.X < 0 && newScaleRect.Left + dataPointDiff.X < DataMinMax.Left)
                {
                    dataPointDiff.X = (float)(DataMinMax.Left - newScaleRect.Left);
                }

                if (dataPointDiff.X > 0 && newScaleRect.Right + dataPointDiff.X > DataMinMax.Right)
                {
                    dataPointDiff.X = (float)(DataMinMax.Right - newScaleRect.Right);
                }
                newScaleRect.Offset(dataPointDiff.X, dataPointDiff.Y);
                // Sequential: under Mono, panes laid out and repainted from pool threads crash the
                // native drawing code.
                VisiblePanes.ForEach(p => p.SetScaleRect(newScaleRect, AxisSelection.X));
                Invalidate();

                // Restarting the timer makes its tick copy this X range to every pane once this
                // drag step has been handled.
                _setXScaleTimer.Stop();
                _setXScaleTimer.Start();
            }
        }

        /// <summary>
        /// Only the pressed pane's Y range moves, and it is not clamped to DataMinMax.
        /// </summary>
        private void AxisPanY()
        {
            var pane = _mouseDownUserEvent.Pane;
            var mousePointDiff = new Point(
                _mouseDownUserEvent.MouseEventArgs.X - _mouseMoveUserEvent.MouseEventArgs.X,
                _mouseDownUserEvent.MouseEventArgs.Y - _mouseMoveUserEvent.MouseEventArgs.Y);
            var dataPointDiff = new PointF(0, 0);
            // Example: pointer 30 px below the press, chart 300 px high, view 1000 high: (down -
            // move) = -30, giving -100 data units.
            dataPointDiff.Y = (float)((_mouseDownUserEvent.MouseEventArgs.Location.Y - _mouseMoveUserEvent.MouseEventArgs.Location.Y) /
                                      pane.Chart.Rect.Height * _mouseDownUserEvent.ScaleRect.Height);
            if (Math.Abs(mousePointDiff.Y) > 1)
            {
                var normalizedScaleRect = _mouseDownUserEvent.ScaleRect;
                // Screen Y grows downward, so the offset is negated: in the example the view moves
                // up by 100 and the curve follows the pointer down.
                normalizedScaleRect.Offset(dataPointDiff.X, -dataPointDiff.Y);
                pane.SetScaleRect(normalizedScaleRect, AxisSelection.Y);
                Invalidate();
            }
        }

        /// <summary>
        /// Zooms the X range around the data point under the press, measuring the drag from the
        /// press rather than per move.
        /// </summary>
        private void AxisZoomX()
        {
            var pane = _mouseDownUserEvent.Pane;
            var dataRatio = new DataVector(1, 1);
            if (_mouseMoveUserEvent.MouseEventArgs.Location.X == _mouseDownUserEvent.MouseEventArgs.Location.X)
            {
                return;
            }

            // The drag is doubled against the axis width. Example: axis 400 px wide, drag 100 px
            // right gives 1 - 100 / 400 × 2 = 0.5; 100 px left gives 1.5.
            dataRatio.X = 1.0 - (_mouseMoveUserEvent.MouseEventArgs.Location.X -
                                 _mouseDownUserEvent.MouseEventArgs.Location.X) / (double)pane.GetSectionRect(PlotSection.XAxis).Width * 2;
            // A drag of half the axis width or more to the right would give zero or less, so the
            // ratio is held at 0.
            if (dataRatio.X < 0)
            {
                dataRatio.X = 0;
            }

            // Ratios within 1e-6 of 1 leave the view unchanged.
            if (Math.Abs(dataRatio.X - 1) > 1e-6)
            {
                var newScaleRect = _mouseDownUserEvent.ScaleRect;
                // The anchor is the pressed X with Y set to the pane's current Y minimum; the Y
                // ratio stays 1.
                var tempDataPoint = _mouseDownUserEvent.DataPoint;
                tempDataPoint.Y = pane.YAxis.Scale.Min;
                newScaleRect.Multiply(tempDataPoint, dataRatio, DataDisplayResolutionLimit);

                // Sequential: under Mono, panes laid out and repainted from pool threads crash the
                // native drawing code.
                VisiblePanes.ForEach(p => p.SetScaleRect(newScaleRect, AxisSelection.X));
                Invalidate();

                _setXScaleTimer.Stop();
                _setXScaleTimer.Start();
            }
        }

        /// <summary>
        /// Stops itself first so each restart gives a single tick; the dragged pane is the one from
        /// the press, since only axis pans and zooms start this timer.
        /// </summary>
        private void SetXScaleTimerOnTick(object sender, EventArgs e)
        {
            _setXScaleTimer.Stop();
            Panes.ForEach(p => p.SetScaleRect(_mouseDownUserEvent.Pane.GetScaleRect(), AxisSelection.X));
            Invalidate();
        }

        /// <summary>
        /// Zooms the pressed pane's Y range, anchored at the current Y minimum, and leaves the
        /// other panes alone.
        /// </summary>
        private void AxisZoomY()
        {
            var pane = _mouseDownUserEvent.Pane;
            var dataRatio = new DataVector(1, 1);
            if (_mouseMoveUserEvent.MouseEventArgs.Location.Y == _mouseDownUserEvent.MouseEventArgs.Location.Y)
            {
                return;
            }

            // Unlike X the drag is not doubled or clamped. Example: dragging up a quarter of a 400
            // px axis (100 px) gives 1 - 100 / 400 = 0.75.
            dataRatio.Y = 1.0 - (_mouseDownUserEvent.MouseEventArgs.Location.Y -
                                 _mouseMoveUserEvent.MouseEventArgs.Location.Y) / (double)pane.GetSectionRect(PlotSection.YAxis).Height;
            if (Math.Abs(dataRatio.Y - 1) > 1e-6)
            {
                var newScaleRect = _mouseDownUserEvent.ScaleRect;
                var tempDataPoint = _mouseDownUserEvent.DataPoint;
                tempDataPoint.Y = pane.YAxis.Scale.Min;
                newScaleRect.Multiply(tempDataPoint, dataRatio, DataDisplayResolutionLimit);
                // The step is dropped when the new Top passes the chromatogram's Top plus half its
                // height, or the new Bottom passes its Bottom minus half its height.
                if (newScaleRect.Top > pane.Chromatogram.ChromatogramPoints.MinMax.Top + pane.Chromatogram.ChromatogramPoints.MinMax.Height / 2)
                {
                    return;
                }

                if (newScaleRect.Bottom < pane.Chromatogram.ChromatogramPoints.MinMax.Bottom - pane.Chromatogram.ChromatogramPoints.MinMax.Height / 2)
                {
                    return;
                }

                pane.SetScaleRect(newScaleRect, AxisSelection.Y);
                Invalidate();
            }
        }

        /// <summary>
        /// Each wheel event moves the pane window by exactly one pane whatever the delta size;
        /// wheeling up lowers the first visible pane.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Upper bound example: 10 panes give a Maximum of 9, and with 3 panes visible the
            // first visible pane may be at most 7.
            FirstVisiblePane = Math.Max(VScrollBar.Minimum, Math.Min(VScrollBar.Maximum - AppSettings.Instance.User.VisiblePaneCount + 1, VScrollBar.Value - Math.Sign(e.Delta)));
            base.OnMouseWheel(e);
        }

        /// <summary>
        /// Selects the peak under a plain click, or toggles it with Ctrl, and makes the clicked
        /// sample current.
        /// </summary>
        private void SelectPeak()
        {
            var pane = _mouseDownUserEvent.Pane;
            var chromatogram = pane?.Chromatogram;
            if (chromatogram == null)
            {
                return;
            }

            // Clicks are in display X, while peaks are stored in TIC RT, so the X value is
            // converted first. Where peaks overlap, the one whose apex is nearest wins. peak is
            // null for a click beside the peaks; it is kept out of the selection, where the
            // commands on the selected peaks would fail on it.
            var rt = chromatogram.GetFidEquivalentTicRt(_mouseDownUserEvent.DataPoint.X);
            var peak = chromatogram.Peaks
                .Where(p => p.Contains(rt))
                .OrderBy(p => Math.Abs(p.Rt - rt))
                .FirstOrDefault();
            // The clicked sample becomes current before the peak, and the peak becomes current
            // even when it is null.
            _batch.SampleList.Current = pane.Chromatogram.Sample;

            _batch.PeakList.Current = peak;
            var peakList = _batch.PeakList.Selection.ToList();

            // With Ctrl held a null peak is added and then filtered out, so the selection is
            // unchanged; without Ctrl a click beside the peaks clears the selection.
            if (Control.ModifierKeys.HasFlag(Keys.Control))
            {
                if (peakList.Contains(peak))
                {
                    peakList.Remove(peak);
                }
                else
                {
                    peakList.Add(peak);
                }
            }
            else
            {
                peakList.Clear();
                peakList.Add(peak);
            }
            _batch.PeakList.SetSelection(peakList.Where(p => p != null));
            HighlightSelectedPeaks();

            Invalidate();
        }

        /// <summary>
        /// Repaints only the old and new highlight areas when the hovered section changes;
        /// DrawAxisHighlight paints the highlight itself during OnPaint.
        /// </summary>
        private void HighlightActiveAxis(ChromPane pane, PlotSection section)
        {
            if (pane == null)
            {
                return;
            }

            // Rounded so the rectangle compares by whole pixels.
            var axisRect = Rectangle.Round(pane.GetSectionRect(section));
            var prevRect = _prevHighlightedRect;
            if (axisRect == _prevHighlightedRect)
            {
                return;
            }

            // Rectangle is a struct, so the inflate pads only the local copy by one pixel to cover
            // rounding at the old edges.
            prevRect.Inflate(1, 1);
            Invalidate(prevRect);
            Invalidate(axisRect);

            _prevHighlightedRect = axisRect;
        }

        /// <summary>
        /// Re-extracts spectra for the selected peaks under the peak or background spectrum tool,
        /// searches the libraries, accepts each peak's best hit, then rebuilds lineups through
        /// UpdateBatch.
        /// </summary>
        private void ReplaceSpectrumCurrentPeak()
        {
            SpectrumSearch.ReloadLibrariesIfNeeded();
            if (_batch.PeakList.Selection.Count == 0)
            {
                return;
            }

            // Only TIC panes whose active tool is shown qualify, or, for the background tool,
            // panes whose selection box is shown.
            var peaks = _batch.PeakList.Selection;
            var peakCurrent = _batch.PeakList.Current;
            var acceptedPeaks = new List<Peak>();
            foreach (var pane in DisplayedPanes)
            {
                if (pane.Chromatogram == null)
                {
                    continue;
                }

                if (pane.Chromatogram.ChromatogramType != ChromatogramType.Tic)
                {
                    continue;
                }

                if (!pane.ActiveTool.IsVisible && (!(pane.ActiveTool is BackgroundSpectrumObj) || !pane.SelectionTool.IsVisible))
                {
                    continue;
                }

                // For the peak spectrum tool only selected peaks containing the tool's first X are
                // processed; the background tool takes every selected peak of the chromatogram.
                var mousePointDataPointX = pane.ActiveTool.DataRect.X1;
                var chromatogram = pane.Chromatogram;
                var currentPeakPane = chromatogram.Peaks.Intersect(peaks).ToArray();
                if (pane.ActiveTool is PeakSpectrumObj)
                {
                    currentPeakPane = currentPeakPane.Where(p => p.Contains(mousePointDataPointX)).ToArray();
                }

                if (currentPeakPane.Length == 0)
                {
                    continue;
                }

                acceptedPeaks.AddRange(currentPeakPane);
                foreach (var peak in currentPeakPane)
                {
                    // A new Analyzer is built per peak from the chromatogram's sample, and the
                    // extraction range is the tool's X range.
                    var analyzer = new Analyzer(chromatogram.Sample);
                    switch (pane.ActiveTool)
                    {
                        case PeakSpectrumObj peakSpectrumObj:
                            analyzer.ExtractPeakSpectrum(peak, peakSpectrumObj.DataRect.XRange);
                            break;
                        case BackgroundSpectrumObj backgroundSpectrumObj:
                            analyzer.ExtractBackgroundSpectrum(peak, backgroundSpectrumObj.DataRect.XRange);
                            break;
                    }

                    // Hits are searched and the best one accepted for each peak processed, one
                    // peak at a time.
                    Analyzer.FindHits(peak);
                    peak.AcceptHit(peak.FindBestHit());
                }

                pane.UpdatePeakLabels();
            }

            Analyzer.ReduceDuplicateLibEntries(_batch);
            // The previous current peak is restored and reported as changed, and the selection
            // becomes every processed peak; UpdateBatch then makes the first processed peak
            // current when there is one.
            _batch.PeakList.Current = peakCurrent;
            _batch.PeakList.SetCurrentChanged();
            _batch.PeakList.SetSelection(acceptedPeaks);
            UpdateBatch(acceptedPeaks);
            AxisChange();
            Invalidate();
        }

        /// <summary>
        /// Does nothing for an empty list. Otherwise it dissolves lineups flagged as needing a
        /// lineup, rebuilds them from their peaks, refreshes peak links and correlation for the
        /// affected chromatograms and samples, flags the given peaks, runs Liner.Execute and
        /// selects the peaks.
        /// </summary>
        public void UpdateBatch(List<Peak> peaks)
        {
            if (peaks.Count == 0)
            {
                return;
            }

            // The peaks are read out before RemoveAll drops their lineups; Distinct gives a peak
            // from two flagged lineups only one new lineup.
            var oldPeaks = _batch.LineupList
                .Where(l => l.RequireLineup)
                .SelectMany(l => l.Peaks)
                .Distinct()
                .ToArray();
            _batch.LineupList.RemoveAll(l => l.RequireLineup);
            oldPeaks.ForEach(p =>
            {
                _batch.NewLineup(p);
            });
            // Each chromatogram and each sample is processed once, even when it owns several of
            // the peaks.
            var chromatograms = peaks.Select(p => p.Chromatogram).Distinct().ToList();
            chromatograms.ForEach(c => c.RereferencePreviousAndNext());
            chromatograms.Select(c => c.Sample).Distinct().ToList().ForEach(s => s.CorrelatePeaks());

            // Flagging happens after the old lineups were rebuilt, so these peaks are not part of
            // that rebuild.
            peaks.ForEach(p => p.SetRequireLineup());

            // Runs with the batch after the flags are set; every pane then reloads its peaks, the
            // first peak becomes current and all the given peaks are selected.
            Liner.Execute(FindForm(), _batch);
            Panes.ForEach(p => p.UpdatePeaks());
            _batch.PeakList.Current = peaks.FirstOrDefault();
            _batch.PeakList.SetSelection(peaks);
        }

        /// <summary>
        /// Covers every pane in Panes, laid out or not.
        /// </summary>
        public void RemoveHighlightFromAllPeaks()
        {
            Panes.ForEach(p => p.RemoveGraphObjects(PeakGraphObjectType.Highlight));
        }

        /// <summary>
        /// Called from the double-click timer tick, so it runs only when no double-click followed
        /// the right click.
        /// </summary>
        private void ShowContextMenu()
        {
            // A press that turned into a drag opens no menu.
            if (IsMouseDownMoved())
            {
                return;
            }

            // The menu opens at the current pointer position and only over the chart area.
            var point = PointToClient(Control.MousePosition);
            if (_mouseMoveUserEvent.Section == PlotSection.Chart)
            {
                SelectionContextMenuStrip?.Show(this, point);
            }
        }

        /// <summary>
        /// Tells whether the pointer has moved beyond the system double-click box since the last
        /// press.
        /// </summary>
        private bool IsMouseDownMoved()
        {
            var userActionMouseDown = _mouseDownUserEvent;
            var userActionMouseMove = _mouseMoveUserEvent;

            // No press recorded yet.
            if (userActionMouseDown.MouseEventArgs == null)
            {
                return false;
            }

            // A last move older than the press means the pointer has not moved since.
            if (userActionMouseMove.Time < userActionMouseDown.Time)
            {
                return false;
            }

            var diffX = Math.Abs(userActionMouseDown.MouseEventArgs.Location.X - userActionMouseMove.MouseEventArgs.Location.X);
            var diffY = Math.Abs(userActionMouseDown.MouseEventArgs.Location.Y - userActionMouseMove.MouseEventArgs.Location.Y);

            // Each axis is checked on its own. Example: with a 4 by 4 box, 3 px across and 5 px
            // down counts as moved through Y.
            if (diffY > SystemInformation.DoubleClickSize.Height)
            {
                return true;
            }

            return diffX > SystemInformation.DoubleClickSize.Width;
        }

        /// <summary>
        /// Clears the subtitle on every other pane and sets it on the given pane; a null pane
        /// clears them all.
        /// </summary>
        private void SetSubTitle(ChromPane pane, string text, Color color)
        {
            Panes
                .Where(p => p != pane)
                .ForEach(p => p.SetSubTitle(null, color));
            pane?.SetSubTitle(text, color);
        }

        /// <summary>
        /// One-shot: the tick means the double-click window passed without a second click.
        /// </summary>
        private void DoubleClickTimerOnTick(object sender, EventArgs e)
        {
            _doubleClickTimer.Stop();
            ShowContextMenu();
        }

        /// <summary>
        /// AxisChange recomputes the pane layout for the new size.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            AxisChange();
        }

        /// <summary>
        /// Splits a peak at the manual integration marker on each displayed pane showing that tool,
        /// then extracts spectra and searches libraries for the new peaks.
        /// </summary>
        private void SplitPeak()
        {
            using (new HourGlass())
            {
                var peaks = new List<Peak>();
                foreach (var pane in DisplayedPanes)
                {
                    if (!pane.ManualIntegrationTool.IsVisible)
                    {
                        continue;
                    }

                    var chromatogram = pane.Chromatogram;
                    // The marker's X is converted to the TIC retention time before splitting;
                    // panes where nothing is split add no peaks.
                    var splitRt = chromatogram.GetFidEquivalentTicRt(pane.ManualIntegrationTool.DataRect.X1);
                    var newPeaks = chromatogram.SplitPeak(splitRt);
                    if (newPeaks != null)
                    {
                        peaks.AddRange(newPeaks);
                    }
                }

                if (peaks.Count < 1)
                {
                    return;
                }

                // Both progress forms count from 1 to the peak count plus 1; ShowDialog blocks
                // here until each form closes.
                var progressForm1 = new FormProgress
                {
                    Maximum = peaks.Count + 1,
                    Value = 1,
                    Description = @"Extracting spectra"
                };

                Analyzer.ExtractSpectraAsync(progressForm1, peaks.ToArray());
                progressForm1.ShowDialog(FindForm());

                var progressForm2 = new FormProgress
                {
                    Maximum = peaks.Count + 1,
                    Value = 1,
                    Description = @"Searching libraries"
                };

                // The new peaks' existing hits are deleted before the library search.
                peaks.ForEach(p => p.Hits.ForEach(h => h.Delete()));

                Analyzer.SearchPeaksAsync(progressForm2, peaks.ToArray());
                progressForm2.ShowDialog(FindForm());

                // The peaks are flagged after the search and before UpdateBatch, which flags them
                // again.
                peaks.ForEach(p =>
                {
                    p.SetRequireLineup();
                });

                UpdateBatch(peaks);
                AxisChange();
                Invalidate();
            }
        }

        /// <summary>
        /// Panes of displayed samples with an enabled chromatogram type, ordered by sample display
        /// order; reading it can change user settings.
        /// </summary>
        public ChromPane[] DisplayedPanes
        {
            get
            {
                var chromatogramTypes = new List<ChromatogramType>();
                // If both FID and TIC display are off, the getter switches both back on in the
                // user settings.
                if (!AppSettings.Instance.User.ChromatogramDisplayFid && !AppSettings.Instance.User.ChromatogramDisplayTic)
                {
                    AppSettings.Instance.User.ChromatogramDisplayFid = true;
                    AppSettings.Instance.User.ChromatogramDisplayTic = true;
                }

                if (AppSettings.Instance.User.ChromatogramDisplayFid)
                {
                    chromatogramTypes.Add(ChromatogramType.Fid);
                }

                if (AppSettings.Instance.User.ChromatogramDisplayTic)
                {
                    chromatogramTypes.Add(ChromatogramType.Tic);
                }

                // OrderBy is stable, so panes of one sample keep their order in Panes.
                var enabledAndDisplayedPanes = Panes
                    .Where(p => p.Chromatogram.Sample.Display)
                    .Where(p => chromatogramTypes.Contains(p.Chromatogram.ChromatogramType))
                    .OrderBy(p => p.Chromatogram.Sample.DisplayOrder)
                    .ToArray();

                // When the type filter leaves nothing, for example TIC only shown for a batch
                // holding only FID chromatograms, both types are allowed; the duplicate list
                // entries do not change Contains.
                if (enabledAndDisplayedPanes.Length == 0)
                {
                    chromatogramTypes.Add(ChromatogramType.Fid);
                    chromatogramTypes.Add(ChromatogramType.Tic);
                    enabledAndDisplayedPanes = Panes
                        .Where(p => p.Chromatogram.Sample.Display)
                        .Where(p => chromatogramTypes.Contains(p.Chromatogram.ChromatogramType))
                        .OrderBy(p => p.Chromatogram.Sample.DisplayOrder)
                        .ToArray();
                }

                return enabledAndDisplayedPanes;
            }
        }

        /// <summary>
        /// The panes currently laid out in MasterPane, copied into a new array on each read.
        /// </summary>
        public ChromPane[] VisiblePanes => MasterPane.PaneList.Cast<ChromPane>().ToArray();

        /// <summary>
        /// Integrates a peak between the two ends of the manual baseline on each displayed pane
        /// showing the tool, then extracts spectra and searches libraries for the new peaks.
        /// </summary>
        private void ManualIntegrate()
        {
            using (new HourGlass())
            {
                var peaks = new List<Peak>();
                foreach (var pane in DisplayedPanes)
                {
                    if (!pane.ManualIntegrationTool.IsVisible)
                    {
                        continue;
                    }

                    // Both baseline ends are converted to TIC retention times, while their Y
                    // values pass unchanged.
                    var insideDataRect = pane.ManualIntegrationTool.BaseLineDataRect.NormalizedX();
                    var chromatogram = pane.Chromatogram;
                    var peak = chromatogram.ManualIntegrate(
                        chromatogram.GetFidEquivalentTicRt(insideDataRect.X1), insideDataRect.Y1,
                        chromatogram.GetFidEquivalentTicRt(insideDataRect.X2), insideDataRect.Y2);
                    peaks.Add(peak);
                    pane.UpdatePeaks();
                }

                if (peaks.Count < 1)
                {
                    return;
                }

                // Unlike SplitPeak, these peaks are flagged before extraction and their hits are
                // not deleted before the search.
                peaks.ForEach(p => p.SetRequireLineup());

                var progressForm1 = new FormProgress
                {
                    Maximum = peaks.Count + 1,
                    Value = 1,
                    Description = @"Extracting spectra"
                };

                Analyzer.ExtractSpectraAsync(progressForm1, peaks.ToArray());
                progressForm1.ShowDialog(FindForm());

                var progressForm2 = new FormProgress
                {
                    Maximum = peaks.Count + 1,
                    Value = 1,
                    Description = @"Searching libraries"
                };

                Analyzer.SearchPeaksAsync(progressForm2, peaks.ToArray());
                progressForm2.ShowDialog(FindForm());

                UpdateBatch(peaks);
                AxisChange();
                Invalidate();
            }
        }

        /// <summary>
        /// Returns null when the point is in no pane or the pane found is not a ChromPane.
        /// </summary>
        public ChromPane FindPane(PointF pt)
        {
            return MasterPane.FindPane(pt) as ChromPane;
        }

        /// <summary>
        /// Assigning raises ActiveToolChanged even when the value is unchanged or null.
        /// </summary>
        public IChromTool ActiveTool
        {
            get => _activeTool;
            set
            {
                _activeTool = value;
                ActiveToolChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The setter hides the zoom box on every pane first, so at most the new box stays shown;
        /// null hides them all.
        /// </summary>
        public IChromTool ZoomTool
        {
            get => _zoomTool;
            set
            {
                Panes.ForEach(p => p.ZoomTool.IsVisible = false);
                _zoomTool = value;
                if (_zoomTool != null)
                {
                    _zoomTool.IsVisible = true;
                }

                Invalidate();
            }
        }

        /// <summary>
        /// The selection box of the pane being dragged; ShowSelection copies its rectangle to the
        /// other panes.
        /// </summary>
        public IChromTool SelectionTool { get; set; }

        /// <summary>
        /// Mirrors the dragged selection box to every pane and selects the peaks inside.
        /// </summary>
        public void ShowSelection(bool selectOnAllPanes)
        {
            // With no tool, or a plain click (no move since the press) when boxes are not shared,
            // every box is hidden and the selection is left as it is.
            if (SelectionTool == null || (!IsMouseDownMoved() && !selectOnAllPanes))
            {
                Panes.ForEach(p => p.SelectionTool.IsVisible = false);
                return;
            }

            SelectionTool.IsVisible = true;
            Panes.ForEach(p =>
            {
                // With Shift the ZedGraph frame is X and Y in axis scale, so the box limits Y too;
                // otherwise Y is a chart fraction and the box spans X only.
                if (Control.ModifierKeys.HasFlag(Keys.Shift))
                {
                    p.SelectionTool.Location.CoordinateFrame = CoordType.AxisXYScale;
                }
                else
                {
                    p.SelectionTool.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
                }

                p.SelectionTool.DataRect = SelectionTool.DataRect;
                // The box is shown on all panes, or only on its own pane when not shared.
                p.SelectionTool.IsVisible = (selectOnAllPanes || p == SelectionTool.Pane);
            });
            SelectPeaksInSelection();
        }

        /// <summary>
        /// Collects peaks inside every shown selection box, then adds them to the selection with
        /// Ctrl or replaces the selection without it.
        /// </summary>
        private void SelectPeaksInSelection()
        {
            var peaks = new List<Peak>();
            foreach (var pane in Panes)
            {
                if (!pane.SelectionTool.IsVisible)
                {
                    continue;
                }

                // A peak counts when its retention time lies in the box's X range.
                peaks.AddRange(pane.Chromatogram.Peaks.Where(p => pane.SelectionTool.DataRect.XRange.Contains(p.Rt)));
                // The box bottom is taken as its top Y minus its height.
                var topY = pane.SelectionTool.Location.Y;
                var bottomY = topY - pane.SelectionTool.Location.Height;
                // Peaks from Shift boxes are also filtered in Y: those crossing exactly one of the
                // box's Y edges are dropped. Example: box 100 to 500 keeps a peak spanning 200 to
                // 400 or 50 to 600, and drops 300 to 700.
                if (pane.SelectionTool.Location.CoordinateFrame != CoordType.AxisXYScale) continue;

                peaks.RemoveAll(p => (p.ChromatogramPoints.MinMax.Top > topY || p.ChromatogramPoints.MinMax.Bottom < bottomY)
                                     && !(p.ChromatogramPoints.MinMax.Top > topY && p.ChromatogramPoints.MinMax.Bottom < bottomY));
            }

            if (Control.ModifierKeys.HasFlag(Keys.Control))
            {
                _batch.PeakList.AddToSelection(peaks);
            }
            else
            {
                _batch.PeakList.SetSelection(peaks);
            }
            HighlightSelectedPeaks();
            Invalidate();
        }

        /// <summary>
        /// Empty and without a base call, so ZedGraph's key-up handling does not run and the KeyUp
        /// event is not raised.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
        }

        /// <summary>
        /// Recomputes ZedGraph scales, then lets every laid-out ChromPane update its own layout
        /// with a Graphics from this control.
        /// </summary>
        public override void AxisChange()
        {
            if (MasterPane == null)
            {
                return;
            }

            base.AxisChange();
            // The Graphics is disposed once every pane has been updated.
            using (var g = CreateGraphics())
            {
                MasterPane.PaneList.Cast<ChromPane>().ForEach(p => p.AxisChanged(g));
            }

            // Passing true repaints child controls as well.
            Invalidate(true);
        }

        /// <summary>
        /// User scrolling lays out the pane window starting at the new value.
        /// </summary>
        private void VScrollBarOnScroll(object sender, ScrollEventArgs e)
        {
            ScrollToPane(e.NewValue);
        }

        /// <summary>
        /// Changing the count resizes the scroll bar and keeps the first visible pane where
        /// possible.
        /// </summary>
        public int VisiblePaneCount
        {
            get => _visiblePaneCount;
            set
            {
                // The first visible pane is read before the count changes.
                var firstVisible = FirstVisiblePane;
                _visiblePaneCount = value;
                if (_vScrollBar == null)
                {
                    return;
                }

                _vScrollBar.Maximum = 0;

                _vScrollBar.Maximum = Math.Max(0, Panes.Count - 1);
                // Example: 10 panes, count set to 4 while the first visible pane is 8: the first
                // pane becomes min(8, 10 - 4) = 6.
                _vScrollBar.LargeChange = Math.Min(AppSettings.Instance.User.VisiblePaneCount, Panes.Count);
                // Maximum is first set to 0, likely so that the larger value set next is accepted
                // without a range conflict with Value. The view keeps its start unless that would
                // leave it short of panes.
                FirstVisiblePane = Math.Min(firstVisible, Panes.Count - _visiblePaneCount);
            }
        }

        /// <summary>
        /// Index of the first non-frozen pane shown, held in the scroll bar's Value; 0 without a
        /// scroll bar.
        /// </summary>
        public int FirstVisiblePane
        {
            get => VScrollBar?.Value ?? 0;
            set
            {
                if (_vScrollBar == null)
                {
                    return;
                }

                // Setting Value in code does not raise Scroll, so the layout is redone here after
                // clamping into 0 to Maximum.
                VScrollBar.Value = Math.Max(0, Math.Min(VScrollBar.Maximum, value));
                ScrollToPane(VScrollBar.Value);
            }
        }

        public List<ChromPane> Panes { get; }

        /// <summary>
        /// Each assignment hooks the bar's Scroll event to ScrollToPane.
        /// </summary>
        public VScrollBar VScrollBar
        {
            get => _vScrollBar;

            set
            {
                _vScrollBar = value;
                _vScrollBar.Scroll += VScrollBarOnScroll;
            }
        }

        /// <summary>
        /// Rebuilds MasterPane with frozen panes first and then the non-frozen panes from start,
        /// carrying the current X range over to them.
        /// </summary>
        public void ScrollToPane(int start)
        {
            var displayedPanes = UpdateVisiblePanes().ToArray();
            // Pulls start back so the window does not run past the end; with fewer panes than the
            // setting it goes negative, and Skip treats a negative count as 0.
            if (start + AppSettings.Instance.User.VisiblePaneCount > displayedPanes.Length)
            {
                start = displayedPanes.Length - AppSettings.Instance.User.VisiblePaneCount;
            }

            if (displayedPanes.Length < 1)
            {
                MasterPane.PaneList.Clear();
                Invalidate();
                return;
            }

            // When the first pane's range is exactly 0 to 1.1, which is also the fallback with no
            // pane, the range is taken from the displayed chromatograms' extents.
            var paneSetSizeMin = MasterPane.PaneList.FirstOrDefault()?.XAxis.Scale.Min ?? 0;
            var paneSetSizeMax = MasterPane.PaneList.FirstOrDefault()?.XAxis.Scale.Max ?? 1.1;
            if (paneSetSizeMin == 0 && paneSetSizeMax == 1.1)
            {
                paneSetSizeMin = displayedPanes.Min(p => p.Chromatogram.ChromatogramPoints.MinMax.Left);
                paneSetSizeMax = displayedPanes.Max(p => p.Chromatogram.ChromatogramPoints.MinMax.Right);
            }

            MasterPane.PaneList.Clear();
            // Within one sample, panes order by chromatogram type with the higher enum value
            // first.
            var sortedPanes = displayedPanes
                .OrderBy(p => p.Chromatogram.Sample.DisplayOrder)
                .ThenByDescending(p => p.Chromatogram.ChromatogramType)
                .ToArray();
            // Frozen panes are pinned at the top whatever start is; the remaining slots take
            // non-frozen panes from start. Example: 4 slots, 1 frozen pane, start 3 gives the
            // frozen pane and non-frozen panes 3 to 5.
            var frozenPanes = sortedPanes.Where(p => p.Chromatogram.Sample.DisplayFrozen).ToArray();
            var upperPanes = sortedPanes.Where(p => !p.Chromatogram.Sample.DisplayFrozen).ToArray();
            frozenPanes.Take(_visiblePaneCount).ForEach(p =>
            {
                MasterPane.Add(p);
                p.XAxis.Scale.Min = paneSetSizeMin;
                p.XAxis.Scale.Max = paneSetSizeMax;
            });

            upperPanes.Skip(start).Take(_visiblePaneCount - frozenPanes.Length).ForEach(p =>
            {
                MasterPane.Add(p);
                p.XAxis.Scale.Min = paneSetSizeMin;
                p.XAxis.Scale.Max = paneSetSizeMax;
            });

            using (var g = CreateGraphics())
            {
                // One column with as many rows as panes were added, at most the visible count.
                MasterPane.SetLayout(g, Math.Min(MasterPane.PaneList.Count, _visiblePaneCount), 1);
            }

            // ZedGraph keeps the X axes of all master pane panes in step.
            IsSynchronizeXAxes = true;

            AxisChange();
            Invalidate();
        }

        /// <summary>
        /// Counts frozen, displayed panes of enabled chromatogram types among the panes laid out.
        /// </summary>
        public int GetFrozenPaneCount()
        {
            // The placeholder pane counts as one.
            if (VisiblePanes.Any(p => p.Chromatogram == null))
            {
                return 1;
            }

            var chromatograms = VisiblePanes
                .Where(p => p.Chromatogram.Sample.Display && p.Chromatogram.Sample.DisplayFrozen)
                .Select(p => p.Chromatogram);
            // Example: two frozen samples each with a TIC and an FID pane, with only TIC display
            // on, give 2.
            return chromatograms.Count(c => AppSettings.Instance.User.ChromatogramDisplayTic && c.ChromatogramType == ChromatogramType.Tic)
                + chromatograms.Count(c => AppSettings.Instance.User.ChromatogramDisplayFid && c.ChromatogramType == ChromatogramType.Fid);
        }

        /// <summary>
        /// Sizes the scroll bar to the displayed panes and returns them; null without a scroll bar.
        /// </summary>
        public List<ChromPane> UpdateVisiblePanes()
        {
            if (_vScrollBar == null)
            {
                return null;
            }

            // DisplayedPanes is rebuilt on each read here, and each read can change user settings.
            _vScrollBar.Maximum = Math.Max(DisplayedPanes.Length - 1, 0);
            _vScrollBar.LargeChange = AppSettings.Instance.User.VisiblePaneCount;

            return DisplayedPanes.ToList();
        }

        private Batch _batch;
        private IChromTool _zoomTool;
        private IChromTool _activeTool;
        /// <summary>
        /// Replaces every pane with one per chromatogram and applies a starting X range, keeping
        /// the scroll position where it fits.
        /// </summary>
        public void SetChromatograms(Chromatogram[] chromatograms)
        {
            // The batch comes from the first chromatogram, so an empty array leaves it null.
            _batch = chromatograms.FirstOrDefault()?.Batch;
            // Saved before the rebuild so the old scroll position can be restored after
            // ScrollToPane(0).
            var scrollBarValue = VScrollBar.Value;
            Panes.Clear();
            Panes.AddRange(chromatograms.Select(c => new ChromPane(_batch, this, c)));
            CalculateDataMinMax();
            // The X range is the last hovered view, else the first pane's, else the data bounds;
            // an empty X range also falls back to the data bounds.
            var scaleRect = _mouseMoveUserEvent.ScaleRect;
            if (scaleRect.IsZeroAndEmpty)
            {
                scaleRect = Panes.FirstOrDefault()?.GetScaleRect() ?? DataMinMax;
            }

            if (scaleRect.XRange.IsEmpty)
            {
                scaleRect = DataMinMax;
            }

            // User settings override the start and width. Example: start 5 and width 3 give 5 to
            // 8; width 3 alone with a start of 2 gives 2 to 5.
            if (AppSettings.Instance.User.ZoomXStart > 0)
            {
                scaleRect.X1 = AppSettings.Instance.User.ZoomXStart;
            }
            if (AppSettings.Instance.User.ZoomXWidth > 0)
            {
                scaleRect.X2 = scaleRect.X1 + AppSettings.Instance.User.ZoomXWidth;
            }

            ScrollToPane(0);
            // The scroll bar throws when the old value is outside the new range, and the exception
            // is swallowed.
            try
            {
                VScrollBar.Value = scrollBarValue;
            }
            catch
            {
            }
            // X is set before and after the Y zoom-out, so ZoomOutY runs with the new X range in
            // place and scaleRect is the last X range set.
            try
            {
                Panes.ForEach(p => p.SetScaleRect(scaleRect, AxisSelection.X));
                Panes.ForEach(p => p.ZoomOutY());
                Panes.ForEach(p => p.SetScaleRect(scaleRect, AxisSelection.X));
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Union of every chromatogram's min and max; with no panes DataMinMax keeps its previous
        /// value.
        /// </summary>
        private void CalculateDataMinMax()
        {
            if (Panes.Count == 0)
            {
                return;
            }
            var dataMinX = Panes.Min(p => p.Chromatogram.ChromatogramPoints.MinMax.X1);
            var dataMaxX = Panes.Max(p => p.Chromatogram.ChromatogramPoints.MinMax.X2);

            var dataMinY = Panes.Min(p => p.Chromatogram.ChromatogramPoints.MinMax.Y1);
            var dataMaxY = Panes.Max(p => p.Chromatogram.ChromatogramPoints.MinMax.Y2);

            DataMinMax = new DataRect(dataMinX, dataMinY, dataMaxX, dataMaxY);
        }

        /// <summary>
        /// Like ZoomOut but keeps every pane's Y range.
        /// </summary>
        public void ZoomOutX()
        {
            Panes.ForEach(p => p.SetScaleRect(DataMinMax, AxisSelection.X));
            AxisChange();
            Invalidate();
        }

        /// <summary>
        /// Leaves layout and repainting to the caller.
        /// </summary>
        public void ZoomOutY()
        {
            Panes.ForEach(p => p.ZoomOutY());
        }

        /// <summary>
        /// Overlapping labels are hidden after they are rebuilt.
        /// </summary>
        public void UpdatePeakLabels()
        {
            foreach (var pane in Panes)
            {
                pane.UpdatePeakLabels();
                pane.HideOverlappingPeakLabels();
            }
            Invalidate();
        }

        /// <summary>
        /// Shifts every pane's X range by half its width per direction step, kept inside the data
        /// bounds.
        /// </summary>
        public void ScrollPane(int direction)
        {
            var pane = Panes.FirstOrDefault();
            if (pane == null)
            {
                return;
            }

            var dataRect = pane.GetScaleRect();
            // Example: view 10 to 20 with direction 1 becomes 15 to 25; with DataMinMax.X2 at 22
            // ApplyScaleLimits moves it back to 12 to 22. Direction 0 only reapplies the limits.
            dataRect.Offset(direction * dataRect.Width / 2, 0);
            // Both axes are limited, but only the X range is applied to the panes.
            dataRect = ApplyScaleLimits(dataRect, AxisSelection.Both);
            foreach (var chromPane in Panes)
            {
                chromPane.SetScaleRect(dataRect, AxisSelection.X);
            }

            if (AppSettings.Instance.User.ChromatogramAutoYZoom)
            {
                ZoomOutY();
            }
            AxisChange();
            Invalidate();
        }

        /// <summary>
        /// Grows each side by width / factor, so positive factors zoom out and negative ones zoom
        /// in.
        /// </summary>
        public void ZoomStep(int factor)
        {
            var pane = Panes.FirstOrDefault();
            if (pane == null)
            {
                return;
            }

            var dataRect = pane.GetScaleRect();
            var width = dataRect.Width;

            // Example: width 10 and factor 4 add 2.5 on each side, giving width 15; factor -4
            // gives width 5.
            dataRect.X1 = dataRect.X1 - width / factor;
            dataRect.X2 = dataRect.X2 + width / factor;
            dataRect = ApplyScaleLimits(dataRect, AxisSelection.Both);
            foreach (var chromPane in Panes)
            {
                chromPane.SetScaleRect(dataRect, AxisSelection.X);
            }
            if (AppSettings.Instance.User.ChromatogramAutoYZoom)
            {
                ZoomOutY();
            }
            AxisChange();
            Invalidate();
        }

        /// <summary>
        /// Returns the rectangle widened to the resolution limit and shifted into DataMinMax, axis
        /// by axis; a rectangle wider than the data is finally cut at the lower edge.
        /// </summary>
        public DataRect ApplyScaleLimits(DataRect dataRect, AxisSelection axisSelection)
        {
            var dataRectScaleLimited = dataRect;

            if (axisSelection == AxisSelection.X || axisSelection == AxisSelection.Both)
            {
                // Padding is split evenly. Example: limit 0.1 and X 10 to 10.04 become 9.97 to
                // 10.07.
                if (dataRectScaleLimited.Width < DataDisplayResolutionLimit.Width)
                {
                    var lackOfWidth = DataDisplayResolutionLimit.Width - dataRectScaleLimited.Width;
                    dataRectScaleLimited.X1 -= lackOfWidth / 2;
                    dataRectScaleLimited.X2 += lackOfWidth / 2;
                }

                // Shifting instead of cutting keeps the width. Example: data 0 to 30 and rect 28
                // to 35 become 23 to 30.
                if (dataRectScaleLimited.X1 < DataMinMax.X1)
                {
                    var offsetX = DataMinMax.X1 - dataRectScaleLimited.X1;
                    dataRectScaleLimited.X1 += offsetX;
                    dataRectScaleLimited.X2 += offsetX;
                }

                if (dataRectScaleLimited.X2 > DataMinMax.X2)
                {
                    var offsetX = dataRectScaleLimited.X2 - DataMinMax.X2;
                    dataRectScaleLimited.X1 -= offsetX;
                    dataRectScaleLimited.X2 -= offsetX;
                }

                // Only for rectangles wider than the data. Example: -5 to 40 shifts to 0 to 45,
                // then to -15 to 30, and ends as 0 to 30.
                if (dataRectScaleLimited.X1 < DataMinMax.X1)
                {
                    dataRectScaleLimited.X1 = DataMinMax.X1;
                }

            }
            // Y follows the same three steps using the height limit.
            if (axisSelection == AxisSelection.Y || axisSelection == AxisSelection.Both)
            {
                if (dataRectScaleLimited.Height < DataDisplayResolutionLimit.Height)
                {
                    var lackOfHeight = DataDisplayResolutionLimit.Height - dataRectScaleLimited.Height;
                    dataRectScaleLimited.Y1 -= lackOfHeight / 2;
                    dataRectScaleLimited.Y2 += lackOfHeight / 2;
                }

                if (dataRectScaleLimited.Y1 < DataMinMax.Y1)
                {
                    var offsetY = DataMinMax.Y1 - dataRectScaleLimited.Y1;
                    dataRectScaleLimited.Y1 += offsetY;
                    dataRectScaleLimited.Y2 += offsetY;
                }

                if (dataRectScaleLimited.Y2 > DataMinMax.Y2)
                {
                    var offsetY = dataRectScaleLimited.Y2 - DataMinMax.Y2;
                    dataRectScaleLimited.Y1 -= offsetY;
                    dataRectScaleLimited.Y2 -= offsetY;
                }

                if (dataRectScaleLimited.Y1 < DataMinMax.Y1)
                {
                    dataRectScaleLimited.Y1 = DataMinMax.Y1;
                }

            }
            return dataRectScaleLimited;
        }

        /// <summary>
        /// Overlays are drawn after the ZedGraph graph, in order, each later one on top.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawAxisHighlight(e);
            DrawTitle(e);
            DrawActiveRectangle(e);
            DrawQuantNotFoundPeaks(e);
        }

        /// <summary>
        /// Loops over laid-out panes only and stops at the first pane without a chromatogram.
        /// </summary>
        private void DrawQuantNotFoundPeaks(PaintEventArgs e)
        {
            if (!AppSettings.Instance.User.ChromatogramQuantNotFoundPeaks)
            {
                return;
            }

            foreach (var chromPane in MasterPane.PaneList.Cast<ChromPane>())
            {
                // Return rather than continue: every later pane is skipped too.
                if (chromPane.Chromatogram == null)
                {
                    return;
                }

                chromPane.DrawQuantNotFoundPeaks(e.Graphics);
            }
        }

        /// <summary>
        /// Same stopping rule as DrawQuantNotFoundPeaks.
        /// </summary>
        private void DrawTitle(PaintEventArgs e)
        {
            foreach (var chromPane in MasterPane.PaneList.Cast<ChromPane>())
            {
                if (chromPane.Chromatogram == null)
                {
                    return;
                }

                chromPane.DrawTitle(e.Graphics);
            }
        }

        /// <summary>
        /// Draws each pane's selection rectangle and one separator under the last frozen pane.
        /// </summary>
        private void DrawActiveRectangle(PaintEventArgs e)
        {
            var chromPanes = MasterPane.PaneList.Cast<ChromPane>().Where(p => p.Chromatogram != null).ToArray();
            ChromPane upperPane = null;
            foreach (var pane in chromPanes)
            {
                pane.DrawSelectionRectangle(e.Graphics);

                // The line is drawn by the frozen pane directly above the first non-frozen pane,
                // so it marks the group boundary.
                if (!(pane.Chromatogram?.Sample.DisplayFrozen ?? false))
                {
                    if (upperPane?.Chromatogram?.Sample.DisplayFrozen == true)
                    {
                        upperPane?.DrawFrozenSeparationLine(e.Graphics);
                    }
                }
                upperPane = pane;
            }
        }

        /// <summary>
        /// Highlights the axis section under the pointer, or under the press while a button is
        /// held.
        /// </summary>
        private void DrawAxisHighlight(PaintEventArgs e)
        {
            var pane = _mouseMoveUserEvent.Pane;
            if (pane == null)
            {
                return;
            }

            var section = _mouseMoveUserEvent.Section;
            // While a button is held the highlight stays on the pressed section even when the
            // pointer leaves it.
            if (_mouseDownUserEvent.Time > _mouseUpUserEvent.Time)
            {
                pane = _mouseDownUserEvent.Pane;
                section = _mouseDownUserEvent.Section;
            }
            else
            {
                // Without a held button a pointer outside Bounds shows no highlight.
                if (!Bounds.Contains(PointToClient(Control.MousePosition)))
                {
                    section = PlotSection.None;
                }
            }

            var highlightRect = RectangleF.Empty;
            switch (section)
            {
                case PlotSection.None:
                case PlotSection.Chart:
                    return;

                case PlotSection.XAxis:
                    highlightRect = pane.XAxisRect();
                    break;

                case PlotSection.YAxis:
                    highlightRect = pane.YAxisRect();
                    break;

                case PlotSection.Origin:
                    highlightRect = pane.OriginRect();
                    break;
                // Titles get an empty rectangle, so nothing visible is filled.
                case PlotSection.Title:
                    break;
            }

            // Light blue at alpha 100 keeps the axis visible beneath.
            using (var brush = new SolidBrush(Color.FromArgb(100, Color.LightBlue)))
            {
                e.Graphics.FillRectangle(brush, highlightRect);
            }
        }

        /// <summary>
        /// Zooms Y to the peak window centred on the peak's retention time.
        /// </summary>
        public void ZoomOutPeakY(Peak p)
        {
            var pane = Panes.FirstOrDefault(pn => pn.Chromatogram == p.Chromatogram);
            if (pane == null)
            {
                return;
            }
            // Example: a peak window of 2 centred on Rt 10 gives 9 to 11.
            var dataRange = new DataRange(-AppSettings.Instance.Common.ZoomSettings.PeakWindow / 2, AppSettings.Instance.Common.ZoomSettings.PeakWindow / 2);
            dataRange.Offset(p.Rt);

            ZoomOutZRangeY(pane, dataRange, p.Deconvoluted);
        }

        /// <summary>
        /// Sets Y from the data inside the X range given and inside the current view.
        /// </summary>
        public void ZoomOutZRangeY(ChromPane pane, DataRange range, bool hasDeconvoluted)
        {
            var yRange = DataRange.ZeroAndEmpty;
            var dataRectForPeakNormalization = pane.GetDataMinMax(range, yRange);
            var dataRectForChromatogramNormalization = pane.GetDataMinMax(new DataRange(pane.XAxis.Scale.Min, pane.XAxis.Scale.Max), yRange);
            if (hasDeconvoluted)
            {
                dataRectForChromatogramNormalization.Y2 = 0;
            }

            var zoomedRect = dataRectForPeakNormalization;
            dataRectForChromatogramNormalization.Y2 = dataRectForChromatogramNormalization.Bottom;
            // An infinite height leaves the axis as it is.
            if (double.IsInfinity(zoomedRect.Height))
            {
                return;
            }

            // Example: peak window data height 1000 with top 1100 and view bottom 0 give Y from
            // -50 to 1300.
            pane.YAxis.Scale.Min = dataRectForChromatogramNormalization.Bottom - zoomedRect.Height / 20;
            pane.YAxis.Scale.Max = zoomedRect.Top + zoomedRect.Height / 5;
        }

        /// <summary>
        /// Clears every highlight, then highlights each selected peak on the pane of its
        /// chromatogram.
        /// </summary>
        public void HighlightSelectedPeaks()
        {
            RemoveHighlightFromAllPeaks();
            foreach (var pane in Panes)
            {
                if (pane.Chromatogram == null)
                {
                    continue;
                }

                // Null entries in the selection are skipped by the null-conditional check.
                _batch.PeakList.Selection.Where(p => p?.Chromatogram == pane.Chromatogram).ForEach(p =>
                {
                    pane.HighlightPeak(p);
                });
            }
        }

        /// <summary>
        /// Panes without a chromatogram are skipped.
        /// </summary>
        public void UpdatePeaks()
        {
            foreach (var pane in Panes)
            {
                if (pane.Chromatogram == null)
                {
                    continue;
                }

                pane.UpdatePeaks();
            }
        }

        /// <summary>
        /// Centres every pane's X range on rt without changing its width, kept inside the data
        /// bounds.
        /// </summary>
        public void ScrollRtInCenter(double rt)
        {
            var pane = Panes.FirstOrDefault();
            if (pane == null)
            {
                return;
            }

            var dataRect = pane.GetScaleRect();
            // Example: view 10 to 20 and rt 30 give an offset of 30 - 10 - 5 = 15, so the view
            // becomes 25 to 35.
            dataRect.Offset(rt - dataRect.X1 - dataRect.Width / 2, 0);
            dataRect = ApplyScaleLimits(dataRect, AxisSelection.Both);
            foreach (var chromPane in Panes)
            {
                chromPane.SetScaleRect(dataRect, AxisSelection.X);
            }
            if (AppSettings.Instance.User.ChromatogramAutoYZoom)
            {
                ZoomOutY();
            }
            AxisChange();
            Invalidate();
        }

        /// <summary>
        /// Only the label colours are refreshed here.
        /// </summary>
        public void UpdatePeakColors()
        {
            UpdatePeakLabelColors();
        }

        /// <summary>
        /// Label backgrounds become white at alpha 100, or the peak's batch-match colour when the
        /// batch uses it.
        /// </summary>
        public void UpdatePeakLabelColors()
        {
            Panes
                .SelectMany(p => p.GetGraphObjects(PeakGraphObjectType.Label))
                .Cast<PeakLabelObj>()
                .ForEach(o =>
                {
                    var peak = ((GraphObjectPeakTag)o.Tag).Peak;
                    var color = Color.FromArgb(100, Color.White);
                    // The colour is chosen per label from the peak in its tag.
                    if (_batch.UseBatchMatchColor)
                    {
                        color = Color.FromArgb(100, Peak.GetBatchMatchColor(peak.BatchMatch));
                    }

                    o.FontSpec.Fill.Color = color;
                })
                ;
            Invalidate();
        }

        /// <summary>
        /// Peak shapes are filled with the peak's own colour at alpha 100.
        /// </summary>
        public void UpdatePeakShapeColors()
        {
            Panes
                .SelectMany(p => p.GetGraphObjects(PeakGraphObjectType.Shape))
                .Cast<PolyObj>()
                .ForEach(o =>
                {
                    var peak = ((GraphObjectPeakTag)o.Tag).Peak;
                    o.Fill.Color = Color.FromArgb(100, peak.Color);
                })
                ;
            Invalidate();
        }

        /// <summary>
        /// Updates the sample selection from the click, then starts a selection box or selects a
        /// peak on a left press.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The pane is the one found by the last move, since the press itself is not
            // hit-tested.
            _mouseDownUserEvent = new UserActionEvent(_mouseMoveUserEvent.Pane, e, null);
            // Presses with no sample, such as on the placeholder pane, change nothing.
            if (_mouseDownUserEvent.Pane?.Chromatogram?.Sample == null)
            {
                return;
            }

            // A right press on an already selected sample returns early, so the selection stays
            // whole for the context menu.
            if (e.Button == MouseButtons.Right)
            {
                if (_batch.SampleList.Selection.Contains(_mouseDownUserEvent.Pane?.Chromatogram?.Sample))
                {
                    return;
                }
            }

            // Ctrl is checked first, so Ctrl with Shift toggles; a batch with no current sample
            // toggles too.
            if (Control.ModifierKeys.HasFlag(Keys.Control) || _batch.SampleList.Current == null)
            {
                _batch.SampleList.Current = _mouseDownUserEvent.Pane.Chromatogram.Sample;
                if (_batch.SampleList.Selection.Contains(_batch.SampleList.Current))
                {
                    _batch.SampleList.RemoveFromSelection(_batch.SampleList.Current);
                }
                else
                {
                    _batch.SampleList.AddToSelection(_batch.SampleList.Current);
                }
            }
            else if (Control.ModifierKeys == Keys.None)
            {
                // A plain click selects only the clicked sample.
                _batch.SampleList.Current = _mouseDownUserEvent.Pane.Chromatogram.Sample;
                _batch.SampleList.SetSelection(_batch.SampleList.Current);
            }
            else if (Control.ModifierKeys.HasFlag(Keys.Shift))
            {
                // Shift adds every displayed sample between the current and clicked display
                // orders, inclusive. Example: orders 2 and 5 add 2, 3, 4 and 5.
                var first = Math.Min(_batch.SampleList.Current.DisplayOrder, _mouseDownUserEvent.Pane.Chromatogram.Sample.DisplayOrder);
                var last = Math.Max(_batch.SampleList.Current.DisplayOrder, _mouseDownUserEvent.Pane.Chromatogram.Sample.DisplayOrder);

                _batch.SampleList.AddToSelection(DisplayedPanes
                    .Select(p => p.Chromatogram.Sample)
                    .Distinct()
                    .Where(s => s.DisplayOrder >= first && s.DisplayOrder <= last)
                    .ToArray());
                _batch.SampleList.Current = _mouseDownUserEvent.Pane.Chromatogram.Sample;
            }

            // Only the left button does more here; other single buttons stop after the sample
            // update.
            switch (e.Button)
            {
                case MouseButtons.Left:
                    // With a tool active the work is left to the move and release handlers.
                    if (ActiveTool != null)
                    {
                        break;
                    }

                    // A press inside a shown selection box hides that pane's box and reselects
                    // from the boxes left.
                    if (IsInSelection(_mouseDownUserEvent))
                    {
                        _mouseDownUserEvent.Pane.SelectionTool.IsVisible = false;
                        SelectPeaksInSelection();
                        Invalidate();
                        break;
                    }

                    // A new empty box starts on the pressed pane.
                    SelectionTool = _mouseDownUserEvent.Pane.SelectionTool;
                    SelectionTool.DataRect = DataRect.Empty;
                    ShowSelection(AppSettings.Instance.User.ChromatogramSelectionBoxForAll);
                    // The last move predates this press, so IsMouseDownMoved is false and, without
                    // Ctrl, the peak under the click is selected.
                    if (!IsMouseDownMoved() && !Control.ModifierKeys.HasFlag(Keys.Control))
                    {
                        SelectPeak();
                    }

                    Invalidate();
                    break;
                case MouseButtons.None:
                case MouseButtons.Right:
                case MouseButtons.Middle:
                case MouseButtons.XButton1:
                case MouseButtons.XButton2:
                    break;
                // Any other value, such as two buttons together, throws.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Only X is tested, even for boxes that also limit Y.
        /// </summary>
        public bool IsInSelection(UserActionEvent userAction)
        {
            if (userAction.Pane?.SelectionTool != null && userAction.Pane.SelectionTool.IsVisible)
            {
                return userAction.Pane.SelectionTool.DataRect.XRange.Contains(userAction.DataPoint.X);
            }

            return false;
        }

        /// <summary>
        /// Ends axis gestures, applies a box zoom on a right release and runs the active tool on a
        /// left release.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            _mouseUpUserEvent = new UserActionEvent(_mouseMoveUserEvent.Pane, e, null);
            // Axis gestures end here and skip everything below.
            if (ProcessAxisAction(UserAction.MouseUp))
            {
                return;
            }

            // The box runs from its first point to the last hovered point.
            if (e.Button == MouseButtons.Right && ZoomTool != null)
            {
                ZoomTool.DataRect = new DataRect(ZoomTool.DataRect.DataPoint1, _mouseMoveUserEvent.DataPoint);
                var pane = ZoomTool.Pane;
                var rect = ZoomTool.DataRect.Normalized();
                // Boxes no wider than 0.01 or no taller than 5 data units zoom nothing.
                if (rect.Width > .01 && rect.Height > 5)
                {
                    // The pushed state lets a right double-click step back. The pane gets both
                    // axes and every pane gets the X range.
                    pane.ZoomStack.Push(pane, ZoomState.StateType.Zoom);
                    pane.SetScaleRect(rect, AxisSelection.Both);
                    Panes.ForEach(p => p.SetScaleRect(rect, AxisSelection.X));
                }

                ZoomTool = null;
                Invalidate();
                return;
            }

            // A left release finishes the tool that OnMouseMove dragged.
            if (e.Button == MouseButtons.Left && ActiveTool != null)
            {
                switch (ActiveTool)
                {
                    case ManualIntegrationObj tool:
                        // A click without a drag leaves an empty X range, so the peak is split at
                        // that X instead.
                        if (tool.DataRect.XRange.IsEmpty)
                        {
                            SplitPeak();
                        }
                        else
                        {
                            ManualIntegrate();
                        }

                        break;

                    // Both spectrum tools go through the same replacement.
                    case PeakSpectrumObj _:
                    case BackgroundSpectrumObj _:
                        ReplaceSpectrumCurrentPeak();
                        break;
                }
            }
        }

        /// <summary>
        /// Handles axis double-clicks first, then raises DoubleClickChromatogram on a left one or
        /// steps back one zoom level on a right one.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            _doubleClickUserEvent = new UserActionEvent(_mouseMoveUserEvent.Pane, e, null);
            // A double-click handled as an axis gesture returns before the timer stop below.
            if (ProcessAxisAction(UserAction.MouseDoubleClick))
            {
                return;
            }

            switch (e.Button)
            {
                case MouseButtons.Left:
                    DoubleClickChromatogram?.Invoke(this, EventArgs.Empty);
                    break;

                case MouseButtons.Right:
                    // The zoom step is undone on the pressed pane, and its X range is copied to
                    // every pane.
                    var pane = _mouseDownUserEvent.Pane;
                    if (pane.IsZoomed)
                    {
                        pane.ZoomStack.Pop(pane);
                        foreach (var chromPane in Panes)
                        {
                            chromPane.XAxis.Scale.Min = pane.XAxis.Scale.Min;
                            chromPane.XAxis.Scale.Max = pane.XAxis.Scale.Max;
                        }
                    }

                    AxisChange();
                    Invalidate();
                    break;
            }

            // Stopping the timer keeps the first click's context menu from opening.
            _doubleClickTimer.Stop();
        }

        /// <summary>
        /// Right clicks that stayed in place start the timer that opens the context menu.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            // The default interval is restored on every click, since a previous click may have
            // shortened it.
            _doubleClickTimer.Interval = SystemInformation.DoubleClickTime + 10;
            switch (e.Button)
            {
                case MouseButtons.Left:
                    break;
                case MouseButtons.Right:
                    // A right drag was a box zoom, not a click.
                    if (IsMouseDownMoved())
                    {
                        return;
                    }

                    // Inside a shown selection the menu opens after 10 ms instead of waiting out
                    // the double-click time.
                    if (_mouseMoveUserEvent.Pane?.SelectionTool.IsVisible == true && IsMouseInSelection())
                    {
                        _doubleClickTimer.Interval = 10;
                    }

                    _doubleClickTimer.Start();

                    break;
            }
        }

        /// <summary>
        /// Records the move, then runs in turn the axis gestures, the zoom box, the active tool and
        /// the selection box.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Hovering makes the plot the active control of its active form; any exception from
            // this is ignored.
            if (Form.ActiveForm != null && Visible && Enabled)
            {
                try
                {
                    Form.ActiveForm.ActiveControl = this;
                }
                catch
                {
                }
            }

            // Without a button the pane under the pointer is used; while a button is held the
            // pressed pane is kept, so a drag stays on its pane.
            _mouseMoveUserEvent = new UserActionEvent(e.Button == MouseButtons.None ? FindPane(e.Location) : _mouseDownUserEvent.Pane, e, null);
            if (_mouseMoveUserEvent.Pane == null)
            {
                return;
            }

            // Axis gestures are skipped while a zoom box is shown.
            if (ZoomTool?.IsVisible != true && ProcessAxisAction(UserAction.MouseMove))
            {
                return;
            }

            // A right drag that began on the chart draws the zoom box from the press to the
            // pointer.
            if (e.Button == MouseButtons.Right && _mouseDownUserEvent.Section == PlotSection.Chart)
            {
                ZoomTool = _mouseDownUserEvent.Pane.ZoomTool;
                ZoomTool.SetDataPoints(_mouseDownUserEvent.DataPoint, _mouseMoveUserEvent.DataPoint);
                Invalidate();
                return;
            }

            // Hovering with no button moves the tools, a left drag stretches them and any other
            // button clears ActiveTool.
            if (ActiveTool != null)
            {
                if (e.Button == MouseButtons.None)
                {
                    // The hovered pane's tool becomes the active one, so ActiveToolChanged fires
                    // on every hover move.
                    ActiveTool = _mouseMoveUserEvent.Pane.ActiveTool;
                    // Tools show only on panes with a selection and only while the pointer is
                    // inside it; the background tool also shows while any selection box is shown.
                    var isInSelection = IsInSelection(_mouseMoveUserEvent) || (ActiveTool is BackgroundSpectrumObj && SelectionTool?.IsVisible == true);
                    Panes
                        .Where(p => p.ActiveTool != null)
                        .ForEach(p => p.ActiveTool.IsVisible = p.HasSelection & isInSelection)
                        ;
                    ActiveTool?.SetDataPoints(_mouseMoveUserEvent.DataPoint, _mouseMoveUserEvent.DataPoint);
                    Panes.Where(p => p.ActiveTool != null)
                        .Where(p => p.ActiveTool.IsVisible)
                        .ForEach(p => p.ActiveTool.DataRect = ActiveTool.DataRect);
                    Invalidate();
                    return;
                }

                // A left drag moves the second point of every shown tool to the pointer.
                if (e.Button == MouseButtons.Left)
                {
                    Panes
                        .Where(p => p.ActiveTool != null)
                        .Where(p => p.ActiveTool?.IsVisible ?? false)
                        .ForEach(p => p.ActiveTool.SetDataPoint2(_mouseMoveUserEvent.DataPoint));
                    Invalidate();
                    return;
                }

                ActiveTool = null;
                return;
            }

            // A left drag past the double-click box starts or updates the selection box from the
            // press point.
            if (SelectionTool != null && e.Button == MouseButtons.Left)
            {
                if (IsMouseDownMoved())
                {
                    SelectionTool = _mouseDownUserEvent.Pane.SelectionTool;
                    SelectionTool.SetDataPoints(_mouseDownUserEvent.DataPoint, _mouseMoveUserEvent.DataPoint);
                    ShowSelection(AppSettings.Instance.User.ChromatogramSelectionBoxForAll);
                }
            }
        }

        /// <summary>
        /// The samples are hidden, then ScrollPane(0) reapplies the X range without shifting it and
        /// repaints.
        /// </summary>
        public void HideSelectedSamples()
        {
            _batch.SampleList.Selection.ForEach(s => s.Display = false);
            ScrollPane(0);
        }

        /// <summary>
        /// Every sample outside the selection is hidden.
        /// </summary>
        public void HideNoneSelectedSamples()
        {
            _batch.SampleList.Except(_batch.SampleList.Selection).ForEach(s => s.Display = false);
            ScrollPane(0);
        }

        /// <summary>
        /// Every sample of the batch is shown again.
        /// </summary>
        public void ShowAllSamples()
        {
            _batch.SampleList.ForEach(s => s.Display = true);
            ScrollPane(0);
        }

        /// <summary>
        /// Only the pointer's X is compared with the hovered pane's box.
        /// </summary>
        public bool IsMouseInSelection()
        {
            return IsInSelection(_mouseMoveUserEvent);
        }

        /// <summary>
        /// The rectangle from the press to the pointer.
        /// </summary>
        public DataRect GetDragRectangle()
        {
            var dataRect = new DataRect(_mouseDownUserEvent.DataPoint, _mouseMoveUserEvent.DataPoint);
            // With no button held both corners are the pointer.
            if (_mouseMoveUserEvent.MouseEventArgs?.Button == MouseButtons.None)
            {
                dataRect.DataPoint1 = _mouseMoveUserEvent.DataPoint;
            }

            return dataRect;
        }

        /// <summary>
        /// Releases the designer container, when there is one, before ZedGraph's own disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer container released in Dispose when it is not null.
        /// </summary>
        private IContainer components;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // ChromPlot
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            Name = "ChromPlot";
            Size = new Size(512, 365);
            ResumeLayout(false);

        }

        #endregion
    }
}

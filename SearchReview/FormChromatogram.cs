/*
 * Hosts the chromatogram plot and its side panel of controls for one batch, and keeps the panel,
 * the user settings and the plot in step. LoadSettings copies stored user settings into the
 * controls. Each control handler then writes every setting back through SaveSettings before
 * telling the plot to zoom, scroll, relabel, redraw or switch tool. The _settingsLoaded flag
 * blocks saving until loading is done, because setting a control during load fires the same
 * handlers. A single shared instance is reused through ShowInstance, and the batch's list and undo
 * events are subscribed in OnLoad and removed in OnClosed.
 */
using Lanraren.Extensions;
using Lanraren.Utils;
using MoreLinq;
using SearchReview.ChromTools;
using System;
using System.Linq;
using System.Windows.Forms;
using ZedGraph;

namespace SearchReview
{
    public partial class FormChromatogram : FormWithSettings
    {
        /// <summary>
        /// Stays false until LoadSettings finishes. SaveSettings and the signal handlers return
        /// early while it is false, so the designer defaults that fire CheckedChanged during load
        /// never overwrite the stored settings.
        /// </summary>
        private bool _settingsLoaded;
        /// <summary>
        /// The one shared form, created lazily by ShowInstance and replaced once it has been
        /// disposed.
        /// </summary>
        private static FormChromatogram _instance;
        /// <summary>
        /// The batch given at construction; every batch event subscription and service call made by
        /// this form goes through it.
        /// </summary>
        private Batch _batch;

        public FormChromatogram(Batch batch)
        {
            _batch = batch;

            InitializeComponent();
            // The plot must be initialised with the batch before OnLoad subscribes to its events
            // and calls its update methods.
            plot.Init(batch);

            WindowButtons.SetParent(panelButtons, _batch)
                .HideExport();

            // The peak label combo is filled here, before OnLoad, so that LoadSettings can select
            // a stored enum name by setting the combo's Text.
            cxPeakLabel.Items.AddRange(Enum.GetNames(typeof(PeakLabels)).Cast<object>().ToArray<object>());
        }

        protected override void OnLoad(EventArgs e)
        {
            // This is wired before base.OnLoad so the menu item already has its handler by the
            // time any Load handlers run.
            plot.tsmiSetKnownCompound.Click += this.TsmiSetKnownCompoundOnClick;
            base.OnLoad(e);

            // Runs after base.OnLoad; every control change here raises its handler while
            // _settingsLoaded is still false.
            LoadSettings();

            plot.ReviewHit += ReviewHit;
            plot.Plot.ActiveToolChanged += ActiveToolChanged;
            _batch.SampleList.OnListModified += OnListChanged;
            _batch.OnUndoStackChanged += OnUndoStackChanged;

            // The batch's chromatogram list may already hold several signal types, so the panel's
            // visibility is set once now rather than waiting for a list change.
            HideSignalPanel();

            cbxTool.Items.AddRange("Selection (Esc),Manual int (m),Peak spectrum (s),Background spec (b)".Split(','));
            // Setting index 0 fires cbxTool_SelectedIndexChanged, which starts the plot in plain
            // selection mode with no active tool.
            cbxTool.SelectedIndex = 0;

            // Undo needs a state below the current one. Shows one less than the stack size, so a
            // size of 3 reads "Undo 2". Keep this in step with OnUndoStackChanged.
            btUndo.Enabled = BatchUndoService.UndoSize() > 1;
            btUndo.Text = $"Undo {Math.Max(0, BatchUndoService.UndoSize() - 1)}";

            // Pushes the current peak, selection and sample state into the plot once, so it shows
            // the batch as it is when the form opens.
            plot.PeakSelectionChanged();
            plot.PeakCurrentChanged();
            plot.SampleCurrentChanged();

            plot.MouseWheel += PlotOnMouseWheel;
        }

        /// <summary>
        /// Scrolls the pane list by almost a full page for each wheel event, keeping one pane of
        /// overlap. Only the sign of Delta counts, not its size. With 5 visible panes and 1 frozen,
        /// an upward event (Delta +120) moves the value by -(5 - 1 - 1) = -3.
        /// </summary>
        private void PlotOnMouseWheel(object sender, MouseEventArgs e)
        {
            int max_value = plot.PanesScrollBar.Value;
            max_value += -Math.Sign(e.Delta) *
                             (AppSettings.Instance.User.VisiblePaneCount - plot.Plot.GetFrozenPaneCount() - 1);
            max_value = Math.Max(max_value, 0);
            // The upper bound is the last value that still fills the visible panes. With Maximum
            // 12 and 5 visible panes that is 12 - 5 + 1 = 8.
            max_value = Math.Min(max_value,
                plot.PanesScrollBar.Maximum - AppSettings.Instance.User.VisiblePaneCount + 1);

            // When there are fewer panes than the visible count the bound goes negative, for
            // example Maximum 2 with 5 visible gives -2, and then nothing is scrolled.
            if (max_value < 0)
                return;

            plot.PanesScrollBar.Value = max_value;
            plot.ScrollToPane(max_value);
        }

        /// <summary>
        /// Opens a new owned, non-modal window for each click. It is moved to the cursor only after
        /// Show, so it appears at the pointer and stays above other windows.
        /// </summary>
        private void TsmiSetKnownCompoundOnClick(object sender, EventArgs e)
        {
            var formSetKnownCompound = new FormSetKnownCompound(_batch);
            formSetKnownCompound.Show(this);
            formSetKnownCompound.Location = Cursor.Position;
            formSetKnownCompound.TopMost = true;
        }

        /// <summary>
        /// Removes the batch subscriptions. Otherwise the batch would keep this closed form
        /// reachable and keep calling handlers that touch its controls.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            _batch.SampleList.OnListModified -= OnListChanged;
            _batch.OnUndoStackChanged -= OnUndoStackChanged;
            base.OnClosed(e);
        }

        /// <summary>
        /// Settings are stored each time the form loses activation, so another window that reads
        /// them sees the current choices.
        /// </summary>
        protected override void OnDeactivate(EventArgs e)
        {
            SaveSettings();
            base.OnDeactivate(e);
        }

        /// <summary>
        /// Raised by the batch whenever the undo stack changes; it repeats the undo button setup
        /// done in OnLoad.
        /// </summary>
        private void OnUndoStackChanged()
        {
            btUndo.Enabled = BatchUndoService.UndoSize() > 1;
            btUndo.Text = $"Undo {Math.Max(0, BatchUndoService.UndoSize() - 1)}";
        }

        private void OnListChanged()
        {
            HideSignalPanel();
        }

        /// <summary>
        /// Despite its name this both shows and hides the panel. The panel is visible only when the
        /// batch holds more than one distinct chromatogram type; a batch where every chromatogram
        /// has the same type, or has none, hides it.
        /// </summary>
        private void HideSignalPanel()
        {
            panelSignalMain.Visible = _batch.ChromatogramList.Select(c => c.ChromatogramType)
                                          .Distinct()
                                          .Count() > 1;
        }

        private void ReviewHit(object sender, EventArgs e)
        {
            FormHit.ShowInstance(_batch);
        }

        /// <summary>
        /// Besides the settings, this stores the window bounds under the form's type and calls
        /// Save, so they apply the next time the form opens.
        /// </summary>
        public void FormSample_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveSettings();
            AppSettings.Instance.User.FormRectangles.Set(GetType(), this.SaveBounds());
            AppSettings.Instance.Save();
        }

        private void LoadSettings()
        {
            cbAutoYZoom.Checked = AppSettings.Instance.User.ChromatogramAutoYZoom;
            cbPeakLabelName.Checked = AppSettings.Instance.User.PeakLabelName;
            // Setting Text on a drop-down list combo selects the item with that exact text. A
            // value that matches no item leaves the combo unselected.
            cxPeakLabel.Text = $"{AppSettings.Instance.User.PeakLabel}";
            cxPeakLabelRotation.Text = $"{AppSettings.Instance.User.PeakLabelRotation}";
            cbQuantNotFoundPeaks.Checked = AppSettings.Instance.User.ChromatogramQuantNotFoundPeaks;
            cbSelectionForAll.Checked = AppSettings.Instance.User.ChromatogramSelectionBoxForAll;
            // Maps the stored count 1..10 to combo index 0..9. That change fires
            // cbxVisiblePanesCount_SelectedIndexChanged, which hands the count to the plot.
            cbxVisiblePanesCount.SelectedIndex = AppSettings.Instance.User.VisiblePaneCount - 1;
            cbOverlayReferenceSignal.Checked = AppSettings.Instance.User.ChromatogramOverlayReferenceSampleSignal;
            cbFid.Checked = AppSettings.Instance.User.ChromatogramDisplayFid;
            cbFidAlign.Checked = AppSettings.Instance.User.ChromatogramDisplayFidAlign;
            // The right side reads cbTic before this line changes it. TIC is checked when the
            // stored flag is set, or when the just-loaded FID box and the TIC box as it stands are
            // both unchecked.
            cbTic.Checked = AppSettings.Instance.User.ChromatogramDisplayTic || (!cbFid.Checked && !cbTic.Checked);
            _settingsLoaded = true;
        }

        private void SaveSettings()
        {
            // Skipped until LoadSettings has filled the controls, so the designer defaults are
            // never taken for user choices.
            if (!_settingsLoaded)
                return;

            AppSettings.Instance.User.ChromatogramAutoYZoom = cbAutoYZoom.Checked;
            AppSettings.Instance.User.PeakLabelName = cbPeakLabelName.Checked;

            // Only a label text that parses as a PeakLabels name, or a rotation that parses as an
            // integer, replaces the stored value; unselected combos leave the old values in place.
            if (Enum.TryParse(cxPeakLabel.Text, out PeakLabels peak_label))
                AppSettings.Instance.User.PeakLabel = peak_label;

            if (int.TryParse(cxPeakLabelRotation.Text, out var label_rotation))
                AppSettings.Instance.User.PeakLabelRotation = label_rotation;

            AppSettings.Instance.User.ChromatogramQuantNotFoundPeaks = cbQuantNotFoundPeaks.Checked;
            AppSettings.Instance.User.ChromatogramSelectionBoxForAll = cbSelectionForAll.Checked;
            AppSettings.Instance.User.ChromatogramOverlayReferenceSampleSignal = cbOverlayReferenceSignal.Checked;
            AppSettings.Instance.User.VisiblePaneCount = GetComboBoxVisiblePanesCount();
            AppSettings.Instance.User.ChromatogramDisplayFid = cbFid.Checked;
            AppSettings.Instance.User.ChromatogramDisplayFidAlign = cbFidAlign.Checked;
            AppSettings.Instance.User.ChromatogramDisplayTic = cbTic.Checked;

            // The X zoom comes from the first pane's scale rectangle. With no panes both start and
            // width are stored as 0.
            var rect = plot.Plot.Panes.FirstOrDefault()?.GetScaleRect();
            AppSettings.Instance.User.ZoomXStart = rect?.X1 ?? 0d;
            AppSettings.Instance.User.ZoomXWidth = rect?.Width ?? 0d;
        }

        /// <summary>
        /// Reuses the shared form whenever it is still alive. The batch argument is used only when
        /// a new form is created, so later calls keep the batch of the existing instance.
        /// </summary>
        public static void ShowInstance(Batch batch, bool dialog = false)
        {
            if (_instance == null || _instance.IsDisposed)
                _instance = new FormChromatogram(batch);

            // In dialog mode the form is shown modally and disposed when it closes. The next call
            // then builds a new instance.
            if (dialog)
            {
                _instance.ShowDialog();
                _instance.Dispose(true);
                return;
            }

            _instance.Show();
            _instance.RestoreIfMinimized();
        }

        /// <summary>
        /// Turns the combo index into a pane count clamped to 1..10. With no selection the index is
        /// -1, which gives 1.
        /// </summary>
        private int GetComboBoxVisiblePanesCount()
        {
            return Math.Min(Math.Max(cbxVisiblePanesCount.SelectedIndex + 1, 1), 10);
        }

        private void cbxVisiblePanesCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SaveSettings runs first, so the new count is stored before the plot's
            // VisiblePaneCount changes.
            SaveSettings();
            plot.VisiblePaneCount = GetComboBoxVisiblePanesCount();
        }

        private void btYZoom_Click(object sender, EventArgs e)
        {
            plot.ZoomOutY();
        }

        private void btZoomOutAll_Click(object sender, EventArgs e)
        {
            plot.ZoomOutAll();
        }

        private void cbAutoYZoom_CheckedChanged(object sender, EventArgs e)
        {
            // The setting is saved first and then read back. Y is re-zoomed only when auto Y zoom
            // is now on; turning it off leaves the current scale.
            SaveSettings();

            if (AppSettings.Instance.User.ChromatogramAutoYZoom)
                plot.ZoomOutY();
        }

        private void cbSelectionForAll_CheckedChanged(object sender, EventArgs e)
        {
            SaveSettings();
            plot.SelectionForAllPanes();
        }

        private void cbOverlayReferenceSignal_CheckedChanged(object sender, EventArgs e)
        {
            SaveSettings();
            // Each pane applies the reference-sample overlay from the just-saved setting, then the
            // plot and its children are repainted.
            plot.Plot.Panes.ForEach(p => p.OverlayReferenceSampleSignal());
            plot.Invalidate(true);
        }

        private void btScrollLeft_Click(object sender, EventArgs e)
        {
            plot.ScrollX(-1);
        }

        private void btScrollRight_Click(object sender, EventArgs e)
        {
            plot.ScrollX(1);
        }

        private void btZoomInStep_Click(object sender, EventArgs e)
        {
            // Matches the Plus shortcut in FormChromatogram_KeyDown: zooming in uses step -4 and
            // zooming out uses step 2.
            plot.ZoomStep(-4);
        }

        private void btZoomOutStep_Click(object sender, EventArgs e)
        {
            plot.ZoomStep(2);
        }

        private void cbQuantNotFoundPeaks_CheckedChanged(object sender, EventArgs e)
        {
            SaveSettings();
            plot.Invalidate(true);
        }

        /// <summary>
        /// Guarded like SaveSettings, because LoadSettings changes TIC and FID before loading has
        /// finished.
        /// </summary>
        private void cbSignal_CheckedChanged(object sender, EventArgs e)
        {
            if (!_settingsLoaded)
                return;

            var box = sender as CheckBox;

            if (box != null && !box.Checked)
            {
                // Takes the first CheckBox in panelSignal, in the order of its control collection,
                // that is not the sender. That collection holds the Align box as well as TIC and
                // FID. Setting its Checked raises this handler again for that box whenever its
                // state changes.
                var to_enable =
                    panelSignal.Controls.OfType<CheckBox>().Except(new[] {box}).ToArray().FirstOrDefault();

                // The sender is checked again only when panelSignal holds no other CheckBox.
                if (to_enable != null)
                    to_enable.Checked = true;
                else
                    box.Checked = true;
            }

            SaveSettings();
            plot.UpdateVisiblePanes();
        }

        /// <summary>
        /// Keeps the tool combo in step when the plot changes its active tool. The index is set
        /// only when it differs, so a match does not run cbxTool_SelectedIndexChanged again.
        /// </summary>
        private void ActiveToolChanged(object sender, EventArgs e)
        {
            switch (plot.Plot.ActiveTool)
            {
                case ManualIntegrationObj _:
                    if (cbxTool.SelectedIndex != 1)
                        cbxTool.SelectedIndex = 1;
                    break;
                case PeakSpectrumObj _:
                    if (cbxTool.SelectedIndex != 2)
                        cbxTool.SelectedIndex = 2;
                    break;
                case BackgroundSpectrumObj _:
                    if (cbxTool.SelectedIndex != 3)
                        cbxTool.SelectedIndex = 3;
                    break;
                default:
                    if (cbxTool.SelectedIndex != 0)
                        cbxTool.SelectedIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// The index order follows the item list added in OnLoad and the Esc, M, S and B shortcuts:
        /// 0 is selection, 1 is manual integration, 2 is peak spectrum and 3 is background
        /// spectrum. Index -1 falls to the default case.
        /// </summary>
        private void cbxTool_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cbxTool.SelectedIndex)
            {
                case 1:
                    panelToolColor.BackColor = System.Drawing.Color.Red;
                    break;
                case 2:
                    panelToolColor.BackColor = System.Drawing.Color.Blue;
                    break;
                case 3:
                    panelToolColor.BackColor = System.Drawing.Color.DarkOrange;
                    break;
                default:
                    panelToolColor.BackColor = System.Drawing.SystemColors.ButtonFace;
                    break;
            }

            // Falls back to the first pane when none is current. With no panes only the colour
            // swatch changes.
            var active_pane = plot.Plot.GetCurrentPane() ?? plot.Plot.Panes.FirstOrDefault();

            if (active_pane == null)
                return;

            // The drag rectangle and the mouse-in-selection state are read before any tool
            // changes, so the new tool takes over the existing selection area.
            var dr = plot.GetDragRectangle();
            var isInSelection = plot.IsMouseInSelection();

            switch (cbxTool.SelectedIndex)
            {
                case 1:
                    plot.Plot.Panes.ForEach(p => p.ActiveTool = p.ManualIntegrationTool);
                    active_pane.ActiveTool = active_pane.ManualIntegrationTool;
                    break;
                case 2:
                    plot.Plot.Panes.ForEach(p => p.ActiveTool = p.PeakSpectrumTool);
                    active_pane.ActiveTool = active_pane.PeakSpectrumTool;
                    break;
                case 3:
                    plot.Plot.Panes.ForEach(p => p.ActiveTool = p.BackgroundSpectrumTool);
                    active_pane.ActiveTool = active_pane.BackgroundSpectrumTool;
                    break;
                default:
                    plot.Plot.Panes.ForEach(p => p.ActiveTool = null);
                    active_pane.ActiveTool = null;
                    break;
            }

            // The plot-level tool follows the active pane and is null in selection mode.
            plot.Plot.ActiveTool = active_pane.ActiveTool;

            plot.Plot.Panes.ForEach(p =>
            {
                if (p.ActiveTool == null)
                    return;

                p.ActiveTool.DataRect = dr;
                // A pane's tool is shown only when that pane's selection box is visible, the mouse
                // is inside the selection and a tool is active.
                p.ActiveTool.IsVisible =
                    p.SelectionTool.IsVisible && isInSelection && plot.Plot.ActiveTool != null;

                if (plot.Plot.ActiveTool == null)
                    p.ActiveTool = null;
            });

            // The active tool is then forced visible, even if the pointer is outside the
            // selection.
            if (plot.Plot.ActiveTool != null)
                plot.Plot.ActiveTool.IsVisible = true;

            Invalidate(true);
        }

        /// <summary>
        /// KeyPreview is on, so these shortcuts run before the focused control sees the key.
        /// KeyData includes modifiers, so plain Right and Ctrl+Right are separate cases.
        /// </summary>
        private void FormChromatogram_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Down:
                    // The assignment both moves the scroll bar and gives its new value to
                    // ScrollToPane. Unlike the mouse wheel, these cases clamp only to the bar's
                    // Minimum and Maximum.
                    plot.Plot.ScrollToPane(plot.PanesScrollBar.Value =
                                               Math.Min(plot.PanesScrollBar.Maximum,
                                                   plot.PanesScrollBar.Value + 1));
                    // SuppressKeyPress also stops the KeyPress event, so a letter shortcut does
                    // not type into a focused combo.
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Up:
                    plot.Plot.ScrollToPane(plot.PanesScrollBar.Value =
                                               Math.Max(plot.PanesScrollBar.Minimum,
                                                   plot.PanesScrollBar.Value - 1));
                    e.SuppressKeyPress = true;
                    break;
                case Keys.PageUp:
                    plot.Plot.ScrollToPane(plot.PanesScrollBar.Value =
                                               Math.Max(plot.PanesScrollBar.Minimum,
                                                   plot.PanesScrollBar.Value -
                                                   plot.PanesScrollBar.LargeChange));
                    e.SuppressKeyPress = true;
                    break;
                case Keys.PageDown:
                    plot.Plot.ScrollToPane(plot.PanesScrollBar.Value =
                                               Math.Min(plot.PanesScrollBar.Maximum,
                                                   plot.PanesScrollBar.Value +
                                                   plot.PanesScrollBar.LargeChange));
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Home:
                case Keys.Control | Keys.Up:
                    plot.Plot.ScrollToPane(plot.PanesScrollBar.Value = plot.PanesScrollBar.Minimum);
                    e.SuppressKeyPress = true;
                    break;
                case Keys.End:
                case Keys.Control | Keys.Down:
                    plot.Plot.ScrollToPane(plot.PanesScrollBar.Value = plot.PanesScrollBar.Maximum);
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Right:
                    plot.ScrollX(1);
                    plot.Update();
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Left:
                    plot.ScrollX(-1);
                    plot.Update();
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Control | Keys.Left:
                    plot.ScrollX(-100);
                    plot.Update();
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Control | Keys.Right:
                    plot.ScrollX(100);
                    plot.Update();
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Escape:
                    // The tool is cleared on the plot and on every pane before the combo returns
                    // to index 0, and that change also runs cbxTool_SelectedIndexChanged.
                    plot.Plot.ActiveTool = null;
                    plot.Plot.Panes.ForEach(p => p.ActiveTool = null);
                    cbxTool.SelectedIndex = 0;
                    e.SuppressKeyPress = true;
                    break;
                case Keys.M:
                    cbxTool.SelectedIndex = 1;
                    e.SuppressKeyPress = true;
                    break;
                case Keys.S:
                    cbxTool.SelectedIndex = 2;
                    e.SuppressKeyPress = true;
                    break;
                case Keys.B:
                    cbxTool.SelectedIndex = 3;
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Add:
                case Keys.Oemplus:
                case Keys.Shift | Keys.Oemplus:
                    plot.ZoomStep(-4);
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Subtract:
                case Keys.OemMinus:
                    plot.ZoomStep(2);
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Z:
                    plot.ZoomOutY();
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Y:
                    plot.YScaleForAll();
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Control | Keys.Z:
                case Keys.Control | Keys.Subtract:
                case Keys.Control | Keys.OemMinus:
                    plot.ZoomOutAll();
                    e.SuppressKeyPress = true;
                    break;
                case Keys.K:
                    // After correlation or lineup changes to the batch, peaks are reloaded and the
                    // plot is repainted so the new links appear.
                    CorrelateService.ManualCorrelate(this, _batch);
                    plot.UpdatePeaks();
                    plot.Invalidate(true);
                    e.SuppressKeyPress = true;
                    break;
                case Keys.K | Keys.Shift:
                    CorrelateService.BreakCorrelation(this, _batch);
                    plot.UpdatePeaks();
                    plot.Invalidate(true);
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Control | Keys.K:
                    CorrelateService.ResetManualCorrelation(this, _batch);
                    plot.UpdatePeaks();
                    plot.Invalidate(true);
                    e.SuppressKeyPress = true;
                    break;
                case Keys.L:
                    LineupService.ManualLineup(this, _batch);
                    plot.UpdatePeaks();
                    plot.Invalidate(true);
                    e.SuppressKeyPress = true;
                    break;
                case Keys.L | Keys.Shift:
                    LineupService.BreakLineup(this, _batch);
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Control | Keys.L:
                    LineupService.ResetManualLineup(this, _batch);
                    plot.UpdatePeaks();
                    plot.Invalidate(true);
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Control | Keys.M:
                    plot.MergeSelectedPeaks();
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Control | Keys.Delete:
                    plot.DeleteSelectedPeaks();
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Control | Keys.Enter:
                    plot.AcceptHitInfoForAllInLine();
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Control | Keys.G:
                    plot.Plot.HideNoneSelectedSamples();
                    e.SuppressKeyPress = true;
                    break;
                case Keys.H | Keys.Shift | Keys.Control:
                    plot.Plot.HideSelectedSamples();
                    e.SuppressKeyPress = true;
                    break;
                case Keys.G | Keys.Shift | Keys.Control:
                    plot.Plot.ShowAllSamples();
                    e.SuppressKeyPress = true;
                    break;
                // Control+digit on the main row or the number pad sets a status on the selected
                // peaks. Digits 1 to 7 and 0 each map to one status method.
                case Keys.Control | Keys.D1:
                case Keys.Control | Keys.NumPad1:
                    plot.StatusExclude();
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Control | Keys.D2:
                case Keys.Control | Keys.NumPad2:
                    plot.StatusReport();
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Control | Keys.D3:
                case Keys.Control | Keys.NumPad3:
                    plot.StatusHighlight();
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Control | Keys.D4:
                case Keys.Control | Keys.NumPad4:
                    plot.StatusUnknown();
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Control | Keys.D5:
                case Keys.Control | Keys.NumPad5:
                    plot.StatusTentative();
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Control | Keys.D6:
                case Keys.Control | Keys.NumPad6:
                    plot.StatusApproved();
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Control | Keys.D7:
                case Keys.Control | Keys.NumPad7:
                    plot.StatusFullyApproved();
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Control | Keys.D0:
                case Keys.Control | Keys.NumPad0:
                    plot.StatusNone();
                    e.SuppressKeyPress = true;
                    break;
            }
        }

        private void btUndo_Click(object sender, EventArgs e)
        {
            // The settings are saved before the batch is rolled back, so the rollback does not
            // lose the current view choices.
            SaveSettings();

            using (new HourGlass())
            {
                BatchUndoService.ReadFromUndo(_batch);

                // When the restored sample list has no current sample, its first sample becomes
                // current; with an empty list this stays null.
                if (_batch.SampleList.Current == null)
                    _batch.SampleList.Current = _batch.SampleList.FirstOrDefault();
            }
        }

        private void cxPeakLabel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Saving first stores the new label choice in AppSettings before the plot redraws its
            // peak labels.
            SaveSettings();
            plot.UpdatePeakLabels();
        }

        private void cxPeakLabelRotation_SelectedIndexChanged(object sender, EventArgs e)
        {
            SaveSettings();
            plot.UpdatePeakLabels();
        }

        private void cbPeakLabelName_CheckedChanged(object sender, EventArgs e)
        {
            SaveSettings();
            plot.UpdatePeakLabels();
        }

        private void cbFidAlign_CheckedChanged(object sender, EventArgs e)
        {
            if (!_settingsLoaded)
                return;

            // The align flag is written straight to AppSettings and then SaveSettings runs. After
            // that the FID signals are reloaded and the visible panes rebuilt in that order.
            AppSettings.Instance.User.ChromatogramDisplayFidAlign = cbFidAlign.Checked;

            SaveSettings();
            plot.ReloadFidSignals();
            plot.UpdateVisiblePanes();
        }
    }
}

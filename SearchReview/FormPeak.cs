/*
 * Shows the peaks of the batch's current sample in a grid and keeps the grid's current row and
 * selection in step with the batch's peak, line-up and sample lists in both directions. Grid
 * handlers push changes to the batch only while this form has focus, and batch handlers pull
 * changes into the grid only while it does not. Context-menu items and keyboard shortcuts, which
 * share the same click handlers, delete, merge, correlate, set statuses, search spectra or append
 * spectra to editable libraries. After a deletion, `Liner.Execute` and `RecalculateLineupColor`
 * run to rebuild the line-ups. The constructor subscribes to six batch events and `OnClosing`
 * removes those same six.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using TenTec.Windows.iGridLib;
using Infragistics.Documents.Excel;
using Lanraren.Extensions;
using Lanraren.Grid;
using Lanraren.Logging;
using Lanraren.Utils;

namespace SearchReview
{
    // ReSharper disable once InconsistentNaming
    public partial class FormPeak : FormWithSettings
    {
        /// <summary>
        /// The one shared form used by `ShowInstance`, replaced once it has been disposed.
        /// </summary>
        private static FormPeak _instance;
        /// <summary>
        /// Underlined font built lazily the first time a link column is formatted with Ctrl held,
        /// then reused for every such cell.
        /// </summary>
        private Font _underlineFont;
        private Batch _batch;

        /// <summary>
        /// `InitializeComponent` must run before `panelButtons` and `grid` are used below. After
        /// that the grid is bound to `Peak` columns and the grid and batch events are wired.
        /// </summary>
        public FormPeak(Batch batch)
        {
            _batch = batch;
            InitializeComponent();
            WindowButtons.SetParent(panelButtons, batch).ClickExportButton += ButtonsOnClickExportButton;

            // With key preview on, `FormPeak_KeyDown` sees keys before the focused grid does, so
            // the shortcuts work while a cell is active.
            KeyPreview = true;
            KeyUp += FormPeak_KeyUp;
            KeyDown += FormPeak_KeyDown;

            grid.SetupColumns<Peak>(true);
            // Custom foreground drawing for this column lets `GridOnCustomDrawCellForeground` draw
            // the correlate connector lines; the cell text is hidden by a transparent fore color
            // in `GridOnCellDynamicFormatting`.
            grid.Cols["CorrelationRelation"].CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;

            grid.MergeContextMenu(contextMenu);

            grid.CellDynamicFormatting += GridOnCellDynamicFormatting;
            grid.CellDynamicContents += GridOnCellDynamicContents;
            grid.SelectionChanged += GridOnSelectionChanged;
            grid.CurCellChanged += GridOnCurCellChanged;
            grid.CellDoubleClick += GridOnCellDoubleClick;
            grid.CellClick += GridOnCellClick;
            grid.ContextMenuOpening += ContextMenuOpening;
            grid.CustomDrawCellForeground += GridOnCustomDrawCellForeground;
            grid.CellMouseMove += GridOnCellMouseMove;
            grid.LostFocus += GridOnLostFocus;

            // These subscriptions on the batch lists are removed in `OnClosing`; otherwise the
            // batch would keep calling into a closed form.
            _batch.SampleList.OnCurrentChanged += SampleCurrentChanged;
            _batch.SampleList.OnItemModified += SampleItemModified;
            _batch.PeakList.OnItemModified += PeakItemModified;
            _batch.PeakList.OnCurrentChanged += PeakCurrentChanged;
            _batch.PeakList.OnSelectionChanged += PeakSelectionChanged;
            _batch.PeakList.OnListModified += PeakListChanged;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            _batch.SampleList.OnCurrentChanged -= SampleCurrentChanged;
            _batch.SampleList.OnItemModified -= SampleItemModified;
            _batch.PeakList.OnItemModified -= PeakItemModified;
            _batch.PeakList.OnCurrentChanged -= PeakCurrentChanged;
            _batch.PeakList.OnSelectionChanged -= PeakSelectionChanged;
            _batch.PeakList.OnListModified -= PeakListChanged;
            base.OnClosing(e);
        }

        /// <summary>
        /// Blanks cells whose values are placeholders rather than real numbers. The two switches
        /// run in turn, so `RiDelta`, `RiDeltaAbs` and `RiMatch` are blanked if either the peak's
        /// own Ri or the library Ri is out of range. For example, Ri 1200 with LibRi 0 passes the
        /// first switch, but the second switch blanks `RiDelta`.
        /// </summary>
        private void GridOnCellDynamicContents(object sender, iGCellDynamicContentsEventArgs e)
        {
            var peak = grid.GetItem<Peak>(e.RowIndex);
            if (peak == null)
                return;

            iGCol col = grid.Cols[e.ColIndex];

            switch (col.Key)
            {
                // Ri is shown only within [1.1, 50000]; a value of 0 or 60000 displays as an empty
                // cell.
                case "Ri":
                    if (peak.Ri < 1.1 || peak.Ri > 50000)
                        e.Text = null;
                    break;

                case "RiDelta":
                case "RiDeltaAbs":
                case "RiMatch":
                    // FID peaks never show Ri-derived columns, whatever their Ri.
                    if (peak.ChromatogramType == ChromatogramType.Fid || peak.Ri < 1.1 || peak.Ri > 50000)
                        e.Text = null;

                    break;
            }

            switch (col.Key)
            {
                case "LibRi":
                case "RiDelta":
                case "RiDeltaAbs":
                case "RiMatch":
                case "RiQuality":
                    if (peak.ChromatogramType == ChromatogramType.Fid || peak.LibRi < 1.1 || peak.LibRi > 50000)
                        e.Text = null;
                    break;
            }

            // A NaN difference shows as empty instead of the text "NaN".
            if (col.Key == "ReferencePercentDifference" && double.IsNaN(peak.ReferencePercentDifference))
                e.Text = null;
        }

        /// <summary>
        /// Tints each cell's background by blending the column's indicator color into the existing
        /// back color, with a weight of 0.15 to 0.3. It takes the text color from the peak's
        /// chromatogram and restyles link columns while Ctrl is held.
        /// </summary>
        private void GridOnCellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            var peak = grid.GetItem<Peak>(e.RowIndex);
            if (peak == null)
                return;

            Color backColor = e.BackColor;
            iGCol col = grid.Cols[e.ColIndex];

            switch (col.Key)
            {
                case "QuantConcentration":
                case "IsQuantFound":
                    if (peak.IsQuantFound)
                        backColor = backColor.Blend(Color.Blue, 0.25);
                    break;

                case "RiMatch":
                case "RiDelta":
                    if (!double.IsNaN(peak.RiDelta))
                        backColor = backColor.Blend(Hit.GetRiDeltaColor((int)peak.RiDelta), 0.3);
                    break;

                case "Match":
                    if (peak.Spectrum?.HasData() ?? false)
                        backColor = backColor.Blend(Hit.GetMatchColor(peak.Match), 0.3);
                    break;

                // Lineup
                case "RowNumber":
                case "Rt":
                case "Ri":
                case "CorrelateIndex":
                case "LineupIndex":
                    // Line-up identity columns take a light wash of the peak's own color, so the
                    // rows of one line-up share a tint.
                    backColor = backColor.Blend(peak.Color, 0.15);
                    break;

                case "Cas":
                    // 色を混ぜない
                    break;
            }

            e.BackColor = backColor;
            e.ForeColor = peak.Chromatogram.Color;

            // The connector lines are drawn by custom drawing, so the column's text is made
            // invisible here.
            if (col.Key == "CorrelationRelation")
                e.ForeColor = Color.Transparent;

            switch (col.Key)
            {
                case "Cas":
                case "JalmetoCid":
                case "JalmetoCoc":
                    // Link styling appears only while Ctrl is down and this form has focus. The
                    // key and focus handlers call `Invalidate(true)`, so this formatting reruns
                    // when Ctrl is pressed or released.
                    if (ModifierKeys.HasFlag(Keys.Control) && ContainsFocus)
                    {
                        if (_underlineFont == null)
                            _underlineFont = new Font(e.Font, FontStyle.Underline);

                        e.Font = _underlineFont;
                        e.ForeColor = Color.Blue;
                    }

                    break;
            }
        }

        /// <summary>
        /// Shows a hand cursor over a non-empty link cell while Ctrl is held, matching the
        /// underline style and the click behavior.
        /// </summary>
        private void GridOnCellMouseMove(object sender, iGCellMouseMoveEventArgs e)
        {
            var peak = grid.GetItem<Peak>(e.RowIndex);
            if (peak == null)
                return;

            iGCol col = grid.Cols[e.ColIndex];
            Cursor newCursor = Cursors.Default;
            switch (col.Key)
            {
                case "Cas":
                case "JalmetoCid":
                case "JalmetoCoc":
                    if (ModifierKeys.HasFlag(Keys.Control) && !string.IsNullOrWhiteSpace(grid.Cells[e.RowIndex, e.ColIndex].Text))
                        newCursor = Cursors.Hand;
                    break;
            }
            // The cursor is assigned only when it changes, so ordinary mouse movement over cells
            // does not keep resetting it.
            if (Cursor != newCursor)
            {
                Cursor = newCursor;
            }
        }

        /// <summary>
        /// Ctrl-click on a non-empty Cas, JalmetoCid or JalmetoCoc cell fills the matching template
        /// from settings with the peak's value and starts it with `Process.Start`. In other columns
        /// the template stays empty and nothing is launched.
        /// </summary>
        private void GridOnCellClick(object sender, iGCellClickEventArgs e)
        {
            if (!ModifierKeys.HasFlag(Keys.Control))
                return;

            if (string.IsNullOrWhiteSpace(grid.Cells[e.RowIndex,e.ColIndex].Text))
                return;

            var peak = grid.GetItem<Peak>(e.RowIndex);
            if (peak == null)
                return;

            iGCol col = grid.Cols[e.ColIndex];
            string urlTemplate = string.Empty;
            switch (col.Key)
            {
                case "Cas":
                    // `string.Format` places the peak's value into the template's first
                    // placeholder; a template without one launches unchanged.
                    urlTemplate = string.Format(AppSettings.Instance.Common.UrlTemplateSettings.Cas, peak.Cas);
                    break;
                case "JalmetoCid":
                    urlTemplate = string.Format(AppSettings.Instance.Common.UrlTemplateSettings.Cid, peak.JalmetoCid);
                    break;
                case "JalmetoCoc":
                    urlTemplate = string.Format(AppSettings.Instance.Common.UrlTemplateSettings.Coc, peak.JalmetoCoc);
                    break;
                default:
                    break;
            }
            if (!string.IsNullOrWhiteSpace(urlTemplate))
            {
                Process.Start(urlTemplate);
            }

            // The form is repainted after the click.
            Invalidate(true);
        }

        /// <summary>
        /// Draws a five-point polyline per row: a vertical stroke at one third of the cell width
        /// with a tick from the middle to the right. The stroke reaches the cell's top or bottom
        /// edge only where the neighboring row has the same `CorrelateIndex`, so runs of adjacent
        /// rows in one correlate join into one bracket. For example, with bounds X=0, W=30 and
        /// H=16, the stroke sits at x=10 and the tick runs at y=8 out to x=30.
        /// </summary>
        private void GridOnCustomDrawCellForeground(object sender, iGCustomDrawCellEventArgs e)
        {
            if (_batch == null)
                return;

            if (grid.Cols[e.ColIndex].Key == "CorrelationRelation")
            {
                var peak = grid.GetItem<Peak>(e.RowIndex);
                var points = new Point[5];
                for (int i = 0; i < points.Length; i++)
                {
                    points[i].X = e.Bounds.X + e.Bounds.Width / 3;
                    points[i].Y = e.Bounds.Y + e.Bounds.Height/2;
                }
                points[2].X = e.Bounds.X + e.Bounds.Width;

                // Only directly adjacent grid rows are compared, so members of one correlate join
                // up only when they sort next to each other.
                if (e.RowIndex > 0 && grid.GetItem<Peak>(e.RowIndex - 1).CorrelateIndex == peak.CorrelateIndex)
                    points[0].Y = e.Bounds.Y;
                if (e.RowIndex < grid.Rows.Count - 1 && grid.GetItem<Peak>(e.RowIndex + 1).CorrelateIndex == peak.CorrelateIndex)
                    points[4].Y = e.Bounds.Y + e.Bounds.Height;

                // A correlate with one member gets a shorter tick, ending at three quarters of the
                // width: 22 for a width of 30.
                if (peak.CorrelateSize == 1)
                {
                    points[2].X = e.Bounds.X + e.Bounds.Width*3/4;
                }

                using (var pen = new Pen(peak.ChromatogramType == ChromatogramType.Fid ? Color.CornflowerBlue : Color.DimGray, 3))
                    e.Graphics.DrawLines(pen, points);
            }
        }

        private void ButtonsOnClickExportButton(object sender, EventArgs e)
        {
            using (new HourGlass()) { Export(); }
        }

        /// <summary>
        /// Writes every grid item to a worksheet called "Peaks". Only properties marked with
        /// `ExportAttribute` are included, and alignment and number format are copied from the grid
        /// attributes. With an empty grid, no header row is written and the file is still saved. A
        /// current sample is required because its file name is part of the output name.
        /// </summary>
        private void Export()
        {
            var workbook = new Workbook(WorkbookFormat.Excel2007);
            Worksheet worksheet = workbook.Worksheets.Add("Peaks");

            int rowIndex = 0;
            foreach (Peak peak in grid.GetItems<Peak>())
            {
                WorksheetRow row = worksheet.Rows[rowIndex++];
                int cellIndex = 0;
                var properties = typeof(Peak).GetProperties().Where(p => Attribute.IsDefined(p, typeof(ExportAttribute))).ToArray();
                // `rowIndex` was already incremented above, so it equals 1 only for the first
                // peak. That peak writes the header into row 0 and moves itself to row 1.
                if (rowIndex == 1)
                {
                    foreach (PropertyInfo propertyInfo in properties)
                    {
                        WorksheetCell cell = row.Cells[cellIndex++];
                        var atr = propertyInfo.GetCustomAttribute<Lanraren.Grid.GridColumnAttribute>();
                        // The header uses the grid column caption when the property has one,
                        // otherwise the property name.
                        cell.Value = atr != null ? atr.Value : propertyInfo.Name;
                    }
                    row = worksheet.Rows[rowIndex++];
                }

                cellIndex = 0;
                foreach (PropertyInfo propertyInfo in properties)
                {
                    WorksheetCell cell = row.Cells[cellIndex++];
                    cell.Value = propertyInfo.GetValue(peak);
                    var align = propertyInfo.GetCustomAttribute<Lanraren.Grid.GridContentAlignAttribute>();
                    if (align != null)
                        cell.CellFormat.Alignment = align.GetHorizontalCellAlignment();
                    var format = propertyInfo.GetCustomAttribute<Lanraren.Grid.GridFormatAttribute>();
                    if (format != null)
                        cell.CellFormat.FormatString = format.Value;
                }
            }

            // The name is `<DataPath>/<batch name>_<sample file>_Peaks_<timestamp>.xlsx`.
            // Afterward the data folder is opened with `Process.Start`.
            string fileName = Path.Combine(_batch.DataPath, _batch.Name) +
                "_" + _batch.SampleList.Current.FileNameWithoutExtension + "_Peaks_" + DateTime.Now.ToNumbers() + ".xlsx";
            workbook.Save(fileName);
            Process.Start(_batch.DataPath);
        }

        private void SampleItemModified()
        {
            Invalidate(true);
        }

        /// <summary>
        /// A live instance keeps the batch it was created with; the `batch` argument is used only
        /// when a new form is created. Modal use disposes the form after it closes, so the next
        /// call builds a fresh one.
        /// </summary>
        public static void ShowInstance(Batch batch, bool dialog = false)
        {
            if (_instance == null || _instance.IsDisposed)
                _instance = new FormPeak(batch);

            if (dialog)
            {
                _instance.ShowDialog();
                _instance.Dispose(true);
            }
            else
            {
                _instance.Show();
                _instance.RestoreIfMinimized();
            }
        }

        /// <summary>
        /// Rebuilds the three "add to library" submenus from the cached editable libraries, ordered
        /// by priority. It clears them first so repeated openings do not pile up entries.
        /// </summary>
        private void ContextMenuOpening(object sender, EventArgs e)
        {
            var libraryDefinitions = LibraryDefinitionList.FromCache()
                .Where(ld => ld.AllowEdit).OrderBy(ld => ld.Priority).ToList();

            tsmiAddApprovedToLibrary.DropDownItems.Clear();
            tsmiAddTentativeToLibrary.DropDownItems.Clear();
            tsmiAddUnknownToLibrary.DropDownItems.Clear();

            foreach (LibraryDefinition libraryDefinition in libraryDefinitions)
            {
                // Two extensions are stripped, so a file named "main.lib.txt" is listed as "main".
                var tsmi = new ToolStripMenuItem(Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(libraryDefinition.FileName))) { Tag = libraryDefinition };
                tsmiAddApprovedToLibrary.DropDownItems.Add(tsmi);
                tsmi.Click += tsmiAppendApprovedToSelectedLibrary_Click;

                var tsmi2 = new ToolStripMenuItem(Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(libraryDefinition.FileName))) { Tag = libraryDefinition };
                tsmiAddTentativeToLibrary.DropDownItems.Add(tsmi2);
                tsmi2.Click += tsmiAppendTentativeToSelectedLibrary_Click;

                var tsmi3 = new ToolStripMenuItem(Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(libraryDefinition.FileName))) { Tag = libraryDefinition };
                tsmiAddUnknownToLibrary.DropDownItems.Add(tsmi3);
                tsmi3.Click += tsmiAppendUnknownToSelectedLibrary_Click;
            }
        }

        /// <summary>
        /// Does the same rebuild as `ContextMenuOpening`. Whichever of the two runs last leaves one
        /// entry per editable library in each submenu.
        /// </summary>
        private void contextMenu_Opening(object sender, CancelEventArgs e)
        {
            tsmiAddApprovedToLibrary.DropDownItems.Clear();
            tsmiAddTentativeToLibrary.DropDownItems.Clear();
            tsmiAddUnknownToLibrary.DropDownItems.Clear();

            var editableLibraries = LibraryDefinitionList.FromCache()
                .Where(ld => ld.AllowEdit).OrderBy(ld => ld.Priority).ToList();

            foreach (LibraryDefinition libraryDefinition in editableLibraries)
            {
                string libraryName = Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(libraryDefinition.FileName));

                var approvedItem = new ToolStripMenuItem(libraryName) { Tag = libraryDefinition };
                tsmiAddApprovedToLibrary.DropDownItems.Add(approvedItem);
                approvedItem.Click += tsmiAppendApprovedToSelectedLibrary_Click;

                var tentativeItem = new ToolStripMenuItem(libraryName) { Tag = libraryDefinition };
                tsmiAddTentativeToLibrary.DropDownItems.Add(tentativeItem);
                tentativeItem.Click += tsmiAppendTentativeToSelectedLibrary_Click;

                var unknownItem = new ToolStripMenuItem(libraryName) { Tag = libraryDefinition };
                tsmiAddUnknownToLibrary.DropDownItems.Add(unknownItem);
                unknownItem.Click += tsmiAppendUnknownToSelectedLibrary_Click;
            }
        }

        /// <summary>
        /// Appends the selected peaks that have a spectrum and a review status of at least Approved
        /// to the library stored in the clicked item's `Tag`. If no peak qualifies, an error is
        /// logged and nothing is appended.
        /// </summary>
        private void tsmiAppendApprovedToSelectedLibrary_Click(object sender, EventArgs e)
        {
            // 選択されているスペクトルすべてを追加する
            var peak = (from p in _batch.PeakList.Selection where p.HasSpectrum && p.ReviewStatus >= ReviewStatus.Approved select p).ToArray();
            var dropItem = sender as ToolStripMenuItem;
            if (dropItem == null || !(dropItem.Tag is LibraryDefinition libraryDefinition))
                return;
            if (peak.Length == 0)
            {
                Logging.Error("No valid spectra found in the selected peaks", "tsmiAppendApprovedToSelectedLibrary_Click");
                return;
            }

            AppendLibrary.Append(libraryDefinition.FileName, peak);
        }

        /// <summary>
        /// Same as the approved variant, but with a lower bound of Tentative, so approved peaks in
        /// the selection are included too.
        /// </summary>
        private void tsmiAppendTentativeToSelectedLibrary_Click(object sender, EventArgs e)
        {
            // 選択されているスペクトルすべてを追加する
            var peak = (from p in _batch.PeakList.Selection where p.HasSpectrum && p.ReviewStatus >= ReviewStatus.Tentative select p).ToArray();
            var dropItem = sender as ToolStripMenuItem;
            if (dropItem == null || !(dropItem.Tag is LibraryDefinition libraryDefinition))
                return;
            if (peak.Length == 0)
            {
                Logging.Error("No valid spectra found in the selected peaks", "tsmiAppendTentativeToSelectedLibrary_Click");
                return;
            }

            AppendLibrary.Append(libraryDefinition.FileName, peak);
        }

        /// <summary>
        /// Here the status must equal Unknown exactly, not just be at least Unknown.
        /// </summary>
        private void tsmiAppendUnknownToSelectedLibrary_Click(object sender, EventArgs e)
        {
            // 選択されているスペクトルすべてを追加する
            var peak = (from p in _batch.PeakList.Selection where p.HasSpectrum && p.ReviewStatus == ReviewStatus.Unknown select p).ToArray();
            var dropItem = sender as ToolStripMenuItem;
            if (dropItem == null || !(dropItem.Tag is LibraryDefinition libraryDefinition))
                return;
            if (peak.Length == 0)
            {
                Logging.Error("No valid spectra found in the selected peaks", "tsmiAppendUnknownToSelectedLibrary_Click");
                return;
            }

            AppendLibrary.Append(libraryDefinition.FileName, peak);
        }

        /// <summary>
        /// Repaints now, and the timer repaints the grid again when it ticks, two seconds later
        /// with the designer interval.
        /// </summary>
        private void PeakItemModified()
        {
            timerInvalidate.Start();
            Invalidate(true);
        }

        /// <summary>
        /// While this form has focus, the current peak was set by `GridOnCurCellChanged` from this
        /// grid, so it is not pushed back.
        /// </summary>
        private void PeakCurrentChanged()
        {
            if (ContainsFocus)
                return;

            grid.SetCurrentItem(_batch.PeakList.Current);
        }

        /// <summary>
        /// A sample change made from another window reloads the list here. Changes made while this
        /// form is focused are skipped.
        /// </summary>
        private void SampleCurrentChanged()
        {
            if (ContainsFocus)
                return;

            UpdateList();
        }

        /// <summary>
        /// Mirrors a selection made elsewhere into the grid. Selections made in this grid are
        /// already pushed to the batch by `GridOnSelectionChanged`.
        /// </summary>
        private void PeakSelectionChanged()
        {
            if (ContainsFocus)
                return;

            grid.SetSelectedItems(_batch.PeakList.Selection);
        }

        /// <summary>
        /// Unlike the other batch handlers, a list change reloads the grid even when this form has
        /// focus.
        /// </summary>
        private void PeakListChanged()
        {
            UpdateList();
        }

        /// <summary>
        /// Replacing the items would move the view, so the vertical scroll position is saved and
        /// restored around `SetItems`.
        /// </summary>
        public void AddRange(IEnumerable<Peak> peaks)
        {
            int position = grid.VScrollBar.Value;
            grid.SetItems(peaks);
            grid.VScrollBar.Value = position;
        }

        /// <summary>
        /// Pushes the grid's current peak, and that peak's line-up and sample, to the batch. A null
        /// peak clears the current peak but leaves the current line-up and sample unchanged.
        /// </summary>
        private void GridOnCurCellChanged(object sender, EventArgs e)
        {
            if (!ContainsFocus)
                return;

            var peak = grid.GetCurrentItem<Peak>();
            _batch.PeakList.Current = peak;
            if (peak == null)
                return;
            _batch.LineupList.Current = peak.Lineup;
            _batch.SampleList.Current = peak.Chromatogram.Sample;
        }

        private void GridOnSelectionChanged(object sender, EventArgs e)
        {
            if (!ContainsFocus)
                return;

            // The peak selection also selects each selected peak's line-up and sample in the
            // batch.
            var peaks = grid.GetSelectedItems<Peak>();
            _batch.PeakList.SetSelection(peaks);
            _batch.LineupList.SetSelection(peaks?.Select(p => p.Lineup));
            _batch.SampleList.SetSelection(peaks?.Select(p => p.Chromatogram.Sample));
        }

        /// <summary>
        /// Reloads the grid with the peaks of every correlate of the current sample, then restores
        /// the batch's current peak and selection. With no sample the title reads "Peaks -  - ".
        /// </summary>
        private void UpdateList()
        {
            Sample sample = _batch.SampleList.Current;
            Text = @"Peaks - " + sample?.FileNameWithoutExtension + @" - " + sample?.SampleName;
            AddRange(sample?.Correlates.SelectMany(c => c.Peaks));
            grid.SetCurrentItem(_batch.PeakList.Current);
            grid.SetSelectedItems(_batch.PeakList.Selection);
            Invalidate(true);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            UpdateList();
        }

        /// <summary>
        /// Walks the rows backwards so `RemoveAt` never shifts a row that has not been visited yet.
        /// Only peaks shown in the grid are deleted; listed peaks without a row are left alone.
        /// Each row is removed before its peak's `Delete` is called.
        /// </summary>
        public void DeletePeaks(List<Peak> peaks)
        {
            for (int i = grid.Rows.Count - 1; i >= 0; i--)
            {
                Peak peak = grid.GetItem<Peak>(i);
                if (peaks.Contains(peak))
                {
                    grid.Rows.RemoveAt(i);
                    peak.Delete();
                }
            }
        }

        private void GridOnCellDoubleClick(object sender, iGCellDoubleClickEventArgs e)
        {
            OpenReview();
        }

        /// <summary>
        /// Opens the shared hit window on the batch, whose current peak is the one this grid last
        /// set.
        /// </summary>
        private void OpenReview()
        {
            _batch.PeakList.Current = _batch.PeakList.Current;
            FormHit.ShowInstance(_batch);
        }

        /// <summary>
        /// Searches only the selected peaks from TIC chromatograms. With 4 such peaks the progress
        /// dialog gets Maximum 5 and starts at Value 1. The search is started without waiting, and
        /// the modal dialog stays open while it runs. The list is reloaded afterwards, or straight
        /// away if no peak qualified.
        /// </summary>
        private void SearchSelectedPeaks()
        {
            using (new HourGlass())
            {
                Peak[] peaks = grid.GetSelectedItems<Peak>().Where(p => p.Chromatogram.ChromatogramType == ChromatogramType.Tic).ToArray();
                var progressDialog = new FormProgress();
                if (peaks.Length > 0)
                {
                    progressDialog.Maximum = peaks.Length + 1;
                    progressDialog.Value = 1;
                    progressDialog.Description = "Searching libraries";
                    Analyzer.SearchPeaksAsync(progressDialog, peaks);
                    Invalidate(true);
                    progressDialog.ShowDialog(this);
                }

                UpdateList();
            }
        }

        private void tsmiSearchSpectra_Click(object sender, EventArgs e)
        {
            SearchSelectedPeaks();
        }

        private void tsmiReviewHit_Click(object sender, EventArgs e)
        {
            OpenReview();
        }

        /// <summary>
        /// Deletes exactly the selected rows, then runs the line-up and color recalculation on the
        /// whole batch.
        /// </summary>
        private void tsmiDeleteSelectedPeaks_Click(object sender, EventArgs e)
        {
            Peak[] peaks = grid.GetSelectedItems<Peak>();
            DeletePeaks(peaks.ToList());
            Liner.Execute(this, _batch);
            _batch.RecalculateLineupColor();
        }

        private void tsmiDeleteSmallerThanSelected_Click(object sender, EventArgs e)
        {
            DeleteSmallerThanSelected(1);
        }

        /// <summary>
        /// For each chromatogram of the current sample, finds the selected peak with the smallest
        /// area among those of the same chromatogram type. It then deletes that chromatogram's
        /// peaks whose area is below that area times `fraction`. For example, a smallest selected
        /// TIC area of 1000 with fraction 0.2 deletes TIC peaks under 200. The selected peak itself
        /// survives because the test is strict, and chromatograms with no selected peak of their
        /// type are untouched.
        /// </summary>
        private void DeleteSmallerThanSelected(double fraction)
        {
            using (new HourGlass())
            {
                Sample sample = _batch.SampleList.Current;
                var peaksToDelete = new List<Peak>();
                foreach (Chromatogram chromatogram in sample.Chromatograms.Values)
                {
                    if (chromatogram != null)
                    {
                        Peak smallest = grid.GetSelectedItems<Peak>().OrderBy(p => p.Area)
                            .FirstOrDefault(p => p.ChromatogramType == chromatogram.ChromatogramType);

                        if (smallest != null)
                            peaksToDelete.AddRange(chromatogram.Peaks.Where(p => p.Area < smallest.Area * fraction));
                    }
                }

                // Peaks are marked as needing a new line-up before deletion, and `Liner.Execute`
                // then rebuilds the line-ups.
                peaksToDelete.ForEach(p => { p.SetRequireLineup(); });
                DeletePeaks(peaksToDelete);
                Liner.Execute(this, _batch);
                _batch.RecalculateLineupColor();
            }
        }

        private void tsmiDeleteAllSmallerThan20PctOfSelected_Click(object sender, EventArgs e)
        {
            DeleteSmallerThanSelected(1.0 / 5);
        }

        /// <summary>
        /// For each chromatogram, takes the selected peak of its type with the latest Rt. It
        /// deletes that chromatogram's peaks with a strictly later Rt, so the selected peak stays;
        /// chromatograms with no selected peak of their type keep every peak.
        /// </summary>
        private void tsmiDeleteAllAfterSelected_Click(object sender, EventArgs e)
        {
            using (new HourGlass())
            {
                Sample sample = _batch.SampleList.Current;
                var peaksToDelete = new List<Peak>();
                foreach (Chromatogram chromatogram in sample.Chromatograms.Values)
                {
                    if (chromatogram != null)
                    {
                        Peak[] selectedPeaks = grid.GetSelectedItems<Peak>();
                        Peak farest = selectedPeaks.Where(p => p.ChromatogramType == chromatogram.ChromatogramType)
                            .OrderByDescending(p => p.Rt).FirstOrDefault();

                        if (farest != null)
                            peaksToDelete.AddRange(chromatogram.Peaks.Where(p => p.Rt > farest.Rt));
                    }
                }

                peaksToDelete.ForEach(p => { p.SetRequireLineup(); });
                DeletePeaks(peaksToDelete);
                Liner.Execute(this, _batch);
                _batch.RecalculateLineupColor();
            }
        }

        private void tsmiMergePeaks_Click(object sender, EventArgs e)
        {
            PeakMergeService.MergeSelectedPeaks(this, grid.GetSelectedItems<Peak>().ToList());
        }

        private void tsmiBreakCorrelation_Click(object sender, EventArgs e)
        {
            CorrelateService.BreakCorrelation(this, _batch);
        }

        private void tsmiManualCorrelate_Click(object sender, EventArgs e)
        {
            CorrelateService.ManualCorrelate(this, _batch);
        }

        private void tsmiResetManualCorrelation_Click(object sender, EventArgs e)
        {
            CorrelateService.ResetManualCorrelation(this, _batch);
        }

        /// <summary>
        /// The status items act on the batch's peak selection, which `GridOnSelectionChanged` fills
        /// from this grid while the form has focus.
        /// </summary>
        private void tsmiStatusExclude_Click(object sender, EventArgs e)
        {
            _batch.PeakList.Selection.ForEach(p => { p.ReportCalculation = ReportCalculation.Exclude; });
        }

        private void tsmiStatusReport_Click(object sender, EventArgs e)
        {
            _batch.PeakList.Selection.ForEach(p => { p.ReportCalculation = ReportCalculation.Report; });
        }

        private void tsmiStatusHighlight_Click(object sender, EventArgs e)
        {
            _batch.PeakList.Selection.ForEach(p => { p.ReportCalculation = ReportCalculation.Highlight; });
        }

        private void tsmiStatusUnknown_Click(object sender, EventArgs e)
        {
            _batch.PeakList.Selection.ForEach(p => { p.ReviewStatus = ReviewStatus.Unknown; });
        }

        private void tsmiStatusTentative_Click(object sender, EventArgs e)
        {
            _batch.PeakList.Selection.ForEach(p => { p.ReviewStatus = ReviewStatus.Tentative; });
        }

        private void tsmiStatusApproved_Click(object sender, EventArgs e)
        {
            _batch.PeakList.Selection.ForEach(p => { p.ReviewStatus = ReviewStatus.Approved; });
        }

        private void tsmiStatusNone_Click(object sender, EventArgs e)
        {
            _batch.PeakList.Selection.ForEach(p => { p.ReviewStatus = ReviewStatus.None; });
        }

        private void tsmiStatusFullyApproved_Click(object sender, EventArgs e)
        {
            _batch.PeakList.Selection.ForEach(p => { p.ReviewStatus = ReviewStatus.FullyApproved; });
        }

        /// <summary>
        /// Repaints so that the Ctrl link styling, which depends on focus, goes away when the grid
        /// loses focus.
        /// </summary>
        private void GridOnLostFocus(object sender, EventArgs e)
        {
            Invalidate(true);
        }

        /// <summary>
        /// Repaints on key release so the link styling ends when Ctrl is let go.
        /// </summary>
        private void FormPeak_KeyUp(object sender, KeyEventArgs e)
        {
            Invalidate(true);
        }

        /// <summary>
        /// Each shortcut calls `PerformClick` on its menu item, so keys and menu share one code
        /// path. `KeyData` must match exactly, so Ctrl+Shift+1 triggers nothing. `SuppressKeyPress`
        /// stops a handled key from reaching the grid, and no shortcut fires while a cell is being
        /// edited or when there is no current cell.
        /// </summary>
        private void FormPeak_KeyDown(object sender, KeyEventArgs e)
        {
            Invalidate(true);
            if (grid.IsEditing || grid.CurCell == null)
                return;
            switch (e.KeyData)
            {
                case Keys.K:
                    tsmiManualCorrelate.PerformClick();
                    e.SuppressKeyPress = true;
                    break;

                case Keys.Shift | Keys.K:
                    tsmiBreakCorrelation.PerformClick();
                    e.SuppressKeyPress = true;
                    break;

                case Keys.Control | Keys.K:
                    tsmiResetManualCorrelation.PerformClick();
                    e.SuppressKeyPress = true;
                    break;

                case Keys.Control | Keys.M:
                    tsmiMergePeaks.PerformClick();
                    e.SuppressKeyPress = true;
                    break;

                case Keys.Control | Keys.Delete:
                    tsmiDeleteSelectedPeaks.PerformClick();
                    e.SuppressKeyPress = true;
                    break;

                case Keys.Control | Keys.D1:
                case Keys.Control | Keys.NumPad1:
                    tsmiStatusExclude.PerformClick();
                    e.SuppressKeyPress = true;
                    break;

                case Keys.Control | Keys.D2:
                case Keys.Control | Keys.NumPad2:
                    tsmiStatusReport.PerformClick();
                    e.SuppressKeyPress = true;
                    break;

                case Keys.Control | Keys.D3:
                case Keys.Control | Keys.NumPad3:
                    tsmiStatusHighlight.PerformClick();
                    e.SuppressKeyPress = true;
                    break;

                case Keys.Control | Keys.D4:
                case Keys.Control | Keys.NumPad4:
                    tsmiStatusUnknown.PerformClick();
                    e.SuppressKeyPress = true;
                    break;

                case Keys.Control | Keys.D5:
                case Keys.Control | Keys.NumPad5:
                    tsmiStatusTentative.PerformClick();
                    e.SuppressKeyPress = true;
                    break;

                case Keys.Control | Keys.D6:
                case Keys.Control | Keys.NumPad6:
                    tsmiStatusApproved.PerformClick();
                    e.SuppressKeyPress = true;
                    break;

                case Keys.Control | Keys.D7:
                case Keys.Control | Keys.NumPad7:
                    tsmiStatusFullyApproved.PerformClick();
                    e.SuppressKeyPress = true;
                    break;

                case Keys.Control | Keys.D0:
                case Keys.Control | Keys.NumPad0:
                    tsmiStatusNone.PerformClick();
                    e.SuppressKeyPress = true;
                    break;
            }
        }

        /// <summary>
        /// The timer stops itself, so each start gives a single delayed repaint.
        /// </summary>
        private void timerInvalidate_Tick(object sender, EventArgs e)
        {
            timerInvalidate.Stop();
            grid.Invalidate(true);
        }

        private void tsmiMatch_Click(object sender, EventArgs e)
        {
            MatchSpectra();
        }

        /// <summary>
        /// Uses the main MS peak of the current peak's correlate as the reference. Without a
        /// current peak or a main MS peak, every peak's batch match is reset to 0 and batch-match
        /// coloring is turned off; otherwise the reference is matched against the batch and the
        /// coloring is turned on.
        /// </summary>
        private void MatchSpectra()
        {
            Peak master = _batch.PeakList.Current?.Correlate.MainMsPeak;
            if (master == null)
                _batch.PeakList.ForEach(p => { p.BatchMatch = 0; });
            else
                master.MatchWithBatch();
            _batch.UseBatchMatchColor = master != null;
        }

        private void tsmiDeleteAllNoneSelectedPeaks_Click(object sender, EventArgs e)
        {
            // Every grid peak that is not selected is deleted, then the line-ups and colors are
            // recalculated.
            var peaksToDelete = grid.GetItems<Peak>().Except(grid.GetSelectedItems<Peak>()).ToList();
            DeletePeaks(peaksToDelete);
            Liner.Execute(this, _batch);
            _batch.RecalculateLineupColor();
            grid.Invalidate(true);
        }

        /// <summary>
        /// Every peak of each selected peak's line-up takes the hit info of the tallest selected
        /// peak of that line-up, as in the chromatogram window.
        /// </summary>
        private void tsmiAcceptHitInfoForAllInLine_Click(object sender, EventArgs e)
        {
            // Sorting by height before grouping keeps that order inside each group, so `g.First()`
            // is the tallest selected peak of its line-up. For example, with selected heights 50
            // and 80 in one line-up, every peak of that line-up copies from the peak of height 80.
            _batch.PeakList.Selection.OrderByDescending(p => p.Height).GroupBy(p => p.Lineup)
                .ToList().ForEach(g => g.Key.Peaks.ForEach(p => p.CopyHitInfoFrom(g.First())));
        }
    }
}

/*
 * The main window of a batch: it shows the batch's sample list in a grid and runs the menus for
 * batch files, adding samples, undo and the settings editors. The constructor links both ways:
 * grid selection and current-cell events write into the sample list, and the list's events refresh
 * the grid. Every 500 ms the idle timer imports quantitation results, runs the batch's change
 * handlers and writes an undo snapshot while no progress window is visible. Batch file commands
 * first go through AskToSaveIfModified, then BatchPersisterService, then RememberBatch, which
 * updates the user settings and rebuilds the recent-batches menu.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lanraren.Grid;
using Lanraren.Logging;
using Lanraren.Utils;
using SearchReview.AppSettingsCore;

namespace SearchReview
{
    /// <summary>
    /// The main window: the sample table of the batch, the window bar and the menus for batch
    /// files, adding samples, undo and the settings editors. Edits made anywhere are announced and
    /// snapshotted for undo while the program is idle.
    /// </summary>
    public partial class FormSample : FormWithSettings
    {
        /// <summary>
        /// Upper bound for the recent list; RememberBatch trims anything beyond it, e.g. 11 entries
        /// lose the one at index 10.
        /// </summary>
        private const int MostRecentBatchCount = 10;

        /// <summary>
        /// The one batch this window edits; the constructor subscribes to its list and undo events.
        /// </summary>
        private readonly Batch _batch;

        public FormSample(Batch batch) : base(true, true)
        {
            // InitializeComponent must run before the grid and panelButtons are used below,
            // because it creates those fields.
            _batch = batch;
            Instance = this;
            InitializeComponent();
            WindowButtons.SetParent(panelButtons, batch).HideExport();
            grid.SetupColumns<Sample>(true);
            grid.SelectionChanged += GridOnSelectionChanged;
            grid.CurCellChanged += GridOnCurCellChanged;
            // A double click on any cell opens the chromatogram window for the whole batch, not
            // for the clicked row.
            grid.CellDoubleClick += (sender, e) => FormChromatogram.ShowInstance(_batch);
            _batch.SampleList.OnListModified += UpdateList;
            _batch.SampleList.OnItemModified += grid.Invalidate;
            _batch.SampleList.OnCurrentChanged += () => grid.SetCurrentItem(_batch.SampleList.Current);
            _batch.OnUndoStackChanged += UpdateUndo;
        }

        /// <summary>
        /// Set in the constructor, so it refers to the most recently constructed main window.
        /// </summary>
        public static FormSample Instance { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Grid, title, undo item and recent menu are filled before the timer starts, so the
            // first tick finds a complete window.
            UpdateList();
            UpdateTitle();
            UpdateUndo();
            UpdateRecent();
            // A first snapshot, so that the first change can be undone.
            if (BatchUndoService.UndoSize() == 0) BatchUndoService.WriteToUndo(_batch);
            // Started only after the first snapshot, so undo always has a base state to return to.
            timerIdle.Start();
        }

        #region batch view

        private void UpdateList()
        {
            // Selection and current row are applied after SetItems, because they refer to rows of
            // the newly set list.
            grid.SetItems(_batch.SampleList);
            grid.SetSelectedItems(_batch.SampleList.Selection);
            grid.SetCurrentItem(_batch.SampleList.Current);
            grid.Invalidate();
        }

        private void UpdateTitle()
        {
            // Example: an unsaved batch named run1 gives "run1 * - " followed by the product name;
            // a blank name shows as "New batch".
            var name = string.IsNullOrWhiteSpace(_batch.Name) ? "New batch" : _batch.Name;
            var text = $"{name}{(_batch.IsSavedToFile ? "" : " *")} - {ProductNameService.ProductName}";
            // The title is rebuilt on every timer tick, so it is assigned only when the text
            // actually changes.
            if (Text != text) Text = text;
        }

        private void UpdateUndo()
        {
            // The top snapshot is the current state, so one fewer step can be undone.
            tsmiUndo.Enabled = BatchUndoService.UndoSize() > 1;
            // Example: three snapshots give "Undo 2" and an enabled item; one snapshot gives "Undo
            // 0" and a disabled item; Math.Max keeps an empty stack at 0.
            tsmiUndo.Text = $"Undo {Math.Max(0, BatchUndoService.UndoSize() - 1)}";
        }

        private void GridOnSelectionChanged(object sender, EventArgs e)
        {
            // The grid's selection replaces the model's selection as a whole.
            _batch.SampleList.SetSelection(grid.GetSelectedItems<Sample>());
        }

        private void GridOnCurCellChanged(object sender, EventArgs e)
        {
            var sample = grid.GetCurrentItem<Sample>();
            // A null current item (no current row) leaves the model's current sample unchanged.
            if (sample != null) _batch.SampleList.Current = sample;
        }

        /// <summary>
        /// Imports new quantitation results, hands the collected list changes to the windows, then
        /// takes an undo snapshot of a changed batch. Skipped while a progress window runs work on
        /// other threads.
        /// </summary>
        private void timerIdle_Tick(object sender, EventArgs e)
        {
            // A visible progress window skips the whole tick, so no import, handlers or snapshot
            // run until it closes.
            if (Application.OpenForms.Cast<Form>().Any(f => f.Visible && (f is FormProgress || f is FormAnalyzeProgress)))
                return;
            // Quantitation results written meanwhile are looked for every few seconds.
            if ((DateTime.Now - _batch.QuantBatch.LastTried).TotalSeconds >= 5)
                _batch.QuantBatch.ImportMostRecent(_batch);
            // An edit's peaks get their report flags and formula values before the snapshot.
            if (!_batch.IsSavedToUndo)
                Analyzer.CalculatePeaks(_batch);
            // The change handlers run on every tick, whether or not the batch changed since the
            // last snapshot.
            _batch.InvokeChangeHandlers();
            // IsSavedToUndo is checked again after the handlers, because they may have changed the
            // batch.
            if (!_batch.IsSavedToUndo)
                BatchUndoService.WriteToUndo(_batch);
            UpdateTitle();
            // An error outranks a warning; the colour stays until tsmiLogbook_Click clears both
            // flags.
            tsmiLogbook.BackColor = Logging.HasNewError ? Color.Red : Logging.HasNewWarning ? Color.Gold : SystemColors.Control;
        }

        #endregion

        #region batch files

        private void tsmiNew_Click(object sender, EventArgs e)
        {
            if (AskToSaveIfModified() == DialogResult.Cancel) return;
            // The old undo stack is cleared first so that undo cannot restore the previous batch
            // into the new one.
            BatchUndoService.ClearUndo();
            _batch.Clear();
            _batch.Name = null;
            _batch.InvokeChangeHandlers();
            // The empty batch counts as saved and unmodified, so AskToSaveIfModified and the title
            // asterisk ignore it.
            _batch.IsSavedToFile = true;
            _batch.ClearModified();
            // The empty batch becomes the base snapshot, just as OnLoad does.
            BatchUndoService.WriteToUndo(_batch);
            // A null batch name means no batch is reopened at the next start.
            AppSettings.Instance.User.BatchName = null;
            UpdateList();
            UpdateTitle();
        }

        private void tsmiOpen_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog
            {
                Filter = $"Batch (*{BatchInfo.BatchFileExtension})|*{BatchInfo.BatchFileExtension}",
                InitialDirectory = Path.Combine(_batch.DataPath ?? AppSettings.Instance.User.DataPath ?? "", BatchInfo.BatchFolder)
            })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK) OpenBatch(dlg.FileName);
            }
        }

        /// <summary>
        /// A batch file lies in the BatchFolder below the data path of its samples.
        /// </summary>
        private void OpenBatch(string batchFileName)
        {
            if (AskToSaveIfModified() == DialogResult.Cancel) return;
            using (new HourGlass())
            {
                // Two GetDirectoryName steps climb from the file past BatchFolder: for example
                // C:\Data\B\run1 plus the batch extension, where B is the batch folder, gives
                // C:\Data.
                var dataPath = Path.GetDirectoryName(Path.GetDirectoryName(Path.GetFullPath(batchFileName)));
                // The batch is emptied first so that the read fills a clean batch.
                _batch.Clear();
                BatchPersisterService.ReadFromFile(_batch, dataPath, Path.GetFileNameWithoutExtension(batchFileName));
                // RememberBatch uses the data path and name that the read left in the batch.
                RememberBatch();
                UpdateList();
                UpdateTitle();
            }
        }

        private void tsmiSave_Click(object sender, EventArgs e) => SaveBatch(false);

        private void tsmiSaveAs_Click(object sender, EventArgs e) => SaveBatch(true);

        /// <summary>
        /// Saves into the data path of the samples with a log entry holding the user's comment.
        /// Returns false when the user cancels.
        /// </summary>
        private bool SaveBatch(bool askName, string comment = null)
        {
            // The data path is the folder that is written into, so a batch without one cannot be
            // saved.
            if (string.IsNullOrWhiteSpace(_batch.DataPath))
            {
                MessageBoxEx.Show(this, "Add samples before saving the batch.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            var name = _batch.Name;
            // "Save as" always asks for a name; "Save" asks only when the batch has none, and
            // suggests a name from today's date in yyyyMMdd form.
            if (askName || string.IsNullOrWhiteSpace(name))
            {
                name = Prompt("Save batch as", "Batch name", name ?? DateTime.Now.ToString("yyyyMMdd"));
                if (string.IsNullOrWhiteSpace(name)) return false;
            }
            // A comment passed in by the caller skips the prompt; an empty comment is accepted and
            // only cancelling (null) stops the save.
            comment = comment ?? Prompt("Save batch", "Comment", "");
            if (comment == null) return false;
            using (new HourGlass())
            {
                // The log entry is added before writing, so it is stored in the file it describes.
                var log = _batch.NewLog();
                log.Time = DateTime.Now;
                log.User = Environment.UserName;
                log.Comment = comment;
                BatchPersisterService.WriteToFile(_batch, _batch.DataPath, name.Trim());
                RememberBatch();
                UpdateTitle();
            }
            return true;
        }

        private DialogResult AskToSaveIfModified()
        {
            // With nothing to save, No is returned, as if the user had declined, so the caller
            // simply goes on.
            if (_batch.IsSavedToFile || _batch.SampleList.Count == 0) return DialogResult.No;
            var answer = MessageBoxEx.Show(this, "The batch was modified, save?", Text,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            // A Yes whose save fails or is cancelled becomes Cancel, so the caller stops instead
            // of discarding the batch.
            if (answer == DialogResult.Yes && !SaveBatch(false)) return DialogResult.Cancel;
            return answer;
        }

        /// <summary>
        /// Keeps the batch as the one to open at the next start and first in the recent list.
        /// </summary>
        private void RememberBatch()
        {
            var user = AppSettings.Instance.User;
            user.DataPath = _batch.DataPath;
            user.BatchName = _batch.Name;
            var file = BatchInfo.GetFullBatchFileName(_batch.DataPath, _batch.Name);
            // The file is matched without regard to case and moved to the front: a file already at
            // position 4 is removed there and inserted at 0, so it never appears twice.
            user.MostRecentBatch.RemoveAll(f => string.Equals(f, file, StringComparison.OrdinalIgnoreCase));
            user.MostRecentBatch.Insert(0, file);
            if (user.MostRecentBatch.Count > MostRecentBatchCount)
                user.MostRecentBatch.RemoveRange(MostRecentBatchCount, user.MostRecentBatch.Count - MostRecentBatchCount);
            UpdateRecent();
        }

        private void UpdateRecent()
        {
            tsmiRecent.DropDownItems.Clear();
            // Entries whose files no longer exist are hidden but remain in the settings; each menu
            // item's handler captures its own file.
            foreach (var file in AppSettings.Instance.User.MostRecentBatch.Where(File.Exists))
                tsmiRecent.DropDownItems.Add(file, null, (sender, e) => OpenBatch(file));
            tsmiRecent.Enabled = tsmiRecent.DropDownItems.Count > 0;
        }

        /// <summary>
        /// Unsaved changes are saved on close; a batch without a name asks for one first.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The timer is stopped first, so no tick runs while the save prompts are open.
            timerIdle.Stop();
            // The result of SaveBatch is not checked, so closing goes on whether or not the save
            // took place.
            if (!_batch.IsSavedToFile && _batch.SampleList.Count > 0)
                SaveBatch(false, "Saved on close");
            base.OnFormClosing(e);
        }

        #endregion

        #region samples and editors

        private void tsmiAddSamples_Click(object sender, EventArgs e)
        {
            // The dialog starts in the batch's data path, or in the last one used when the batch
            // has none yet.
            var dataPath = _batch.DataPath ?? AppSettings.Instance.User.DataPath;
            // The names of the current samples are passed to the dialog and also used below to
            // drop duplicates.
            var batchFiles = _batch.SampleList.Select(s => s.FileNameWithoutExtension).ToArray();
            using (var dlg = new AddSamplesDialog(_batch, dataPath, batchFiles))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                // Samples find their data files in the batch data path, so all share one folder.
                if (_batch.SampleList.Count > 0 && !string.Equals(Path.GetFullPath(dlg.DataPath), Path.GetFullPath(_batch.DataPath)))
                {
                    MessageBoxEx.Show(this, $"Samples of this batch are in {_batch.DataPath}", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Files whose names match an existing sample, ignoring case, are dropped; if
                // nothing is left, the batch and its data path stay untouched.
                var files = dlg.SelectedDataFiles.Where(f => !batchFiles.Contains(f.FileNameWithoutExtension, StringComparer.OrdinalIgnoreCase)).ToArray();
                if (files.Length == 0) return;
                // The data path is set before the analysis so that the new samples resolve their
                // files in it.
                _batch.DataPath = dlg.DataPath;
                AppSettings.Instance.User.DataPath = dlg.DataPath;
                FormAnalyzeProgress.AnalyzeDataFiles(this, _batch, files);
                UpdateList();
            }
        }

        private void tsmiUndo_Click(object sender, EventArgs e)
        {
            using (new HourGlass())
            {
                // The batch is restored from the undo stack, then the grid and the undo item are
                // refreshed from it.
                BatchUndoService.ReadFromUndo(_batch);
                UpdateList();
                UpdateUndo();
            }
        }

        private void tsmiMethodEditor_Click(object sender, EventArgs e) => FormMethodEditor.ShowInstance();

        private void tsmiLineupParameters_Click(object sender, EventArgs e) => FormLineupParameters.ShowInstance(_batch);

        private void tsmiRiCalibration_Click(object sender, EventArgs e)
        {
            // RI calibration works on the current sample, so it needs one.
            if (_batch.SampleList.Current == null)
            {
                MessageBoxEx.Show(this, "Select a sample first.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            FormRiCal.ShowInstance(_batch);
        }

        private void tsmiLibraryList_Click(object sender, EventArgs e) => FormLibraryList.ShowInstance();

        private void tsmiLogbook_Click(object sender, EventArgs e)
        {
            // Clearing both flags keeps the next timer tick from colouring the item again until a
            // new error or warning arrives.
            Logging.HasNewError = false;
            Logging.HasNewWarning = false;
            tsmiLogbook.BackColor = SystemColors.Control;
            FormLogbook.ShowInstance();
        }

        #endregion

        /// <summary>
        /// Asks for one line of text; null when cancelled.
        /// </summary>
        private string Prompt(string title, string label, string value)
        {
            // A dialog built in code; Enter and Esc map to OK and Cancel through AcceptButton and
            // CancelButton, and closing the window also counts as Cancel, giving null.
            using (var form = new Form { Text = title, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(360, 80), MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false })
            {
                var textBox = new TextBox { Text = value, Bounds = new Rectangle(90, 12, 258, 20) };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(192, 45, 75, 23) };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(273, 45, 75, 23) };
                form.Controls.AddRange(new Control[] { new Label { Text = label, Bounds = new Rectangle(12, 15, 75, 20) }, textBox, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                return form.ShowDialog(this) == DialogResult.OK ? textBox.Text : null;
            }
        }
    }
}

/*
 * Copies each sample entry from SourcePath to DestinationPath, one at a time, with a single reused
 * RoboCommand, and shows each entry's outcome in the grid. The startup timer fills the grid,
 * builds the command and calls CopyFile, which starts the command for the next entry not already
 * at the destination. The command's completion handler records the result, advances the shared
 * _index and calls CopyFile again, so each copy is started from the previous one's completion.
 * _aborted and _copyCommandDone are shared by that handler, the Abort button and form closing, and
 * decide whether the chain stops and which entries count as aborted or cancelled.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Lanraren.Extensions;
using RoboSharp;
using TenTec.Windows.iGridLib;

namespace SearchReview
{
    public partial class CopyProgressDialog : FormWithSettings
    {
        RoboCommand _copyCommand;
        Task _copyTask;
        public DataFileInfo[] SampleFiles;
        int _index;
        public string SourcePath;
        public string DestinationPath;
        bool _aborted;
        bool _copyCommandDone;

        public CopyProgressDialog()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            grid.SetupColumns<DataFileInfo>(true);
            base.OnLoad(e);
        }

        void timerStartup_Tick(object sender, EventArgs e)
        {
            // Stopping first makes this run once; the enabled timer only moves the work to after
            // the form has loaded.
            timerStartup.Stop();

            btClose.Enabled = false;
            btAbort.Enabled = true;
            progressBar.Value = 1;
            progressBar.Maximum = SampleFiles.Length;

            SetupGrid();

            _index = 0;
            SetupRoboCopy();
            _aborted = false;
            CopyFile();
        }

        private void SetupGrid()
        {
            grid.Clear();

            foreach (var f in SampleFiles)
                grid.Rows.Add().Tag = f;
        }

        void SetupRoboCopy()
        {
            // One command serves every entry; CopyFile swaps its source and destination before
            // each start, so the root paths set here are overwritten.
            _copyCommand = new RoboCommand
                {
                    CopyOptions =
                        {
                            CopySubdirectories = true,
                            UseUnbufferedIo = true,
                            MoveFiles = false
                        },
                    RetryOptions =
                        {
                            RetryCount = 2,
                            RetryWaitTime = 1
                        }
                };

            _copyCommand.CopyOptions.Source = SourcePath;
            _copyCommand.CopyOptions.Destination = DestinationPath;

            // Errors are appended to the entry at the current _index, so _index must not move
            // while a copy runs.
            _copyCommand.OnError += (sender, args) =>
                {
                    SetResult(args.Error);
                };

            _copyCommand.OnCommandError += (sender, args) =>
                {
                    SetResult(args.Error);
                };

            _copyCommand.OnCommandCompleted += (o, args) =>
                {
                    _copyCommandDone = true;

                    // Only an entry with no recorded error or abort text counts as a success.
                    if (string.IsNullOrWhiteSpace(SampleFiles[_index].CopyResult))
                        SampleFiles[_index].CopyResult = "Success";

                    PerformProgressBarStep();
                    UpdateGrid();

                    // The last entry finishes the run before the abort check, so an abort during
                    // it leaves nothing to cancel.
                    if (++_index >= SampleFiles.Length)
                    {
                        Finished();
                        return;
                    }

                    // An abort after an entry completes stops the chain and marks every later
                    // entry Cancelled instead of starting it.
                    if (_aborted)
                    {
                        for (int i = _index; i < SampleFiles.Length; i++)
                            SampleFiles[i].CopyResult = "Cancelled";

                        grid.Invalidate();

                        Finished();
                        return;
                    }

                    CopyFile();
                };
        }

        /// <summary>
        /// Joins messages with commas: an entry holding "Error A" that gets "Error B" ends up as
        /// "Error A, Error B".
        /// </summary>
        private void SetResult(string text)
        {
            var result = (SampleFiles[_index].CopyResult ?? "").Trim();
            if (!string.IsNullOrEmpty(result))
                result += ", ";

            SampleFiles[_index].CopyResult = result + text;
        }

        private void Finished()
        {
            // Invoke runs the action on the form's thread and waits, so the handlers can update
            // controls from where the command reports.
            InvokeUnlessClosed(new Action(() =>
                {
                    btClose.Enabled = true;
                    btAbort.Enabled = false;
                    progressBar.Value = 0;
                }));
        }

        private void UpdateGrid()
        {
            InvokeUnlessClosed(new Action(() =>
                {
                    // Moves the current cell to the row tagged with the current entry; if no row
                    // matches, the current cell becomes null.
                    grid.CurCell = grid.Rows.Cast<iGRow>().FirstOrDefault(r => r.Tag == SampleFiles[_index])?.Cells[0];
                    grid.Invalidate();
                }));
        }

        private void PerformProgressBarStep()
        {
            InvokeUnlessClosed(new Action(() => progressBar.PerformStep()));
        }

        /// <summary>
        /// A copy still running when the dialog is closed reports to a form that is gone, so
        /// nothing is invoked then.
        /// </summary>
        private void InvokeUnlessClosed(Action action)
        {
            if (IsDisposed || !IsHandleCreated)
                return;

            Invoke(action);
        }

        protected override void OnFormClosing(System.Windows.Forms.FormClosingEventArgs e)
        {
            // Setting _aborted before Stop keeps the completion handler from starting another copy
            // on a closing form.
            if (_copyCommand != null && !_copyCommandDone)
            {
                _aborted = true;
                _copyCommand.Stop();
            }

            base.OnFormClosing(e);
        }

        void CopyFile()
        {
            for (int i = _index; i < SampleFiles.Length; i++)
            {
                _index = i;
                var fileName = Path.GetFileName(SampleFiles[_index].FileName);
                _copyCommand.CopyOptions.Source = Path.Combine(SourcePath, fileName);
                _copyCommand.CopyOptions.Destination = Path.Combine(DestinationPath, fileName);

                // An entry whose name already exists as a folder at the destination is skipped
                // without running the command; if every remaining entry is skipped, the loop ends
                // and Finished runs directly.
                if (Directory.Exists(_copyCommand.CopyOptions.Destination))
                {
                    SampleFiles[_index].CopyResult = "Exists, skipped";
                    UpdateGrid();
                    continue;
                }

                // Cleared before each start so abort and closing can tell a copy is in progress.
                _copyCommandDone = false;
                _copyTask = _copyCommand.Start();
                return;
            }

            Finished();
        }

        void btAbort_Click(object sender, EventArgs e)
        {
            _aborted = true;

            // Only an entry whose copy is still running is marked; the completion handler keeps
            // this text rather than writing Success.
            if (!_copyCommandDone)
                SampleFiles[_index].CopyResult = "Aborted, check files!";

            _copyCommand.Stop();
        }

        void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        void btExploreSource_Click(object sender, EventArgs e)
        {
            var sampleFile = grid.GetCurrentItem<DataFileInfo>();
            if (sampleFile == null)
                return;

            // Opens the entry's folder at the source, or its parent folder when the entry is not a
            // folder there; does nothing if neither exists.
            var currentPath = Path.Combine(SourcePath, Path.GetFileName(sampleFile.FileName));
            if (!Directory.Exists(currentPath))
                currentPath = Path.GetDirectoryName(currentPath);

            if (!Directory.Exists(currentPath))
                return;

            Process.Start(currentPath);
        }

        void btExploreDestination_Click(object sender, EventArgs e)
        {
            var sampleFile = grid.GetCurrentItem<DataFileInfo>();
            if (sampleFile == null)
                return;

            // Same lookup as the source button, but under DestinationPath.
            var name = Path.GetFileName(sampleFile.FileName);
            var currentPath = Path.Combine(DestinationPath, name);

            if (!Directory.Exists(currentPath))
                currentPath = Path.GetDirectoryName(currentPath);

            if (!Directory.Exists(currentPath))
                return;

            Process.Start(currentPath);
        }


    }
}

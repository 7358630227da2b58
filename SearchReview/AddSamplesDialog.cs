/*
 * Shows the data files under a data path in a file list, lets the user pick samples to load into
 * the given batch, and on OK writes the chosen load options into the shared default method
 * settings before closing. The caller then reads SelectedDataFiles and DataPath. The constructor
 * copies the saved options into the controls and computes two retention index calibration flags
 * from the batch and the listed files. The selection handler combines those flags with the
 * selected files to show or hide the warning. A copy flow brings files from another folder into
 * the data path and selects them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using BatchDialogs;

namespace SearchReview
{
    /// <summary>
    /// Picks data files to add to a batch and stores the chosen load options as the default
    /// method's settings.
    /// </summary>
    public class AddSamplesDialog : FormWithSettings
    {
        #region fields

        /// <summary>
        /// True when FID is not included, when the batch already has an FID chromatogram with a
        /// valid RI calibration, or when no listed data file contains FID. Set once in the
        /// constructor.
        /// </summary>
        bool _fidRiCalBatchOk;
        /// <summary>
        /// Set once in the constructor from the batch alone. The selection handler can still
        /// satisfy it with a selected file.
        /// </summary>
        bool _ticRiCalBatchOk;
        /// <summary>
        /// Batch passed in by the caller; only its chromatogram list is read here.
        /// </summary>
        private Batch _batch;

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires every click handler, the file double-click and the form KeyDown. The file list is
        /// added to Controls before the bottom-docked panel, so it is docked last and fills the
        /// space the panel leaves.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddSamplesDialog));
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelSelectedSamples = new System.Windows.Forms.Label();
            this.btExplore = new System.Windows.Forms.Button();
            this.btSetupLibraries = new System.Windows.Forms.Button();
            this.labelLibrariesEnabled = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelRetentionIndexWarning = new System.Windows.Forms.Label();
            this.cbIncludeFid = new System.Windows.Forms.CheckBox();
            this.gbPeakFinder = new System.Windows.Forms.GroupBox();
            this.rbDeconvolution = new System.Windows.Forms.RadioButton();
            this.rbIntegration = new System.Windows.Forms.RadioButton();
            this.labelActions = new System.Windows.Forms.Label();
            this.cbxActionToRun = new System.Windows.Forms.ComboBox();
            this.btBrowseToCopySamples = new System.Windows.Forms.Button();
            this.btRefresh = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.dataFileControl = new BatchDialogs.DatafileControl();
            this.cbAutoCopyRiCal = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.gbPeakFinder.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbAutoCopyRiCal);
            this.panel1.Controls.Add(this.labelSelectedSamples);
            this.panel1.Controls.Add(this.btExplore);
            this.panel1.Controls.Add(this.btSetupLibraries);
            this.panel1.Controls.Add(this.labelLibrariesEnabled);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.labelRetentionIndexWarning);
            this.panel1.Controls.Add(this.cbIncludeFid);
            this.panel1.Controls.Add(this.gbPeakFinder);
            this.panel1.Controls.Add(this.labelActions);
            this.panel1.Controls.Add(this.cbxActionToRun);
            this.panel1.Controls.Add(this.btBrowseToCopySamples);
            this.panel1.Controls.Add(this.btRefresh);
            this.panel1.Controls.Add(this.btOK);
            this.panel1.Controls.Add(this.btCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 251);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(826, 106);
            this.panel1.TabIndex = 22;
            // 
            // labelSelectedSamples
            // 
            this.labelSelectedSamples.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSelectedSamples.AutoSize = true;
            this.labelSelectedSamples.Location = new System.Drawing.Point(536, 43);
            this.labelSelectedSamples.Name = "labelSelectedSamples";
            this.labelSelectedSamples.Size = new System.Drawing.Size(102, 13);
            this.labelSelectedSamples.TabIndex = 13;
            this.labelSelectedSamples.Text = "Selected samples: 0";
            this.labelSelectedSamples.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btExplore
            // 
            this.btExplore.Location = new System.Drawing.Point(239, 3);
            this.btExplore.Name = "btExplore";
            this.btExplore.Size = new System.Drawing.Size(75, 23);
            this.btExplore.TabIndex = 12;
            this.btExplore.Text = "Explore";
            this.btExplore.UseVisualStyleBackColor = true;
            this.btExplore.Click += new System.EventHandler(this.btExplore_Click);
            // 
            // btSetupLibraries
            // 
            this.btSetupLibraries.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btSetupLibraries.Location = new System.Drawing.Point(795, 38);
            this.btSetupLibraries.Name = "btSetupLibraries";
            this.btSetupLibraries.Size = new System.Drawing.Size(28, 23);
            this.btSetupLibraries.TabIndex = 11;
            this.btSetupLibraries.Text = "...";
            this.toolTip1.SetToolTip(this.btSetupLibraries, "Edit the spectra library list");
            this.btSetupLibraries.UseVisualStyleBackColor = true;
            this.btSetupLibraries.Click += new System.EventHandler(this.btSetupLibraries_Click);
            // 
            // labelLibrariesEnabled
            // 
            this.labelLibrariesEnabled.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLibrariesEnabled.AutoSize = true;
            this.labelLibrariesEnabled.Location = new System.Drawing.Point(654, 42);
            this.labelLibrariesEnabled.Name = "labelLibrariesEnabled";
            this.labelLibrariesEnabled.Size = new System.Drawing.Size(135, 13);
            this.labelLibrariesEnabled.TabIndex = 7;
            this.labelLibrariesEnabled.Text = "Spectra libraries enabled: 0";
            this.labelLibrariesEnabled.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Location = new System.Drawing.Point(3, 30);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(820, 4);
            this.panel2.TabIndex = 10;
            // 
            // labelRetentionIndexWarning
            // 
            this.labelRetentionIndexWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelRetentionIndexWarning.AutoSize = true;
            this.labelRetentionIndexWarning.Location = new System.Drawing.Point(12, 86);
            this.labelRetentionIndexWarning.Name = "labelRetentionIndexWarning";
            this.labelRetentionIndexWarning.Size = new System.Drawing.Size(811, 13);
            this.labelRetentionIndexWarning.TabIndex = 7;
            this.labelRetentionIndexWarning.Text = "The recomended Retention Index feature requires a sample with an RI calibration. " +
                       "First load only the RI calibration sample and setup RI calibration, then add mo" +
                       "re samples.";
            this.labelRetentionIndexWarning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbIncludeFid
            // 
            this.cbIncludeFid.AutoSize = true;
            this.cbIncludeFid.Location = new System.Drawing.Point(217, 42);
            this.cbIncludeFid.Name = "cbIncludeFid";
            this.cbIncludeFid.Size = new System.Drawing.Size(81, 17);
            this.cbIncludeFid.TabIndex = 9;
            this.cbIncludeFid.Text = "Include FID";
            this.cbIncludeFid.UseVisualStyleBackColor = true;
            // 
            // gbPeakFinder
            // 
            this.gbPeakFinder.Controls.Add(this.rbDeconvolution);
            this.gbPeakFinder.Controls.Add(this.rbIntegration);
            this.gbPeakFinder.Location = new System.Drawing.Point(304, 31);
            this.gbPeakFinder.Name = "gbPeakFinder";
            this.gbPeakFinder.Size = new System.Drawing.Size(196, 32);
            this.gbPeakFinder.TabIndex = 7;
            this.gbPeakFinder.TabStop = false;
            // 
            // rbDeconvolution
            // 
            this.rbDeconvolution.AutoSize = true;
            this.rbDeconvolution.Location = new System.Drawing.Point(87, 10);
            this.rbDeconvolution.Name = "rbDeconvolution";
            this.rbDeconvolution.Size = new System.Drawing.Size(94, 17);
            this.rbDeconvolution.TabIndex = 9;
            this.rbDeconvolution.TabStop = true;
            this.rbDeconvolution.Text = "Deconvolution";
            this.rbDeconvolution.UseVisualStyleBackColor = true;
            // 
            // rbIntegration
            // 
            this.rbIntegration.AutoSize = true;
            this.rbIntegration.Location = new System.Drawing.Point(6, 10);
            this.rbIntegration.Name = "rbIntegration";
            this.rbIntegration.Size = new System.Drawing.Size(75, 17);
            this.rbIntegration.TabIndex = 8;
            this.rbIntegration.TabStop = true;
            this.rbIntegration.Text = "Integration";
            this.rbIntegration.UseVisualStyleBackColor = true;
            // 
            // labelActions
            // 
            this.labelActions.AutoSize = true;
            this.labelActions.Location = new System.Drawing.Point(12, 42);
            this.labelActions.Name = "labelActions";
            this.labelActions.Size = new System.Drawing.Size(42, 13);
            this.labelActions.TabIndex = 6;
            this.labelActions.Text = "Actions";
            // 
            // cbxActionToRun
            // 
            this.cbxActionToRun.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxActionToRun.FormattingEnabled = true;
            this.cbxActionToRun.Location = new System.Drawing.Point(60, 39);
            this.cbxActionToRun.Name = "cbxActionToRun";
            this.cbxActionToRun.Size = new System.Drawing.Size(151, 21);
            this.cbxActionToRun.TabIndex = 5;
            // 
            // btBrowseToCopySamples
            // 
            this.btBrowseToCopySamples.Location = new System.Drawing.Point(84, 3);
            this.btBrowseToCopySamples.Name = "btBrowseToCopySamples";
            this.btBrowseToCopySamples.Size = new System.Drawing.Size(149, 23);
            this.btBrowseToCopySamples.TabIndex = 4;
            this.btBrowseToCopySamples.Text = "Browse to copy samples ...";
            this.btBrowseToCopySamples.UseVisualStyleBackColor = true;
            this.btBrowseToCopySamples.Click += new System.EventHandler(this.btBrowseToCopySamples_Click);
            // 
            // btRefresh
            // 
            this.btRefresh.Location = new System.Drawing.Point(3, 3);
            this.btRefresh.Name = "btRefresh";
            this.btRefresh.Size = new System.Drawing.Size(75, 23);
            this.btRefresh.TabIndex = 3;
            this.btRefresh.Text = "Refresh";
            this.btRefresh.UseVisualStyleBackColor = true;
            this.btRefresh.Click += new System.EventHandler(this.btRefresh_Click);
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.Location = new System.Drawing.Point(667, 3);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 1;
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(748, 3);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 2;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // dataFileControl
            // 
            this.dataFileControl.DataPath = null;
            this.dataFileControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataFileControl.Location = new System.Drawing.Point(0, 0);
            this.dataFileControl.Name = "dataFileControl";
            this.dataFileControl.Size = new System.Drawing.Size(826, 251);
            this.dataFileControl.TabIndex = 23;
            this.dataFileControl.FileDoubleClick += new System.EventHandler(this.dataFileControl_DatafileDoubleClick);
            // 
            // cbAutoCopyRiCal
            // 
            this.cbAutoCopyRiCal.AutoSize = true;
            this.cbAutoCopyRiCal.Location = new System.Drawing.Point(15, 66);
            this.cbAutoCopyRiCal.Name = "cbAutoCopyRiCal";
            this.cbAutoCopyRiCal.Size = new System.Drawing.Size(455, 17);
            this.cbAutoCopyRiCal.TabIndex = 14;
            this.cbAutoCopyRiCal.Text = "If an RI cal file is missing, copy it from the nearest sample in the batch with a " +
                                        "valid RI cal file";
            this.cbAutoCopyRiCal.UseVisualStyleBackColor = true;
            // 
            // AddSamplesDialog
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(826, 357);
            this.Controls.Add(this.dataFileControl);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(842, 396);
            this.Name = "AddSamplesDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add samples";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AddSamplesDialog_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.gbPeakFinder.ResumeLayout(false);
            this.gbPeakFinder.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btRefresh;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btBrowseToCopySamples;
        private DatafileControl dataFileControl;
        private System.Windows.Forms.Label labelRetentionIndexWarning;
        private System.Windows.Forms.CheckBox cbIncludeFid;
        private System.Windows.Forms.Label labelLibrariesEnabled;
        private System.Windows.Forms.GroupBox gbPeakFinder;
        private System.Windows.Forms.RadioButton rbDeconvolution;
        private System.Windows.Forms.RadioButton rbIntegration;
        private System.Windows.Forms.Label labelActions;
        private System.Windows.Forms.ComboBox cbxActionToRun;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btSetupLibraries;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btExplore;
        private System.Windows.Forms.Label labelSelectedSamples;
        private System.Windows.Forms.CheckBox cbAutoCopyRiCal;

        public AddSamplesDialog(Batch batch, string dataPath, string[] batchFiles = null) : base()
        {
            // Required for Windows Form Designer support
            _batch = batch;
            // Runs before any control is touched below, because the controls do not exist until it
            // creates them.
            InitializeComponent();

            // Update Copy Sample file dialog params
            dataFileControl.BatchFiles = batchFiles;

            dataFileControl.DataPath = dataPath;
            cbIncludeFid.Checked = AppSettings.Instance.DefaultMethod.LoadSampleActions.IncludeFid;
            cbAutoCopyRiCal.Checked = AppSettings.Instance.DefaultMethod.LoadSampleActions.AutoCopyRICal;
            // Adds every AnalysisAction value as a boxed enum. Boxed enums compare by value, so
            // IndexOf finds the saved action's position.
            cbxActionToRun.Items.AddRange(Enum.GetValues(typeof(AnalysisAction)).Cast<object>().ToArray());
            cbxActionToRun.SelectedIndex =
                cbxActionToRun.Items.IndexOf(AppSettings.Instance.DefaultMethod.LoadSampleActions.AnalysisActions);
            // A value outside these cases leaves both buttons unchecked, and OK then saves
            // Integration.
            switch (AppSettings.Instance.DefaultMethod.LoadSampleActions.PeakFinder)
            {
                // The dialog offers only two choices, so None is shown as Integration and is saved
                // back as Integration on OK.
                case TicPeakFinder.None:
                case TicPeakFinder.Integration:
                    rbIntegration.Checked = true;
                    break;
                case TicPeakFinder.Deconvolution:
                    rbDeconvolution.Checked = true;
                    break;
            }

            UpdateLibraryCount();

            // This is a warning
            labelRetentionIndexWarning.ForeColor = Color.Maroon;
            // Test if Ri calibration is valid
            _fidRiCalBatchOk = !cbIncludeFid.Checked ||
                               _batch.ChromatogramList.Where(c => c.ChromatogramType == ChromatogramType.Fid).Any(c => c.RiCalValid) ||
                               !dataFileControl.AllDataFiles.Any(d => d.ContainsFid);
            // TIC calibration is satisfied only by a TIC chromatogram in the batch with a valid RI
            // calibration.
            _ticRiCalBatchOk = _batch.ChromatogramList.Where(c => c.ChromatogramType == ChromatogramType.Tic)
                .Any(c => c.RiCalValid);
            // Example: FID is included, the batch has a valid TIC calibration but no valid FID
            // one, and a listed file contains FID, so the FID flag is false and the warning shows.
            labelRetentionIndexWarning.Visible = !_ticRiCalBatchOk || !_fidRiCalBatchOk;
            // Subscribed after the initial warning is set, so that state holds until the selection
            // first changes.
            dataFileControl.SelectionChanged += DataFileControlOnSelectionChanged;
        }

        /// <summary>
        /// Counts the enabled libraries whose path exists on disk and shows the count. Called at
        /// construction and again after the library list editor returns.
        /// </summary>
        private void UpdateLibraryCount()
        {
            // Reload the cache so edits made in the library list are counted.
            LibraryDefinitionList.RefreshCache();
            // NIST libraries count when a directory exists at their path; any enabled library also
            // counts when a file exists there.
            var libs = LibraryDefinitionList.FromCache().Count(l =>
                l.Enabled && ((l.LibraryFileType == LibraryFileType.DotL &&
                               Directory.Exists(l.FileName)) || File.Exists(l.FileName)));
            labelLibrariesEnabled.Text = $"Libraries enabled: {libs}";
        }

        /// <summary>
        /// Updates the selected count, then recomputes the warning from the flags and the
        /// selection. Example: the batch has no valid calibration, FID is included, and a listed
        /// file contains FID. Selecting one file with a valid TIC calibration but no valid FID
        /// calibration still leaves the FID term true, so the warning stays visible.
        /// </summary>
        private void DataFileControlOnSelectionChanged(object sender, EventArgs e)
        {
            labelSelectedSamples.Text = $"Selected samples: {dataFileControl.SelectedDataFiles.Length}";
            // Once any chromatogram in the batch has a valid RI calibration, the warning keeps the
            // state set in the constructor.
            if (_batch.ChromatogramList.Any(c => c.RiCalValid)) return;
            // Test if Ri calibration is valid
            labelRetentionIndexWarning.Visible = !(_ticRiCalBatchOk ||
                                                   dataFileControl.SelectedDataFiles.Any(d => d.TicRiCalValid)) ||
                                                 !(_fidRiCalBatchOk || dataFileControl.SelectedDataFiles.Any(d => d.FidRiCalValid));
        }

        /// <summary>
        /// Read live from the file list, so the caller should read it after the dialog returns OK.
        /// </summary>
        public DataFileInfo[] SelectedDataFiles => dataFileControl.SelectedDataFiles;

        private void btRefresh_Click(object sender, EventArgs e)
        {
            // Rereads the file list so files added to the folder outside the dialog appear.
            dataFileControl.RefreshFiles();
        }

        /// <summary>
        /// Settings are written only here. Cancel has no handler and just returns
        /// DialogResult.Cancel, so the saved defaults stay unchanged.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            AppSettings.Instance.DefaultMethod.LoadSampleActions.IncludeFid = cbIncludeFid.Checked;
            AppSettings.Instance.DefaultMethod.LoadSampleActions.AutoCopyRICal = cbAutoCopyRiCal.Checked;
            AppSettings.Instance.DefaultMethod.LoadSampleActions.AnalysisActions =
                (AnalysisAction) cbxActionToRun.SelectedItem;
            AppSettings.Instance.DefaultMethod.LoadSampleActions.PeakFinder = rbDeconvolution.Checked
                ? TicPeakFinder.Deconvolution
                : TicPeakFinder.Integration;
            // A selected file whose acquisition time is still DateTime.MinValue has not been
            // filled in by the background refresh yet, so wait for that refresh (if one is
            // running) before returning the selection.
            if (SelectedDataFiles.Any(d => d.AcqDateTime.Equals(DateTime.MinValue)))
                dataFileControl.RefreshTask?.Wait();
            // Setting DialogResult on a modal form already ends ShowDialog; Close makes the exit
            // explicit.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void AddSamplesDialog_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see Return before the file list does; marking it handled
            // stops the list from also acting on it.
            if (ActiveControl == dataFileControl && e.KeyData == Keys.Return)
            {
                e.Handled = true;
                btOK.PerformClick();
            }
        }

        /// <summary>
        /// The picker starts in the parent folder of the current data path and receives the batch
        /// file list. Chosen files are copied into this dialog's DataPath.
        /// </summary>
        private void btBrowseToCopySamples_Click(object sender, EventArgs e)
        {
            // Choose a data file
            using (var dlg = new SelectSamplesDialog(Path.GetDirectoryName(dataFileControl.DataPath), dataFileControl.BatchFiles))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                // Confirming with nothing selected still refreshes the list.
                if (dlg.SelectedDataFiles.Length == 0)
                {
                    dataFileControl.RefreshFiles();
                    return;
                }
                // Do the Folder File Copy
                var copyProgressDlg = new CopyProgressDialog
                {
                    SampleFiles = dlg.SelectedDataFiles,
                    SourcePath = dlg.DataPath,
                    DestinationPath = DataPath
                };
                // The copy dialog's result is not checked. The list is refreshed and the files are
                // selected by name without extension whatever the outcome, so files that were not
                // copied simply find no match.
                copyProgressDlg.ShowDialog(this);
                // Refresh file list
                dataFileControl.RefreshFiles();
                // Select copied samples
                dataFileControl.SelectFiles(copyProgressDlg.SampleFiles.Select(d => d.FileNameWithoutExtension)
                    .ToArray());
            }
        }

        /// <summary>
        /// Also the destination folder for the copy flow.
        /// </summary>
        public string DataPath => dataFileControl.DataPath;

        private void dataFileControl_DatafileDoubleClick(object sender, EventArgs e)
        {
            // Handle double clicking a data file and close
            btOK.PerformClick();
        }

        private void btSetupLibraries_Click(object sender, EventArgs e)
        {
            // The library count is recomputed after this call returns, so it reflects any edits
            // made there.
            FormLibraryList.ShowInstance(true);
            UpdateLibraryCount();
        }

        /// <summary>
        /// Hands the folder path to the operating system shell, which opens it in the file browser.
        /// </summary>
        private void btExplore_Click(object sender, EventArgs e)
        {
            // Show the current folder.
            Process.Start(dataFileControl.DataPath);
        }
    }
}

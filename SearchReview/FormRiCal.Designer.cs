namespace SearchReview
{
    partial class FormRiCal
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRiCal));
            this.pnButtons = new System.Windows.Forms.Panel();
            this.btImportCalibrationFromOtherDataFile = new System.Windows.Forms.Button();
            this.btSaveRiCalibrationToSelectedSamples = new System.Windows.Forms.Button();
            this.nupRtWindow = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.btCalibrateWithSampleRt = new System.Windows.Forms.Button();
            this.btImportFromSample = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            this.btReload = new System.Windows.Forms.Button();
            this.btDeleteRow = new System.Windows.Forms.Button();
            this.btAddRow = new System.Windows.Forms.Button();
            this.timerUpdatePlot = new System.Windows.Forms.Timer(this.components);
            this.plot = new RiCalPlot();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.grid = new Lanraren.Grid.Grid();
            this.grid1DefaultCellStyle = new TenTec.Windows.iGridLib.iGCellStyle(true);
            this.grid1DefaultColHdrStyle = new TenTec.Windows.iGridLib.iGColHdrStyle(true);
            this.grid1RowTextColCellStyle = new TenTec.Windows.iGridLib.iGCellStyle(true);
            this.btSaveToAcqMethod = new System.Windows.Forms.Button();
            this.pnButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupRtWindow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // pnButtons
            // 
            this.pnButtons.Controls.Add(this.btSaveToAcqMethod);
            this.pnButtons.Controls.Add(this.btImportCalibrationFromOtherDataFile);
            this.pnButtons.Controls.Add(this.btSaveRiCalibrationToSelectedSamples);
            this.pnButtons.Controls.Add(this.nupRtWindow);
            this.pnButtons.Controls.Add(this.label1);
            this.pnButtons.Controls.Add(this.btCalibrateWithSampleRt);
            this.pnButtons.Controls.Add(this.btImportFromSample);
            this.pnButtons.Controls.Add(this.btClose);
            this.pnButtons.Controls.Add(this.btReload);
            this.pnButtons.Controls.Add(this.btDeleteRow);
            this.pnButtons.Controls.Add(this.btAddRow);
            this.pnButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnButtons.Location = new System.Drawing.Point(924, 0);
            this.pnButtons.Name = "pnButtons";
            this.pnButtons.Size = new System.Drawing.Size(103, 456);
            this.pnButtons.TabIndex = 2;
            // 
            // btImportCalibrationFromOtherDataFile
            // 
            this.btImportCalibrationFromOtherDataFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btImportCalibrationFromOtherDataFile.Location = new System.Drawing.Point(3, 158);
            this.btImportCalibrationFromOtherDataFile.Name = "btImportCalibrationFromOtherDataFile";
            this.btImportCalibrationFromOtherDataFile.Size = new System.Drawing.Size(97, 55);
            this.btImportCalibrationFromOtherDataFile.TabIndex = 10;
            this.btImportCalibrationFromOtherDataFile.Text = "Import calibration from another data file";
            this.btImportCalibrationFromOtherDataFile.UseVisualStyleBackColor = true;
            this.btImportCalibrationFromOtherDataFile.Click += new System.EventHandler(this.btImportCalibrationFromOtherDataFile_Click);
            // 
            // btSaveRiCalibrationToSelectedSamples
            // 
            this.btSaveRiCalibrationToSelectedSamples.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btSaveRiCalibrationToSelectedSamples.Location = new System.Drawing.Point(3, 386);
            this.btSaveRiCalibrationToSelectedSamples.Name = "btSaveRiCalibrationToSelectedSamples";
            this.btSaveRiCalibrationToSelectedSamples.Size = new System.Drawing.Size(97, 38);
            this.btSaveRiCalibrationToSelectedSamples.TabIndex = 9;
            this.btSaveRiCalibrationToSelectedSamples.Text = "Save to selected samples";
            this.btSaveRiCalibrationToSelectedSamples.UseVisualStyleBackColor = true;
            this.btSaveRiCalibrationToSelectedSamples.Click += new System.EventHandler(this.btSaveRiCalibrationToSelectedSamples_Click);
            // 
            // nupRtWindow
            // 
            this.nupRtWindow.DecimalPlaces = 1;
            this.nupRtWindow.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nupRtWindow.Location = new System.Drawing.Point(3, 255);
            this.nupRtWindow.Name = "nupRtWindow";
            this.nupRtWindow.Size = new System.Drawing.Size(97, 20);
            this.nupRtWindow.TabIndex = 8;
            this.nupRtWindow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nupRtWindow.Value = new decimal(new int[] {
            2,
            0,
            0,
            65536});
            this.nupRtWindow.ValueChanged += new System.EventHandler(this.nupRtWindow_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 239);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "RT window";
            // 
            // btCalibrateWithSampleRt
            // 
            this.btCalibrateWithSampleRt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btCalibrateWithSampleRt.Location = new System.Drawing.Point(3, 281);
            this.btCalibrateWithSampleRt.Name = "btCalibrateWithSampleRt";
            this.btCalibrateWithSampleRt.Size = new System.Drawing.Size(97, 50);
            this.btCalibrateWithSampleRt.TabIndex = 6;
            this.btCalibrateWithSampleRt.Text = "Calibrate with RTs from current sample";
            this.btCalibrateWithSampleRt.UseVisualStyleBackColor = true;
            this.btCalibrateWithSampleRt.Click += new System.EventHandler(this.btCalibrateWithSampleRt_Click);
            // 
            // btImportFromSample
            // 
            this.btImportFromSample.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btImportFromSample.Location = new System.Drawing.Point(3, 102);
            this.btImportFromSample.Name = "btImportFromSample";
            this.btImportFromSample.Size = new System.Drawing.Size(97, 50);
            this.btImportFromSample.TabIndex = 5;
            this.btImportFromSample.Text = "Import all peaks from current sample";
            this.btImportFromSample.UseVisualStyleBackColor = true;
            this.btImportFromSample.Click += new System.EventHandler(this.btImportFromSample_Click);
            // 
            // btClose
            // 
            this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(3, 430);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(97, 23);
            this.btClose.TabIndex = 4;
            this.btClose.Text = "Close";
            this.btClose.UseVisualStyleBackColor = true;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // btReload
            // 
            this.btReload.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btReload.Location = new System.Drawing.Point(3, 61);
            this.btReload.Name = "btReload";
            this.btReload.Size = new System.Drawing.Size(97, 23);
            this.btReload.TabIndex = 3;
            this.btReload.Text = "Reload";
            this.btReload.UseVisualStyleBackColor = true;
            this.btReload.Click += new System.EventHandler(this.btReload_Click);
            // 
            // btDeleteRow
            // 
            this.btDeleteRow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btDeleteRow.Location = new System.Drawing.Point(3, 32);
            this.btDeleteRow.Name = "btDeleteRow";
            this.btDeleteRow.Size = new System.Drawing.Size(97, 23);
            this.btDeleteRow.TabIndex = 1;
            this.btDeleteRow.Text = "Delete row";
            this.btDeleteRow.UseVisualStyleBackColor = true;
            this.btDeleteRow.Click += new System.EventHandler(this.btDeleteRow_Click);
            // 
            // btAddRow
            // 
            this.btAddRow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btAddRow.Location = new System.Drawing.Point(3, 3);
            this.btAddRow.Name = "btAddRow";
            this.btAddRow.Size = new System.Drawing.Size(97, 23);
            this.btAddRow.TabIndex = 0;
            this.btAddRow.Text = "Add row";
            this.btAddRow.UseVisualStyleBackColor = true;
            this.btAddRow.Click += new System.EventHandler(this.btAddRow_Click);
            // 
            // timerUpdatePlot
            // 
            this.timerUpdatePlot.Tick += new System.EventHandler(this.timerUpdatePlot_Tick);
            // 
            // plot
            // 
            this.plot.Dock = System.Windows.Forms.DockStyle.Fill;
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
            this.plot.Size = new System.Drawing.Size(486, 456);
            this.plot.TabIndex = 4;
            this.plot.UseExtendedPrintDialog = true;
            this.plot.ZoomButtons = System.Windows.Forms.MouseButtons.Right;
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.grid);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.plot);
            this.splitContainer.Size = new System.Drawing.Size(924, 456);
            this.splitContainer.SplitterDistance = 434;
            this.splitContainer.TabIndex = 5;
            // 
            // grid
            // 
            this.grid.Appearance = (TenTec.Windows.iGridLib.iGControlPaintAppearance)1;
            this.grid.BorderStyle = (TenTec.Windows.iGridLib.iGBorderStyle)3;
            this.grid.DefaultCol.CellStyle = this.grid1DefaultCellStyle;
            this.grid.DefaultCol.ColHdrStyle = this.grid1DefaultColHdrStyle;
            this.grid.DisableOnSelectionChanged = false;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.HighlightSelCells = false;
            this.grid.ImmediateRowResizing = false;
            this.grid.IsSingleRowHeader = false;
            this.grid.LayoutObject.Flags = (TenTec.Windows.iGridLib.iGLayoutFlags)118;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.SelCellsBackColor = System.Drawing.Color.DodgerBlue;
            this.grid.SelCellsBackColorNoFocus = System.Drawing.Color.DodgerBlue;
            this.grid.SelCellsForeColor = System.Drawing.Color.Black;
            this.grid.SelCellsForeColorNoFocus = System.Drawing.Color.Black;
            this.grid.SelectionMode = TenTec.Windows.iGridLib.iGSelectionMode.MultiExtended;
            this.grid.Size = new System.Drawing.Size(434, 456);
            this.grid.TabIndex = 0;
            // 
            // btSaveToAcqMethod
            // 
            this.btSaveToAcqMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btSaveToAcqMethod.Location = new System.Drawing.Point(3, 342);
            this.btSaveToAcqMethod.Name = "btSaveToAcqMethod";
            this.btSaveToAcqMethod.Size = new System.Drawing.Size(97, 38);
            this.btSaveToAcqMethod.TabIndex = 11;
            this.btSaveToAcqMethod.Text = "Save to acq method...";
            this.btSaveToAcqMethod.UseVisualStyleBackColor = true;
            this.btSaveToAcqMethod.Click += new System.EventHandler(this.btSaveToAcqMethod_Click);
            // 
            // FormRiCal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1027, 456);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.pnButtons);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormRiCal";
            this.Text = "RI calibration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormRiCal_FormClosing);
            this.pnButtons.ResumeLayout(false);
            this.pnButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupRtWindow)).EndInit();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnButtons;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.Button btReload;
        private System.Windows.Forms.Button btDeleteRow;
        private System.Windows.Forms.Button btAddRow;
        private System.Windows.Forms.NumericUpDown nupRtWindow;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btCalibrateWithSampleRt;
        private System.Windows.Forms.Button btImportFromSample;
        private RiCalPlot plot;
        private System.Windows.Forms.Button btSaveRiCalibrationToSelectedSamples;
        private System.Windows.Forms.Button btImportCalibrationFromOtherDataFile;
        private System.Windows.Forms.Timer timerUpdatePlot;
        private System.Windows.Forms.SplitContainer splitContainer;
        private Lanraren.Grid.Grid grid;
        private TenTec.Windows.iGridLib.iGCellStyle grid1DefaultCellStyle;
        private TenTec.Windows.iGridLib.iGColHdrStyle grid1DefaultColHdrStyle;
        private TenTec.Windows.iGridLib.iGCellStyle grid1RowTextColCellStyle;
        private System.Windows.Forms.Button btSaveToAcqMethod;
    }
}

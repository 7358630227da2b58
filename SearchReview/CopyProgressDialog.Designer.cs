namespace SearchReview
{
    partial class CopyProgressDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopyProgressDialog));
            this.styleRoInt = new TenTec.Windows.iGridLib.iGCellStyleDesign();
            this.styleHeader = new TenTec.Windows.iGridLib.iGColHdrStyleDesign();
            this.styleRoText = new TenTec.Windows.iGridLib.iGCellStyleDesign();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btExploreDestination = new System.Windows.Forms.Button();
            this.btExploreSource = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.btAbort = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            this.timerStartup = new System.Windows.Forms.Timer(this.components);
            this.grid = new Lanraren.Grid.Grid();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // styleRoInt
            // 
            this.styleRoInt.ReadOnly = TenTec.Windows.iGridLib.iGBool.True;
            this.styleRoInt.TextAlign = TenTec.Windows.iGridLib.iGContentAlignment.MiddleRight;
            this.styleRoInt.Type = TenTec.Windows.iGridLib.iGCellType.Text;
            this.styleRoInt.ValueType = typeof(int);
            // 
            // styleHeader
            // 
            this.styleHeader.TextAlign = TenTec.Windows.iGridLib.iGContentAlignment.MiddleCenter;
            // 
            // styleRoText
            // 
            this.styleRoText.ReadOnly = TenTec.Windows.iGridLib.iGBool.True;
            this.styleRoText.TextAlign = TenTec.Windows.iGridLib.iGContentAlignment.MiddleLeft;
            this.styleRoText.Type = TenTec.Windows.iGridLib.iGCellType.Text;
            this.styleRoText.ValueType = typeof(string);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btExploreDestination);
            this.panel1.Controls.Add(this.btExploreSource);
            this.panel1.Controls.Add(this.progressBar);
            this.panel1.Controls.Add(this.btAbort);
            this.panel1.Controls.Add(this.btClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 222);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(688, 30);
            this.panel1.TabIndex = 23;
            // 
            // btExploreDestination
            // 
            this.btExploreDestination.Location = new System.Drawing.Point(304, 3);
            this.btExploreDestination.Name = "btExploreDestination";
            this.btExploreDestination.Size = new System.Drawing.Size(110, 23);
            this.btExploreDestination.TabIndex = 5;
            this.btExploreDestination.Text = "Explore Destination";
            this.btExploreDestination.UseVisualStyleBackColor = true;
            this.btExploreDestination.Click += new System.EventHandler(this.btExploreDestination_Click);
            // 
            // btExploreSource
            // 
            this.btExploreSource.Location = new System.Drawing.Point(188, 3);
            this.btExploreSource.Name = "btExploreSource";
            this.btExploreSource.Size = new System.Drawing.Size(110, 23);
            this.btExploreSource.TabIndex = 4;
            this.btExploreSource.Text = "Explore Source";
            this.btExploreSource.UseVisualStyleBackColor = true;
            this.btExploreSource.Click += new System.EventHandler(this.btExploreSource_Click);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(3, 3);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(179, 23);
            this.progressBar.Step = 1;
            this.progressBar.TabIndex = 3;
            // 
            // btAbort
            // 
            this.btAbort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btAbort.Location = new System.Drawing.Point(529, 3);
            this.btAbort.Name = "btAbort";
            this.btAbort.Size = new System.Drawing.Size(75, 23);
            this.btAbort.TabIndex = 1;
            this.btAbort.Text = "Abort";
            this.btAbort.UseVisualStyleBackColor = true;
            this.btAbort.Click += new System.EventHandler(this.btAbort_Click);
            // 
            // btClose
            // 
            this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btClose.Location = new System.Drawing.Point(610, 3);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(75, 23);
            this.btClose.TabIndex = 2;
            this.btClose.Text = "Close";
            this.btClose.UseVisualStyleBackColor = true;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // timerStartup
            // 
            this.timerStartup.Enabled = true;
            this.timerStartup.Tick += new System.EventHandler(this.timerStartup_Tick);
            // 
            // grid
            // 
            this.grid.Appearance = TenTec.Windows.iGridLib.iGControlPaintAppearance.Office12;
            this.grid.BorderStyle = TenTec.Windows.iGridLib.iGBorderStyle.Flat;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.HighlightSelCells = false;
            this.grid.ImmediateRowResizing = false;
            this.grid.IsSingleRowHeader = false;
            this.grid.LayoutObject.Flags = TenTec.Windows.iGridLib.iGLayoutFlags.AutoFocus | TenTec.Windows.iGridLib.iGLayoutFlags.ContentToAppearance | TenTec.Windows.iGridLib.iGLayoutFlags.DoubleBufferedRendering | TenTec.Windows.iGridLib.iGLayoutFlags.BufferedSelect | TenTec.Windows.iGridLib.iGLayoutFlags.BufferedSort | TenTec.Windows.iGridLib.iGLayoutFlags.BufferedResize;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.SelCellsBackColor = System.Drawing.Color.DodgerBlue;
            this.grid.SelCellsBackColorNoFocus = System.Drawing.Color.DodgerBlue;
            this.grid.SelCellsForeColor = System.Drawing.Color.Black;
            this.grid.SelCellsForeColorNoFocus = System.Drawing.Color.Black;
            this.grid.SelectionMode = TenTec.Windows.iGridLib.iGSelectionMode.MultiRange;
            this.grid.Size = new System.Drawing.Size(688, 222);
            this.grid.TabIndex = 24;
            // 
            // CopyProgressDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(688, 252);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(704, 291);
            this.Name = "CopyProgressDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Copy samples";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btAbort;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Timer timerStartup;
        private Lanraren.Grid.Grid grid;
        TenTec.Windows.iGridLib.iGCellStyleDesign styleRoInt;
        TenTec.Windows.iGridLib.iGColHdrStyleDesign styleHeader;
        TenTec.Windows.iGridLib.iGCellStyleDesign styleRoText;
        private System.Windows.Forms.Button btExploreDestination;
        private System.Windows.Forms.Button btExploreSource;
    }
}

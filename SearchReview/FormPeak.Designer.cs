using System.Windows.Forms;

namespace SearchReview
{
    partial class FormPeak
    {
        private System.ComponentModel.IContainer components = null;
        private Panel panelButtons;

        private ContextMenuStrip contextMenu;

        private ToolStripMenuItem tsmiSearchSpectra;
        private ToolStripMenuItem tsmiReviewHit;

        private ToolStripMenuItem tsmiDeleteSelectedPeaks;
        private ToolStripSeparator tsmiSep1;

        private ToolStripMenuItem tsmiDeleteSmallerThanSelected;
        private ToolStripMenuItem tsmiDeleteAllSmallerThan20PctOfSelected;
        private ToolStripMenuItem tsmiDeleteAllAfterSelected;
        private ToolStripSeparator tsmiSep4;

        private ToolStripMenuItem tsmiMergePeaks;
        private ToolStripMenuItem tsmiBreakCorrelation;
        private ToolStripMenuItem tsmiManualCorrelate;
        private ToolStripSeparator tsmiSep2;

        private ToolStripMenuItem tsmiResetManualCorrelation;

        private ToolStripMenuItem tsmiAddApprovedToLibrary;
        private ToolStripMenuItem tsmiAddUnknownToLibrary;
        private ToolStripSeparator tsmiSep3;

        private ToolStripMenuItem tsmiStatusExclude;
        private ToolStripMenuItem tsmiStatusReport;
        private ToolStripMenuItem tsmiStatusHighlight;
        private ToolStripMenuItem tsmiStatusUnknown;
        private ToolStripMenuItem tsmiStatusTentative;
        private ToolStripMenuItem tsmiStatusApproved;
        private Lanraren.Grid.Grid grid;
        private TenTec.Windows.iGridLib.iGCellStyle grid1DefaultCellStyle;
        private TenTec.Windows.iGridLib.iGColHdrStyle grid1DefaultColHdrStyle;
        private TenTec.Windows.iGridLib.iGCellStyle grid1RowTextColCellStyle;
        private System.Windows.Forms.Timer timerInvalidate;
        private ToolStripMenuItem tsmiStatusNone;
        private ToolStripMenuItem tsmiStatusFullyApproved;
        private ToolStripMenuItem tsmiAddTentativeToLibrary;
        private ToolStripMenuItem tsmiMatch;
        private ToolStripMenuItem tsmiDeleteAllNoneSelectedPeaks;

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPeak));
            this.panelButtons = new System.Windows.Forms.Panel();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiSearchSpectra = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiReviewHit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMergePeaks = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiDeleteSelectedPeaks = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDeleteSmallerThanSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDeleteAllSmallerThan20PctOfSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDeleteAllAfterSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSep4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiManualCorrelate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBreakCorrelation = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiResetManualCorrelation = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiAddApprovedToLibrary = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddTentativeToLibrary = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddUnknownToLibrary = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiStatusExclude = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatusReport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatusHighlight = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatusNone = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatusUnknown = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatusTentative = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatusApproved = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatusFullyApproved = new System.Windows.Forms.ToolStripMenuItem();
            this.grid = new Lanraren.Grid.Grid();
            this.grid1DefaultCellStyle = new TenTec.Windows.iGridLib.iGCellStyle(true);
            this.grid1DefaultColHdrStyle = new TenTec.Windows.iGridLib.iGColHdrStyle(true);
            this.grid1RowTextColCellStyle = new TenTec.Windows.iGridLib.iGCellStyle(true);
            this.timerInvalidate = new System.Windows.Forms.Timer(this.components);
            this.tsmiMatch = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDeleteAllNoneSelectedPeaks = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiReportStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiReviewStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAcceptHitInfoForAllInLine = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // panelButtons
            // 
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtons.Location = new System.Drawing.Point(691, 0);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(109, 450);
            this.panelButtons.TabIndex = 2;
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSearchSpectra,
            this.tsmiMatch,
            this.tsmiReviewHit,
            this.tsmiMergePeaks,
            this.tsmiSep1,
            this.tsmiManualCorrelate,
            this.tsmiBreakCorrelation,
            this.tsmiResetManualCorrelation,
            this.tsmiSep2,
            this.tsmiDeleteSelectedPeaks,
            this.tsmiDeleteAllNoneSelectedPeaks,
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
            this.tsmiSep4,
            this.tsmiAddApprovedToLibrary,
            this.tsmiAddTentativeToLibrary,
            this.tsmiAddUnknownToLibrary});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(282, 622);
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
            // 
            // tsmiSearchSpectra
            // 
            this.tsmiSearchSpectra.Name = "tsmiSearchSpectra";
            this.tsmiSearchSpectra.Size = new System.Drawing.Size(281, 22);
            this.tsmiSearchSpectra.Text = "Search spectra";
            this.tsmiSearchSpectra.Click += new System.EventHandler(this.tsmiSearchSpectra_Click);
            // 
            // tsmiReviewHit
            // 
            this.tsmiReviewHit.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.tsmiReviewHit.Name = "tsmiReviewHit";
            this.tsmiReviewHit.Size = new System.Drawing.Size(281, 22);
            this.tsmiReviewHit.Text = "Review hit";
            this.tsmiReviewHit.Click += new System.EventHandler(this.tsmiReviewHit_Click);
            // 
            // tsmiMergePeaks
            // 
            this.tsmiMergePeaks.Name = "tsmiMergePeaks";
            this.tsmiMergePeaks.ShortcutKeyDisplayString = "Ctrl+M";
            this.tsmiMergePeaks.Size = new System.Drawing.Size(281, 22);
            this.tsmiMergePeaks.Text = "Merge peaks";
            this.tsmiMergePeaks.Click += new System.EventHandler(this.tsmiMergePeaks_Click);
            // 
            // tsmiSep1
            // 
            this.tsmiSep1.Name = "tsmiSep1";
            this.tsmiSep1.Size = new System.Drawing.Size(278, 6);
            // 
            // tsmiDeleteSelectedPeaks
            // 
            this.tsmiDeleteSelectedPeaks.Name = "tsmiDeleteSelectedPeaks";
            this.tsmiDeleteSelectedPeaks.ShortcutKeyDisplayString = "Ctrl+Del";
            this.tsmiDeleteSelectedPeaks.Size = new System.Drawing.Size(281, 22);
            this.tsmiDeleteSelectedPeaks.Text = "Delete selected peaks";
            this.tsmiDeleteSelectedPeaks.Click += new System.EventHandler(this.tsmiDeleteSelectedPeaks_Click);
            // 
            // tsmiDeleteSmallerThanSelected
            // 
            this.tsmiDeleteSmallerThanSelected.Name = "tsmiDeleteSmallerThanSelected";
            this.tsmiDeleteSmallerThanSelected.Size = new System.Drawing.Size(281, 22);
            this.tsmiDeleteSmallerThanSelected.Text = "Delete all smaller than selected";
            this.tsmiDeleteSmallerThanSelected.Click += new System.EventHandler(this.tsmiDeleteSmallerThanSelected_Click);
            // 
            // tsmiDeleteAllSmallerThan20PctOfSelected
            // 
            this.tsmiDeleteAllSmallerThan20PctOfSelected.Name = "tsmiDeleteAllSmallerThan20PctOfSelected";
            this.tsmiDeleteAllSmallerThan20PctOfSelected.Size = new System.Drawing.Size(281, 22);
            this.tsmiDeleteAllSmallerThan20PctOfSelected.Text = "Delete all smaller than 20% of selected";
            this.tsmiDeleteAllSmallerThan20PctOfSelected.Click += new System.EventHandler(this.tsmiDeleteAllSmallerThan20PctOfSelected_Click);
            // 
            // tsmiDeleteAllAfterSelected
            // 
            this.tsmiDeleteAllAfterSelected.Name = "tsmiDeleteAllAfterSelected";
            this.tsmiDeleteAllAfterSelected.Size = new System.Drawing.Size(281, 22);
            this.tsmiDeleteAllAfterSelected.Text = "Delete all after selected";
            this.tsmiDeleteAllAfterSelected.Click += new System.EventHandler(this.tsmiDeleteAllAfterSelected_Click);
            // 
            // tsmiSep4
            // 
            this.tsmiSep4.Name = "tsmiSep4";
            this.tsmiSep4.Size = new System.Drawing.Size(278, 6);
            // 
            // tsmiManualCorrelate
            // 
            this.tsmiManualCorrelate.Name = "tsmiManualCorrelate";
            this.tsmiManualCorrelate.ShortcutKeyDisplayString = "";
            this.tsmiManualCorrelate.Size = new System.Drawing.Size(281, 22);
            this.tsmiManualCorrelate.Text = "Manual correlate";
            this.tsmiManualCorrelate.Click += new System.EventHandler(this.tsmiManualCorrelate_Click);
            // 
            // tsmiBreakCorrelation
            // 
            this.tsmiBreakCorrelation.Name = "tsmiBreakCorrelation";
            this.tsmiBreakCorrelation.ShortcutKeyDisplayString = "";
            this.tsmiBreakCorrelation.Size = new System.Drawing.Size(281, 22);
            this.tsmiBreakCorrelation.Text = "Break correlation";
            this.tsmiBreakCorrelation.Click += new System.EventHandler(this.tsmiBreakCorrelation_Click);
            // 
            // tsmiResetManualCorrelation
            // 
            this.tsmiResetManualCorrelation.Name = "tsmiResetManualCorrelation";
            this.tsmiResetManualCorrelation.ShortcutKeyDisplayString = "";
            this.tsmiResetManualCorrelation.Size = new System.Drawing.Size(281, 22);
            this.tsmiResetManualCorrelation.Text = "Reset manual correlation";
            this.tsmiResetManualCorrelation.Click += new System.EventHandler(this.tsmiResetManualCorrelation_Click);
            // 
            // tsmiSep2
            // 
            this.tsmiSep2.Name = "tsmiSep2";
            this.tsmiSep2.Size = new System.Drawing.Size(278, 6);
            // 
            // tsmiAddApprovedToLibrary
            // 
            this.tsmiAddApprovedToLibrary.Name = "tsmiAddApprovedToLibrary";
            this.tsmiAddApprovedToLibrary.Size = new System.Drawing.Size(281, 22);
            this.tsmiAddApprovedToLibrary.Text = "Add (approved and selected) to library";
            // 
            // tsmiAddTentativeToLibrary
            // 
            this.tsmiAddTentativeToLibrary.Name = "tsmiAddTentativeToLibrary";
            this.tsmiAddTentativeToLibrary.Size = new System.Drawing.Size(281, 22);
            this.tsmiAddTentativeToLibrary.Text = "Add (tentative and selected) to library";
            // 
            // tsmiAddUnknownToLibrary
            // 
            this.tsmiAddUnknownToLibrary.Name = "tsmiAddUnknownToLibrary";
            this.tsmiAddUnknownToLibrary.Size = new System.Drawing.Size(281, 22);
            this.tsmiAddUnknownToLibrary.Text = "Add (unknowns and selected) to library";
            // 
            // tsmiSep3
            // 
            this.tsmiSep3.Name = "tsmiSep3";
            this.tsmiSep3.Size = new System.Drawing.Size(278, 6);
            // 
            // tsmiStatusExclude
            // 
            this.tsmiStatusExclude.Name = "tsmiStatusExclude";
            this.tsmiStatusExclude.ShortcutKeyDisplayString = "Ctrl+1";
            this.tsmiStatusExclude.Size = new System.Drawing.Size(281, 22);
            this.tsmiStatusExclude.Text = "Exclude";
            this.tsmiStatusExclude.Click += new System.EventHandler(this.tsmiStatusExclude_Click);
            // 
            // tsmiStatusReport
            // 
            this.tsmiStatusReport.Name = "tsmiStatusReport";
            this.tsmiStatusReport.ShortcutKeyDisplayString = "Ctrl+2";
            this.tsmiStatusReport.Size = new System.Drawing.Size(281, 22);
            this.tsmiStatusReport.Text = "Report";
            this.tsmiStatusReport.Click += new System.EventHandler(this.tsmiStatusReport_Click);
            // 
            // tsmiStatusHighlight
            // 
            this.tsmiStatusHighlight.Name = "tsmiStatusHighlight";
            this.tsmiStatusHighlight.ShortcutKeyDisplayString = "Ctrl+3";
            this.tsmiStatusHighlight.Size = new System.Drawing.Size(281, 22);
            this.tsmiStatusHighlight.Text = "Highlight";
            this.tsmiStatusHighlight.Click += new System.EventHandler(this.tsmiStatusHighlight_Click);
            // 
            // tsmiStatusNone
            // 
            this.tsmiStatusNone.Name = "tsmiStatusNone";
            this.tsmiStatusNone.ShortcutKeyDisplayString = "Ctrl+0";
            this.tsmiStatusNone.Size = new System.Drawing.Size(281, 22);
            this.tsmiStatusNone.Text = "None";
            this.tsmiStatusNone.Click += new System.EventHandler(this.tsmiStatusNone_Click);
            // 
            // tsmiStatusUnknown
            // 
            this.tsmiStatusUnknown.Name = "tsmiStatusUnknown";
            this.tsmiStatusUnknown.ShortcutKeyDisplayString = "Ctrl+4";
            this.tsmiStatusUnknown.Size = new System.Drawing.Size(281, 22);
            this.tsmiStatusUnknown.Text = "Unknown";
            this.tsmiStatusUnknown.Click += new System.EventHandler(this.tsmiStatusUnknown_Click);
            // 
            // tsmiStatusTentative
            // 
            this.tsmiStatusTentative.Name = "tsmiStatusTentative";
            this.tsmiStatusTentative.ShortcutKeyDisplayString = "Ctrl+5";
            this.tsmiStatusTentative.Size = new System.Drawing.Size(281, 22);
            this.tsmiStatusTentative.Text = "Tentative";
            this.tsmiStatusTentative.Click += new System.EventHandler(this.tsmiStatusTentative_Click);
            // 
            // tsmiStatusApproved
            // 
            this.tsmiStatusApproved.Name = "tsmiStatusApproved";
            this.tsmiStatusApproved.ShortcutKeyDisplayString = "Ctrl+6";
            this.tsmiStatusApproved.Size = new System.Drawing.Size(281, 22);
            this.tsmiStatusApproved.Text = "Approved";
            this.tsmiStatusApproved.Click += new System.EventHandler(this.tsmiStatusApproved_Click);
            // 
            // tsmiStatusFullyApproved
            // 
            this.tsmiStatusFullyApproved.Name = "tsmiStatusFullyApproved";
            this.tsmiStatusFullyApproved.ShortcutKeyDisplayString = "Ctrl+7";
            this.tsmiStatusFullyApproved.Size = new System.Drawing.Size(281, 22);
            this.tsmiStatusFullyApproved.Text = "Fully approved";
            this.tsmiStatusFullyApproved.Click += new System.EventHandler(this.tsmiStatusFullyApproved_Click);
            // 
            // grid
            // 
            this.grid.Appearance = TenTec.Windows.iGridLib.iGControlPaintAppearance.Flat;
            this.grid.BorderStyle = TenTec.Windows.iGridLib.iGBorderStyle.Sunken;
            this.grid.DefaultCol.CellStyle = this.grid1DefaultCellStyle;
            this.grid.DefaultCol.ColHdrStyle = this.grid1DefaultColHdrStyle;
            this.grid.DisableOnSelectionChanged = false;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Header.Height = 16;
            this.grid.HighlightSelCells = false;
            this.grid.ImmediateRowResizing = false;
            this.grid.IsSingleRowHeader = false;
            this.grid.LayoutObject.Flags = ((TenTec.Windows.iGridLib.iGLayoutFlags)(((TenTec.Windows.iGridLib.iGLayoutFlags.CanUserResizeCols | TenTec.Windows.iGridLib.iGLayoutFlags.HeaderClickToSelectCol)
                        | TenTec.Windows.iGridLib.iGLayoutFlags.OverflowAsEllipsis)));
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.SelCellsBackColor = System.Drawing.Color.DodgerBlue;
            this.grid.SelCellsBackColorNoFocus = System.Drawing.Color.DodgerBlue;
            this.grid.SelCellsForeColor = System.Drawing.Color.Black;
            this.grid.SelCellsForeColorNoFocus = System.Drawing.Color.Black;
            this.grid.SelectionMode = TenTec.Windows.iGridLib.iGSelectionMode.MultiExtended;
            this.grid.Size = new System.Drawing.Size(691, 450);
            this.grid.TabIndex = 3;
            // 
            // timerInvalidate
            // 
            this.timerInvalidate.Interval = 2000;
            this.timerInvalidate.Tick += new System.EventHandler(this.timerInvalidate_Tick);
            // 
            // tsmiMatch
            // 
            this.tsmiMatch.Name = "tsmiMatch";
            this.tsmiMatch.ShortcutKeyDisplayString = "";
            this.tsmiMatch.Size = new System.Drawing.Size(281, 22);
            this.tsmiMatch.Text = "Match";
            this.tsmiMatch.Click += new System.EventHandler(this.tsmiMatch_Click);
            // 
            // tsmiDeleteAllNoneSelectedPeaks
            // 
            this.tsmiDeleteAllNoneSelectedPeaks.Name = "tsmiDeleteAllNoneSelectedPeaks";
            this.tsmiDeleteAllNoneSelectedPeaks.Size = new System.Drawing.Size(281, 22);
            this.tsmiDeleteAllNoneSelectedPeaks.Text = "Delete non selected peak";
            this.tsmiDeleteAllNoneSelectedPeaks.Click += new System.EventHandler(this.tsmiDeleteAllNoneSelectedPeaks_Click);
            // 
            // tsmiReportStatus
            // 
            this.tsmiReportStatus.Enabled = false;
            this.tsmiReportStatus.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.tsmiReportStatus.Name = "tsmiReportStatus";
            this.tsmiReportStatus.Size = new System.Drawing.Size(281, 22);
            this.tsmiReportStatus.Text = "Report status";
            // 
            // tsmiReviewStatus
            // 
            this.tsmiReviewStatus.Enabled = false;
            this.tsmiReviewStatus.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.tsmiReviewStatus.Name = "tsmiReviewStatus";
            this.tsmiReviewStatus.Size = new System.Drawing.Size(281, 22);
            this.tsmiReviewStatus.Text = "Review status";
            // 
            // tsmiAcceptHitInfoForAllInLine
            // 
            this.tsmiAcceptHitInfoForAllInLine.Name = "tsmiAcceptHitInfoForAllInLine";
            this.tsmiAcceptHitInfoForAllInLine.ShortcutKeyDisplayString = "";
            this.tsmiAcceptHitInfoForAllInLine.Size = new System.Drawing.Size(281, 22);
            this.tsmiAcceptHitInfoForAllInLine.Text = "Accept hit info for all in line";
            this.tsmiAcceptHitInfoForAllInLine.Click += new System.EventHandler(this.tsmiAcceptHitInfoForAllInLine_Click);
            // 
            // FormPeak
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.panelButtons);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormPeak";
            this.Text = "Peaklist";
            this.contextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ToolStripMenuItem tsmiReportStatus;
        private ToolStripMenuItem tsmiReviewStatus;
        private ToolStripMenuItem tsmiAcceptHitInfoForAllInLine;
    }
}

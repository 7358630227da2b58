using System.ComponentModel;
using System.Windows.Forms;

namespace SearchReview
{
    partial class FormChromatogram
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Label labelZoomSection;
        private System.Windows.Forms.Button btZoomOutAll;
        private System.Windows.Forms.CheckBox cbAutoYZoom;
        private System.Windows.Forms.Button btYZoom;
        private RepeatButton btZoomOutStep;
        private RepeatButton btZoomInStep;
        private RepeatButton btScrollRight;
        private RepeatButton btScrollLeft;
        private System.Windows.Forms.ComboBox cbxVisiblePanesCount;
        private System.Windows.Forms.Label labelDisplay;
        private System.Windows.Forms.Label labelDisplayCount;
        private System.Windows.Forms.Label labelSelection;
        private System.Windows.Forms.CheckBox cbSelectionForAll;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panelSignal;
        private System.Windows.Forms.CheckBox cbTic;
        private System.Windows.Forms.CheckBox cbFid;
        private System.Windows.Forms.Label labelLeftMouse;
        private System.Windows.Forms.ComboBox cbxTool;
        private System.Windows.Forms.Panel panelToolColor;
        private System.Windows.Forms.Panel panelSignalMain;
        private System.Windows.Forms.Button btUndo;
        private System.Windows.Forms.CheckBox cbOverlayReferenceSignal;
        private System.Windows.Forms.CheckBox cbQuantNotFoundPeaks;
        private System.Windows.Forms.Label labelSignal;
        private ChromControl plot;
        private Label labelLabel;
        private ComboBox cxPeakLabel;
        private Label labelLabelRotation;
        private ComboBox cxPeakLabelRotation;
        private CheckBox cbPeakLabelName;
        private CheckBox cbFidAlign;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(FormChromatogram));
            panelButtons = new Panel();
            cbPeakLabelName = new CheckBox();
            labelLabelRotation = new Label();
            cxPeakLabelRotation = new ComboBox();
            labelLabel = new Label();
            cxPeakLabel = new ComboBox();
            cbQuantNotFoundPeaks = new CheckBox();
            cbOverlayReferenceSignal = new CheckBox();
            labelSignal = new Label();
            btUndo = new Button();
            panelSignalMain = new Panel();
            panelSignal = new Panel();
            cbFidAlign = new CheckBox();
            cbTic = new CheckBox();
            cbFid = new CheckBox();
            cbxTool = new ComboBox();
            panelToolColor = new Panel();
            labelLeftMouse = new Label();
            labelSelection = new Label();
            cbSelectionForAll = new CheckBox();
            labelDisplay = new Label();
            labelDisplayCount = new Label();
            cbxVisiblePanesCount = new ComboBox();
            labelZoomSection = new Label();
            btZoomOutAll = new Button();
            cbAutoYZoom = new CheckBox();
            btYZoom = new Button();
            btZoomOutStep = new RepeatButton();
            btZoomInStep = new RepeatButton();
            btScrollRight = new RepeatButton();
            btScrollLeft = new RepeatButton();
            toolTip1 = new ToolTip(components);
            plot = new ChromControl();
            panelButtons.SuspendLayout();
            panelSignalMain.SuspendLayout();
            panelSignal.SuspendLayout();
            SuspendLayout();
            // 
            // panelButtons
            // 
            panelButtons.Controls.Add(cbPeakLabelName);
            panelButtons.Controls.Add(labelLabelRotation);
            panelButtons.Controls.Add(cxPeakLabelRotation);
            panelButtons.Controls.Add(labelLabel);
            panelButtons.Controls.Add(cxPeakLabel);
            panelButtons.Controls.Add(cbQuantNotFoundPeaks);
            panelButtons.Controls.Add(cbOverlayReferenceSignal);
            panelButtons.Controls.Add(labelSignal);
            panelButtons.Controls.Add(btUndo);
            panelButtons.Controls.Add(panelSignalMain);
            panelButtons.Controls.Add(cbxTool);
            panelButtons.Controls.Add(panelToolColor);
            panelButtons.Controls.Add(labelLeftMouse);
            panelButtons.Controls.Add(labelSelection);
            panelButtons.Controls.Add(cbSelectionForAll);
            panelButtons.Controls.Add(labelDisplay);
            panelButtons.Controls.Add(labelDisplayCount);
            panelButtons.Controls.Add(cbxVisiblePanesCount);
            panelButtons.Controls.Add(labelZoomSection);
            panelButtons.Controls.Add(btZoomOutAll);
            panelButtons.Controls.Add(cbAutoYZoom);
            panelButtons.Controls.Add(btYZoom);
            panelButtons.Controls.Add(btZoomOutStep);
            panelButtons.Controls.Add(btZoomInStep);
            panelButtons.Controls.Add(btScrollRight);
            panelButtons.Controls.Add(btScrollLeft);
            panelButtons.Dock = DockStyle.Right;
            panelButtons.Location = new System.Drawing.Point(420, 0);
            panelButtons.Name = "panelButtons";
            panelButtons.Size = new System.Drawing.Size(114, 630);
            panelButtons.TabIndex = 9;
            // 
            // cbPeakLabelName
            // 
            cbPeakLabelName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cbPeakLabelName.AutoSize = true;
            cbPeakLabelName.Checked = true;
            cbPeakLabelName.CheckState = CheckState.Checked;
            cbPeakLabelName.Location = new System.Drawing.Point(3, 461);
            cbPeakLabelName.Name = "cbPeakLabelName";
            cbPeakLabelName.Size = new System.Drawing.Size(54, 17);
            cbPeakLabelName.TabIndex = 49;
            cbPeakLabelName.Text = "Name";
            cbPeakLabelName.UseVisualStyleBackColor = true;
            cbPeakLabelName.CheckedChanged += cbPeakLabelName_CheckedChanged;
            // 
            // labelLabelRotation
            // 
            labelLabelRotation.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            labelLabelRotation.AutoSize = true;
            labelLabelRotation.Location = new System.Drawing.Point(3, 508);
            labelLabelRotation.Name = "labelLabelRotation";
            labelLabelRotation.Size = new System.Drawing.Size(47, 13);
            labelLabelRotation.TabIndex = 48;
            labelLabelRotation.Text = "Rotation";
            // 
            // cxPeakLabelRotation
            // 
            cxPeakLabelRotation.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cxPeakLabelRotation.DropDownStyle = ComboBoxStyle.DropDownList;
            cxPeakLabelRotation.FormattingEnabled = true;
            cxPeakLabelRotation.Items.AddRange(new object[]
            {
                    "0",
                    "45",
                    "90"
            });
            cxPeakLabelRotation.Location = new System.Drawing.Point(60, 505);
            cxPeakLabelRotation.Name = "cxPeakLabelRotation";
            cxPeakLabelRotation.Size = new System.Drawing.Size(54, 21);
            cxPeakLabelRotation.TabIndex = 47;
            cxPeakLabelRotation.SelectedIndexChanged += cxPeakLabelRotation_SelectedIndexChanged;
            // 
            // labelLabel
            // 
            labelLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            labelLabel.AutoSize = true;
            labelLabel.Location = new System.Drawing.Point(3, 443);
            labelLabel.Name = "labelLabel";
            labelLabel.Size = new System.Drawing.Size(57, 13);
            labelLabel.TabIndex = 46;
            labelLabel.Text = "Peak label";
            // 
            // cxPeakLabel
            // 
            cxPeakLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cxPeakLabel.DropDownStyle = ComboBoxStyle.DropDownList;
            cxPeakLabel.FormattingEnabled = true;
            cxPeakLabel.Location = new System.Drawing.Point(0, 480);
            cxPeakLabel.Name = "cxPeakLabel";
            cxPeakLabel.Size = new System.Drawing.Size(113, 21);
            cxPeakLabel.TabIndex = 45;
            cxPeakLabel.SelectedIndexChanged += cxPeakLabel_SelectedIndexChanged;
            // 
            // cbQuantNotFoundPeaks
            // 
            cbQuantNotFoundPeaks.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cbQuantNotFoundPeaks.AutoSize = true;
            cbQuantNotFoundPeaks.Checked = true;
            cbQuantNotFoundPeaks.CheckState = CheckState.Checked;
            cbQuantNotFoundPeaks.Location = new System.Drawing.Point(3, 529);
            cbQuantNotFoundPeaks.Name = "cbQuantNotFoundPeaks";
            cbQuantNotFoundPeaks.Size = new System.Drawing.Size(89, 17);
            cbQuantNotFoundPeaks.TabIndex = 44;
            cbQuantNotFoundPeaks.Text = "Quant names";
            cbQuantNotFoundPeaks.UseVisualStyleBackColor = true;
            cbQuantNotFoundPeaks.CheckedChanged += cbQuantNotFoundPeaks_CheckedChanged;
            // 
            // cbOverlayReferenceSignal
            // 
            cbOverlayReferenceSignal.AutoSize = true;
            cbOverlayReferenceSignal.Checked = true;
            cbOverlayReferenceSignal.CheckState = CheckState.Checked;
            cbOverlayReferenceSignal.Location = new System.Drawing.Point(3, 140);
            cbOverlayReferenceSignal.Name = "cbOverlayReferenceSignal";
            cbOverlayReferenceSignal.Size = new System.Drawing.Size(110, 17);
            cbOverlayReferenceSignal.TabIndex = 42;
            cbOverlayReferenceSignal.Text = "Overlay reference";
            cbOverlayReferenceSignal.UseVisualStyleBackColor = true;
            cbOverlayReferenceSignal.CheckedChanged += cbOverlayReferenceSignal_CheckedChanged;
            // 
            // labelSignal
            // 
            labelSignal.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            labelSignal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            labelSignal.Location = new System.Drawing.Point(1, 116);
            labelSignal.Name = "labelSignal";
            labelSignal.Size = new System.Drawing.Size(110, 17);
            labelSignal.TabIndex = 41;
            labelSignal.Text = "Signal";
            labelSignal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btUndo
            // 
            btUndo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btUndo.Location = new System.Drawing.Point(0, 285);
            btUndo.Name = "btUndo";
            btUndo.Size = new System.Drawing.Size(114, 23);
            btUndo.TabIndex = 40;
            btUndo.Text = "Undo";
            btUndo.UseVisualStyleBackColor = true;
            btUndo.Click += btUndo_Click;
            // 
            // panelSignalMain
            // 
            panelSignalMain.Controls.Add(panelSignal);
            panelSignalMain.Location = new System.Drawing.Point(0, 152);
            panelSignalMain.Name = "panelSignalMain";
            panelSignalMain.Size = new System.Drawing.Size(114, 44);
            panelSignalMain.TabIndex = 39;
            // 
            // panelSignal
            // 
            panelSignal.Controls.Add(cbFidAlign);
            panelSignal.Controls.Add(cbTic);
            panelSignal.Controls.Add(cbFid);
            panelSignal.Dock = DockStyle.Bottom;
            panelSignal.Location = new System.Drawing.Point(0, 4);
            panelSignal.Name = "panelSignal";
            panelSignal.Size = new System.Drawing.Size(114, 40);
            panelSignal.TabIndex = 35;
            // 
            // cbFidAlign
            // 
            cbFidAlign.AutoSize = true;
            cbFidAlign.Checked = true;
            cbFidAlign.CheckState = CheckState.Checked;
            cbFidAlign.Location = new System.Drawing.Point(44, 21);
            cbFidAlign.Name = "cbFidAlign";
            cbFidAlign.Size = new System.Drawing.Size(49, 17);
            cbFidAlign.TabIndex = 36;
            cbFidAlign.Text = "Align";
            cbFidAlign.UseVisualStyleBackColor = true;
            cbFidAlign.CheckedChanged += cbFidAlign_CheckedChanged;
            // 
            // cbTic
            // 
            cbTic.AutoSize = true;
            cbTic.Checked = true;
            cbTic.CheckState = CheckState.Checked;
            cbTic.Location = new System.Drawing.Point(3, 1);
            cbTic.Name = "cbTic";
            cbTic.Size = new System.Drawing.Size(43, 17);
            cbTic.TabIndex = 35;
            cbTic.Text = "TIC";
            cbTic.UseVisualStyleBackColor = true;
            cbTic.CheckedChanged += cbSignal_CheckedChanged;
            // 
            // cbFid
            // 
            cbFid.AutoSize = true;
            cbFid.Checked = true;
            cbFid.CheckState = CheckState.Checked;
            cbFid.Location = new System.Drawing.Point(3, 21);
            cbFid.Name = "cbFid";
            cbFid.Size = new System.Drawing.Size(43, 17);
            cbFid.TabIndex = 33;
            cbFid.Text = "FID";
            cbFid.UseVisualStyleBackColor = true;
            cbFid.CheckedChanged += cbSignal_CheckedChanged;
            // 
            // cbxTool
            // 
            cbxTool.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cbxTool.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxTool.FormattingEnabled = true;
            cbxTool.Location = new System.Drawing.Point(0, 249);
            cbxTool.Name = "cbxTool";
            cbxTool.Size = new System.Drawing.Size(114, 21);
            cbxTool.TabIndex = 38;
            cbxTool.SelectedIndexChanged += cbxTool_SelectedIndexChanged;
            // 
            // panelToolColor
            // 
            panelToolColor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panelToolColor.Location = new System.Drawing.Point(0, 239);
            panelToolColor.Name = "panelToolColor";
            panelToolColor.Size = new System.Drawing.Size(114, 42);
            panelToolColor.TabIndex = 37;
            // 
            // labelLeftMouse
            // 
            labelLeftMouse.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            labelLeftMouse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            labelLeftMouse.Location = new System.Drawing.Point(2, 220);
            labelLeftMouse.Name = "labelLeftMouse";
            labelLeftMouse.Size = new System.Drawing.Size(110, 17);
            labelLeftMouse.TabIndex = 34;
            labelLeftMouse.Text = "Left mouse";
            labelLeftMouse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelSelection
            // 
            labelSelection.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            labelSelection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            labelSelection.Location = new System.Drawing.Point(2, 358);
            labelSelection.Name = "labelSelection";
            labelSelection.Size = new System.Drawing.Size(110, 17);
            labelSelection.TabIndex = 31;
            labelSelection.Text = "Selection";
            labelSelection.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbSelectionForAll
            // 
            cbSelectionForAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cbSelectionForAll.AutoSize = true;
            cbSelectionForAll.Checked = true;
            cbSelectionForAll.CheckState = CheckState.Checked;
            cbSelectionForAll.Location = new System.Drawing.Point(3, 379);
            cbSelectionForAll.Name = "cbSelectionForAll";
            cbSelectionForAll.Size = new System.Drawing.Size(54, 17);
            cbSelectionForAll.TabIndex = 30;
            cbSelectionForAll.Text = "For all";
            cbSelectionForAll.UseVisualStyleBackColor = true;
            cbSelectionForAll.CheckedChanged += cbSelectionForAll_CheckedChanged;
            // 
            // labelDisplay
            // 
            labelDisplay.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            labelDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            labelDisplay.Location = new System.Drawing.Point(2, 399);
            labelDisplay.Name = "labelDisplay";
            labelDisplay.Size = new System.Drawing.Size(110, 17);
            labelDisplay.TabIndex = 29;
            labelDisplay.Text = "Display";
            labelDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelDisplayCount
            // 
            labelDisplayCount.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            labelDisplayCount.AutoSize = true;
            labelDisplayCount.Location = new System.Drawing.Point(3, 422);
            labelDisplayCount.Name = "labelDisplayCount";
            labelDisplayCount.Size = new System.Drawing.Size(35, 13);
            labelDisplayCount.TabIndex = 28;
            labelDisplayCount.Text = "Count";
            // 
            // cbxVisiblePanesCount
            // 
            cbxVisiblePanesCount.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cbxVisiblePanesCount.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxVisiblePanesCount.FormattingEnabled = true;
            cbxVisiblePanesCount.Items.AddRange(new object[]
            {
                    "1",
                    "2",
                    "3",
                    "4",
                    "5",
                    "6",
                    "7",
                    "8",
                    "9",
                    "10"
            });
            cbxVisiblePanesCount.Location = new System.Drawing.Point(59, 419);
            cbxVisiblePanesCount.Name = "cbxVisiblePanesCount";
            cbxVisiblePanesCount.Size = new System.Drawing.Size(54, 21);
            cbxVisiblePanesCount.TabIndex = 27;
            cbxVisiblePanesCount.SelectedIndexChanged += cbxVisiblePanesCount_SelectedIndexChanged;
            // 
            // labelZoomSection
            // 
            labelZoomSection.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            labelZoomSection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            labelZoomSection.Location = new System.Drawing.Point(2, 561);
            labelZoomSection.Name = "labelZoomSection";
            labelZoomSection.Size = new System.Drawing.Size(109, 17);
            labelZoomSection.TabIndex = 24;
            labelZoomSection.Text = "Zoom all";
            labelZoomSection.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btZoomOutAll
            // 
            btZoomOutAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btZoomOutAll.Location = new System.Drawing.Point(89, 581);
            btZoomOutAll.Name = "btZoomOutAll";
            btZoomOutAll.Size = new System.Drawing.Size(23, 23);
            btZoomOutAll.TabIndex = 20;
            btZoomOutAll.Text = "Δ";
            toolTip1.SetToolTip(btZoomOutAll, "Zoom out all (Shortcut Ctrl Mius or Ctrl Z)");
            btZoomOutAll.UseVisualStyleBackColor = true;
            btZoomOutAll.Click += btZoomOutAll_Click;
            // 
            // cbAutoYZoom
            // 
            cbAutoYZoom.Anchor = AnchorStyles.Bottom;
            cbAutoYZoom.AutoSize = true;
            cbAutoYZoom.Checked = true;
            cbAutoYZoom.CheckState = CheckState.Checked;
            cbAutoYZoom.Location = new System.Drawing.Point(29, 585);
            cbAutoYZoom.Name = "cbAutoYZoom";
            cbAutoYZoom.Size = new System.Drawing.Size(58, 17);
            cbAutoYZoom.TabIndex = 19;
            cbAutoYZoom.Text = "Auto Y";
            cbAutoYZoom.UseVisualStyleBackColor = true;
            cbAutoYZoom.CheckedChanged += cbAutoYZoom_CheckedChanged;
            // 
            // btYZoom
            // 
            btYZoom.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btYZoom.Location = new System.Drawing.Point(3, 581);
            btYZoom.Name = "btYZoom";
            btYZoom.Size = new System.Drawing.Size(23, 23);
            btYZoom.TabIndex = 18;
            btYZoom.Text = "^";
            toolTip1.SetToolTip(btYZoom, "Zoom Y in display or selection (Shortcut Z)");
            btYZoom.UseVisualStyleBackColor = true;
            btYZoom.Click += btYZoom_Click;
            // 
            // btZoomOutStep
            // 
            btZoomOutStep.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btZoomOutStep.Interval = System.TimeSpan.Parse("00:00:00.1000000");
            btZoomOutStep.Location = new System.Drawing.Point(82, 605);
            btZoomOutStep.Name = "btZoomOutStep";
            btZoomOutStep.Size = new System.Drawing.Size(30, 23);
            btZoomOutStep.TabIndex = 17;
            btZoomOutStep.Text = "<>";
            toolTip1.SetToolTip(btZoomOutStep, "Zoom step out (Shortcut Minus)");
            btZoomOutStep.UseVisualStyleBackColor = true;
            btZoomOutStep.Depressed += btZoomOutStep_Click;
            btZoomOutStep.Click += btZoomOutStep_Click;
            // 
            // btZoomInStep
            // 
            btZoomInStep.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btZoomInStep.Interval = System.TimeSpan.Parse("00:00:00.1000000");
            btZoomInStep.Location = new System.Drawing.Point(51, 605);
            btZoomInStep.Name = "btZoomInStep";
            btZoomInStep.Size = new System.Drawing.Size(30, 23);
            btZoomInStep.TabIndex = 16;
            btZoomInStep.Text = "><";
            toolTip1.SetToolTip(btZoomInStep, "Zoom step in (Shortcut Plus)");
            btZoomInStep.UseVisualStyleBackColor = true;
            btZoomInStep.Depressed += btZoomInStep_Click;
            btZoomInStep.Click += btZoomInStep_Click;
            // 
            // btScrollRight
            // 
            btScrollRight.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btScrollRight.Interval = System.TimeSpan.Parse("00:00:00.1000000");
            btScrollRight.Location = new System.Drawing.Point(27, 605);
            btScrollRight.Name = "btScrollRight";
            btScrollRight.Size = new System.Drawing.Size(23, 23);
            btScrollRight.TabIndex = 15;
            btScrollRight.Text = ">";
            toolTip1.SetToolTip(btScrollRight, "Scroll right (Shortcut Right)");
            btScrollRight.UseVisualStyleBackColor = true;
            btScrollRight.Depressed += btScrollRight_Click;
            btScrollRight.Click += btScrollRight_Click;
            // 
            // btScrollLeft
            // 
            btScrollLeft.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btScrollLeft.Interval = System.TimeSpan.Parse("00:00:00.1000000");
            btScrollLeft.Location = new System.Drawing.Point(3, 605);
            btScrollLeft.Name = "btScrollLeft";
            btScrollLeft.Size = new System.Drawing.Size(23, 23);
            btScrollLeft.TabIndex = 14;
            btScrollLeft.Text = "<";
            toolTip1.SetToolTip(btScrollLeft, "Scroll left (Shortcut Left)");
            btScrollLeft.UseVisualStyleBackColor = true;
            btScrollLeft.Depressed += btScrollLeft_Click;
            btScrollLeft.Click += btScrollLeft_Click;
            // 
            // plot
            // 
            plot.Dock = DockStyle.Fill;
            plot.Location = new System.Drawing.Point(0, 0);
            plot.Margin = new Padding(4);
            plot.Name = "plot";
            plot.Size = new System.Drawing.Size(420, 630);
            plot.TabIndex = 10;
            plot.VisiblePaneCount = 10;
            // 
            // FormChromatogram
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(534, 630);
            Controls.Add(plot);
            Controls.Add(panelButtons);
            DoubleBuffered = true;
            Icon = (System.Drawing.Icon) resources.GetObject("$this.Icon");
            KeyPreview = true;
            Name = "FormChromatogram";
            Text = "Chromatogram";
            FormClosing += FormSample_FormClosing;
            KeyDown += FormChromatogram_KeyDown;
            panelButtons.ResumeLayout(false);
            panelButtons.PerformLayout();
            panelSignalMain.ResumeLayout(false);
            panelSignal.ResumeLayout(false);
            panelSignal.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}

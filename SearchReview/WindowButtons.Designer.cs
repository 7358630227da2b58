namespace SearchReview
{
    partial class WindowButtons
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btPeakDetail = new System.Windows.Forms.Button();
            this.btStructure = new System.Windows.Forms.Button();
            this.btReport = new System.Windows.Forms.Button();
            this.btExport = new System.Windows.Forms.Button();
            this.btChromatogram = new System.Windows.Forms.Button();
            this.btLineup = new System.Windows.Forms.Button();
            this.btHit = new System.Windows.Forms.Button();
            this.btPeak = new System.Windows.Forms.Button();
            this.btSample = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btPeakDetail
            // 
            this.btPeakDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btPeakDetail.BackgroundImage = global::SearchReview.Properties.Resources.PeakDetail;
            this.btPeakDetail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btPeakDetail.Location = new System.Drawing.Point(70, 69);
            this.btPeakDetail.Name = "btPeakDetail";
            this.btPeakDetail.Size = new System.Drawing.Size(32, 32);
            this.btPeakDetail.TabIndex = 43;
            this.toolTip1.SetToolTip(this.btPeakDetail, "Peak table");
            this.btPeakDetail.UseVisualStyleBackColor = true;
            this.btPeakDetail.Visible = false;
            this.btPeakDetail.Click += new System.EventHandler(this.btPeakDetail_Click);
            // 
            // btStructure
            // 
            this.btStructure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btStructure.BackgroundImage = global::SearchReview.Properties.Resources.Structure;
            this.btStructure.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btStructure.Location = new System.Drawing.Point(37, 69);
            this.btStructure.Name = "btStructure";
            this.btStructure.Size = new System.Drawing.Size(32, 32);
            this.btStructure.TabIndex = 42;
            this.toolTip1.SetToolTip(this.btStructure, "Structure window");
            this.btStructure.UseVisualStyleBackColor = true;
            this.btStructure.Click += new System.EventHandler(this.btStructure_Click);
            // 
            // btReport
            // 
            this.btReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btReport.BackgroundImage = global::SearchReview.Properties.Resources.Report;
            this.btReport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btReport.Location = new System.Drawing.Point(4, 69);
            this.btReport.Name = "btReport";
            this.btReport.Size = new System.Drawing.Size(32, 32);
            this.btReport.TabIndex = 41;
            this.toolTip1.SetToolTip(this.btReport, "Report");
            this.btReport.UseVisualStyleBackColor = true;
            this.btReport.Click += new System.EventHandler(this.btReport_Click);
            // 
            // btExport
            // 
            this.btExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btExport.BackgroundImage = global::SearchReview.Properties.Resources.Export;
            this.btExport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btExport.Location = new System.Drawing.Point(70, 36);
            this.btExport.Name = "btExport";
            this.btExport.Size = new System.Drawing.Size(32, 32);
            this.btExport.TabIndex = 40;
            this.toolTip1.SetToolTip(this.btExport, "Export");
            this.btExport.UseVisualStyleBackColor = true;
            this.btExport.Click += new System.EventHandler(this.btExport_Click);
            // 
            // btChromatogram
            // 
            this.btChromatogram.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btChromatogram.BackgroundImage = global::SearchReview.Properties.Resources.Chromatgram;
            this.btChromatogram.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btChromatogram.Location = new System.Drawing.Point(37, 36);
            this.btChromatogram.Name = "btChromatogram";
            this.btChromatogram.Size = new System.Drawing.Size(32, 32);
            this.btChromatogram.TabIndex = 39;
            this.toolTip1.SetToolTip(this.btChromatogram, "Chromatogram view");
            this.btChromatogram.UseVisualStyleBackColor = true;
            this.btChromatogram.Click += new System.EventHandler(this.btChromatogram_Click);
            // 
            // btLineup
            // 
            this.btLineup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btLineup.BackgroundImage = global::SearchReview.Properties.Resources.Lineup;
            this.btLineup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btLineup.Location = new System.Drawing.Point(4, 36);
            this.btLineup.Name = "btLineup";
            this.btLineup.Size = new System.Drawing.Size(32, 32);
            this.btLineup.TabIndex = 38;
            this.toolTip1.SetToolTip(this.btLineup, "Lineup table");
            this.btLineup.UseVisualStyleBackColor = true;
            this.btLineup.Click += new System.EventHandler(this.btLineup_Click);
            // 
            // btHit
            // 
            this.btHit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btHit.BackgroundImage = global::SearchReview.Properties.Resources.Hit;
            this.btHit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btHit.Location = new System.Drawing.Point(70, 3);
            this.btHit.Name = "btHit";
            this.btHit.Size = new System.Drawing.Size(32, 32);
            this.btHit.TabIndex = 37;
            this.toolTip1.SetToolTip(this.btHit, "Hit review");
            this.btHit.UseVisualStyleBackColor = true;
            this.btHit.Click += new System.EventHandler(this.btHit_Click);
            // 
            // btPeak
            // 
            this.btPeak.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btPeak.BackgroundImage = global::SearchReview.Properties.Resources.Peak;
            this.btPeak.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btPeak.Location = new System.Drawing.Point(37, 3);
            this.btPeak.Name = "btPeak";
            this.btPeak.Size = new System.Drawing.Size(32, 32);
            this.btPeak.TabIndex = 36;
            this.toolTip1.SetToolTip(this.btPeak, "Peak table");
            this.btPeak.UseVisualStyleBackColor = true;
            this.btPeak.Click += new System.EventHandler(this.btPeak_Click);
            // 
            // btSample
            // 
            this.btSample.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btSample.BackgroundImage = global::SearchReview.Properties.Resources.Sample;
            this.btSample.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btSample.Location = new System.Drawing.Point(4, 3);
            this.btSample.Name = "btSample";
            this.btSample.Size = new System.Drawing.Size(32, 32);
            this.btSample.TabIndex = 35;
            this.toolTip1.SetToolTip(this.btSample, "Sample table");
            this.btSample.UseVisualStyleBackColor = true;
            this.btSample.Click += new System.EventHandler(this.btSample_Click);
            // 
            // WindowButtons
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btPeakDetail);
            this.Controls.Add(this.btStructure);
            this.Controls.Add(this.btReport);
            this.Controls.Add(this.btExport);
            this.Controls.Add(this.btChromatogram);
            this.Controls.Add(this.btLineup);
            this.Controls.Add(this.btHit);
            this.Controls.Add(this.btPeak);
            this.Controls.Add(this.btSample);
            this.Name = "WindowButtons";
            this.Size = new System.Drawing.Size(105, 105);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btChromatogram;
        private System.Windows.Forms.Button btLineup;
        private System.Windows.Forms.Button btHit;
        private System.Windows.Forms.Button btPeak;
        private System.Windows.Forms.Button btSample;
        private System.Windows.Forms.Button btExport;
        private System.Windows.Forms.Button btStructure;
        private System.Windows.Forms.Button btReport;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btPeakDetail;
    }
}

namespace SearchReview
{
     
    using System.ComponentModel;
    using System.Windows.Forms;
    partial class FormMethodEditor
    {
         
        private IContainer components = null;
        private System.Windows.Forms.TreeView tree;
        private PropertyGrid grid;
        private Splitter splitter1;

         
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
            global::System.Windows.Forms.TreeNode treeNode1 = new global::System.Windows.Forms.TreeNode("Load sample actions");
            global::System.Windows.Forms.TreeNode treeNode2 = new global::System.Windows.Forms.TreeNode("FID");
            global::System.Windows.Forms.TreeNode treeNode3 = new global::System.Windows.Forms.TreeNode("Extract chromatogram", new global::System.Windows.Forms.TreeNode[] {
            treeNode2});
            global::System.Windows.Forms.TreeNode treeNode4 = new global::System.Windows.Forms.TreeNode("Deconvolution");
            global::System.Windows.Forms.TreeNode treeNode5 = new global::System.Windows.Forms.TreeNode("FID");
            global::System.Windows.Forms.TreeNode treeNode6 = new global::System.Windows.Forms.TreeNode("TIC");
            global::System.Windows.Forms.TreeNode treeNode7 = new global::System.Windows.Forms.TreeNode("Peak filter", new global::System.Windows.Forms.TreeNode[] {
            treeNode5,
            treeNode6});
            global::System.Windows.Forms.TreeNode treeNode8 = new global::System.Windows.Forms.TreeNode("Spectrum extraction");
            global::System.Windows.Forms.TreeNode treeNode9 = new global::System.Windows.Forms.TreeNode("FID Quantitation");
            global::System.Windows.Forms.TreeNode treeNode10 = new global::System.Windows.Forms.TreeNode("Correlation");
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FormMethodEditor));
            this.tree = new System.Windows.Forms.TreeView();
            this.grid = new System.Windows.Forms.PropertyGrid();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.SuspendLayout();
            // 
            // tree
            // 
            this.tree.Dock = System.Windows.Forms.DockStyle.Left;
            this.tree.HideSelection = false;
            this.tree.Location = new global::System.Drawing.Point(0, 0);
            this.tree.MinimumSize = new global::System.Drawing.Size(25, 4);
            this.tree.Name = "tree";
            treeNode1.Name = "LoadSampleActions";
            treeNode1.Text = "Load sample actions";
            treeNode2.Name = "FidExtractChromatogramParameters";
            treeNode2.Text = "FID";
            treeNode3.Name = "ExtractChromatogram";
            treeNode3.Text = "Extract chromatogram";
            treeNode4.Name = "Deconvolution";
            treeNode4.Text = "Deconvolution";
            treeNode5.Name = "FidPeakFilter";
            treeNode5.Text = "FID";
            treeNode6.Name = "TicPeakFilter";
            treeNode6.Text = "TIC";
            treeNode7.Name = "PeakFilter";
            treeNode7.Text = "Peak filter";
            treeNode8.Name = "SpectrumExtraction";
            treeNode8.Text = "Spectrum extraction";
            treeNode9.Name = "FidQuantitationParameters";
            treeNode9.Text = "FID Quantitation";
            treeNode10.Name = "CorrelationParameters";
            treeNode10.Text = "Correlation";
            this.tree.Nodes.AddRange(new global::System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode3,
            treeNode4,
            treeNode7,
            treeNode8,
            treeNode9,
            treeNode10});
            this.tree.Size = new global::System.Drawing.Size(278, 518);
            this.tree.TabIndex = 0;
            this.tree.AfterSelect += new global::System.Windows.Forms.TreeViewEventHandler(this.tree_AfterSelect);
            // 
            // grid
            // 
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new global::System.Drawing.Point(281, 0);
            this.grid.MinimumSize = new global::System.Drawing.Size(25, 0);
            this.grid.Name = "grid";
            this.grid.Size = new global::System.Drawing.Size(566, 518);
            this.grid.TabIndex = 1;
            // 
            // splitter1
            // 
            this.splitter1.Location = new global::System.Drawing.Point(278, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new global::System.Drawing.Size(3, 518);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // FormMethodEditor
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new global::System.Drawing.Size(847, 518);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.tree);
            this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMethodEditor";
            this.Text = "Method";
            this.ResumeLayout(false);
        }
    }
}

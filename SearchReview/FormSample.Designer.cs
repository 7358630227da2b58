using System.Windows.Forms;

namespace SearchReview
{
    partial class FormSample
    {
        private System.ComponentModel.IContainer components;
        private MenuStrip menuStrip;
        private Panel panelButtons;
        private Lanraren.Grid.Grid grid;
        private Timer timerIdle;
        private ToolStripMenuItem tsmiRecent;
        private ToolStripMenuItem tsmiUndo;
        private ToolStripMenuItem tsmiLogbook;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private ToolStripMenuItem Item(string text, System.EventHandler click, Keys keys = Keys.None)
        {
            var item = new ToolStripMenuItem(text, null, click) { ShortcutKeys = keys };
            return item;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSample));
            this.menuStrip = new MenuStrip();
            this.panelButtons = new Panel();
            this.grid = new Lanraren.Grid.Grid();
            this.timerIdle = new Timer(this.components);
            this.tsmiRecent = new ToolStripMenuItem("Recent batches");
            this.tsmiUndo = Item("Undo", this.tsmiUndo_Click, Keys.Control | Keys.Z);
            this.tsmiLogbook = Item("Logbook", this.tsmiLogbook_Click);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            var tsmiFile = new ToolStripMenuItem("File");
            tsmiFile.DropDownItems.AddRange(new ToolStripItem[]
            {
                Item("New batch", this.tsmiNew_Click, Keys.Control | Keys.N),
                Item("Open batch ...", this.tsmiOpen_Click, Keys.Control | Keys.O),
                this.tsmiRecent,
                Item("Save batch", this.tsmiSave_Click, Keys.Control | Keys.S),
                Item("Save batch as ...", this.tsmiSaveAs_Click),
                new ToolStripSeparator(),
                Item("Add samples ...", this.tsmiAddSamples_Click),
                new ToolStripSeparator(),
                Item("Exit", (sender, e) => this.Close())
            });
            var tsmiEdit = new ToolStripMenuItem("Edit");
            tsmiEdit.DropDownItems.Add(this.tsmiUndo);
            var tsmiSettings = new ToolStripMenuItem("Settings");
            tsmiSettings.DropDownItems.AddRange(new ToolStripItem[]
            {
                Item("Method ...", this.tsmiMethodEditor_Click),
                Item("Lineup parameters ...", this.tsmiLineupParameters_Click),
                Item("RI calibration ...", this.tsmiRiCalibration_Click),
                Item("Spectra libraries ...", this.tsmiLibraryList_Click)
            });
            this.menuStrip.Items.AddRange(new ToolStripItem[] { tsmiFile, tsmiEdit, tsmiSettings, this.tsmiLogbook });
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Dock = DockStyle.Top;
            // 
            // panelButtons
            // 
            this.panelButtons.Dock = DockStyle.Right;
            this.panelButtons.Width = 109;
            this.panelButtons.Name = "panelButtons";
            // 
            // grid
            // 
            this.grid.Dock = DockStyle.Fill;
            this.grid.Name = "grid";
            // 
            // timerIdle
            // 
            this.timerIdle.Interval = 500;
            this.timerIdle.Tick += new System.EventHandler(this.timerIdle_Tick);
            // 
            // FormSample
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 500);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.menuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.Name = "FormSample";
            this.Text = "Sample table";
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

namespace SearchReview
{
    partial class FormLogbook
    {
         
        private System.ComponentModel.IContainer components = null;
        private Lanraren.Logging.LoggingControl loggingControl;

         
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
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FormLogbook));
            this.loggingControl = new Lanraren.Logging.LoggingControl();
            this.SuspendLayout();
            // 
            // loggingControl
            // 
            this.loggingControl.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.loggingControl.Location = new global::System.Drawing.Point(0, 0);
            this.loggingControl.Name = "loggingControl";
            this.loggingControl.Size = new global::System.Drawing.Size(800, 450);
            this.loggingControl.TabIndex = 0;
            // 
            // FormLogbook
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new global::System.Drawing.Size(800, 450);
            this.Controls.Add(this.loggingControl);
            this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormLogbook";
            this.Text = "Logbook";
            this.ResumeLayout(false);
        }
    }
}

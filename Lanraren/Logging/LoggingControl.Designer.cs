namespace Lanraren.Logging
{
    using TenTec.Windows.iGridLib;

    partial class LoggingControl
    {
        private System.ComponentModel.IContainer components = null;
        private global::Lanraren.Grid.Grid grid;
        private iGCellStyle iGrid1DefaultCellStyle;
        private iGColHdrStyle iGrid1DefaultColHdrStyle;
        private iGCellStyleDesign styleRoInt;
        private iGColHdrStyleDesign styleHeader;
        private iGCellStyleDesign styleRoTime;
        private iGCellStyleDesign styleRoText;
        private System.Windows.Forms.Timer timerRefresh;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            iGColPattern RowNumber = new iGColPattern();
            iGColPattern Time = new iGColPattern();
            iGColPattern Severity = new iGColPattern();
            iGColPattern Method = new iGColPattern();
            iGColPattern Message = new iGColPattern();
            this.styleRoInt = new iGCellStyleDesign();
            this.styleHeader = new iGColHdrStyleDesign();
            this.styleRoTime = new iGCellStyleDesign();
            this.styleRoText = new iGCellStyleDesign();
            this.iGrid1DefaultCellStyle = new iGCellStyle(true);
            this.iGrid1DefaultColHdrStyle = new iGColHdrStyle(true);
            this.grid = new global::Lanraren.Grid.Grid();
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);

            ((System.ComponentModel.ISupportInitialize)this.grid).BeginInit();

            SuspendLayout();

            ((iGCellStyleDesign)(styleRoInt)).ReadOnly = iGBool.True;
            ((iGStyleBase)(styleRoInt)).TextAlign = iGContentAlignment.MiddleRight;
            ((iGCellStyleDesign)(styleRoInt)).ValueType = typeof(int);

            ((iGStyleBase)(styleHeader)).TextAlign = iGContentAlignment.MiddleCenter;

            ((iGStyleBase)(styleRoTime)).FormatString = "HH:mm:ss.fff";
            ((iGStyleBase)(styleRoTime)).TextAlign = iGContentAlignment.MiddleLeft;
            ((iGCellStyleDesign)(styleRoTime)).ValueType = typeof(System.DateTime);

            ((iGCellStyleDesign)(styleRoText)).ReadOnly = iGBool.True;
            ((iGStyleBase)(styleRoText)).TextAlign = iGContentAlignment.MiddleLeft;
            ((iGCellStyleDesign)(styleRoText)).ValueType = typeof(string);

            // 
            // grid
            // 
            this.grid.Appearance = iGControlPaintAppearance.Office2010Blue;
            this.grid.BorderStyle = iGBorderStyle.Solid;
            RowNumber.CellStyle = this.styleRoInt;
            RowNumber.ColHdrStyle = this.styleHeader;
            RowNumber.Key = "RowNumber";
            RowNumber.SortOrder = iGSortOrder.None;
            RowNumber.SortType = iGSortType.Default;
            RowNumber.Text = "#";
            RowNumber.Width = 32;
            Time.CellStyle = this.styleRoTime;
            Time.ColHdrStyle = this.styleHeader;
            Time.Key = "Time";
            Time.MinWidth = 100;
            Time.SortOrder = iGSortOrder.Descending;
            Time.SortType = iGSortType.SystemType;
            Time.Text = "Time";
            Time.Width = 100;
            Severity.CellStyle = this.styleRoText;
            Severity.ColHdrStyle = this.styleHeader;
            Severity.Key = "Severity";
            Severity.MinWidth = 100;
            Severity.SortType = iGSortType.SystemType;
            Severity.Text = "Severity";
            Severity.Width = 100;
            Method.CellStyle = this.styleRoText;
            Method.ColHdrStyle = this.styleHeader;
            Method.Key = "Method";
            Method.MinWidth = 200;
            Method.SortType = iGSortType.SystemType;
            Method.Text = "Method";
            Method.Width = 200;
            Message.CellStyle = this.styleRoText;
            Message.ColHdrStyle = this.styleHeader;
            Message.Key = "Message";
            Message.SortType = iGSortType.SystemType;
            Message.Text = "Message";
            Message.Width = 400;
            this.grid.Cols.AddRange(new TenTec.Windows.iGridLib.iGColPattern[] {
                RowNumber,
                Time,
                Severity,
                Method,
                Message});
            this.grid.DefaultCol.CellStyle = this.iGrid1DefaultCellStyle;
            this.grid.DefaultCol.ColHdrStyle = this.iGrid1DefaultColHdrStyle;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Header.Height = 20;
            this.grid.HighlightSelCells = false;
            this.grid.ImmediateRowResizing = false;
            this.grid.IsSingleRowHeader = false;
            this.grid.LayoutObject.Flags = TenTec.Windows.iGridLib.iGLayoutFlags.ColumnMove | TenTec.Windows.iGridLib.iGLayoutFlags.ColumnResize | TenTec.Windows.iGridLib.iGLayoutFlags.CellClick | TenTec.Windows.iGridLib.iGLayoutFlags.CellDoubleClick | TenTec.Windows.iGridLib.iGLayoutFlags.SortHdrClick;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.SelCellsBackColor = System.Drawing.Color.DodgerBlue;
            this.grid.SelCellsBackColorNoFocus = System.Drawing.Color.DodgerBlue;
            this.grid.SelCellsForeColor = System.Drawing.Color.Black;
            this.grid.SelCellsForeColorNoFocus = System.Drawing.Color.Black;
            this.grid.SelectionMode = TenTec.Windows.iGridLib.iGSelectionMode.MultiSelectFree;
            this.grid.Size = new System.Drawing.Size(832, 448);
            this.grid.StaySorted = true;
            this.grid.TabIndex = 0;
            this.grid.CellDynamicFormatting += new TenTec.Windows.iGridLib.iGCellDynamicFormattingEventHandler(this.grid_CellDynamicFormatting);
            // 
            // timerRefresh
            // 
            timerRefresh.Enabled = true;
            timerRefresh.Interval = 1000;
            timerRefresh.Tick += new System.EventHandler(timerRefresh_Tick);
            // 
            // LoggingControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(this.grid);
            Name = "LoggingControl";
            Size = new System.Drawing.Size(832, 448);
            ((System.ComponentModel.ISupportInitialize)this.grid).EndInit();

            ResumeLayout(false);
        }
    }
}

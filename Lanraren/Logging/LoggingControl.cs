/*
 * Displays log entries in a grid that a one-second timer from the designer refreshes. On each tick
 * where the log index has changed, the row count is reset to the log length and every row's Tag
 * gets an entry, newest first. Cell formatting then reads each row's entry back to colour the
 * Severity column. The static Instance holds the most recently constructed control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TenTec.Windows.iGridLib;
using Lanraren.Extensions;
using Lanraren.Grid;

namespace Lanraren.Logging
{
    public partial class LoggingControl : UserControl
    {
        public static LoggingControl Instance;
        /// <summary>
        /// Index seen at the last refresh; -1 makes the first tick refresh for any non-negative
        /// index.
        /// </summary>
        private int _lastIndex = -1;

        public LoggingControl()
        {
            this.InitializeComponent();
            Instance = this;

            this.grid.Rows.Count = Logging.Length;
        }

        public iGrid Grid => this.grid;
        public iGLayout GridLayoutObject => this.grid.LayoutObject;

        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            var items = Logging.Items;

            if (items is null)
                return;

            var index = Logging.Index;

            if (this._lastIndex == index)
                return;

            this._lastIndex = index;

            this.grid.Rows.Count = Logging.Length;

            for (var i = 0; i < Logging.Length; ++i)
            {
                // Walks back from the slot before Index, wrapping once: with Length 4 and Index 1,
                // rows 0 to 3 get entries 0, 3, 2 and 1.
                var j = index - i - 1;

                if (j < 0)
                    j += Logging.Length;

                this.grid.Rows[i].Tag = items[j];
            }
        }

        private void grid_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            var col = this.grid.Cols[e.ColIndex];
            var log = this.grid.GetItem<Log>(e.RowIndex);

            if (log == null)
                return;

            if (col.Key == "Severity")
            {
                e.BackColor = log.Severity switch
                {
                    Severity.Debug => e.BackColor.Blend(Color.Silver, 0.5),
                    Severity.Info => e.BackColor.Blend(Color.White, 0.5),
                    Severity.Warning => e.BackColor.Blend(Color.Yellow, 0.5),
                    Severity.Error => e.BackColor.Blend(Color.Red, 0.5),
                    Severity.Critical => e.BackColor.Blend(Color.Red, 1),
                    _ => e.BackColor
                };
            }

            // Runs for every column, so text contrasts with both the blended Severity background
            // and the default one.
            e.ForeColor = e.BackColor.ContrastColor();
        }

        public void CopyToClipboard()
        {
            this.grid.PerformAction(iGActions.ClearSelectionsExceptCurrent);
            this.grid.CopyToClipboard(true);
            this.grid.PerformAction(iGActions.ClearCurrentCell);
        }
    }
}

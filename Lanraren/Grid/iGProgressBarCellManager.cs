/*
 * Paints a cell value as a progress bar in an iGrid column. Attach flags the column for custom
 * foreground drawing and hooks the grid's draw event, and the handler then fills the cell white,
 * draws a track, a green part sized by the value, and an outline. The three brushes are static,
 * built once and shared by every instance.
 */
using System.Drawing;
using Lanraren.Grid;
using System.Windows.Forms;
using TenTec.Windows.iGridLib;
using Lanraren.Extensions;

namespace Lanraren.Grid
{
    public class iGProgressBarCellManager
    {
        private static SolidBrush _doneColor;
        private static SolidBrush _todoColor;
        private static SolidBrush _backColor;
        static iGProgressBarCellManager()
        {
            _doneColor = new SolidBrush(Color.FromArgb(6, 176, 37));
            _todoColor = new SolidBrush(SystemColors.ButtonFace);
            _backColor = new SolidBrush(Color.White);
        }
        public void Attach(iGrid pGrid, iGCol pCol)
        {
            pCol.CellStyle.CustomDrawFlags |= iGCustomDrawFlags.Foreground;
            pGrid.CustomDrawCellForeground += pGrid_CustomDrawCellForeground;
        }

        private void pGrid_CustomDrawCellForeground(object sender, iGCustomDrawCellEventArgs e)
        {
            object value = (sender as Grid)?.GetValue(e.RowIndex, e.ColIndex);
            if (value == null) return;

            Rectangle r = e.Bounds;
            e.Graphics.FillRectangle(_backColor, r);

            // Shrinks the bar 4 pixels on each side, so a 60-pixel cell gives a 52-pixel track.
            r.Inflate(-4, -4);

            if (r.Width > 0)
            {
                e.Graphics.FillRoundedRectangle(_todoColor, r, 2);

                // The value is unboxed as a double fraction: 0.25 on a 52-pixel track fills 13
                // pixels.
                double progress = (double)value;
                Rectangle done = r;
                done.Width = (int)(r.Width * progress);

                // Fills of 4 pixels or less are skipped, leaving only the track.
                if (done.Width > 4)
                {
                    e.Graphics.FillRoundedRectangle(_doneColor, done, 2);
                }

                e.Graphics.DrawRoundedRectangle(Pens.DimGray, r, 2);

                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
            }
        }

    }
}

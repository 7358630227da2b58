/*
 * Draws one-based row numbers into a DataGridView's row header, right-aligned and vertically
 * centred; call it from the grid's RowPostPaint handler with that event's arguments.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Lanraren.Extensions
{
    public static class DataGridViewExtensions
    {
        public static void RowPostPaintRowNumber(this DataGridView grid, DataGridViewRowPostPaintEventArgs e)
        {
            var index = $"{e.RowIndex + 1}";
            var centerFormat = new StringFormat()
            {
                Alignment = StringAlignment.Far,
                LineAlignment = StringAlignment.Center
            };
            // The header width less 2 pixels keeps the right-aligned number off the header's edge.
            var headerBounds = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, grid.RowHeadersWidth - 2, e.RowBounds.Height);
            e.Graphics.DrawString(index, grid.Font, SystemBrushes.ControlText, headerBounds, centerFormat);
        }
    }
}

using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using TenTec.Windows.iGridLib;

namespace Lanraren.Grid
{
    public static class TenGridExtensions
    {
        /// <summary>
        /// Indexes of the rows that have a selected cell, ascending and without duplicates.
        /// </summary>
        public static List<int> SelectedCellsRows(this iGrid grid)
        {
            return grid.SelectedCells.Cast<iGCell>().Select(c => c.RowIndex).Distinct().OrderBy(r => r).ToList();
        }

        /// <summary>
        /// The first and the last cell on screen (top left and bottom right, in the first visible
        /// column) and their bounds; both null when no row shows.
        /// </summary>
        public static void GetStartEndCells(this iGrid grid, out iGCell start, out Rectangle startRect, out iGCell end, out Rectangle endRect)
        {
            start = end = null;
            startRect = endRect = Rectangle.Empty;
            var col = Enumerable.Range(0, grid.Cols.Count).Select(grid.Cols.FromOrder).FirstOrDefault(c => c.Visible);
            if (col == null)
            {
                return;
            }
            foreach (iGRow row in grid.Rows)
            {
                var cell = grid.Cells[row.Index, col.Index];
                var bounds = cell.Bounds;
                if (bounds.IsEmpty)
                {
                    continue;
                }
                if (start == null)
                {
                    start = cell;
                    startRect = bounds;
                }
                end = cell;
                endRect = bounds;
            }
        }
    }
}

/*
 * Maps a grid content alignment attribute's value to an Excel horizontal cell alignment by keeping
 * only its left, center or right part and dropping the vertical position.
 */
using Infragistics.Documents.Excel;
using Lanraren.Grid;
using TenTec.Windows.iGridLib;

namespace SearchReview
{
    public static class GridContentAlignAttributeExtension
    {
        public static HorizontalCellAlignment GetHorizontalCellAlignment(this GridContentAlignAttribute gridContentAlignAttribute)
        {
            // The top, middle and bottom variants of each side share one case, so TopRight and
            // BottomRight both give Right.
            switch (gridContentAlignAttribute.Value)
            {
                case iGContentAlignment.MiddleLeft:
                case iGContentAlignment.TopLeft:
                case iGContentAlignment.BottomLeft:
                    return HorizontalCellAlignment.Left;
                case iGContentAlignment.MiddleCenter:
                case iGContentAlignment.TopCenter:
                case iGContentAlignment.BottomCenter:
                    return HorizontalCellAlignment.Center;
                case iGContentAlignment.MiddleRight:
                case iGContentAlignment.TopRight:
                case iGContentAlignment.BottomRight:
                    return HorizontalCellAlignment.Right;
            }

            // Any value not listed above falls through to General, which lets Excel align the cell
            // by its content type.
            return HorizontalCellAlignment.General;
        }
    }
}

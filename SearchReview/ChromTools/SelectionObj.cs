/*
 * Gray rectangle in axis coordinates, hidden until shown; border alpha 150 and fill alpha 25 leave
 * the curves beneath it readable.
 */
using System.Drawing;

namespace SearchReview.ChromTools
{
    public class SelectionObj : XYBoxObj
    {
        public SelectionObj(ChromPane pane) : base(pane)
        {
            var color = Color.Gray;
            Border.Color = Color.FromArgb(150, color);
            Fill.Color = Color.FromArgb(25, color);
            IsVisible = false;
        }
    }
}

/*
 * Sky blue rectangle for zoom areas, with the same translucent border and fill levels as the
 * selection box.
 */
using System.Drawing;

namespace SearchReview.ChromTools
{
    public class ZoomObj : XYBoxObj
    {
        public ZoomObj(ChromPane pane) : base(pane)
        {
            var color = Color.DeepSkyBlue;
            Border.Color = Color.FromArgb(150, color);
            Fill.Color = Color.FromArgb(25, color);
            IsVisible = false;
        }
    }
}

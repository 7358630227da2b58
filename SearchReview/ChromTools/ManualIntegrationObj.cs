/*
 * Red range tool that, unlike the spectrum tools, also draws the baseline segment joining its two
 * corner points.
 */
using System.Drawing;

namespace SearchReview.ChromTools
{
    public class ManualIntegrationObj : XYBoxXLineXYLine
    {
        public ManualIntegrationObj(ChromPane pane) : base(pane, Color.Red)
        {
            IsXYLineVisible = true;
        }
    }
}

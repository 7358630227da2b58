/*
 * Blue range tool with the baseline segment hidden, so only its box or vertical line shows.
 */
using System.Drawing;

namespace SearchReview.ChromTools {
    public class PeakSpectrumObj : XYBoxXLineXYLine {
        public PeakSpectrumObj(ChromPane pane) : base(pane, Color.Blue) {
            IsXYLineVisible = false;
        }
    }
}

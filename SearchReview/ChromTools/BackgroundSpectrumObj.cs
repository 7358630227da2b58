/*
 * Dark orange range tool whose baseline segment stays hidden, so only its box or vertical line
 * shows.
 */
using System.Drawing;

namespace SearchReview.ChromTools {
    public class BackgroundSpectrumObj : XYBoxXLineXYLine {
        public BackgroundSpectrumObj(ChromPane pane) : base(pane, Color.DarkOrange) {
            IsXYLineVisible = false;
        }
    }
}

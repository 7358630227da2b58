/*
 * A chart text label tied to a Peak. It draws a border whose colour shows which compound list the
 * peak matches first. Above the label it adds a small dot in the colour set on the peak's
 * ReviewStatus enum member. The colour checks use the peak's sample and the cached ISTD, alkane
 * and well-known compound lists.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using Lanraren.Grid;
using ZedGraph;

namespace SearchReview {
    public class PeakLabelObj : TextObj {
        public Peak Peak;
        private readonly Color _quantBorder = Color.Blue;
        private readonly Color _wellKnownBorder = Color.Purple;
        private readonly Color _alkaneBorder = Color.Goldenrod;
        private readonly Color _istdBorder = Color.Pink;
        private readonly Color _sampleIstdBorder = Color.Red;
        private readonly Color _peakOfInterestBorder = Color.Lime;

        public PeakLabelObj(string text, double x, double y) : base(text, x, y) {
            // Labels sit behind the curves, so the data lines draw over them.
            ZOrder = ZOrder.E_BehindCurves;
        }


        public override void Draw(Graphics g, PaneBase pane, float scaleFactor) {
            // The first match decides, in this order: quant found, the sample's peak of interest,
            // the sample's ISTD list, enabled cached ISTDs, enabled cached alkanes, then cached
            // well-known compounds. If nothing matches, the colour stays transparent.
            var color = Color.Transparent;
            if (Peak.IsQuantFound) {
                color = _quantBorder;
            } else if (Peak == Peak.Chromatogram.Sample.PeakOfInterest) {
                color = _peakOfInterestBorder;
            } else if (Peak.Chromatogram.Sample.FidQuantitationIstdList.Any(w => Peak.EqualsCasOrName(w.Cas, w.CompoundName))) {
                color = _sampleIstdBorder;
            } else if (FidQuantitationIstdList.FromCache().Where(w => w.Enabled).Any(w => Peak.EqualsCasOrName(w.Cas, w.CompoundName))) {
                color = _istdBorder;
            } else if (AlkanesList.FromCache().Where(w => w.Enabled).Any(w => Peak.EqualsCasOrName(w.Cas, w.Name))) {
                color = _alkaneBorder;
            } else if (WellKnownCompoundList.FromCache().Any(w => Peak.EqualsCasOrName(w.Cas, w.Name))) {
                color = _wellKnownBorder;
            }

            FontSpec.Border.Color = color;
            FontSpec.Border.Width = 1;
            FontSpec.Border.Style = DashStyle.Solid;
            // The border is always shown, so a peak with no match still gets a transparent 1 px
            // border.
            FontSpec.Border.IsVisible = true;

            base.Draw(g, pane, scaleFactor);

            var rect = Location.TransformRect(pane);
            // If the anchor is NaN or above the top of the pane, no status dot is drawn.
            if (double.IsNaN(rect.Y)) {
                return;
            }
            if (rect.Y < 0) {
                return;
            }
            // Shifts the rectangle so the anchor point is at its bottom centre.
            rect.Offset(-rect.Width / 2, -rect.Height);

            var size = FontSpec.MeasureString(g, Text, scaleFactor);
            // The measured text width becomes the height while the bottom stays fixed. For
            // example, height 10 and width 40 move Y up by 30 and set the height to 40.
            rect.Y -= size.Width - rect.Height;
            rect.Height = size.Width;
            if (double.IsNaN(rect.Y)) {
                return;
            }
            if (rect.Y < 0) {
                return;
            }
            var ellipseRect = Rectangle.Round(rect);
            // The square starts 2 px above the text box's bottom, and its side equals the box
            // width.
            ellipseRect.Offset(0, ellipseRect.Height - 2);
            ellipseRect.Height = ellipseRect.Width;
            // Shrinks the square to about 8 px, centred. With a width of 20, each side moves in by
            // 6, which leaves 8×8.
            ellipseRect.Inflate(-ellipseRect.Width / 2 + 4, -ellipseRect.Height / 2 + 4);

            // Finds the enum member whose name matches the peak's ReviewStatus and reads its
            // colour attribute.
            var attribute = typeof(ReviewStatus).GetMember($"{Peak.ReviewStatus}").First().GetCustomAttribute<GridEnumColorAttribute>();

            // If the status has no colour attribute, no dot is drawn.
            if (attribute != null) {
                using (var brush = new SolidBrush(Color.FromName(attribute.ColorName))) {
                    g.FillEllipse(brush, ellipseRect);
                }
                g.DrawEllipse(Pens.LightGray, ellipseRect);
            }
        }

        public override void GetCoords(PaneBase pane, Graphics g, float scaleFactor, out string shape, out string coords) {
            base.GetCoords(pane, g, scaleFactor, out shape, out coords);
        }
    }
}

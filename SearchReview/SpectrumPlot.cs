/*
 * Spectrum plot whose Y axis starts at zero and can label each point of a chosen curve with its X
 * value. Labels are TextObj items tagged with GraphObjectMassLabelTag, so they can be found and
 * removed without touching other graph objects. AddCurvePointLabels clears old labels first. After
 * each rescale, AxisChange passes every pane to HideOverlappingMassLabels.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MoreLinq;
using ZedGraph;
using Image=System.Drawing.Image;

namespace SearchReview
{
    public class SpectrumPlot : Plot
    {
        public SpectrumPlot()
        {
            FixYMinAtZero = true;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SpectrumPlot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "SpectrumPlot";
            this.Size = new System.Drawing.Size(939, 392);
            this.ResumeLayout(false);

        }

        #endregion

        public override void AxisChange()
        {
            base.AxisChange();
            MasterPane.PaneList.ForEach(HideOverlappingMassLabels);
        }

        public void ClearCurvePointLabels(GraphPane pane, int list)
        {
            pane.GraphObjList.RemoveAll(t => t.Tag is GraphObjectMassLabelTag);
        }

        public void AddCurvePointLabels(GraphPane pane, int list)
        {
            ClearCurvePointLabels(pane, list);
            // Picks the curve at index list; with fewer curves than that, FirstOrDefault yields
            // null and no labels are added.
            var curveItem = pane.CurveList.Skip(list).FirstOrDefault();
            if (curveItem == null)
            {
                return;
            }

            for (var i = 0; i < curveItem.Points.Count; i++)
            {
                var pp = curveItem.Points[i];
                var textObj = new TextObj(string.Format("{0}", pp.X), pp.X, pp.Y) { IsClippedToChartRect = true };
                textObj.Tag = new GraphObjectMassLabelTag((ushort)pp.X, (ushort)pp.Y);
                textObj.FontSpec.StringAlignment = StringAlignment.Near;
                textObj.FontSpec.Fill.IsVisible = true;
                textObj.FontSpec.Fill.Color = Color.FromArgb(100, Color.White);
                textObj.FontSpec.Border.IsVisible = false;
                textObj.FontSpec.FontColor = Color.DimGray;
                textObj.FontSpec.Size = 10;
                textObj.FontSpec.DropShadowColor = Color.White;
                textObj.FontSpec.IsDropShadow = false;
                // Labels for positive points sit above them, and labels for points at or below
                // zero hang under them.
                textObj.Location.AlignV = pp.Y > 0 ? AlignV.Bottom : AlignV.Top;
                textObj.ZOrder = ZOrder.E_BehindCurves;
                var labelObj = textObj;
                pane.GraphObjList.Add(labelObj);
            }
        }

        public void Clear()
        {
            // For each pane, removes its labels and curves and requests a repaint, leaving axes
            // and other graph objects in place.
            MasterPane.PaneList.ForEach(p =>
            {
                ClearCurvePointLabels(p, 0);
                p.CurveList.Clear();
                Invalidate();
            });
        }
    }
}

using System.Drawing;
using System.Windows.Forms;
using MoreLinq;
using ZedGraph;
using Color=System.Drawing.Color;
using Image=System.Drawing.Image;
using Point=System.Drawing.Point;

namespace SearchReview
{
    /// <summary>
    /// Chart control for calibration data; it adds no behaviour of its own beyond building pane
    /// objects on construction.
    /// </summary>
    public class RiCalPlot : Plot
    {
        public RiCalPlot()
        {
            // Pane objects are created here so the chart is ready before the first draw.
            InitPaneObjects();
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
            // RiCalPlot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "RiCalPlot";
            this.Size = new System.Drawing.Size(939, 392);
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// Only defers to the base class; kept as the hook where calibration layout could react to
        /// axis changes.
        /// </summary>
        public override void AxisChange()
        {
            base.AxisChange();
        }
    }
}

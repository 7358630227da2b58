/*
 * Shades the X extent of its data rectangle across the full chart height. The constructor
 * registers the box with the pane and fixes its vertical placement. Every data setter then ends in
 * UpdateLocation, which copies only Left and Width, so the Y values of the points have no effect.
 */
using ZedGraph;

namespace SearchReview.ChromTools
{
    public class XBoxObj : BoxObj, IChromTool
    {
        private ChromPane _pane;
        private DataRect _dataRect;

        public ChromPane Pane
        {
            get { return _pane; }
            // Each assignment adds the object to that pane's GraphObjList, which is what gets it
            // drawn.
            set { _pane = value; _pane.GraphObjList.Add(this); }
        }

        public XBoxObj(ChromPane pane)
        {
            IsVisible = false;
            Pane = pane;
            // X is in axis units and Y is a chart fraction, so Y 0 with Height 1 spans top to
            // bottom at any Y zoom.
            Location.CoordinateFrame = CoordType.XScaleYChartFraction;
            Location.Y = 0;
            Location.Height = 1;
        }

        public DataRect DataRect
        {
            get { return _dataRect; }
            set { _dataRect = value; UpdateLocation(); }
        }

        public void SetDataPoints(DataPoint dataPoint1, DataPoint dataPoint2)
        {
            _dataRect.DataPoint1 = dataPoint1;
            _dataRect.DataPoint2 = dataPoint2;
            UpdateLocation();
        }

        public void SetDataPoint1(DataPoint dataPoint)
        {
            _dataRect.DataPoint1 = dataPoint;
            UpdateLocation();
        }

        public void SetDataPoint2(DataPoint dataPoint)
        {
            _dataRect.DataPoint2 = dataPoint;
            UpdateLocation();
        }

        private void UpdateLocation()
        {
            Location.X1 = _dataRect.Left;
            Location.Width = _dataRect.Width;
        }

        bool IChromTool.IsVisible
        {
            get { return IsVisible; }
            set { IsVisible = value; }
        }
    }
}

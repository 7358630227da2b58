/*
 * Vertical line at the left edge of its data rectangle, drawn across the full chart height to mark
 * one X position. Every setter ends in UpdateLocation, which forces Width to zero so the line
 * stays vertical.
 */
using ZedGraph;

namespace SearchReview.ChromTools
{
    public class XLineObj : LineObj, IChromTool
    {
        private ChromPane _pane;
        private DataRect _dataRect;

        public ChromPane Pane
        {
            get { return _pane; }
            set
            {
                _pane = value;
                _pane.GraphObjList.Add(this);
            }
        }

        public XLineObj(ChromPane pane)
        {
            IsVisible = false;
            Pane = pane;
            // X is in axis units and Y is a chart fraction 0 to 1, so the line reaches top to
            // bottom whatever the Y zoom. It is drawn 2 wide, clipped to the chart, and in front
            // of other objects.
            Location.CoordinateFrame = CoordType.XScaleYChartFraction;
            Location.Y = 0;
            Location.Height = 1;
            Line.Width = 2;
            IsClippedToChartRect = true;
            ZOrder = ZOrder.A_InFront;
        }

        public DataRect DataRect
        {
            get { return _dataRect; }
            set { _dataRect = value; UpdateLocation(); }
        }

        public void SetDataPoints(DataPoint dataPoint1, DataPoint dataPoint2)
        {
            _dataRect.DataPoint1 = dataPoint1;
            _dataRect.DataPoint2 = dataPoint1;
            UpdateLocation();
        }

        /// <summary>
        /// Both corners take the same point, giving a zero-width rectangle at that X.
        /// </summary>
        public void SetDataPoint1(DataPoint dataPoint)
        {
            _dataRect.DataPoint1 = dataPoint;
            _dataRect.DataPoint2 = dataPoint;
            UpdateLocation();
        }

        public void SetDataPoint2(DataPoint dataPoint)
        {
            _dataRect.DataPoint1 = dataPoint;
            _dataRect.DataPoint2 = dataPoint;
            UpdateLocation();
        }

        private void UpdateLocation()
        {
            Location.X1 = _dataRect.Left;
            Location.Width = 0;
        }

        bool IChromTool.IsVisible
        {
            get { return IsVisible; }
            set { IsVisible = value; }
        }
    }
}

/*
 * Straight segment between the two data points in axis coordinates, used as the baseline of a
 * range tool. Every setter ends in UpdateLocation, which turns the rectangle from NormalizedX into
 * a start point plus width and height.
 */
using ZedGraph;

namespace SearchReview.ChromTools
{
    public class XYLineObj : LineObj, IChromTool {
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

        public XYLineObj(ChromPane pane)
        {
            IsVisible = false;
            Pane = pane;
            Location.CoordinateFrame = CoordType.AxisXYScale;
        }

        public DataRect DataRect
        {
            get { return _dataRect; }
            set
            {
                _dataRect = value;
                UpdateLocation();
            }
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
            var rect = _dataRect.NormalizedX();
            Location.X1 = rect.X1;
            Location.Y1 = rect.Y1;
            Location.Width = rect.Width;
            // Height can be negative, so the segment can slope down: X1 2, Y1 40, X2 5, Y2 10 give
            // a line starting at (2, 40) with Width 3 and Height -30, ending at (5, 10).
            Location.Height = rect.Y2 - rect.Y1;
        }

        bool IChromTool.IsVisible
        {
            get { return IsVisible; }
            set { IsVisible = value; }
        }
    }
}

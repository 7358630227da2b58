/*
 * Rectangle placed in both axis scales, used as the base for the selection and zoom boxes. Corner
 * points can arrive in any order, because UpdateLocation takes the larger Y as the top and the
 * absolute difference as the height.
 */
using System;
using ZedGraph;

namespace SearchReview.ChromTools
{
    public class XYBoxObj : BoxObj, IChromTool {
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

        public XYBoxObj(ChromPane pane)
        {
            IsVisible = false;
            Pane = pane;
            // Both coordinates are in data units, so the box stays on the same data values when
            // the axes rescale.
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
            Location.X1 = _dataRect.Left;
            Location.Width = _dataRect.Width;
            // Only reached if a caller switches the frame to XScaleYChartFraction after
            // construction; the box then fills the chart height.
            if (Location.CoordinateFrame == CoordType.XScaleYChartFraction)
            {
                Location.Y = 0;
                Location.Height = 1;
            }
            else
            {
                // The larger Y serves as the top and the height runs down from it: Top 10 and
                // Bottom 40 give Y 40 and Height 30.
                Location.Y = Math.Max(_dataRect.Top, _dataRect.Bottom);
                Location.Height = Math.Abs(_dataRect.Top - _dataRect.Bottom);
            }
        }

        bool IChromTool.IsVisible
        {
            get { return IsVisible; }
            set { IsVisible = value; }
        }
    }
}

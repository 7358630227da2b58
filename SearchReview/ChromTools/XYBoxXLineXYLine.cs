/*
 * Composite range tool that shows a full-height vertical line while its X range is empty, and
 * otherwise a full-height shaded box over that range, optionally with a baseline segment joining
 * the two corner points. It owns three graph objects on one pane and keeps their visibility and
 * placement in step through UpdateLocation. Baseline ends lying above the chromatogram are pulled
 * down onto it. The glue flags record that clamping, and tools of this type that are not the
 * plot's active tool read them.
 */
using System.Drawing;
using ZedGraph;

namespace SearchReview.ChromTools
{
    public class XYBoxXLineXYLine : IChromTool
    {
        private readonly XLineObj _xLineObj;
        private readonly XYLineObj _xyLineObj;
        private readonly XBoxObj _xBoxObj;
        private DataRect _dataRect;
        /// <summary>
        /// Rewritten on every baseline update; another tool of this type copies the active tool's
        /// flags to pin its own ends to the curve.
        /// </summary>
        public bool GluePoint1ToChromatogtam;
        public bool GluePoint2ToChromatogtam;

        public XYBoxXLineXYLine(ChromPane pane, Color color)
        {
            Pane = pane;
            _xyLineObj = new XYLineObj(pane) { Line = { Color = Color.FromArgb(150, color) } };
            _xBoxObj = new XBoxObj(pane)
            {
                Border = { Color = Color.FromArgb(150, color) },
                Fill = { Color = Color.FromArgb(25, color) }
            };
            _xLineObj = new XLineObj(pane) { Line = { Color = Color.FromArgb(150, color) } };
            // IsXYLineVisible is still false at this point, so the baseline stays hidden until
            // IsVisible or UpdateLocation runs again after a subclass has set it.
            IsVisible = false;

        }

        public bool IsXYLineVisible { get; set; }

        public ChromPane Pane { get; set; }

        public bool IsVisible
        {
            get { return _xLineObj.IsVisible || _xBoxObj.IsVisible; }
            set
            {
                _xLineObj.IsVisible = value;
                _xBoxObj.IsVisible = value;
                _xyLineObj.IsVisible = value && IsXYLineVisible;
            }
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

        public DataRect BaseLineDataRect
        {
            get { return _xyLineObj.DataRect; }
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

        public virtual void UpdateLocation()
        {
            // An empty X range means both points share one X, so only the vertical line shows;
            // otherwise the box replaces it. Either branch makes the tool visible even if
            // IsVisible was set to false earlier.
            if (_dataRect.XRange.IsEmpty)
            {
                _xyLineObj.IsVisible = false;
                _xBoxObj.IsVisible = false;
                _xLineObj.IsVisible = true;
            }
            else
            {
                _xyLineObj.IsVisible = IsXYLineVisible;
                _xBoxObj.IsVisible = true;
                _xLineObj.IsVisible = false;
            }
            _xBoxObj.DataRect = _dataRect;
            _xLineObj.DataRect = _dataRect;
            if (_xyLineObj.IsVisible)
            {
                var chromatogramPoints = Pane.Chromatogram.ChromatogramPoints;
                var clippedDataRect = _dataRect;
                // Each end's X is mapped through GetFidEquivalentTicRt and matched to the nearest
                // chromatogram point, whose Y caps that end of the baseline.
                var index1 = chromatogramPoints.NearestIndexBy(Pane.Chromatogram.GetFidEquivalentTicRt(_dataRect.DataPoint1.X));
                var index2 = chromatogramPoints.NearestIndexBy(Pane.Chromatogram.GetFidEquivalentTicRt(_dataRect.DataPoint2.X));
                double xToChromatogram1 = chromatogramPoints.Ys[index1];
                double xToChromatogram2 = chromatogramPoints.Ys[index2];
                if (this != Pane.Plot.ActiveTool && Pane.Plot.ActiveTool is XYBoxXLineXYLine activeTool)
                {
                    if (activeTool.GluePoint1ToChromatogtam)
                    {
                        clippedDataRect.Y1 = xToChromatogram1;
                    }

                    if (activeTool.GluePoint2ToChromatogtam)
                    {
                        clippedDataRect.Y2 = xToChromatogram2;
                    }
                }

                // The assignment stores whether the end lay above the curve: with a chromatogram Y
                // of 320, a Y1 of 500 becomes 320 and sets the flag, while a Y1 of 100 stays and
                // clears it.
                if (GluePoint1ToChromatogtam = clippedDataRect.Y1 > xToChromatogram1)
                {
                    clippedDataRect.Y1 = xToChromatogram1;
                }

                if (GluePoint2ToChromatogtam = clippedDataRect.Y2 > xToChromatogram2)
                {
                    clippedDataRect.Y2 = xToChromatogram2;
                }
                _xyLineObj.DataRect = clippedDataRect;
            }
        }
    }
}

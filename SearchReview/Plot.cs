/*
 * Extends a ZedGraph control with its own mouse handling for charts with several panes. A right
 * drag inside a chart draws a zoom box, a left drag draws an X-range band that is reported through
 * XRangeSelectionChange, and drags over the axis strips zoom or pan that axis. Each pane gets a
 * hidden line, box and text overlay plus an entry in ScaleLimits, all created by InitPaneObjects,
 * and the mouse handlers index those dictionaries by pane. Mouse-down records the pressed pane,
 * the event and its scale rect. Mouse-move and mouse-up compare against that record to pick an
 * action through GetActionType, and ProcessZoomAndPan rescales from it. A timer started by a short
 * click shows SelectionContextMenuStrip unless a double click or a recent zoom cancels it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MoreLinq;
using ZedGraph;

namespace SearchReview
{
    /// <summary>
    /// The constructor switches off ZedGraph's own zoom, pan, wheel zoom and context menu, so all
    /// interaction comes from the overrides in this class.
    /// </summary>
    public class Plot : ZedGraphControl
    {
        /// <summary>
        /// Opened by a right press inside a visible box and by the single-click timer; both calls
        /// use ?., so a null value just means no menu appears.
        /// </summary>
        public ContextMenuStrip SelectionContextMenuStrip;
        
        /// <summary>
        /// Per-pane bounds: panning clamps to them, ApplyLimits slides the scale back inside them,
        /// and a right double click in the chart resets to them. InitPaneObjects replaces every
        /// entry with a new DataRect, so SetScaleLimits has to run again after each AddPane.
        /// </summary>
        public Dictionary<GraphPane, DataRect> ScaleLimits = new Dictionary<GraphPane, DataRect>();

        /// <summary>
        /// Per-pane overlays that InitPaneObjects creates once and adds to each pane's
        /// GraphObjList; they start hidden, and the mouse handlers switch IsVisible and read their
        /// Tag.
        /// </summary>
        public Dictionary<GraphPane, LineObj> LineObjs = new Dictionary<GraphPane, LineObj>();

        /// <summary>
        /// A pane's box is drawn as the zoom rectangle or the selection band. Its Tag stores the
        /// ActionType that drew it, and OnMouseUp reads that Tag to decide what the release means.
        /// </summary>
        public Dictionary<GraphPane, BoxObj> BoxObjs = new Dictionary<GraphPane, BoxObj>();
        
        public Dictionary<GraphPane, TextObj> InfoObjs = new Dictionary<GraphPane, TextObj>();

        /// <summary>
        /// Smallest span that ApplyLimits allows on each axis; it is also passed to rt.Multiply
        /// during axis-strip zoom.
        /// </summary>
        public DataSize MinDataSize = new DataSize(10, 10);

        private readonly ToolTip _toolTip;

        /// <summary>
        /// Pane that was under the cursor on the previous ProcessZoomAndPan call, kept so that pane
        /// can be repainted once the cursor moves to another one.
        /// </summary>
        public GraphPane PrevPaneAtMousePosition;

        /// <summary>
        /// True when the current press landed inside a pane's chart rect. Such drags become zoom or
        /// selection boxes, while presses outside it, over the axis strips, are handled by
        /// ProcessZoomAndPan.
        /// </summary>
        public bool DownInChart;

        /// <summary>
        /// ActivePane is updated only while ActionType is None. Moving into a different pane during
        /// an action therefore forces ActionType back to None in OnMouseMove.
        /// </summary>
        public GraphPane ActivePane;
        public GraphPane MouseDownPane;
        public GraphPane MouseMovePane;
        public bool FixYMinAtZero;
        /// <summary>
        /// Hover flags for the strips returned by XAxisRect and YAxisRect. OnPaint tints those
        /// strips and sets the tooltip from these flags, and right double clicks use them to choose
        /// which reset to apply.
        /// </summary>
        public bool MouseInX;
        public bool MouseInY;
        /// <summary>
        /// DownEvent holds the pending press and is set to null once no button is held; MoveEvent
        /// holds the last move or press, which the key handlers replay.
        /// </summary>
        public MouseEventArgs DownEvent;
        public MouseEventArgs MoveEvent;
        public MouseEventArgs ClickEvent;
        public KeyEventArgs KeyEvent;

        /// <summary>
        /// Scale rect of the pressed pane at press time. Axis drags rebuild the scale from this
        /// record on every move, so the change follows the total drag distance instead of adding up
        /// step by step.
        /// </summary>
        public DataRect MouseDownScaleRect;

        /// <summary>
        /// Delays the single-click context menu until a double click can no longer arrive.
        /// </summary>
        private Timer _doubleClickTimeout;

        /// <summary>
        /// Action chosen for the current mouse state; OnMouseMove recomputes it on every move.
        /// </summary>
        public ActionType ActionType = ActionType.None;
        /// <summary>
        /// Time of the last zoom push or pop. The single-click timer opens no context menu within
        /// 1000 ms of it, so the right click that zooms does not also open the menu.
        /// </summary>
        public DateTime LastZoomAction;

        public event XRangeEventHandler XRangeSelectionChange;

        public Plot()
        {
            InitializeComponent();
            MasterPane.Title.IsVisible = false;
            // With the built-in menu, wheel zoom, drag zoom and pan all switched off, the button
            // assignments below have no effect on ZedGraph's own handling.
            IsShowContextMenu = false;
            ZoomButtons = MouseButtons.Right;
            PanButtons = MouseButtons.Left;
            IsEnableHPan = false;
            IsEnableVPan = false;
            IsEnableWheelZoom = false;
            IsEnableZoom = false;
            _toolTip = new ToolTip
            {
                InitialDelay = 2000,
                ReshowDelay = 2000,
                UseAnimation = true,
                UseFading = true
            };
            // Styles only the default pane, and gives it no overlays or ScaleLimits entry. AddPane
            // does not call InitPane, so panes added later keep their own styling unless InitPane
            // is called on them.
            InitPane(GraphPane);
            SetupDoubleClickTimeoutTimer();
        }

        private void SetupDoubleClickTimeoutTimer()
        {
            // Interval is just over the system double-click time, for example 510 ms when that
            // time is 500 ms. The tick therefore comes only after a second click could still have
            // arrived, and OnDoubleClick stops the timer before that.
            _doubleClickTimeout = new Timer
            {
                Interval = SystemInformation.DoubleClickTime + 10
            };
            _doubleClickTimeout.Tick += DoubleClickTimeoutOnTick;
        }

        public void AddPane(GraphPane pane)
        {
            MasterPane.Add(pane);
            // Runs for every pane, not only the new one: all ScaleLimits entries are reset, while
            // overlay objects that already exist are kept.
            InitPaneObjects();
        }

        public void InitPaneObjects()
        {
            // Clearing removes entries of panes no longer in the list; the loop then gives each
            // remaining pane a new DataRect.
            ScaleLimits.Clear();
            MasterPane.PaneList.ForEach(p =>
            {
                ScaleLimits[p] = new DataRect();
                // The ContainsKey checks keep a pane's existing overlays, so calling this again
                // does not add duplicate objects to its GraphObjList.
                if (!LineObjs.ContainsKey(p))
                {
                    LineObjs[p] = CreateLineObject(p);
                }

                if (!BoxObjs.ContainsKey(p))
                {
                    BoxObjs[p] = CreateBoxObject(p);
                }

                if (!InfoObjs.ContainsKey(p))
                {
                    InfoObjs[p] = CreateInfoObject(p);
                }
            });
        }

        public LineObj CreateLineObject(GraphPane pane)
        {
            var lineObject = new LineObj(Color.Red, 10, 10, 10, 10)
            {
                IsClippedToChartRect = true,
                IsVisible = false,
                ZOrder = ZOrder.B_BehindLegend,
            };

            // With AxisXYScale the line's coordinates are in data units, so the line moves with
            // zoom and pan.
            lineObject.Location.CoordinateFrame = CoordType.AxisXYScale;

            pane.GraphObjList.Add(lineObject);

            return lineObject;
        }

        public BoxObj CreateBoxObject(GraphPane pane)
        {
            // Both colours have alpha 50 here; SetupBox replaces them each time a box is drawn.
            var boxObject = new BoxObj(10, 10, 10, 10, Color.FromArgb(50, Color.DodgerBlue),
                Color.FromArgb(50, Color.LightSkyBlue))
            {
                IsClippedToChartRect = true,
                IsVisible = false,
                ZOrder = ZOrder.B_BehindLegend,
            };

            // Data-unit coordinates let AxisChange and SetupBox place the box directly from axis
            // scale values.
            boxObject.Location.CoordinateFrame = CoordType.AxisXYScale;

            pane.GraphObjList.Add(boxObject);

            return boxObject;
        }

        public TextObj CreateInfoObject(GraphPane pane)
        {
            // ChartFraction at 0,0 with left and top alignment pins the text to the chart's
            // top-left corner whatever the scale. A_InFront draws it above the curves, whereas the
            // line and box use B_BehindLegend.
            var infoObj = new TextObj("Info", 0, 0, CoordType.ChartFraction) {IsClippedToChartRect = true, IsVisible = false, ZOrder = ZOrder.A_InFront};
            infoObj.Location.AlignH = AlignH.Left;
            infoObj.Location.AlignV = AlignV.Top;
            infoObj.FontSpec.Border.Color = Color.LightGray;
            infoObj.FontSpec.Border.IsVisible = false;
            infoObj.FontSpec.Size = 10;
            pane.GraphObjList.Add(infoObj);
            return infoObj;
        }

        public void InitPane(GraphPane pane)
        {
            pane.Border.IsVisible = false;
            pane.Margin.All = 0;
            pane.Margin.Top = 0;
            pane.Title.IsVisible = false;
            pane.X2Axis.IsVisible = false;
            pane.Y2Axis.IsVisible = false;
            pane.Border.IsVisible = false;
            pane.YAxis.Scale.FontSpec.Size = 10;
            pane.XAxis.Scale.FontSpec.Size = 10;
            pane.Chart.Border.IsVisible = false;
            pane.Title.IsVisible = false;

            foreach (var axis in new Axis[] {pane.XAxis, pane.YAxis})
            {
                axis.IsVisible = true;
                axis.Color = Color.DimGray;
                axis.MajorGrid.IsZeroLine = false;
                axis.IsAxisSegmentVisible = true;
                axis.MajorGrid.IsVisible = false;
                axis.MajorGrid.Color = Color.DimGray;
                axis.Scale.FontSpec.FontColor = Color.DimGray;
                axis.Title.IsVisible = false;
                axis.MajorTic.IsOpposite = false;
                axis.MajorTic.Color = Color.DimGray;
                axis.MinorTic.IsOpposite = false;
                axis.MinorTic.Color = Color.DimGray;
                axis.MajorTic.IsInside = false;
                axis.MinorTic.IsInside = false;
                // A grace of 1e-10 on both ends means auto scaling adds practically no padding
                // beyond the data range.
                axis.Scale.MaxGrace = 1e-10;
                axis.Scale.MinGrace = 1e-10;
                axis.MajorGrid.DashOff = 0;
                axis.MajorGrid.DashOn = 10;
            }

            // Gives every pane styled here the same minimum Y-axis space.
            pane.YAxis.MinSpace = 60f;

            pane.YAxis.Title.IsVisible = true;
            pane.YAxis.Title.FontSpec.IsBold = false;
            pane.YAxis.Title.FontSpec.FontColor = Color.DimGray;
            pane.YAxis.Title.FontSpec.Size = 10f;

            // InnerPaneGap belongs to the master pane, so every InitPane call sets it again for
            // all panes.
            MasterPane.InnerPaneGap = 1;

            // Turning off font scaling keeps font sizes fixed when the control is resized.
            pane.IsFontsScaled = false;

            pane.AxisChange();
        }

        /// <summary>
        /// Union of every pane's data extent, taken over DataRange.Full while excluding
        /// DataRange.ZeroAndEmpty and starting from DataRect.Empty. Returns DataRect.Empty when
        /// MasterPane is null.
        /// </summary>
        public DataRect GetDataMinMax()
        {
            var rectangle = DataRect.Empty;
            if (MasterPane == null)
            {
                return rectangle;
            }

            foreach (GraphPane gp in MasterPane?.PaneList)
            {
                var rt = GetDataMinMax(gp, DataRange.Full, DataRange.ZeroAndEmpty);
                rectangle.X1 = Math.Min(rt.Left, rectangle.Left);
                rectangle.X2 = Math.Max(rt.Right, rectangle.Right);
                rectangle.Y1 = Math.Min(rt.Bottom, rectangle.Bottom);
                rectangle.Y2 = Math.Max(rt.Top, rectangle.Top);
            }

            return rectangle;
        }

        /// <summary>
        /// Starts with MaxValue minimums and MinValue maximums, so the first curve's extent
        /// replaces them. A pane with no curves, or no matching points, returns those starting
        /// values unchanged, with X1 greater than X2; a null pane returns DataRect.Empty.
        /// </summary>
        public DataRect GetDataMinMax(GraphPane pane, DataRange includeRange, DataRange excludeRange)
        {
            if (pane == null)
            {
                return DataRect.Empty;
            }

            var dataRect = new DataRect(double.MaxValue, double.MaxValue, double.MinValue, double.MinValue);
            foreach (CurveItem curve in pane.CurveList)
            {
                var cr = GetDataMinMax(curve, includeRange, excludeRange);
                dataRect.X1 = Math.Min(cr.X1, dataRect.X1);
                dataRect.X2 = Math.Max(cr.X2, dataRect.X2);
                dataRect.Y1 = Math.Min(cr.Y1, dataRect.Y1);
                dataRect.Y2 = Math.Max(cr.Y2, dataRect.Y2);
            }

            return dataRect;
        }

        /// <summary>
        /// A point counts when its X is in includeRange and not in excludeRange. Only X is tested,
        /// so the Y extremes come from every point whose X qualifies. Example: if includeRange
        /// admits X 2 and 4 but not 12, points (2,5), (4,-1) and (12,50) give X 2 to 4 and Y -1 to
        /// 5.
        /// </summary>
        public DataRect GetDataMinMax(CurveItem curve, DataRange includeRange, DataRange excludeRange)
        {
            var dataRect = new DataRect(double.MaxValue, double.MaxValue, double.MinValue, double.MinValue);
            for (var i = 0; i < curve.Points.Count; i++)
            {
                var point = curve.Points[i];
                if (includeRange.Include(point.X) && !excludeRange.Include(point.X))
                {
                    dataRect.X1 = Math.Min(dataRect.X1, point.X);
                    dataRect.X2 = Math.Max(dataRect.X2, point.X);
                    dataRect.Y1 = Math.Min(dataRect.Y1, point.Y);
                    dataRect.Y2 = Math.Max(dataRect.Y2, point.Y);
                }
            }

            return dataRect;
        }
        /// <summary>
        /// Union of ScaleLimits over all panes; each pane needs an entry or the indexer throws. A
        /// right double click on the X strip applies its Left and Right to every pane.
        /// </summary>
        public DataRect GetScaleMinMax()
        {
            var dataRect = new DataRect(double.MaxValue, double.MaxValue, double.MinValue, double.MinValue);
            foreach (GraphPane gp in MasterPane.PaneList)
            {
                var cr = ScaleLimits[gp];
                dataRect.X1 = Math.Min(cr.X1, dataRect.X1);
                dataRect.X2 = Math.Max(cr.X2, dataRect.X2);
                dataRect.Y1 = Math.Min(cr.Y1, dataRect.Y1);
                dataRect.Y2 = Math.Max(cr.Y2, dataRect.Y2);
            }

            return dataRect;
        }
        public void SetScaleLimits(GraphPane pane, DataRect scaleLimits)
        {
            ScaleLimits[pane] = scaleLimits;
        }

        /// <summary>
        /// Applies one rect to every pane; this is how X zoom and X pan keep all panes aligned on
        /// X.
        /// </summary>
        public void SetScaleRect(DataRect rect, AxisSelection axisSelection)
        {
            MasterPane.PaneList.ForEach(p => SetScaleRect(p, rect, axisSelection));
        }
        /// <summary>
        /// Writes only the selected axes and calls neither AxisChange nor Invalidate, so callers
        /// run those afterwards.
        /// </summary>
        public void SetScaleRect(GraphPane pane, DataRect dataRect, AxisSelection axisSelection)
        {
            if (axisSelection == AxisSelection.X || axisSelection == AxisSelection.Both)
            {
                pane.XAxis.Scale.Min = dataRect.Left;
                pane.XAxis.Scale.Max = dataRect.Right;
            }

            if (axisSelection == AxisSelection.Y || axisSelection == AxisSelection.Both)
            {
                pane.YAxis.Scale.Min = dataRect.Bottom;
                pane.YAxis.Scale.Max = dataRect.Top;
            }
        }

        public DataRect GetScaleRect(GraphPane pane)
        {
            // Argument order is x-min, y-min, x-max, y-max, the same order used for the starting
            // values in GetDataMinMax.
            return new DataRect(pane.XAxis.Scale.Min, pane.YAxis.Scale.Min, pane.XAxis.Scale.Max, pane.YAxis.Scale.Max);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            MouseMovePane = null;
            base.OnMouseLeave(e);
            // The hover flags stay set while a button is held, so a drag that leaves the control
            // keeps its axis mode.
            if (MouseButtons == MouseButtons.None)
            {
                MouseInX = false;
                MouseInY = false;
                Invalidate();
            }

            // Lines are hidden on every leave, whether or not a button is held.
            LineObjs.Values.ForEach(o =>
                {
                    o.IsVisible = false;
                });
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            ClickEvent = e;
            // The pane comes from the live cursor position; a click outside all panes returns
            // without calling base.OnMouseClick.
            MouseMovePane = GetPaneAtMousePosition();
            if (MouseMovePane == null)
            {
                return;
            }

            // A left click that moved less than 2 px horizontally hides the visible lines tagged
            // ActionType.None and every box, which removes a finished selection band.
            if (e.Button == MouseButtons.Left && Math.Abs(DownEvent.X - e.X) < 2)
            {
                LineObjs.Values.ForEach(o =>
                {
                    if (!o.IsVisible)
                    {
                        return;
                    }

                    if (o.Tag is ActionType actionType)
                    {
                        if (actionType == ActionType.None)
                        {
                            o.IsVisible = false;
                        }
                    }
                });

                BoxObjs.Values.ForEach(b =>
                {
                    b.IsVisible = false;
                });
                Invalidate();
            }

            base.OnMouseClick(e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            // Stopping the timer first keeps the single-click context menu from opening for a
            // click that turned into a double click.
            _doubleClickTimeout.Stop();
            var pane = MouseDownPane;
            if (pane == null)
            {
                return;
            }

            // Recomputed from the press button; a right press inside the chart, released in the
            // same pane, gives Zoom.
            ActionType = GetActionType(DownEvent.Button);

            if (DownEvent.Button == MouseButtons.Right)
            {
                // Inside the chart, one zoom level is popped and that pane's X scale is copied to
                // all panes. When there is nothing to pop, every pane resets both axes to its
                // ScaleLimits.
                if (DownInChart && ActionType == ActionType.Zoom)
                {
                    if (pane.IsZoomed)
                    {
                        pane.ZoomStack.Pop(pane);
                        LastZoomAction = DateTime.Now;
                        foreach (GraphPane gp in MasterPane.PaneList)
                        {
                            gp.XAxis.Scale.Min = pane.XAxis.Scale.Min;
                            gp.XAxis.Scale.Max = pane.XAxis.Scale.Max;
                        }
                    }
                    else
                    {
                        MasterPane.PaneList.ForEach(p => SetScaleRect(p, ScaleLimits[p], AxisSelection.Both));
                    }

                    AxisChange();
                    Invalidate();
                    return;
                }
                else if (MouseInX)
                {
                    // Over the X strip, every pane's X axis is set to the union of all ScaleLimits
                    // from GetScaleMinMax; Y is left unchanged.
                    var rect = GetScaleMinMax();
                    foreach (GraphPane gp in MasterPane.PaneList)
                    {
                        gp.XAxis.Scale.Min = rect.Left;
                        gp.XAxis.Scale.Max = rect.Right;
                    }

                    AxisChange();
                    Invalidate();
                    return;
                }
                else if (MouseInY)
                {
                    // Over the Y strip, Y is fitted to the data inside the pane's current X range.
                    // With a Height of 100 the axis gets 5 units below Bottom and 20 above Top;
                    // FixYMinAtZero then forces Min to 0.
                    var rt = GetDataMinMax(pane, new DataRange(pane.XAxis.Scale.Min, pane.XAxis.Scale.Max),
                        DataRange.ZeroAndEmpty);
                    // When rt.Height is infinite no rescale happens, and control falls through to
                    // base.OnDoubleClick.
                    if (!double.IsInfinity(rt.Height))
                    {
                        pane.YAxis.Scale.Min = rt.Bottom - rt.Height / 20;
                        pane.YAxis.Scale.Max = rt.Top + rt.Height / 5;
                        if (FixYMinAtZero)
                        {
                            pane.YAxis.Scale.Min = 0;
                        }
                        AxisChange();
                        Invalidate();
                        return;
                    }
                }
            }
            // Reached for left double clicks and for right double clicks that none of the branches
            // above handled.
            base.OnDoubleClick(e);
        }

        public void ApplyLimits(AxisSelection axisSelection)
        {
            foreach (GraphPane gp in MasterPane.PaneList)
            {
                if (axisSelection == AxisSelection.X || axisSelection == AxisSelection.Both)
                {
                    // A span shorter than the minimum is widened evenly on both sides: a width of
                    // 4 with MinDataSize.Width 10 gives value 6, so Max rises by 3 and Min falls
                    // by 3.
                    if (gp.XAxis.Scale.Max - gp.XAxis.Scale.Min < MinDataSize.Width)
                    {
                        var value = MinDataSize.Width - (gp.XAxis.Scale.Max - gp.XAxis.Scale.Min);
                        gp.XAxis.Scale.Max += value / 2;
                        gp.XAxis.Scale.Min -= value / 2;
                    }

                    // The window is then slid, not resized, back inside the limits: with limits 0
                    // to 100, a scale of -3 to 7 shifts by +3 to 0 to 10.
                    if (gp.XAxis.Scale.Min < ScaleLimits[gp].Left)
                    {
                        var value = ScaleLimits[gp].Left - gp.XAxis.Scale.Min;
                        gp.XAxis.Scale.Min += value;
                        gp.XAxis.Scale.Max += value;
                    }

                    // When the window is wider than the limits, sliding left pushes Min below Left
                    // again, so the final step clamps Min. Example: limits 0 to 5 and scale 0 to
                    // 10 slide to -5 to 5, then clamp to 0 to 5.
                    if (gp.XAxis.Scale.Max > ScaleLimits[gp].Right)
                    {
                        var value = gp.XAxis.Scale.Max - ScaleLimits[gp].Right;
                        gp.XAxis.Scale.Max -= value;
                        gp.XAxis.Scale.Min -= value;
                    }

                    if (gp.XAxis.Scale.Min < ScaleLimits[gp].Left)
                    {
                        gp.XAxis.Scale.Min = ScaleLimits[gp].Left;
                    }
                }

                if (axisSelection == AxisSelection.Y || axisSelection == AxisSelection.Both)
                {
                    // Unlike X, a Y range that is too short only grows upward from Min: Min 20,
                    // Max 25 with a minimum height of 10 becomes 20 to 30.
                    if (gp.YAxis.Scale.Max - gp.YAxis.Scale.Min < MinDataSize.Height)
                    {
                        gp.YAxis.Scale.Max = gp.YAxis.Scale.Min + MinDataSize.Height;
                    }

                    if (gp.YAxis.Scale.Min < ScaleLimits[gp].Bottom)
                    {
                        var value = ScaleLimits[gp].Bottom - gp.YAxis.Scale.Min;
                        gp.YAxis.Scale.Min += value;
                        gp.YAxis.Scale.Max += value;
                    }

                    if (gp.YAxis.Scale.Max > ScaleLimits[gp].Top)
                    {
                        var value = gp.YAxis.Scale.Max - ScaleLimits[gp].Top;
                        gp.YAxis.Scale.Max -= value;
                        gp.YAxis.Scale.Min -= value;
                    }

                    if (gp.YAxis.Scale.Min < ScaleLimits[gp].Bottom)
                    {
                        gp.YAxis.Scale.Min = ScaleLimits[gp].Bottom;
                    }
                }
            }
        }

        /// <summary>
        /// Before the base recalculation, each visible box is stretched over its pane's full Y
        /// scale, with Y at Max and Height equal to Min minus Max. It indexes BoxObjs for every
        /// pane, so every pane needs an entry from InitPaneObjects before this runs.
        /// </summary>
        public override void AxisChange()
        {
            foreach (GraphPane gp in MasterPane.PaneList)
            {
                var boxObj = BoxObjs[gp];
                if (boxObj.IsVisible)
                {
                    boxObj.Location.Y = gp.YAxis.Scale.Max;
                    boxObj.Location.Height = gp.YAxis.Scale.Min - gp.YAxis.Scale.Max;
                }
            }

            base.AxisChange();
        }


        /// <summary>
        /// Strip from the chart's bottom edge to the pane's bottom edge. Example: a pane with top 0
        /// and height 300 and a chart bottom at 270 gives Y 270 and Height 30.
        /// </summary>
        public RectangleF XAxisRect(GraphPane pane)
        {
            var rect = pane.Rect;
            rect.Height = pane.Rect.Top + pane.Rect.Height - pane.Chart.Rect.Bottom;
            rect.Y = pane.Chart.Rect.Bottom;
            return rect;
        }

        /// <summary>
        /// Strip left of the chart over the pane's full height; X is fixed at 0 and the width
        /// equals the chart's left edge.
        /// </summary>
        public RectangleF YAxisRect(GraphPane pane)
        {
            var rect = pane.Rect;
            rect.Width = pane.Chart.Rect.Left;
            rect.X = 0;
            return rect;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var pane = MouseMovePane;
            if (pane == null)
            {
                return;
            }

            if (MoveEvent == null)
            {
                return;
            }

            // The tint is drawn after the base paint, so the translucent light blue covers the
            // axis strip.
            if (MouseInX)
            {
                using (var brush = new SolidBrush(Color.FromArgb(100, Color.LightBlue)))
                {
                    var rect = XAxisRect(pane);
                    e.Graphics.FillRectangle(brush, rect);
                }
            }

            if (MouseInY)
            {
                using (var brush = new SolidBrush(Color.FromArgb(100, Color.LightBlue)))
                {
                    var rect = YAxisRect(pane);
                    e.Graphics.FillRectangle(brush, rect);
                }
            }

            if (MouseInX || MouseInY)
            {
                var pt = PointToClient(Cursor.Position);
                pt.Offset(10, 10);
                var msg = "Double click: Zoom out.";
                // The drag hints are added only when exactly one strip is hovered; with both flags
                // set, only the zoom-out text shows.
                if (MouseInY ^ MouseInX)
                {
                    msg += " Left drag: Pan. Right drag: Zoom.";
                }
                _toolTip.SetToolTip(this, msg);
            }
            else
            {          
                // Leaving both strips clears the tooltip so it does not stay over the chart.
                _toolTip.RemoveAll();
            }
        }

        private void ProcessZoomAndPan(MouseEventArgs e)
        {
            var pane = MouseMovePane;
            // Repaints the previously hovered pane when the cursor changes pane, which clears that
            // pane's strip tint.
            if (PrevPaneAtMousePosition != pane)
            {
                if (PrevPaneAtMousePosition != null)
                {
                    Invalidate(Rectangle.Round(PrevPaneAtMousePosition.Rect));
                }
            }

            PrevPaneAtMousePosition = MouseMovePane;
            if (pane == null)
            {
                return;
            }

            // Both callers store e in MoveEvent before calling, so location, button, delta and
            // clicks match. This exit is then taken only when ActionType differs from
            // GetActionType(e.Button), or when e is null and MoveEvent is not.
            if (IsMouseReallyMoved(e))
            {
                return;
            }

            // The tooltip is active only while no button is held, so it stays out of the way
            // during drags.
            _toolTip.Active = e.Button == MouseButtons.None;

            // Both points get the same (10, -10) offset before hit testing. While a press exists,
            // the strip test uses the press point, so a drag keeps the axis it started on even
            // after the cursor leaves that strip.
            var pt = e.Location;
            pt.Offset(10, -10);
            var dp = DownEvent?.Location ?? pt;
            dp.Offset(10, -10);

            var inX = XAxisRect(pane).Contains(DownEvent == null ? pt : dp);
            if (inX != MouseInX)
            {
                MouseInX = inX;
                Invalidate(Rectangle.Round(XAxisRect(pane)));
            }

            var inY = YAxisRect(pane).Contains(DownEvent == null ? pt : dp);
            if (inY != MouseInY)
            {
                MouseInY = inY;
                Invalidate(Rectangle.Round(YAxisRect(pane)));
            }

            MoveEvent = e;
            // Once all buttons are released the press is dropped; the hover flags above are still
            // updated, but no zoom or pan follows.
            if (MouseButtons == MouseButtons.None)
            {
                DownEvent = null;
            }

            if (DownEvent == null)
            {
                return;
            }

            // When both strips contain the point, the X strip takes precedence.
            var axisName = inX ? AxisSelection.X : inY ? AxisSelection.Y : AxisSelection.None;
            if (axisName == AxisSelection.None)
            {
                return;
            }

            if (DownEvent.Button == MouseButtons.Right)
            {
                var dv = new DataVector(1, 1);
                if (axisName == AxisSelection.X)
                {
                    if (MoveEvent.Location.X == DownEvent.Location.X)
                    {
                        return;
                    }

                    // Dragging right shrinks the factor: moving 100 px right on a 500 px strip
                    // gives 0.8, and 100 px left gives 1.2.
                    dv.X = 1 - (double)(MoveEvent.Location.X - DownEvent.Location.X) / XAxisRect(pane).Width;
                }

                if (axisName == AxisSelection.Y)
                {
                    if (MoveEvent.Location.Y == DownEvent.Location.Y)
                    {
                        return;
                    }

                    // The Y factor is relative to the press's own Y position in the control:
                    // pressing at y 200 and moving to 250 gives 1.25.
                    dv.Y = 1 + (MoveEvent.Location.Y - DownEvent.Location.Y) / (double)DownEvent.Location.Y;
                }

                // Factors within 1e-6 of 1 leave the scale unchanged, which avoids a redraw.
                if (Math.Abs(dv.X - 1) > 0.000001 || Math.Abs(dv.Y - 1) > 0.000001)
                {
                    var rt = MouseDownScaleRect;
                    var dc = new DataPoint();
                    // The anchor passed to rt.Multiply is the data X under the press point, with Y
                    // replaced by the pane's current Y minimum.
                    pane.ReverseTransform(DownEvent.Location, out dc.X, out dc.Y);
                    dc.Y = pane.YAxis.Scale.Min;
                    rt.Multiply(dc, dv, MinDataSize);

                    // X changes go to every pane, and Y changes only to the pressed pane.
                    if (axisName == AxisSelection.X)
                    {
                        SetScaleRect(rt, axisName);
                    }

                    if (axisName == AxisSelection.Y)
                    {
                        SetScaleRect(pane, rt, axisName);
                    }

                    AxisChange();
                    Invalidate();
                }
            }

            if (DownEvent.Button == MouseButtons.Left)
            {
                var ms = new Point(DownEvent.X - MoveEvent.X, DownEvent.Y - MoveEvent.Y);
                var pf = new PointF();
                if (axisName == AxisSelection.X)
                {
                    // Pixel offsets become data offsets through the press-time scale. Dragging 50
                    // px left on a 500 px wide chart showing 200 units gives +20, which moves the
                    // view right.
                    var dx = (float)(DownEvent.Location.X - MoveEvent.Location.X);
                    pf.X = (float)(dx / pane.Chart.Rect.Width * MouseDownScaleRect.Width);
                }

                if (axisName == AxisSelection.Y)
                {
                    // Screen Y grows downward, so this difference is taken as move minus press.
                    // Dragging 30 px down on a 300 px chart showing 100 units gives +10.
                    var dy = (float)(MoveEvent.Location.Y - DownEvent.Location.Y);
                    pf.Y = (float)(dy / pane.Chart.Rect.Height * MouseDownScaleRect.Height);
                }

                // Panning needs more than 1 px of total movement from the press on either axis.
                if (Math.Abs(ms.X) > 1 || Math.Abs(ms.Y) > 1)
                {
                    var rt = MouseDownScaleRect;

                    // The offset is cut so the press-time rect stays inside ScaleLimits. With Left
                    // at 0 and rt.Left at 5, an offset of -8 becomes -5.
                    if (axisName == AxisSelection.X)
                    {
                        if (pf.X < 0)
                        {
                            if (rt.Left + pf.X < ScaleLimits[pane].Left)
                            {
                                pf.X = (float)(ScaleLimits[pane].Left - rt.Left);
                            }
                        }

                        if (pf.X > 0)
                        {
                            if (rt.Right + pf.X > ScaleLimits[pane].Right)
                            {
                                pf.X = (float)(ScaleLimits[pane].Right - rt.Right);
                            }
                        }
                    }

                    if (axisName == AxisSelection.Y)
                    {
                        if (pf.Y < 0)
                        {
                            if (rt.Bottom + pf.Y < ScaleLimits[pane].Bottom)
                            {
                                pf.Y = (float)(ScaleLimits[pane].Bottom - rt.Bottom);
                            }
                        }

                        if (pf.Y > 0)
                        {
                            if (rt.Top + pf.Y > ScaleLimits[pane].Top)
                            {
                                pf.Y = (float)(ScaleLimits[pane].Top - rt.Top);
                            }
                        }
                    }

                    rt.Offset(pf.X, pf.Y);

                    if (axisName == AxisSelection.X)
                    {
                        SetScaleRect(rt, axisName);
                    }

                    if (axisName == AxisSelection.Y)
                    {
                        SetScaleRect(pane, rt, axisName);
                    }

                    AxisChange();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// True when there is no stored move yet, or when e is non-null and differs from MoveEvent
        /// in location, button, delta or clicks, or when ActionType no longer matches its button.
        /// </summary>
        private bool IsMouseReallyMoved(MouseEventArgs e)
        {
            return MoveEvent == null || e != null && (ActionType != GetActionType(e.Button) ||
                                                      e.Location != MoveEvent.Location ||
                                                      e.Button != MoveEvent.Button ||
                                                      e.Delta != MoveEvent.Delta ||
                                                      e.Clicks != MoveEvent.Clicks);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // A KeyData equal to the stored event returns early, so key auto-repeat does not
            // replay the move.
            if (KeyEvent?.KeyData == e.KeyData)
            {
                return;
            }

            KeyEvent = e;
            if (MoveEvent == null)
            {
                return;
            }

            // Resetting ActionType and replaying the last move recomputes the action and overlays;
            // nothing happens before the first mouse event.
            ActionType = ActionType.None;
            OnMouseMove(MoveEvent);
            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            KeyEvent = e;
            if (MoveEvent == null)
            {
                return;
            }

            ActionType = ActionType.None;
            OnMouseMove(MoveEvent);
            base.OnKeyUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            ActionType = GetActionType(e.Button);
            MoveEvent = e;
            MouseMovePane = GetPaneAtMousePosition();

            // A cursor in a pane other than ActivePane cancels the action for this move.
            if (ActivePane != MouseMovePane)
            {
                ActionType = ActionType.None;
            }

            if (MouseMovePane == null)
            {
                return;
            }

            // Indexes BoxObjs by the hovered pane, so that pane needs an entry from
            // InitPaneObjects.
            var box = BoxObjs[MouseMovePane];
            // With no button held, a box drawn for Zoom is hidden, but a Selection band stays
            // visible.
            if (e.Button == MouseButtons.None)
            {
                if (box.IsVisible)
                {
                    if (box.Tag is ActionType actionType)
                    {
                        if (actionType != ActionType.Selection)
                        {
                            box.IsVisible = false;
                        }
                    }
                }
            }

            // The current location and the press location are each converted to data units of
            // their own pane. Without a press both corners equal the cursor, so the rect has zero
            // size.
            MouseMovePane.ReverseTransform(e.Location, out var dx, out var dy);
            var dx1 = 0d;
            var dy1 = 0d;

            if (DownEvent != null)
            {
                MouseDownPane?.ReverseTransform(DownEvent.Location, out dx1, out dy1);
            }
            else
            {
                dx1 = dx;
                dy1 = dy;
            }

            var dataRect = new DataRect(dx1, dy1, dx, dy);

            // Tags the box with the current action so OnMouseUp can read it. During a press only
            // this pane's box is visible; xRangeOnly stretches it over the full Y scale so a
            // selection is an X band, while zoom boxes follow the dragged Y.
            void SetupBox(Color color, bool xRangeOnly)
            {
                box.Tag = ActionType;
                if (DownEvent == null)
                {
                    BoxObjs.Values.ForEach(b =>
                    {
                        b.IsVisible = false;
                    });
                }
                else
                {
                    BoxObjs.Values.ForEach(b =>
                    {
                        b.IsVisible = b == box;
                    });

                    box.Border.Color = Color.FromArgb(150, color);
                    box.Fill.Color = Color.FromArgb(25, color);

                    if (xRangeOnly)
                    {
                        box.Location.Y = MouseMovePane.YAxis.Scale.Max;
                        box.Location.Height = MouseMovePane.YAxis.Scale.Min - MouseMovePane.YAxis.Scale.Max;
                    }
                    else
                    {
                        box.Location.Y = dataRect.Top;
                        box.Location.Height = dataRect.Height;
                    }

                    box.Location.X = dataRect.Left;
                    box.Location.Width = dataRect.Width;
                }
            }

            var line = LineObjs[MouseMovePane];
            var info = InfoObjs[MouseMovePane];

            // Any move with no button held clears the press state, so the following switch and
            // ProcessZoomAndPan see no press.
            if (e.Button == MouseButtons.None)
            {
                DownInChart = false;
                DownEvent = null;
            }

            switch (ActionType)
            {
                case ActionType.None:
                    ActivePane = MouseMovePane;
                    LineObjs.Values.ForEach(o =>
                    {
                        o.IsVisible = false;
                    });
                    break;

                case ActionType.Zoom:
                    LineObjs.Values.ForEach(o =>
                    {
                        o.IsVisible = false;
                    });
                    SetupBox(Color.LightSkyBlue, false);
                    break;

                case ActionType.Selection:
                    LineObjs.Values.ForEach(o =>
                    {
                        o.IsVisible = false;
                    });
                    SetupBox(Color.Silver, true);
                    // The box's X corners can come in either order after a leftward drag, so they
                    // are sorted; widths of 0.001 data units or less raise no event.
                    var x1 = Math.Min(box.Location.X1, box.Location.X2);
                    var x2 = Math.Max(box.Location.X1, box.Location.X2);
                    if (Math.Abs(x1 - x2) > 0.001)
                    {
                        XRangeSelectionChange?.Invoke(this, new XRangeEventArgs(new DataRange(x1, x2)));
                    }
                    break;
            }

            Invalidate();
            base.OnMouseMove(e);

            // Drags that began inside the chart end here; only presses outside the chart reach
            // axis zoom and pan.
            if (DownInChart)
            {
                return;
            }

            ProcessZoomAndPan(e);
        }

        /// <summary>
        /// Hit-tests the last MoveEvent location against the hovered pane's box, if visible, using
        /// PointInBox with the pane's scale factor. MouseMovePane must be a key in BoxObjs.
        /// </summary>
        public bool IsMouseInBox()
        {
            var box = BoxObjs[MouseMovePane];
            if (box.IsVisible)
            {
                using (var graphics = CreateGraphics())
                {
                    return box.PointInBox(MoveEvent.Location, MouseMovePane, graphics,
                        MouseMovePane.CalcScaleFactor());
                }
            }

            return false;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Press state is recorded before any checks, so later handlers see this press even
            // when no pane is hit.
            MoveEvent = DownEvent = e;
            MouseMovePane = MouseDownPane = GetPaneAtMousePosition();

            if (MouseDownPane == null)
            {
                return;
            }

            // Snapshot that axis drags in ProcessZoomAndPan scale and offset from.
            MouseDownScaleRect = GetScaleRect(MouseDownPane);
            DownInChart = false;
            // base.OnMouseDown runs only for presses inside the chart rect.
            if (MouseDownPane.Chart.Rect.Contains(e.Location))
            {
                DownInChart = true;
                base.OnMouseDown(e);
            }

            // A right press inside a visible box opens the menu instead of starting zoom or pan.
            if (e.Button == MouseButtons.Right && IsMouseInBox())
            {
                SelectionContextMenuStrip?.Show(this, e.Location);
            }
            else
            {
                ProcessZoomAndPan(e);

            }
        }

        private void DoubleClickTimeoutOnTick(object sender, EventArgs e)
        {
            _doubleClickTimeout.Stop();
            var dup = MoveEvent.Location;
            var cup = ClickEvent?.Location;
            // The last move location must equal the click location; a null ClickEvent gives a null
            // location, which never matches.
            if (dup != cup)
            {
                return;
            }

            if (ClickEvent.Button != MouseButtons.Right)
            {
                return;
            }

            // No menu within 1000 ms of a zoom push or pop.
            if ((DateTime.Now - LastZoomAction).TotalMilliseconds < 1000)
            {
                return;
            }

            SelectionContextMenuStrip?.Show(this, ClickEvent.Location);
        }

        public ActionType GetActionType(MouseButtons button)
        {
            // A cursor outside the pressed pane cancels any action.
            if (MouseDownPane != null && MouseDownPane != MouseMovePane)
            {
                return ActionType.None;
            }

            // A held button whose press was outside the chart gives no box action; axis drags are
            // handled apart from ActionType.
            if (button != MouseButtons.None && !DownInChart)
            {
                return ActionType.None;
            }

            switch (button)
            {
                case MouseButtons.Left:
                    return ActionType.Selection;

                case MouseButtons.Right:
                    return ActionType.Zoom;

                default:
                    return ActionType.None;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            MouseMovePane = GetPaneAtMousePosition();
            if (MouseMovePane == null)
            {
                return;
            }

            if (MouseDownPane == null)
            {
                return;
            }

            // Overlays are looked up for the pane where the press began, not where the release
            // happened.
            var box = BoxObjs[MouseDownPane];
            var line = LineObjs[MouseDownPane];
            var actionType = ActionType.None;
            // A visible line takes the box's Tag, and a visible box sets it as well; with neither
            // visible the release counts as ActionType.None.
            if (line.IsVisible)
            {
                if (box.Tag is ActionType actionType1)
                {
                    actionType = actionType1;
                }
            }

            if (box.IsVisible)
            {
                if (box.Tag is ActionType actionType1)
                {
                    actionType = actionType1;
                }
            }

            switch (actionType)
            {
                case ActionType.None:
                    // The test uses &&, so only a release that stays within 3 px on both axes counts
                    // as a click and arms the single-click timer.
                    if (Math.Abs(DownEvent.Location.X - e.X) < 3 && Math.Abs(DownEvent.Location.Y - e.Y) < 3)
                    {
                        // Stop followed by Start restarts the countdown, so among quick repeated
                        // clicks only the last can open the menu.
                        _doubleClickTimeout.Stop();
                        _doubleClickTimeout.Start();
                        return;
                    }

                    break;

                case ActionType.Zoom:
                    var rect1 = box.Location;
                    // The box holds its top in Y and its height in Height, so the rect runs from X
                    // to X plus Width and from Y minus Height up to Y. Boxes narrower than 0.01 or
                    // lower than 5 in data units are ignored.
                    var dataRect = new DataRect(rect1.X, rect1.Y, rect1.X + rect1.Width, rect1.Y - rect1.Height);
                    if (dataRect.Width < 0.01 || dataRect.Height < 5)
                    {
                        return;
                    }

                    // The zoom state is pushed before rescaling, so a right double click inside
                    // the chart can pop back to it.
                    MouseDownPane.ZoomStack.Push(MouseDownPane, ZoomState.StateType.Zoom);
                    LastZoomAction = DateTime.Now;
                    // The pressed pane changes on both axes; the other panes get only X, which
                    // keeps them aligned.
                    SetScaleRect(MouseDownPane, dataRect, AxisSelection.Both);
                    SetScaleRect(dataRect, AxisSelection.X);
                    if (FixYMinAtZero)
                    {
                        MouseDownPane.YAxis.Scale.Min = 0;
                    }
                    box.IsVisible = false;
                    AxisChange();
                    Invalidate();

                    break;

                case ActionType.Selection:
                    var box1 = box.Location;
                    box1.Y = MouseDownPane.YAxis.Scale.Max;
                    box1.Height = MouseDownPane.YAxis.Scale.Min - MouseDownPane.YAxis.Scale.Max;
                    break;
            }

            // A release in a different pane, or after a press outside the chart, hides every
            // overlay and clears the action and the press.
            if (MouseDownPane != MouseMovePane || !DownInChart)
            {
                LineObjs.Values.ForEach(o =>
                {
                    o.IsVisible = false;
                });

                BoxObjs.Values.ForEach(o =>
                {
                    o.IsVisible = false;
                });

                ActionType = ActionType.None;
                DownEvent = null;
                return;
            }

            if (MouseDownPane == null)
            {
                return;
            }

            // A release inside the pressed pane goes through the same axis handling as a move,
            // then ActionType is recomputed for the released button.
            ProcessZoomAndPan(e);
            ActionType = GetActionType(e.Button);
        }

        /// <summary>
        /// Uses the live cursor position rather than an event location; FindPane returns null when
        /// the point is over no pane, and most handlers return early in that case.
        /// </summary>
        public GraphPane GetPaneAtMousePosition()
        {
            using (var graphics = CreateGraphics())
            {
                return MasterPane.FindPane(PointToClient(MousePosition));
            }
        }

        public void HideOverlappingMassLabels(GraphPane pane)
        {
            if (pane.CurveList.FirstOrDefault() == null)
            {
                return;
            }

            // Objects tagged GraphObjectMassLabelTag are cast to TextObj, so that cast must
            // succeed for each of them.
            var labels = pane.GraphObjList.ToList().Where(o => o.Tag is GraphObjectMassLabelTag).Cast<TextObj>()
                .ToList();

            if (labels.Count < 1)
            {
                return;
            }

            var label = labels.FirstOrDefault();
            if (label == null)
            {
                return;
            }

            SizeF size;

            // Half the measured width of "69" serves as one character's width for the label font,
            // scaled with the default GraphPane's factor.
            using (var graphics = CreateGraphics())
            {
                var font = label.FontSpec.GetFont(GraphPane.CalcScaleFactor());
                size = graphics.MeasureString("69", font);
                size.Width /= 2;
            }

            var rect = GetScaleRect(pane);

            // Pixel sizes become data units through the pane's scale-to-pixel ratio, reduced by
            // 10%. The text height sets Width and character width times text length sets Height.
            // Example: 12 px height with 200 units over 800 px gives a Width of 2.7.
            foreach (var l in labels)
            {
                l.Location.Width = size.Height * rect.Width / pane.Chart.Rect.Width * 0.9;
                l.Location.Height = size.Width * l.Text.Length * rect.Height / pane.Chart.Rect.Height * 0.9;
            }

            // Sorted by descending absolute Y, so labels with a larger |Y| are placed first and
            // win any overlap.
            labels.Sort((l, r) => Math.Sign(Math.Abs(r.Location.Y) - Math.Abs(l.Location.Y)));

            var rects = new List<RectangleF>();
            foreach (var l in labels)
            {
                var graphObj = (GraphObj) l;
                var loc = graphObj.Location;
                var rect2 = loc.Rect;
                // Top-aligned labels have their rect shifted by minus its height before the
                // overlap test.
                if (loc.AlignV == AlignV.Top)
                {
                    rect2.Offset(0, -rect2.Height);
                }

                // A label is hidden when its rect meets any label already kept. Only kept rects
                // are added, so hidden labels block nothing.
                var r = rects.Any(r0 => r0.IntersectsWith(rect2));
                graphObj.IsVisible = !r;
                if (!r)
                {
                    rects.Add(rect2);
                }
            }
        }

        /// <summary>
        /// Sets the default control size and autoscale dimensions.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // Plot
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            Size = new Size(1315, 484);
            ResumeLayout(false);
        }
    }
}

/*
 * Shows one chromatogram in a ZedGraph pane and draws its peaks, peak labels, an optional
 * reference-sample overlay, a title strip and selection marks. Setting the Chromatogram property
 * fills CurveList[0], with the chromatogram in its Tag, and then the overlay at CurveList[1]. It
 * then rebuilds the peak graphics, which read that Tag back. Every X value goes through
 * GetTicEquivalentFidRt, so curves, peak shapes, labels and highlight lines share one time scale.
 * Peak graphics carry a GraphObjectPeakTag, so each kind can be found and removed by type. The
 * owning plot calls the Draw methods with its Graphics, and each axis change is followed by hiding
 * overlapping labels.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading.Tasks;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Lanraren;
using Lanraren.Extensions;
using MoreLinq;
using SearchReview.ChromTools;
using ZedGraph;

namespace SearchReview
{
    /// <summary>
    /// A GraphPane that owns the zoom, selection, integration and spectrum tools and keeps the
    /// batch for reference-sample and selection lookups.
    /// </summary>
    public class ChromPane : GraphPane
    {
        /// <summary>
        /// Pairs each peak with the polygon made for it until FillPeak2 sets the polygon's points;
        /// ClearFillPeakQueue empties it at the start of UpdatePeaks.
        /// </summary>
        private readonly ConcurrentQueue<Tuple<Peak, PolyObj>> _fillPeakQueue;
        /// <summary>
        /// Both pens are created once and reused on every paint; both are 2 wide, which
        /// DrawSelectionRectangle allows for by shrinking its rectangle.
        /// </summary>
        private readonly Pen _selectionPen = new Pen(Color.LightSkyBlue, 2);
        private readonly Pen _frozenPen = new Pen(Color.DimGray, 2);
        /// <summary>
        /// The ActiveTool property below wraps this field; assigning the field directly skips the
        /// hiding of the previous tool.
        /// </summary>
        public IChromTool _activeTool;
        public PaintBox MainTitle;
        public PaintBox SubTitle;
        public ChromPlot Plot;
        private Chromatogram _chromatogram;
        public ZoomObj ZoomTool;
        public SelectionObj SelectionTool;
        public XYBoxXLineXYLine ManualIntegrationTool;
        public PeakSpectrumObj PeakSpectrumTool;
        public BackgroundSpectrumObj BackgroundSpectrumTool;
        public ChromToolType Tool = ChromToolType.None;
        private Batch _batch;

        /// <summary>
        /// Plot is assigned before Chromatogram because the Chromatogram setter reaches FillPeak2
        /// and OverlayReferenceSampleSignal, which call Plot.Invalidate without a null check. The
        /// tools are created after the curves and peaks exist.
        /// </summary>
        public ChromPane(Batch batch, ChromPlot plot, Chromatogram chromatogram) : this(batch)
        {
            Plot = plot;
            Chromatogram = chromatogram;
            ZoomTool = new ZoomObj(this);
            SelectionTool = new SelectionObj(this);
            ManualIntegrationTool = new ManualIntegrationObj(this);
            PeakSpectrumTool = new PeakSpectrumObj(this);
            BackgroundSpectrumTool = new BackgroundSpectrumObj(this);

            // The base constructor set the Y title to "Type" and made it visible; clearing the
            // text keeps the title slot but shows nothing.
            YAxis.Title.Text = null;

            // The grey color is only the initial brush: DrawTitle replaces it on every paint,
            // choosing red for a reference sample.
            SetMainTitle(chromatogram.Sample.FileNameWithoutExtension + " " + chromatogram.Sample.SampleName,
                Color.DimGray);
            // A null description becomes an empty subtitle, so the PaintBox never gets null text.
            SetSubTitle(chromatogram.Description ?? "", chromatogram.Color);
        }

        /// <summary>
        /// Replaces the left-aligned title box with a new 8 pt one in the plot's font family,
        /// disposing the previous box first. Plot must already be set, because its font is read
        /// without a null check.
        /// </summary>
        public void SetMainTitle(string text, Color color)
        {
            MainTitle?.Dispose();
            MainTitle = new PaintBox
            {
                Text = text,
                Font = new Font(Plot.Font.FontFamily, 8, FontStyle.Regular),
                Brush = new SolidBrush(color),
                ChromPane = this,
                StringFormat = new StringFormat
                {
                    LineAlignment = StringAlignment.Center,
                    Alignment = StringAlignment.Near
                }
            };
            Plot?.Invalidate(Rectangle.Round(TitleRect()));
        }

        public void SetSubTitle(string text, Color color)
        {
            // An unchanged text returns early, so a call that only changes the color keeps the old
            // brush.
            if (SubTitle?.Text == text)
            {
                return;
            }

            SubTitle?.Dispose();
            // The subtitle uses far (right) alignment, so it sits at the opposite end of the title
            // strip from MainTitle.
            SubTitle = new PaintBox
            {
                Text = text,
                Font = new Font(Plot.Font.FontFamily, 8, FontStyle.Regular),
                Brush = new SolidBrush(color),
                ChromPane = this,
                StringFormat = new StringFormat
                {
                    LineAlignment = StringAlignment.Center,
                    Alignment = StringAlignment.Far
                }
            };
            Plot?.Invalidate(Rectangle.Round(TitleRect()));
        }

        /// <summary>
        /// Applies the shared look: no border, no built-in title, no second axes, and grey axes
        /// with outward tics and no grid. The 22-point top margin leaves the strip that TitleRect
        /// later returns above the chart.
        /// </summary>
        public ChromPane(Batch batch) 
        {
            _batch = batch;
            YAxis.Title.Text = "Type";

            // Created here so that both constructors have the queue before any peak is filled.
            _fillPeakQueue = new ConcurrentQueue<Tuple<Peak, PolyObj>>();

            Border.IsVisible = false;

            Margin.All = 2;
            Margin.Top = 22;
            Margin.Bottom = 5;

            Title.IsVisible = false;
            X2Axis.IsVisible = false;
            Y2Axis.IsVisible = false;
            Border.IsVisible = false;
            
            YAxis.Scale.FontSpec.Size = 10;
            XAxis.Scale.FontSpec.Size = 10;
            Chart.Border.IsVisible = false;
            Title.IsVisible = false;
            
            // Both axes get identical styling; YAxis-specific settings follow after the loop and
            // override the loop's title visibility.
            foreach (var axis in new Axis[] { XAxis, YAxis })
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

                // The near-zero grace keeps the automatic scale limits tight to the data; ZoomOutY
                // adds its own padding instead.
                axis.Scale.MaxGrace = 1E-10;
                axis.Scale.MinGrace = 1E-10;

                axis.MajorGrid.DashOff = 0;
                axis.MajorGrid.DashOn = 10;
            }

            // Reserves a minimum width for the Y axis area, which also sets where Chart.Rect
            // starts for YAxisRect and OriginRect.
            YAxis.MinSpace = 60;

            YAxis.Title.IsVisible = true;
            YAxis.Title.FontSpec.IsBold = false;
            YAxis.Title.FontSpec.FontColor = Color.DimGray;
            YAxis.Title.FontSpec.Size = 10;

            // With font scaling off, tick labels and titles keep their point sizes when the pane
            // is resized.
            IsFontsScaled = false;
        }

        /// <summary>
        /// The order matters. The curves are cleared and the main curve is added first, because
        /// OverlayReferenceSampleSignal and UpdatePeaks read CurveList[0]. The peak graphics are
        /// rebuilt only after that, and the final AxisChange fits the scale to the new data.
        /// </summary>
        public Chromatogram Chromatogram
        {
            set
            {
                _chromatogram = value;
                CurveList.Clear();
                AddCurve(_chromatogram);
                OverlayReferenceSampleSignal();
                UpdatePeaks();
                AxisChange();
            }
            get { return _chromatogram; }
        }

        /// <summary>
        /// Assigning the current tool again does nothing. Otherwise the previous tool is hidden
        /// before the switch, while the new tool's visibility is left as it is; null clears the
        /// active tool.
        /// </summary>
        public IChromTool ActiveTool
        {
            set
            {
                if (ReferenceEquals(_activeTool, value))
                {
                    return;
                }

                if (_activeTool != null)
                {
                    _activeTool.IsVisible = false;
                }

                _activeTool = value;
            }
            get => _activeTool;
        }

        /// <summary>
        /// True only when the selection tool is shown and its X range is not empty; SelectedRange
        /// below skips the emptiness check.
        /// </summary>
        public bool HasSelection => SelectionTool.IsVisible ? !SelectionTool.DataRect.XRange.IsEmpty : false;

        /// <summary>
        /// Pending fill jobs are dropped, then the shapes and baselines are rebuilt, then the
        /// labels. AxisChanged then recomputes the axes and hides the labels that overlap; the
        /// Graphics is disposed afterwards.
        /// </summary>
        public void UpdatePeaks()
        {
            ClearFillPeakQueue();
            AddPeakFinderShape();
            UpdatePeakLabels();

            using (var graphics = Plot?.CreateGraphics())
            {
                AxisChanged(graphics);
            }
        }

        /// <summary>
        /// Only the X values are converted to the TIC-equivalent scale; the Y values are passed
        /// through unchanged. The Tag is what the other methods use to get the chromatogram back
        /// from the curve list.
        /// </summary>
        private void AddCurve(Chromatogram chromatogram)
        {
            var curve = AddCurve("", chromatogram.ChromatogramPoints.Xs.Select((x) => chromatogram.GetTicEquivalentFidRt(x)).ToArray(), chromatogram.ChromatogramPoints.Ys, chromatogram.Color, SymbolType.None);
            curve.Tag = chromatogram;
            curve.Line.IsAntiAlias = true;
        }

        /// <summary>
        /// Keeps at most one overlay, at CurveList[1]. If an overlay exists, it is hidden when
        /// there is no reference or the pane shows the reference itself. Its visibility follows the
        /// user setting when it is already the reference curve. Any other overlay is removed and
        /// rebuilt. A new overlay is added only when a different reference exists and the setting
        /// is on.
        /// </summary>
        public void OverlayReferenceSampleSignal()
        {
            if (CurveList.Count < 1) return;

            var referenceChromatogram = _batch.ReferenceSample?.GetChromatogram(Chromatogram.ChromatogramType);

            if (CurveList.Count > 1)
            {
                if (referenceChromatogram == null || referenceChromatogram == Chromatogram)
                {
                    CurveList[1].IsVisible = false;
                    return;
                }

                if (ReferenceEquals(CurveList[1].Tag, referenceChromatogram))
                {
                    CurveList[1].IsVisible = AppSettings.Instance. User.ChromatogramOverlayReferenceSampleSignal;
                    return;
                }

                // Removes every curve after the main one, so the code below can append a fresh
                // overlay at index 1.
                CurveList.RemoveRange(1, CurveList.Count - 1);
            }

            if (ReferenceEquals(referenceChromatogram, Chromatogram))
            {
                return;
            }
            
            if (!AppSettings.Instance.User.ChromatogramOverlayReferenceSampleSignal)
            {
                return;
            }

            if (referenceChromatogram == null)
            {
                return;
            }

            // The reference curve takes the TIC-equivalent times of the main curve.
            var curve = AddCurve("", referenceChromatogram.ChromatogramPoints.Xs.Select(x => referenceChromatogram.GetTicEquivalentFidRt(x)).ToArray(), referenceChromatogram.ChromatogramPoints.Ys, referenceChromatogram.Color, SymbolType.None);
            // These line settings override the reference chromatogram's own color that was passed
            // in, so the overlay is always a translucent (alpha 150) dark red dash-dot-dot line.
            curve.Line.Color = Color.FromArgb(150, Color.DarkRed);
            curve.Line.Style = DashStyle.DashDotDot;
            curve.Line.Width = 1;
            curve.Tag = referenceChromatogram;
            curve.Line.IsAntiAlias = true;

            Plot.Invalidate();
        }

        /// <summary>
        /// Removes the old labels and adds one per peak of the main chromatogram. The label is
        /// anchored at the peak's TIC-equivalent time and a height read from the signal. Rotation
        /// and alignment come from user settings.
        /// </summary>
        public void UpdatePeakLabels()
        {
            RemoveGraphObjects(PeakGraphObjectType.Label);
            var chromatogram = CurveList.FirstOrDefault()?.Tag as Chromatogram;
            if (chromatogram == null)
            {
                return;
            }

            var riIsValid = chromatogram.RiCal?.IsValid ?? false;
            foreach (var peak in chromatogram.Peaks)
            {
                var height = 0.0;
                // For an ordinary peak the height is the largest signal value between the indices
                // NearestIndexBy gives for Rt−0.01 and Rt+0.01, taking at least one point. For
                // example, indices 100 and 103 read Ys[100..102], and equal indices read just
                // Ys[100]. Deconvoluted peaks use their stored Height.
                if (!peak.Deconvoluted)
                {
                    var start = chromatogram.ChromatogramPoints.NearestIndexBy(peak.Rt - 0.01);
                    var end = chromatogram.ChromatogramPoints.NearestIndexBy(peak.Rt + 0.01);
                    height = chromatogram.ChromatogramPoints.Ys.Skip(start).Take(Math.Max(end - start, 1)).Max();
                }
                else
                {
                    height = peak.Height;
                }

                var rotation = AppSettings.Instance.User.PeakLabelRotation;

                // The defaults equal the 90° case, so any other rotation also gets center/left. At
                // 0° the label is bottom/center, and at 45° it is bottom/left.
                var alignV = AlignV.Center;
                var alignH = AlignH.Left;
                if (rotation == 0)
                {
                    alignV = AlignV.Bottom;
                    alignH = AlignH.Center;
                }
                else if (rotation == 45)
                {
                    alignV = AlignV.Bottom;
                    alignH = AlignH.Left;
                }
                else if (rotation == 90)
                {
                    alignV = AlignV.Center;
                    alignH = AlignH.Left;
                }

                // The text given here is replaced at the end of the loop by the joined segments.
                // The semi-transparent white fill (alpha 200) keeps the text readable over the
                // curve.
                var label = new PeakLabelObj(riIsValid&&peak.Ri>0?$"{peak.Ri:F0}":$"{peak.Rt:F2}", Chromatogram.GetTicEquivalentFidRt(peak.Rt), height)
                {
                    IsClippedToChartRect = true,
                    Tag = new GraphObjectPeakTag(peak, PeakGraphObjectType.Label),
                    Peak = peak,
                    Location =
                    {
                        AlignH = alignH,
                        AlignV = alignV,
                    },
                    FontSpec =
                    {
                        StringAlignment = StringAlignment.Center,
                        Fill =
                        {
                            IsVisible = true,
                            Color = Color.FromArgb(200, Color.White)
                        }
                    }
                };
                label.FontSpec.Border.IsVisible = false;
                label.FontSpec.Angle = rotation;
                label.FontSpec.FontColor = Color.DimGray;
                label.FontSpec.Size = 10;
                label.FontSpec.DropShadowColor = Color.White;
                label.FontSpec.IsDropShadow = false;

                label.FontSpec.Family = "Tahoma";

                // The chosen label mode adds at most one segment. Amount and sample percent are
                // skipped unless positive, and RI is skipped at 1 or below. Name mode adds the
                // name only when PeakLabelName is off, so the name appended below is not repeated.
                // For example, Area mode with PeakLabelName on gives "1235  Name".
                var segments = new List<string>();
                switch (AppSettings.Instance.User.PeakLabel)
                {
                    case PeakLabels.Name:
                        if (!AppSettings.Instance.User.PeakLabelName && !string.IsNullOrWhiteSpace(peak.CompoundName))
                        {
                            segments.Add($"{peak.CompoundName}");
                        }

                        break;
                    case PeakLabels.RT:
                        segments.Add($"{peak.Rt:0.00}");
                        break;
                    case PeakLabels.RI:
                        if (peak.Ri > 1)
                        {
                            segments.Add($"{peak.Ri:0}");
                        }

                        break;
                    case PeakLabels.Area:
                        segments.Add($"{peak.Area:0}");
                        break;
                    case PeakLabels.Height:
                        segments.Add($"{peak.Height:0}");
                        break;
                    case PeakLabels.AreaPercent:
                        segments.Add($"{peak.ChromatogramAreaPercent:0.00}");
                        break;
                    case PeakLabels.Amount:
                        if (peak.FidAmount > 0)
                        {
                            segments.Add($"{peak.FidAmount:0.00}");
                        }

                        break;
                    case PeakLabels.SamplePercent:
                        if (peak.FinalFidConcentration > 0)
                        {
                            segments.Add($"{peak.FinalFidConcentration:0.00}");
                        }

                        break;
                }

                if (AppSettings.Instance.User.PeakLabelName && !string.IsNullOrWhiteSpace(peak.CompoundName))
                {
                    segments.Add($"{peak.CompoundName}");
                }

                // Segments are joined with two spaces; a peak with no segments still gets a label,
                // with empty text.
                label.Text = string.Join("  ", segments);

                GraphObjList.Add(label);
            }
        }

        /// <summary>
        /// Hides labels that overlap, keeping taller peaks first. Each label's size is estimated in
        /// scale units from a measured character, and a label is hidden if its rectangle meets one
        /// already kept. Every label is given a visibility again on each call, so a label hidden
        /// before can reappear after a zoom.
        /// </summary>
        public void HideOverlappingPeakLabels()
        {
            var chromatogram = CurveList.FirstOrDefault()?.Tag as Chromatogram;
            if (chromatogram == null)
            {
                return;
            }

            // Every label-tagged object must be a TextObj, since Cast throws on any other type.
            var labels = GraphObjList.ToList()
                .Where(o => (o.Tag as GraphObjectPeakTag)?.PeakGraphObjectType == PeakGraphObjectType.Label).Cast<TextObj>().ToList();

            if (labels.Count < 1)
            {
                return;
            }
            
            var t = labels.FirstOrDefault();
            if (t == null)
            {
                return;
            }

            SizeF size;
            // Measuring "69" and halving the width gives the width of one character; the font
            // comes from the first label and is used for all of them.
            using (var graphics = Plot.CreateGraphics())
            {
                var font = t.FontSpec.GetFont(CalcScaleFactor());
                size = graphics.MeasureString("69", font);
                size.Width /= 2;
            }

            var scaleRect = GetScaleRect();

            // Width is built from the line height and height from the text length, so each box is
            // treated as upright text. Pixels become scale units by the ratio of scale range to
            // chart pixels, then shrink by 0.9. For example, 6 px per character × 6 characters ×
            // (1000 units / 200 px) × 0.9 gives 162 units.
            foreach (var label in labels)
            {
                label.Location.Width = size.Height * scaleRect.Width / Chart.Rect.Width * 0.9;
                label.Location.Height = size.Width * label.Text.Length * scaleRect.Height / Chart.Rect.Height * 0.9;
            }

            // Sorts by descending |Y|, so the highest labels claim space first and lower,
            // overlapping ones are hidden.
            labels.Sort((l, r) => Math.Sign(Math.Abs(r.Location.Y) - Math.Abs(l.Location.Y)));

            var rects = new List<RectangleF>();
            foreach (var o in labels)
            {
                var location = o.Location;
                var rect = location.Rect;
                // Top-aligned labels have their rectangle shifted by its own height before the
                // test; other alignments use Location.Rect as it is.
                if (location.AlignV == AlignV.Top)
                {
                    rect.Offset(0, -rect.Height);
                }

                var hide = rects.Any(r => r.IntersectsWith(rect));
                o.IsVisible = !hide;

                if (!hide)
                {
                    rects.Add(rect);
                }
            }
        }

        /// <summary>
        /// Only objects tagged with a GraphObjectPeakTag of one of the given types are returned, so
        /// tool and other untagged objects are never matched; no types returns nothing.
        /// </summary>
        public GraphObj[] GetGraphObjects(params PeakGraphObjectType[] types)
        {
            return GraphObjList.Where(o =>
            {
                var gt = o.Tag as GraphObjectPeakTag;
                return gt != null && types.Contains(gt.PeakGraphObjectType);
            }).ToArray();
        }

        public void RemoveGraphObjects(params PeakGraphObjectType[] types)
        {
            var objs = GetGraphObjects(types);
            GraphObjList.RemoveAll(o => objs.Contains(o));
        }

        /// <summary>
        /// Removes only shapes and baselines, leaving labels and highlights in place. Every peak
        /// gets a fill, and only peaks that are not deconvoluted get a baseline.
        /// </summary>
        public void AddPeakFinderShape()
        {
            RemoveGraphObjects(PeakGraphObjectType.Shape, PeakGraphObjectType.Baseline);
            var chromatogram = CurveList.FirstOrDefault()?.Tag as Chromatogram;
            if (chromatogram == null)
            {
                return;
            }

            foreach (var peak in chromatogram.Peaks)
            {
                FillPeak(peak);
                if (!peak.Deconvoluted)
                {
                    DrawPeakBaseline(peak);
                }
            }
        }

        /// <summary>
        /// The polygon is added with no points and gets its outline from FillPeak2. The fill has
        /// alpha 40; the border is shown only for deconvoluted peaks, at alpha 100.
        /// </summary>
        private void FillPeak(Peak peak)
        {
            var fillColor = Color.FromArgb(40, peak.Color);

            var polyObj = new PolyObj()
            {
                IsClosedFigure = true,
                Border = new Border
                {
                    Width = 1,
                    Color = Color.FromArgb(peak.Deconvoluted ? 100 : 40, peak.Color),
                    IsVisible = peak.Deconvoluted
                },
                Fill = new Fill(fillColor),
                ZOrder = ZOrder.D_BehindAxis,
                Tag = new GraphObjectPeakTag(peak, PeakGraphObjectType.Shape),
                IsClippedToChartRect = true
            };

            GraphObjList.Add(polyObj);
            _fillPeakQueue.Enqueue(new Tuple<Peak, PolyObj>(peak, polyObj));
            // The queue is drained on the calling (UI) thread: under Mono, repainting from a pool
            // thread while the UI thread paints crashes in the native drawing code.
            FillPeak2();
        }

        /// <summary>
        /// Drains the whole queue. Each pair gets the peak's own data points with X moved to the
        /// TIC-equivalent scale. Null pairs and deleted peaks are skipped, so their polygons stay
        /// in the list without points. Each call repaints the plot once.
        /// </summary>
        void FillPeak2()
        {
            while (_fillPeakQueue.Count > 0)
            {
                if (_fillPeakQueue.TryDequeue(out var t))
                {
                    if (t == null)
                    {
                        continue;
                    }

                    var peak = t.Item1;
                    if (peak.Deleted)
                    {
                        continue;
                    }

                    var dataPoints = peak.ChromatogramPoints.DataPoints.ToList();

                    t.Item2.Points = dataPoints.Select(p => new PointD(Chromatogram.GetTicEquivalentFidRt(p.X), p.Y))
                        .ToArray();
                }
            }

            Plot.Invalidate();
        }

        /// <summary>
        /// Drops pending pairs without setting their points; the polygons themselves stay in
        /// GraphObjList until AddPeakFinderShape removes them.
        /// </summary>
        private void ClearFillPeakQueue()
        {
            while (!_fillPeakQueue.IsEmpty)
            {
                _fillPeakQueue.TryDequeue(out var item);
            }
        }

        /// <summary>
        /// Draws an open red line in four points: down from the signal at the peak end to the
        /// baseline, along the baseline to the start, and up to the signal at the start. The fill
        /// is fully transparent and it is drawn behind everything else.
        /// </summary>
        private void DrawPeakBaseline(Peak peak)
        {
            var polyObj = new PolyObj(new[]
                    {
                        new PointD(Chromatogram.GetTicEquivalentFidRt(peak.EndX), peak.EndY),
                        new PointD(Chromatogram.GetTicEquivalentFidRt(peak.EndX), peak.EndBl),
                        new PointD(Chromatogram.GetTicEquivalentFidRt(peak.StartX), peak.StartBl),
                        new PointD(Chromatogram.GetTicEquivalentFidRt(peak.StartX), peak.StartY),
                    },
                    Color.Red,
                    Color.FromArgb(0,Color.White))
                { IsClosedFigure = false, IsClippedToChartRect=true, ZOrder = ZOrder.H_BehindAll, Tag = new GraphObjectPeakTag(peak, PeakGraphObjectType.Baseline) };
            polyObj.Border.Width = 1;
            GraphObjList.Add(polyObj);
        }

        /// <summary>
        /// Adds a dotted black vertical line at the peak's time; nothing here removes an older
        /// highlight, so callers clear the Highlight type themselves.
        /// </summary>
        public void HighlightPeak(Peak p)
        {
            if (p == null)
            {
                return;
            }

            var lineObjEnd = LinePeak(p, PeakGraphObjectType.Highlight);
            var color = Color.FromArgb(200, Color.Black);
            lineObjEnd.Line.Style = DashStyle.Dot;
            lineObjEnd.Line.DashOn = 2f;
            lineObjEnd.Line.DashOff = 5f;
            lineObjEnd.Line.Width = 2;
            lineObjEnd.Line.IsAntiAlias = true;

            lineObjEnd.Line.Color = color;
            lineObjEnd.ZOrder = ZOrder.D_BehindAxis;
        }

        /// <summary>
        /// Y is given in chart fractions 0 to 1, so the line spans the full chart height at any Y
        /// zoom, while X stays in scale units; a null peak gives null.
        /// </summary>
        private LineObj LinePeak(Peak peak, PeakGraphObjectType peakGraphObjectType)
        {
            if (peak == null)
            {
                return null;
            }

            var lineObjEnd = new LineObj(Color.FromArgb(40, peak.Color), 
                Chromatogram.GetTicEquivalentFidRt(peak.Rt), 0, 
                Chromatogram.GetTicEquivalentFidRt(peak.Rt), 1)
            {
                Location = { CoordinateFrame = CoordType.XScaleYChartFraction },
                ZOrder = ZOrder.D_BehindAxis,
                Tag = new GraphObjectPeakTag(peak, peakGraphObjectType),
                IsClippedToChartRect = true
            };

            GraphObjList.Add(lineObjEnd);
            return lineObjEnd;
        }

        /// <summary>
        /// The axes are recomputed first so that label hiding uses the new scale and chart
        /// rectangle.
        /// </summary>
        public void AxisChanged(Graphics graphics)
        {
            AxisChange(graphics);
            HideOverlappingPeakLabels();
        }

        /// <summary>
        /// Applies only the chosen axes. Bottom/Top of the rectangle become the Y min/max, matching
        /// how GetScaleRect builds a DataRect from the current scale.
        /// </summary>
        public void SetScaleRect(DataRect dataRect, AxisSelection axisSelection)
        {
            if (axisSelection == AxisSelection.X || axisSelection == AxisSelection.Both)
            {
                XAxis.Scale.Min = dataRect.Left;
                XAxis.Scale.Max = dataRect.Right;
            }

            if (axisSelection == AxisSelection.Y || axisSelection == AxisSelection.Both)
            {
                YAxis.Scale.Min = dataRect.Bottom;
                YAxis.Scale.Max = dataRect.Top;
            }

            DoAxisChange();
            Plot.Invalidate(Rectangle.Round(Rect));
        }

        public DataRect GetScaleRect()
        {
            return new DataRect(XAxis.Scale.Min, YAxis.Scale.Min, XAxis.Scale.Max, YAxis.Scale.Max);
        }

        /// <summary>
        /// Looks only at the main curve. The starting rectangle is inverted (max values low, min
        /// values high), so the first point that passes the filter replaces it. If no point passes,
        /// the inverted rectangle comes back unchanged.
        /// </summary>
        public DataRect GetDataMinMax(DataRange includeRange, DataRange excludeRange)
        {
            var rect = new DataRect(double.MaxValue, double.MaxValue, double.MinValue, double.MinValue);
            var curve = CurveList.FirstOrDefault();
            if (curve == null)
            {
                return rect;
            }

            var r = GetDataMinMax(curve, includeRange, excludeRange);
            rect.X1 = Math.Min(r.X1, rect.X1);
            rect.X2 = Math.Max(r.X2, rect.X2);
            rect.Y1 = Math.Min(r.Y1, rect.Y1);
            rect.Y2 = Math.Max(r.Y2, rect.Y2);

            return rect;
        }

        /// <summary>
        /// A point counts only when its X is inside includeRange and outside excludeRange; X and Y
        /// bounds are both taken from those points alone.
        /// </summary>
        public DataRect GetDataMinMax(CurveItem curve, DataRange includeRange, DataRange excludeRange)
        {
            var rect = new DataRect(double.MaxValue, double.MaxValue, double.MinValue, double.MinValue);
            for (var i = 0; i < curve.Points.Count; i++)
            {
                var pp = curve.Points[i];
                if (!includeRange.Include(pp.X) || excludeRange.Include(pp.X))
                {
                    continue;
                }

                rect.X1 = Math.Min(rect.X1, pp.X);
                rect.X2 = Math.Max(rect.X2, pp.X);
                rect.Y1 = Math.Min(rect.Y1, pp.Y);
                rect.Y2 = Math.Max(rect.Y2, pp.Y);
            }

            return rect;
        }

        public RectangleF GetSectionRect(PlotSection section)
        {
            switch (section)
            {
                case PlotSection.Chart: return Chart.Rect;
                case PlotSection.Origin: return OriginRect();
                case PlotSection.XAxis: return XAxisRect();
                case PlotSection.YAxis: return YAxisRect();
                case PlotSection.Title: return TitleRect();
                default: return Rectangle.Empty;
            }
        }

        /// <summary>
        /// The strip under the chart down to the pane bottom, less 4, and from the chart's left
        /// edge across the width.
        /// </summary>
        public RectangleF XAxisRect()
        {
            var result = Chart.Rect;
            result.Y += Chart.Rect.Height;
            result.Height = Rect.Bottom - Chart.Rect.Bottom;
            result.Height -= 4;
            result.Width = Rect.Width - Chart.Rect.Left;
            return result;
        }

        /// <summary>
        /// The strip left of the chart, extended 8 upward so the top tick label is included.
        /// </summary>
        public RectangleF YAxisRect()
        {
            var result = Chart.Rect;
            result.X = 0;
            result.Width = Chart.Rect.Left;
            result.Height += 8;
            result.Y -= 8;

            return result;
        }

        /// <summary>
        /// The corner left of the X axis strip and under the Y axis strip, with the same 4 removed
        /// from its height.
        /// </summary>
        public RectangleF OriginRect()
        {
            var result = Rect;
            result.Width = Chart.Rect.Left;
            result.Y = Chart.Rect.Y + Chart.Rect.Height;
            result.Height = Rect.Bottom - Chart.Rect.Bottom;
            result.Height -= 4;
            return result;
        }

        /// <summary>
        /// Everything above the chart inside the pane, which the top margin set in the constructor
        /// controls.
        /// </summary>
        public RectangleF TitleRect()
        {
            var result = Rect;
            result.Height = Chart.Rect.Top - Rect.Top;
            return result;
        }

        /// <summary>
        /// The tests run in order, and the chart wins first, so a point on a shared edge goes to
        /// the earlier section.
        /// </summary>
        public PlotSection GetSection(Point pt)
        {
            if (Chart.Rect.Contains(pt))
            {
                return PlotSection.Chart;
            }

            if (OriginRect().Contains(pt))
            {
                return PlotSection.Origin;
            }

            if (XAxisRect().Contains(pt))
            {
                return PlotSection.XAxis;
            }

            if (YAxisRect().Contains(pt))
            {
                return PlotSection.YAxis;
            }

            if (TitleRect().Contains(pt))
            {
                return PlotSection.Title;
            }

            return PlotSection.None;
        }

        /// <summary>
        /// Fits Y to the selected X range when the selection tool is shown, otherwise to the
        /// visible X range.
        /// </summary>
        public void ZoomOutY()
        {
            if (SelectionTool.IsVisible)
            {
                ZoomOutY(SelectionTool.DataRect.XRange);
            }
            else
            {
                ZoomOutY(GetScaleRect().XRange);
            }
        }

        public void ZoomOutY(DataRange xRange)
        {
            var chromatogram = CurveList.FirstOrDefault()?.Tag as Chromatogram;
            if (chromatogram == null)
            {
                return;
            }

            // When the X scale is exactly 0 to 1.1, the upper limit is lifted to double.MaxValue
            // so every point after the minimum is included.
            var max = XAxis.Scale.Max;
            var min = XAxis.Scale.Min;
            if (Math.Abs(min) < 1E-10 && Math.Abs(max - 1.1) < 1E-10)
            {
                max = double.MaxValue;
            }

            var includeRange = !xRange.IsEmpty ? xRange : new DataRange(min, max);

            var zoomRange = AppSettings.Instance.Common.ZoomSettings.GetZoomRange(chromatogram.ChromatogramType);
            // With IgnoreSolvent set, points inside the solvent window do not affect the Y range;
            // otherwise nothing is excluded.
            var excludeRange = zoomRange.IgnoreSolvent
                ? new DataRange(zoomRange.SolventBegin, zoomRange.SolventEnd)
                : DataRange.ZeroAndEmpty;
            var rect = GetDataMinMax(includeRange, excludeRange);

            // A deconvoluted peak in range pulls the bottom to zero.
            if (chromatogram.Peaks.Any(p => p.Deconvoluted && includeRange.Include(p.Rt)))
            {
                rect.Y1 = 0;
            }

            if (double.IsInfinity(rect.Height))
            {
                return;
            }

            // Adds 1/20 of the height below and 1/5 above. For example, data from 100 to 1100
            // gives a height of 1000 and an axis from 50 to 1300.
            YAxis.Scale.Min = rect.Bottom - rect.Height / 20d;
            YAxis.Scale.Max = rect.Top + rect.Height / 5d;
            DoAxisChange();
        }

        /// <summary>
        /// Any exception from AxisChange is swallowed, and label hiding still runs on the scale as
        /// it stands.
        /// </summary>
        private void DoAxisChange()
        {
            try
            {
                AxisChange();
            }
            catch
            {
            }

            HideOverlappingPeakLabels();
        }

        internal void DrawTitle(Graphics graphics)
        {
            var rect = Rectangle.Round(TitleRect());
            rect.Height -= 7;
            // The brush is reset on every paint, so a reference sample's title is always red
            // whatever color SetMainTitle received.
            MainTitle.Brush = Chromatogram.Sample.IsReferenceSample ? Brushes.Red : Brushes.DimGray;
            MainTitle.Draw(graphics);
            SubTitle.Draw(graphics);
        }

        /// <summary>
        /// The rectangle is inset by 1 on each side and made 2 shorter so the 2-wide pen stays
        /// inside the pane; it is drawn only when the sample is in the batch's selection.
        /// </summary>
        public void DrawSelectionRectangle(Graphics graphics)
        {
            var rect = Rectangle.Round(Rect);
            rect.Inflate(-1, -1);
            rect.Height -= 2;
            if (_batch.SampleList.Selection.Contains(Chromatogram.Sample))
            {
                graphics.DrawRectangle(_selectionPen, rect);
            }
        }
        
        /// <summary>
        /// Draws along the pane's bottom pixel row.
        /// </summary>
        public void DrawFrozenSeparationLine(Graphics graphics)
        {
            var rect = Rectangle.Round(Rect);
            graphics.DrawLine(_frozenPen, rect.Left, rect.Bottom - 1, rect.Right, rect.Bottom - 1);
        }
        
        /// <summary>
        /// Without a visible selection the full range is returned, even when the selection's own
        /// range would be empty.
        /// </summary>
        public DataRange SelectedRange()
        {
            return SelectionTool.IsVisible ? SelectionTool.DataRect.XRange : DataRange.Full;
        }

        private Font _quantNotFoundPeaksFont = new Font(System.Windows.Forms.Control.DefaultFont.FontFamily, 8);
        private Brush _quantNotFoundPeaksBrush = Brushes.Blue;

        /// <summary>
        /// For each valid not-found quant peak inside the visible X scale, writes its compound name
        /// turned −90°. The text starts at the bottom of the Y scale and reads upward. The Graphics
        /// transform is saved and restored around each string.
        /// </summary>
        public void DrawQuantNotFoundPeaks(Graphics g)
        {
            var sample = this.Chromatogram?.Sample;

            if (sample == null)
            {
                return;
            }

            var peaks = sample.GetQuantNotFoundPeaks()?.Where(p=>p.IsValid()).Where(p=>p.RetentionTime>=XAxis.Scale.Min&&p.RetentionTime<=XAxis.Scale.Max).ToList();
            if (peaks == null)
            {
                return;
            }

            foreach (var peakName in peaks)
            {
                // The retention time and the Y minimum are turned into a pixel point, which is
                // both the pivot of the rotation and the text anchor.
                var location = Location.Transform(this, peakName.RetentionTime, YAxis.Scale.Min, CoordType.AxisXYScale);
                var format = new StringFormat();
                format.Alignment = StringAlignment.Near;
                format.LineAlignment = StringAlignment.Center;
                var matrix = g.Transform;
                var newMatrix = new System.Drawing.Drawing2D.Matrix(); 
                newMatrix.RotateAt(-90, location);
                g.Transform = newMatrix;
                g.DrawString(peakName.GetTargetCompoundRowParent().CompoundName, _quantNotFoundPeaksFont, _quantNotFoundPeaksBrush, location, format);
                g.Transform = matrix;
            }
        }
    }
}

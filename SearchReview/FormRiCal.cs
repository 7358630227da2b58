/*
 * Edits the retention-index calibration of the batch's current sample as a grid of RiCalibration
 * rows, each row holding one RI with its TIC and FID retention times, and plots RI against RT for
 * both chromatograms. Points are read per chromatogram type from the data file, falling back to a
 * per-column-phase default file under the method path, and are merged into rows by RI. Any change
 * to _list raises OnModified, which sets Modified and starts timerUpdatePlot so the plot is
 * redrawn on the next tick. Saving rebuilds one RiCal per chromatogram from the grid, validates
 * it, writes it, reloads each chromatogram's RiCal from disk and recalculates RI. Reloading or
 * closing first asks whether to save unsaved edits.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lanraren.Extensions;
using Lanraren.Grid;
using Lanraren.Utils;
using MoreLinq;
using SearchReview.AppSettingsCore;
using TenTec.Windows.iGridLib;
using ZedGraph;

namespace SearchReview
{
    public partial class FormRiCal : FormWithSettings
    {
        /// <summary>
        /// Shared by ShowInstance; a new form is created only when none exists or the previous one
        /// was disposed.
        /// </summary>
        private static FormRiCal _instance;

        /// <summary>
        /// Holds one row per RI for both chromatogram types; the grid, the plot and
        /// GetCalListFromGrid all read from it.
        /// </summary>
        private readonly RiCalibrationList _list;
        private bool _modified;
        /// <summary>
        /// SaveSettings does nothing until LoadSettings has run, so setting nupRtWindow from the
        /// stored value does not write that value back through ValueChanged.
        /// </summary>
        private bool _settingsLoaded;

        /// <summary>
        /// Fixed at construction to the batch's current sample; selecting another sample later does
        /// not retarget this form.
        /// </summary>
        private readonly Sample _sample;
        private Batch _batch;

        public FormRiCal(Batch batch)
        {
            _batch = batch;
            _sample = batch.SampleList.Current;

            InitializeComponent();

            grid.CurCellChanged += GridOnCurCellChanged;
            grid.CellDynamicFormatting += GridOnCellDynamicFormatting;
            grid.SetupColumns<RiCalibration>(false);

            Text = $@"RI Calibration - {_sample.FileNameWithoutExtension}";

            _list = new RiCalibrationList();
            plot.GraphPane.YAxis.Title.Text = @"Retention Time [min]";
            plot.InitPaneObjects();
            _list.OnModified += delegate(object sender, EventArgs args)
            {
                timerUpdatePlot.Start();
                Modified = true;
            };

            // LoadGridFromCalList ends by clearing Modified, so the initial load does not count as
            // an unsaved edit.
            LoadGridFromCalList(GetCalListFromDataFile(_sample.FileName));
        }

        /// <summary>
        /// In dialog mode the form is disposed after it closes, so the next call builds a fresh
        /// one; modeless calls reuse the open form and restore it if minimized.
        /// </summary>
        public static void ShowInstance(Batch batch, bool dialog = false)
        {
            if ((_instance == null) || _instance.IsDisposed)
            {
                _instance = new FormRiCal(batch);
            }

            if (dialog)
            {
                _instance.ShowDialog();
                _instance.Dispose();
                return;
            }

            _instance.Show();
            _instance.RestoreIfMinimized();
        }

        /// <summary>
        /// The setter also starts timerUpdatePlot, so clearing the flag after a load still
        /// schedules a redraw.
        /// </summary>
        public bool Modified
        {
            get => _modified;

            set
            {
                _modified = value;
                timerUpdatePlot.Start();
            }
        }

        /// <summary>
        /// Colours FidRt cells blue, the same colour UpdatePlot uses for the FID curve.
        /// </summary>
        private void GridOnCellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            if (grid.Cols[e.ColIndex].Key == "FidRt")
            {
                e.ForeColor = Color.Blue;
            }
        }

        /// <summary>
        /// Rebuilds both curves from _list. A row is plotted for a chromatogram only when its RI
        /// and that chromatogram's RT are both above zero, and points are ordered by RI so each
        /// line runs left to right.
        /// </summary>
        private void UpdatePlot()
        {
            plot.GraphPane.CurveList.Clear();

            foreach (var chromatogramType in new[] {ChromatogramType.Tic, ChromatogramType.Fid})
            {
                var curve = new LineItem($"{chromatogramType}");
                curve.Line.Color = chromatogramType == ChromatogramType.Tic ? Color.Black : Color.Blue;
                curve.Symbol = new Symbol(SymbolType.Circle, curve.Line.Color);

                _list
                    .Where(c => c.Ri > 0 && (chromatogramType == ChromatogramType.Tic ? c.TicRt : c.FidRt) > 0)
                    .OrderBy(c => c.Ri)
                    .ForEach(c => curve.AddPoint(c.Ri, chromatogramType == ChromatogramType.Tic ? c.TicRt : c.FidRt));

                plot.GraphPane.CurveList.Add(curve);
            }

            plot.MinDataSize = new DataSize(100, 0.5);
            var dataRect = plot.GetDataMinMax(plot.GraphPane, DataRange.Full, DataRange.ZeroAndEmpty);
            // Pads the data range, e.g. RI 1000–2000 and RT 5–30 become X 950–2050 and Y 4–31; the
            // padded rect goes into ScaleLimits, but only the X axis is set directly.
            dataRect.X1 -= 50;
            dataRect.X2 += 50;
            dataRect.Y1 -= 1;
            dataRect.Y2 += 1;

            plot.ScaleLimits[plot.GraphPane] = dataRect;
            plot.SetScaleRect(dataRect, AxisSelection.X);

            plot.AxisChange();
            plot.Invalidate();
        }

        /// <summary>
        /// Rows are merged by RI: a point whose RI is within 0.1 of an existing row fills that row,
        /// so a TIC point at RI 1100, RT 8.2 and a FID point at RI 1100.05, RT 8.9 end up as one
        /// row. Name and CAS come from the point, or from the alkane at that RI when blank, and the
        /// last merged point sets them.
        /// </summary>
        public void LoadGridFromCalList(List<RiCal> calList)
        {
            var alkanes = AlkanesList.FromCache();
            
            _list.Clear();
            foreach (var rical in calList)
            {
                foreach (var point in rical.CalPoints)
                {
                    var item = _list.FirstOrDefault(c => Math.Abs(c.Ri - point.Ri) < 0.1) ??
                               _list.AddNewItem();

                    var alkane = alkanes.GetAlkane(point.Ri);
                    
                    item.Name = point.Compound;
                    if(string.IsNullOrWhiteSpace(item.Name)) item.Name = alkane?.Name;

                    item.Cas = point.Cas;
                    if(string.IsNullOrWhiteSpace(item.Cas)) item.Cas = alkane?.Cas;

                    switch (rical.ChromatogramType)
                    {
                        case ChromatogramType.Tic:
                            item.Ri = point.Ri;
                            item.TicRt = point.Rt;
                            break;
                        case ChromatogramType.Fid:
                            item.Ri = point.Ri;
                            item.FidRt = point.Rt;
                            break;
                    }
                }
            }


            grid.SetItems(_list.OrderBy(c => c.Ri));
            // Clearing and filling _list fires OnModified, so the flag is reset here after the
            // load.
            Modified = false;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            LoadSettings();

            splitContainer.SplitterDistance = AppSettings.Instance.User.FormRiCalGridWidth;

            grid.SetItems(_list);
        }

        /// <summary>
        /// Saves the splitter width and RT window each time the form loses activation, not only on
        /// close.
        /// </summary>
        protected override void OnDeactivate(EventArgs e)
        {
            AppSettings.Instance.User.FormRiCalGridWidth = splitContainer.SplitterDistance;
            SaveSettings();

            base.OnDeactivate(e);
        }

        private void LoadSettings()
        {
            nupRtWindow.Value = (decimal)AppSettings.Instance.User.RiCalibrationRtWindow;
            _settingsLoaded = true;
        }

        private void SaveSettings()
        {
            if (!_settingsLoaded) return;
            AppSettings.Instance.User.RiCalibrationRtWindow = (double)nupRtWindow.Value;
        }

        /// <summary>
        /// The data file is re-read only after the user saved or declined to save; Cancel, or a
        /// save that fails validation, keeps the current edits.
        /// </summary>
        private void btReload_Click(object sender, EventArgs e)
        {
            if (AskToSaveListIfDirty() == DialogResult.Cancel) return;

            LoadGridFromCalList(GetCalListFromDataFile(_sample.FileName));
        }

        private void btAddRow_Click(object sender, EventArgs e)
        {
            var item = _list.AddNewItem();

            grid.Add(item);
        }

        /// <summary>
        /// Rebinds the grid to the remaining rows and marks the list modified so the plot is
        /// redrawn and closing prompts to save.
        /// </summary>
        private void btDeleteRow_Click(object sender, EventArgs e)
        {
            grid.GetSelectedItems<RiCalibration>().ForEach(c => _list.Remove(c));
            grid.SetItems(_list);
            _list.Modified = true;
        }

        /// <summary>
        /// Returns No when nothing is modified or the user declines, Yes after a successful save,
        /// and Cancel otherwise; callers abort on Cancel.
        /// </summary>
        private DialogResult AskToSaveListIfDirty()
        {
            if (!Modified) return DialogResult.No;

            var result = MessageBoxEx.Show(this, "List was modified, save?", Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            switch (result)
            {
                case DialogResult.Yes:
                    var ricals = GetCalListFromGrid();
                    // When validation fails, IsListValid shows the message, nothing is written,
                    // and Cancel is returned, so the caller keeps the edits.
                    if (IsListValid(ricals))
                    {
                        SaveList(ricals, _sample);
                        return DialogResult.Yes;
                    }

                    return DialogResult.Cancel;

                case DialogResult.No:
                    return DialogResult.No;

                default:
                    return DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Writes each calibration and its legacy Kovats file for the sample, then rebuilds that
        /// chromatogram's RiCal by reading the file just written, so in-memory RI values match
        /// disk. Peaks are correlated once, after all chromatogram types are done.
        /// </summary>
        private void SaveList(List<RiCal> list, Sample sample)
        {
            foreach (var ricals in list)
            {
                ricals.WriteToFile(sample.FileName);
                ricals.WriteLegacyKovatsFile(sample.FileName, sample.ColumnPhase);

                if (sample.Chromatograms.TryGetValue(ricals.ChromatogramType, out var chromatogram) && chromatogram != null)
                {
                    chromatogram.RiCal = new RiCal(chromatogram.Sample.FileName, chromatogram.ChromatogramType);
                    chromatogram.RiCal.ReadFromFile();
                    chromatogram.CalculateRi();
                }
            }

            sample.CorrelatePeaks();
        }

        /// <summary>
        /// Builds one RiCal per non-null chromatogram of _sample, even when dataFileName names
        /// another file. When the file has no points, the default "{ColumnPhase}-{type}.tsv" that
        /// SaveToMethod writes is used instead.
        /// </summary>
        private List<RiCal> GetCalListFromDataFile(string dataFileName)
        {
            var list = new List<RiCal>();
            var chrom_list = _sample.Chromatograms.Values.Where(c => c != null);
            foreach (var chromatogram in chrom_list)
            {
                var c = new RiCal(dataFileName, chromatogram.ChromatogramType);
                c.ReadFromFile_WithKovats();

                if (c.CalPoints.Count == 0)
                {
                    var defPath = Path.Combine(AppPaths.DefaultMethodPath, "RiCal");
                    Directory.CreateDirectory(defPath);
                    var defFile = Path.Combine(defPath, $"{_sample.ColumnPhase}-{c.ChromatogramType}.tsv");
                    if (File.Exists(defFile)) c.FromStrings(File.ReadAllLines(defFile));
                }

                list.Add(c);
            }

            // Sorts points by ascending RI; Math.Sign turns the double difference into the -1/0/1
            // the comparer needs.
            list.ForEach(c => c.CalPoints.Sort((l, r) => Math.Sign(l.Ri - r.Ri)));
            return list;
        }

        /// <summary>
        /// Rows with RI below 1 are skipped, and an RT counts only when it lies between 0.001 and
        /// 100000. A row with RI 1200, TicRt 10.3 and FidRt 0 adds a point to the TIC calibration
        /// only.
        /// </summary>
        private List<RiCal> GetCalListFromGrid()
        {
            var list = new List<RiCal>();

            foreach (var chromatogram in _sample.Chromatograms.Values)
            {
                if (chromatogram != null)
                {
                    var c = new RiCal(_sample.FileName, chromatogram.ChromatogramType);
                    foreach (var item in _list)
                    {
                        if (item.Ri >= 1)
                        {
                            if (item.TicRt > 0.001 && item.TicRt < 100000 &&
                                chromatogram.ChromatogramType == ChromatogramType.Tic)
                                c.CalPoints.Add(new RiCalPoint(item.Name, item.Cas, item.Ri, item.TicRt));

                            if (item.FidRt > 0.001 && item.FidRt < 100000 &&
                                chromatogram.ChromatogramType == ChromatogramType.Fid)
                                c.CalPoints.Add(new RiCalPoint(item.Name, item.Cas, item.Ri, item.FidRt));
                        }
                    }

                    list.Add(c);
                }
            }

            list.ForEach(c => c.CalPoints.Sort((l, r) => Math.Sign(l.Ri - r.Ri)));
            return list;
        }

        /// <summary>
        /// Validates every calibration and shows one message per invalid type instead of stopping
        /// at the first failure.
        /// </summary>
        private bool IsListValid(List<RiCal> list)
        {
            var valid = true;
            foreach (var c in list)
            {
                c.Validate();
                if (!c.IsValid)
                {
                    MessageBoxEx.Show(this, $@"Unable to save invalid {c.ChromatogramType} calibration", ProductNameService.ProductName, MessageBoxButtons.OK);
                    valid = false;
                }
            }
            return valid;
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Closing is cancelled when the user picks Cancel or when the chosen save fails
        /// validation.
        /// </summary>
        private void FormRiCal_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = AskToSaveListIfDirty() == DialogResult.Cancel;
        }

        /// <summary>
        /// The RT window is stored as soon as it changes; btCalibrateWithSampleRt reads it from the
        /// settings, not from the control.
        /// </summary>
        private void nupRtWindow_ValueChanged(object sender, EventArgs e)
        {
            SaveSettings();
        }

        /// <summary>
        /// For each row and chromatogram type, replaces the RT with that of the largest-area peak
        /// within half the RT window. With a window of 0.2 and RT 8.20, peaks from 8.10 to 8.30
        /// qualify. When none does, or the chromatogram entry is null, the RT becomes 0 and the row
        /// drops out of that calibration on save.
        /// </summary>
        private void btCalibrateWithSampleRt_Click(object sender, EventArgs e)
        {
            foreach (var c in _list)
            {
                foreach (var chromtype in new[] { ChromatogramType.Tic, ChromatogramType.Fid })
                {
                    var rt = c.GetRt(chromtype);
                    if (rt >= 0 && _sample.Chromatograms.TryGetValue(chromtype, out var chromatogram))
                    {
                        Peak peak = null;
                        if (chromatogram != null)
                        {
                            peak = chromatogram.Peaks.Where(p => Math.Abs(p.Rt - rt) <= AppSettings.Instance.User.RiCalibrationRtWindow / 2f)
                                .OrderByDescending(p => p.Area)
                                .FirstOrDefault();
                        }
                        c.SetRt(chromtype, peak?.Rt ?? 0);
                    }
                }

            }

            grid.Invalidate(true);
            Modified = true;
        }

        /// <summary>
        /// Appends one row per peak index, pairing FID and TIC peaks by position in RT order rather
        /// than by matching times. When both exist, the TIC peak's name, library RI (truncated to
        /// int) and CAS overwrite the FID ones.
        /// </summary>
        private void btImportFromSample_Click(object sender, EventArgs e)
        {
            var fidpeaks = _sample.Fid?.Peaks.OrderBy(p => p.Rt).ToArray();
            var ticpeaks = _sample.Tic?.Peaks.OrderBy(p => p.Rt).ToArray();
            var maxcount = Math.Max((fidpeaks?.Length ?? 0), (ticpeaks?.Length ?? 0));
            for (var peakIndex = 0; peakIndex < maxcount; peakIndex++)
            {
                var item = _list.AddNewItem();

                if (peakIndex < (fidpeaks?.Length ?? 0))
                {
                    var peak = fidpeaks[peakIndex];
                    item.FidRt = peak.Rt;
                    item.Name = peak.CompoundName;
                    item.Ri = (int)peak.LibRi;     
                    item.Cas = peak.Cas;
                }

                if (peakIndex < (ticpeaks?.Length ?? 0))
                {
                    var peak = ticpeaks[peakIndex];
                    item.TicRt = peak.Rt;
                    item.Name = peak.CompoundName;
                    item.Ri = (int)peak.LibRi;     
                    item.Cas = peak.Cas;
                }

                Modified = true;
            }

            grid.SetItems(_list);

            // The variable names are crossed; by key, the sort is applied to the FidRt column and
            // then to the TicRt column.
            var ticCol = grid.Cols["FidRt"];
            var fidCol = grid.Cols["TicRt"];

            grid.SortColumn(ticCol);
            grid.SortColumn(fidCol);
        }

        /// <summary>
        /// Validates once, writes the defaults for the column phase, then saves to every selected
        /// sample. Modified is cleared only when the current sample is among the selection.
        /// </summary>
        private void btSaveRiCalibrationToSelectedSamples_Click(object sender, EventArgs e)
        {
            var calList = GetCalListFromGrid();
            if (!IsListValid(calList))
                return;

            SaveToMethod(calList);
            
            foreach (var s in _batch.SampleList.Selection)
            {
                SaveList(calList, s);
                if (s == _sample) Modified = false;
            }
        }

        /// <summary>
        /// Overwrites the default files that GetCalListFromDataFile falls back to, keyed by the
        /// current sample's column phase and chromatogram type.
        /// </summary>
        private void SaveToMethod(List<RiCal> list)
        {
            foreach (var c in list)
            {
                var defPath = Path.Combine(AppPaths.DefaultMethodPath, "RiCal");
                Directory.CreateDirectory(defPath);
                File.WriteAllLines(Path.Combine(defPath, $"{_sample.ColumnPhase}-{c.ChromatogramType}.tsv"), c.AsStrings());
                c.WriteLegacyKovatsFile(AppPaths.DefaultMethodPath, _sample.ColumnPhase);
            }
        }

        /// <summary>
        /// Only the first selected data file is used; the browsed path is remembered even when no
        /// file is picked.
        /// </summary>
        private void btImportCalibrationFromOtherDataFile_Click(object sender, EventArgs e)
        {
            using var frm = new SelectSamplesDialog(AppSettings.Instance.User.RiCalDataPath);
            if (frm.ShowDialog(this) != DialogResult.OK) return;
            AppSettings.Instance.User.RiCalDataPath = frm.DataPath;

            DataFileInfo fileInfo = frm.SelectedDataFiles.FirstOrDefault();
            if (fileInfo == null) return;
            LoadGridFromCalList(GetCalListFromDataFile(fileInfo.FileName));
            // Set after loading because LoadGridFromCalList clears it, so the imported calibration
            // counts as unsaved for the current sample.
            Modified = true;
        }

        /// <summary>
        /// Many edits may start the timer before it fires; the first tick stops it and redraws
        /// once.
        /// </summary>
        private void timerUpdatePlot_Tick(object sender, EventArgs e)
        {
            timerUpdatePlot.Stop();
            UpdatePlot();
        }

        /// <summary>
        /// Moves two highlight markers to the current row's RI and RTs, ignoring rows with RI below
        /// 1 or with neither RT set. The markers are created on first use, found by tag afterwards,
        /// and survive redraws because UpdatePlot clears only the curves.
        /// </summary>
        private void GridOnCurCellChanged(object sender, EventArgs e)
        {
            var item = grid.GetCurrentItem<RiCalibration>();
            if (item == null) return;
            if (item.Ri < 1.0) return;
            if (item.FidRt < 0.001 && item.TicRt < 0.001) return;

            var ri = item.Ri;
            var fidRt = item.FidRt;
            var ticRt = item.TicRt;
            var fidMarker = (TextObj) plot.GraphPane.GraphObjList["HighlightFid"];
            if (fidMarker == null)
            {
                fidMarker = new TextObj("__", ri, fidRt)
                {
                    Tag = "HighlightFid",
                    ZOrder = ZOrder.D_BehindAxis
                };
                fidMarker.FontSpec.Border.IsVisible = false;
                fidMarker.FontSpec.Fill.Color = Color.LightSkyBlue;
                fidMarker.FontSpec.FontColor = fidMarker.FontSpec.Fill.Color;
                fidMarker.Location.AlignH = AlignH.Center;
                fidMarker.Location.AlignV = AlignV.Center;
                fidMarker.IsClippedToChartRect = true;
                plot.GraphPane.GraphObjList.Add(fidMarker);
            }
            var ticMarker = (TextObj)plot.GraphPane.GraphObjList["HighlightTic"];
            if (ticMarker == null)
            {
                ticMarker = new TextObj("__", ri, ticRt)
                {
                    Tag = "HighlightTic",
                    ZOrder = ZOrder.D_BehindAxis
                };
                ticMarker.FontSpec.Border.IsVisible = false;
                ticMarker.FontSpec.Fill.Color = Color.LightGray;
                ticMarker.FontSpec.FontColor = ticMarker.FontSpec.Fill.Color;
                ticMarker.IsClippedToChartRect = true;
                plot.GraphPane.GraphObjList.Add(ticMarker);
            }

            fidMarker.Location.X = ri;
            ticMarker.Location.X = ri;
            fidMarker.Location.Y = fidRt;
            ticMarker.Location.Y = ticRt;
            plot.Invalidate();
        }

        /// <summary>
        /// Runs only after FormRiCalMethod is confirmed and the list validates; it writes the
        /// defaults and the current sample. The calibration is also written to the
        /// acquisition-method folder, but only when that directory already exists; otherwise the
        /// method returns without a message.
        /// </summary>
        private void btSaveToAcqMethod_Click(object sender, EventArgs e)
        {
            if (FormRiCalMethod.ShowInstance(true) != DialogResult.OK)
                return;

            var calList = GetCalListFromGrid();
            if (!IsListValid(calList))
                return;

            SaveToMethod(calList);
            SaveList(calList, _sample);

            _sample.CorrelatePeaks();

            var path = AppSettings.Instance.DefaultMethod.AcqMethodWithRiCal;
            if (!Directory.Exists(path))
            {
                return;
            }

            foreach (var ricalc in calList )
            {
                ricalc.WriteToFile(path);
                ricalc.WriteLegacyKovatsFile(path, _sample.ColumnPhase);
            }
        }
    }
}

/*
 * Builds an Excel report for one sample and its batch's reference sample. It copies a template,
 * fills the copy through the Infragistics document model, saves it, then runs the workbook's
 * "Start" macro in a hidden Excel instance through COM interop. Report is the only way in: it
 * builds an instance and calls Execute. Execute fills the shared fields _workbook, _samples and
 * _lineups, which CreateReport and its helpers rely on, so it must run first. Data lands on fixed
 * sheets (name lists, chromatograms, peak lists) and in any worksheet region named "_" plus a
 * property's report name.
 */
using System;
using System.IO;
using System.Diagnostics;
using Excel = Microsoft.Office.Interop.Excel;
using System.Reflection;
using Excel2 = Microsoft.Office.Interop.Excel;

using System.Collections.Generic;
using INFRA = Infragistics.Documents.Excel;
using System.Data;
using System.Threading;

using System.Linq;
using MoreLinq;

namespace SearchReview
{
    class Reporter2
    {
        /// <summary>
        /// Path of the template workbook; it is copied and is also stored in the TemplateFileName
        /// name.
        /// </summary>
        readonly string _template;
        readonly string _filename;
        /// <summary>
        /// When true, it is passed to the macro and the finished report is not opened afterwards.
        /// </summary>
        readonly bool _quiet;
        #region Report
        /// <summary>
        /// Single public entry point; the constructor is private, so every report goes through a
        /// fresh instance.
        /// </summary>
        public static void Report(Sample sample, string template, string filename, bool quiet)
        {
            var r = new Reporter2(sample, template, filename, quiet);
            r.Execute();
        }
        #endregion

        /// <summary>
        /// Only properties marked with ReportAttribute are reported, and each instance builds these
        /// arrays again by reflection.
        /// </summary>
        readonly PropertyInfo[] _sampleProperties = typeof(Sample).GetProperties().Where(p => p.IsDefined(typeof(ReportAttribute))).ToArray();
        readonly PropertyInfo[] _peakProperties = typeof(Peak).GetProperties().Where(p => p.IsDefined(typeof(ReportAttribute))).ToArray();

        private Batch _batch;
        private readonly Sample _sample;

        private Reporter2(Sample sample, string template, string filename, bool quiet)
        {
            this._batch = sample.Batch;
            this._sample = sample;
            this._template = template;
            this._filename = filename;
            this._quiet = quiet;
        }

        private void Execute()
        {
            // Overwrites any existing file at the target path, so repeated reports replace the
            // earlier output.
            File.Copy(_template, _filename, true);
            _workbook = INFRA.Workbook.Load(_filename);
            // Holds the sample and the batch reference sample, in batch order; if the sample is
            // itself the reference, only one entry matches.
            _samples = _batch.SampleList.Where(s => s == _sample || s == _sample.Batch.ReferenceSample).ToArray();
            // Keeps a lineup only when some peak from those samples is reported (ReportCalculation
            // above Exclude). Lineups are ordered by retention time per column phase and detector,
            // each later key only breaking ties. A lineup's index in this array plus one becomes
            // its ReportIndex.
            _lineups = _batch.LineupList
                .Where(l => l.Peaks.Any(p => _samples.Contains(p.Chromatogram.Sample) && p.ReportCalculation > ReportCalculation.Exclude))
                .OrderBy(l => l.RetentionTime(ColumnPhaseType.NonPolar, ChromatogramType.Tic))
                .ThenBy(l => l.RetentionTime(ColumnPhaseType.NonPolar, ChromatogramType.Fid))
                .ThenBy(l => l.RetentionTime(ColumnPhaseType.SemiPolar, ChromatogramType.Tic))
                .ThenBy(l => l.RetentionTime(ColumnPhaseType.SemiPolar, ChromatogramType.Fid))
                .ThenBy(l => l.RetentionTime(ColumnPhaseType.Polar, ChromatogramType.Tic))
                .ThenBy(l => l.RetentionTime(ColumnPhaseType.Polar, ChromatogramType.Fid))
                .ThenBy(l => l.RetentionTime(ColumnPhaseType.Unknown, ChromatogramType.Tic))
                .ThenBy(l => l.RetentionTime(ColumnPhaseType.Unknown, ChromatogramType.Fid))
                .ToArray();

            AddBatchNames();

            CreateReport();

            // The save must come before the macro, because Excel opens the file from disk.
            _workbook.Save(_filename);
            RunExcelMacro(_filename, _quiet);

            if (_quiet) return;
            // Opens the report with the application registered for the file type.
            Process.Start(_filename);
        }

        private void AddBatchNames()
        {
            // Updates a workbook-level name if it exists, else adds it. For example, a batch named
            // B1 gives the formula ="B1".
            void SetOrAdd(string name, string value) {
                var nr = _workbook.NamedReferences.Find(name);
                if(nr != null) {
                    // Existing and new names alike get the value as a quoted text formula.
                    nr.SetFormula($"=\"{value}\"");
                } else {
                    _workbook.NamedReferences.Add(name, $"=\"{value}\"");
                }
            }
            SetOrAdd("TemplateFileName", _template);
            SetOrAdd("BatchName", _batch.Name);
            SetOrAdd("DataPath", _batch.DataPath);
            SetOrAdd("Reporter", Environment.UserName);
        }

        /// <summary>
        /// ReportTime is set before SampleValues reads properties by reflection, so a reported
        /// ReportTime carries this run's time.
        /// </summary>
        public void CreateReport()
        {
            _sample.ReportTime = DateTime.Now;

            // write sample names and data
            Names(_workbook, "NamesSample", _sampleProperties);
            // write compound names and data
            Names(_workbook, "NamesCompound", _peakProperties);

            // write chromatogram datapoints
            Chromatogram(_sample, _workbook);

            // Peak lists use _lineups for their ReportIndex column.
            Peaklist(_sample, _workbook);

            // Runs over every worksheet, including those just added. Sheets without matching
            // regions get nothing.
            foreach (var ws in _workbook.Worksheets)
            {
                // write subsampledata
                SampleValues(_sample, ws);
                // write compound data
                Compounds(_sample, ws);
            }

        }

        


        /// <summary>
        /// Reference chromatograms are written only when the sample is not itself the reference and
        /// the batch has one.
        /// </summary>
        private void Chromatogram(Sample sample, INFRA.Workbook wb)
        {
            Chromatogram(sample, wb, "ChromatogramMS", sample.Tic);
            Chromatogram(sample, wb, "ChromatogramFID", sample.Fid);

            var refSample = sample.Batch.ReferenceSample;
            if (sample.IsReferenceSample || refSample == null) return;
            Chromatogram(refSample, wb, "ChromatogramMS_Ref", refSample.Tic);
            Chromatogram(refSample, wb, "ChromatogramFID_Ref", refSample.Fid);
        }

        private void Peaklist(Sample sample, INFRA.Workbook wb)
        {
            Peaklist(sample, wb, "PeaklistMS", ChromatogramType.Tic);
            Peaklist(sample, wb, "PeaklistFID", ChromatogramType.Fid);

            var refSample = sample.Batch.ReferenceSample;
            if (sample.IsReferenceSample || refSample == null) return;
            Peaklist(refSample, wb, "PeaklistMS_Ref", ChromatogramType.Tic);
            Peaklist(refSample, wb, "PeaklistFID_Ref", ChromatogramType.Fid);
        }

        /// <summary>
        /// Writes report names, sorted alphabetically, into column A of an existing sheet. Row 0 is
        /// left alone, the marker goes in row 1 and the names start in row 2. A missing sheet is
        /// skipped.
        /// </summary>
        private void Names(INFRA.Workbook wb, string sheetName, IEnumerable<PropertyInfo> properties)
        {
            var ws = wb.Worksheets[sheetName];
            if (ws == null) return;
            int col = 0;
            int row = 1;

            var names = properties
                .Select(p => p.GetCustomAttribute<ReportAttribute>()?.Name ?? p.Name)
                .OrderBy(n => n);

            ws.Rows[row++].Cells[col].Value = "__CLEAR___";  // This has to be there for the macro!!
            names.ForEach(n => ws.Rows[row++].Cells[col].Value = n);
        }

        /// <summary>
        /// Creates the sheet if it is missing and makes it visible. The header row is written even
        /// when the chromatogram is missing or empty, which leaves a header-only sheet.
        /// </summary>
        private void Peaklist(Sample sample, INFRA.Workbook wb, string sheetName, ChromatogramType chromatogramType)
        {
            var ws = wb.Worksheets.Exists(sheetName) ? wb.Worksheets[sheetName] : wb.Worksheets.Add(sheetName);
            ws.DisplayOptions.Visibility = INFRA.WorksheetVisibility.Visible;
            // Header names repeat on purpose to match the columns below: StartX and EndX are
            // written twice, and the four retention index bound columns get zeros.
            var headers = "ReportIndex,Comment,CompoundName,Cas,Rt,Ri,StartX,StartX,EndX,EndX,StartRi,EndRi,StartRi,EndRi,StartY,StartBl,EndBl,EndY".Split(',');
            headers.ForEach((h, i) => ws.Rows[0].Cells[i].Value = h);

           
            var start = ws.Rows[1].Cells[0];

            var chromo = sample.GetChromatogram(chromatogramType);
            if (chromo == null || !chromo.HasData()) return;
            var row = start.RowIndex;

            foreach (var p in chromo.Peaks) {
                var col = start.ColumnIndex;
                // Position of the peak's lineup in _lineups plus one, so the lineup at index 4
                // gets 5. A lineup not in the array gives IndexOf -1, which is written as 0.
                ws.Rows[row].Cells[col++].Value = Array.IndexOf(_lineups, p.Lineup) + 1;
                ws.Rows[row].Cells[col++].Value = p.NamePeak.Comment;
                ws.Rows[row].Cells[col++].Value = p.NamePeak.CompoundName ?? "";
                ws.Rows[row].Cells[col++].Value = p.NamePeak.Cas ?? "";
                ws.Rows[row].Cells[col++].Value = p.Rt;
                ws.Rows[row].Cells[col++].Value = p.Ri;
                ws.Rows[row].Cells[col++].Value = p.StartX;
                ws.Rows[row].Cells[col++].Value = p.StartX;
                ws.Rows[row].Cells[col++].Value = p.EndX;
                ws.Rows[row].Cells[col++].Value = p.EndX;
                ws.Rows[row].Cells[col++].Value = 0;
                ws.Rows[row].Cells[col++].Value = 0;
                ws.Rows[row].Cells[col++].Value = 0;
                ws.Rows[row].Cells[col++].Value = 0;
                ws.Rows[row].Cells[col++].Value = p.StartY;
                ws.Rows[row].Cells[col++].Value = p.StartBl;
                ws.Rows[row].Cells[col++].Value = p.EndBl;
                ws.Rows[row].Cells[col++].Value = p.EndY;
                row++;
            }
        }

        /// <summary>
        /// Writes one row per data point, starting at row 1. X goes in column A, column B (RI) is
        /// skipped and left empty, and Y goes in column C.
        /// </summary>
        private void Chromatogram(Sample sample, INFRA.Workbook wb, string sheetName, Chromatogram chromatogram)
        {
            var ws = wb.Worksheets.Exists(sheetName) ? wb.Worksheets[sheetName] : wb.Worksheets.Add(sheetName);
            ws.DisplayOptions.Visibility = INFRA.WorksheetVisibility.Visible;
            var headers = "RT,RI,Resp".Split(',');
            headers.ForEach((h, i) => ws.Rows[0].Cells[i].Value = h);

            var start = ws.Rows[1].Cells[0];

            if (chromatogram == null || !chromatogram.HasData()) return;
            var row = start.RowIndex;
 
            foreach (var p in chromatogram.ChromatogramPoints.DataPoints)
            {
                var col = start.ColumnIndex;
                ws.Rows[row].Cells[col++].Value = p.X;
                col++;
                ws.Rows[row].Cells[col++].Value = p.Y;
                row++;
            }
        }

        /// <summary>
        /// For each reported peak property, fills region "_Name" for the sample and "_Name_Ref" for
        /// the reference sample. Each fills one cell per lineup, downward from the region's first
        /// cell.
        /// </summary>
        private void Compounds(Sample sample, INFRA.Worksheet sheet)
        {
            foreach (var prop in _peakProperties)
            {
                string name = prop.GetCustomAttribute<ReportAttribute>()?.Name ?? prop.Name;
                var smp = sample;
                // The second pass also runs when the sample is the reference, so the _Ref region
                // then repeats the same sample's values.
                for (int replate = 0; replate < 2; replate++)
                {
                    var propName = name;

                    if (replate == 1)
                    {
                        smp = sample.Batch.ReferenceSample;
                        propName = $"{name}_Ref";
                    }
                    if (smp == null) continue;
                    INFRA.WorksheetRegion region = null;
                    try
                    {
                        // A lookup that throws is treated like a missing region, and that pass is
                        // skipped.
                        region = sheet.GetRegion("_" + propName);
                    }
                    catch
                    {
                        continue;
                    }

                    if (region == null) continue;
                    var col = region.FirstColumn;
                    var row = region.FirstRow;
                    int peakOrder = 0;

                    for (int j = 0; j < _lineups.Length; j++)
                    {
                        // Picks this sample's peak in the lineup, preferring the highest
                        // ChromatogramType value and then the largest area. It is null when the
                        // sample has no peak there.
                        var peak = _lineups[j].Peaks.OrderByDescending(p => p.ChromatogramType).ThenByDescending(p => p.Area).FirstOrDefault(p => p.Chromatogram.Sample == smp);
                        // Properties marked UseNamePeak are read from the peak's NamePeak instead.
                        if (prop.GetCustomAttribute<UseNamePeakAttribute>() != null)
                            peak = peak?.NamePeak;

                        // The first cell's format is copied to every row. For example, a region at
                        // row 10 with three lineups fills rows 10, 11 and 12 alike.
                        var format = sheet.Rows[row].Cells[col].CellFormat;
                        var cell = sheet.Rows[row + peakOrder++].Cells[col];
                        cell.CellFormat.SetFormatting(format);
                        // ReportIndex is written for every lineup, even one with no peak; other
                        // cells without a peak keep their template value.
                        if (string.Equals(name, "ReportIndex"))
                            cell.Value = j + 1;
                        else if (peak != null)
                        {
                            var value = prop.GetValue(peak);
                            cell.Value = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes one value per reported sample property into the first cell of "_Name" and
        /// "_Name_Ref". Here a throwing region lookup is not caught.
        /// </summary>
        private void SampleValues(Sample sample, INFRA.Worksheet ws)
        {
            foreach (var prop in _sampleProperties)
            {
                string name = prop.GetCustomAttribute<ReportAttribute>()?.Name ?? prop.Name;
                var s = sample;
                for (int replace = 0; replace < 2; replace++)
                {
                    var sn = name;
                    if (replace == 1)
                    {
                        s = sample.Batch.ReferenceSample;
                        sn = $"{name}_Ref";
                    }
                    if (s == null) continue;
                    var region = ws.GetRegion("_" + sn);
                    if (region == null) continue;
                    var val = prop.GetValue(s);
                    ws.Rows[region.FirstRow].Cells[region.FirstColumn].Value = val;

                }
            }
        }
        /// <summary>
        /// Set in Execute and read by the report helpers, so the helpers need Execute to have run
        /// first.
        /// </summary>
        private INFRA.Workbook _workbook;
        private Sample[] _samples;
        private Lineup[] _lineups;

        /// <summary>
        /// Opens the saved file in a hidden Excel and runs its "Start" macro with the quiet flag as
        /// its only argument. The workbook is closed without saving, so the macro's changes reach
        /// disk only if it saves them itself.
        /// </summary>
        public void RunExcelMacro(string fn, bool quiet)
        {
            Excel.Application xlApp = new Excel.Application();
            xlApp.Visible = false;
            Excel.Workbook xlWB = xlApp.Workbooks.Open(fn, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
           
            xlApp.Run("Start", quiet, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            // Fixed one-second pause after the macro call, before the workbook is closed.
            Thread.Sleep(1000);

            xlWB.Close(false);
            xlApp.Quit();

            // Releases the COM references so the Excel process can exit.
            ReleaseObject(xlApp);
            ReleaseObject(xlWB);
        }




        /// <summary>
        /// Release failures are swallowed, and a full garbage collection runs either way.
        /// </summary>
        private void ReleaseObject(object obj)
        {
            try
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch
            {
                obj = null;
            }
            finally
            {
                GC.Collect();
            }
        }
    }
}

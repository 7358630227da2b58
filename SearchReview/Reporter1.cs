/*
 * Fills an existing Excel workbook with a batch's data and saves it back to the same file. Report
 * builds an instance and Execute loads the workbook and stores the batch's samples and a filtered,
 * sorted lineup list in fields that every Fill method reads. It then writes sample properties, TIC
 * and FID curves, lineup properties and one sheet of peak values per reportable peak property,
 * laid out with a row per lineup and a column per sample. Each block gets a workbook-level named
 * range, and batch metadata is added as named constants. Every written sheet is protected with a
 * fresh random password.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Infragistics.Documents.Excel;

using Lanraren.Excel;
using Lanraren.Extensions;
using SearchReview.AppSettingsCore;

namespace SearchReview
{
   internal class Reporter1
   {
      /// <summary>
      /// Report is the only way in, since the constructor is private; each call uses its own
      /// instance and fields.
      /// </summary>
      public static void Report(Batch batch, string filename)
      {
         Reporter1 reporter1 = new Reporter1(batch, filename);
         reporter1.Execute();
      }

      readonly string _filename;

      Workbook _workbook;
      Sample[] _samples;
      Lineup[] _lineups;
      Batch _batch;

      private Reporter1(Batch batch, string filename)
      {
         _batch = batch;
         _filename = filename;
      }

      private void Execute()
      {
         // Load and Save use the same path, so the file must already exist and is overwritten in
         // place with the filled sheets.
         _workbook = Workbook.Load(_filename);
         _samples = _batch.SampleList.ToArray();
         // A lineup is kept only if at least one of its peaks comes from a batch sample and has a
         // ReportCalculation ranked above Exclude. The sort keys run from nonpolar TIC retention
         // time to unknown FID, and each later key only breaks ties. The resulting order sets the
         // rows of the Lineup and Peak sheets.
         _lineups = _batch.LineupList.Where(l =>
         {
            return l.Peaks.Any(p =>
            {
               return _samples.Contains(p.Chromatogram.Sample) && p.ReportCalculation > ReportCalculation.Exclude;
            });
         })
         .OrderBy(l =>
         {
            return l.RetentionTime(ColumnPhaseType.NonPolar, ChromatogramType.Tic);
         })
         .ThenBy(l =>
         {
            return l.RetentionTime(ColumnPhaseType.NonPolar, ChromatogramType.Fid);
         })
         .ThenBy(l =>
         {
            return l.RetentionTime(ColumnPhaseType.SemiPolar, ChromatogramType.Tic);
         })
         .ThenBy(l =>
         {
            return l.RetentionTime(ColumnPhaseType.SemiPolar, ChromatogramType.Fid);
         })
         .ThenBy(l =>
         {
            return l.RetentionTime(ColumnPhaseType.Polar, ChromatogramType.Tic);
         })
         .ThenBy(l =>
         {
            return l.RetentionTime(ColumnPhaseType.Polar, ChromatogramType.Fid);
         })
         .ThenBy(l =>
         {
            return l.RetentionTime(ColumnPhaseType.Unknown, ChromatogramType.Tic);
         })
         .ThenBy(l =>
         {
            return l.RetentionTime(ColumnPhaseType.Unknown, ChromatogramType.Fid);
         })
         .ToArray();

         // These calls must come after _samples and _lineups are set, because each one reads them;
         // every sheet's sample columns follow _samples order.
         FillSampleSheet();
         FillChromatogramSheet(ChromatogramType.Tic);
         FillChromatogramSheet(ChromatogramType.Fid);
         FillLineupSheet();
         FillPeakSheets();

         SetExcelNames();

         _workbook.Save(_filename);
      }

      private void SetExcelNames()
      {
         // Each name holds a constant text formula, so the values are wrapped in double quotes
         // rather than written to cells.
         _workbook.NamedReferences.Add("Batch_DataPath", "=\"" + _batch.DataPath + "\"");
         _workbook.NamedReferences.Add("Batch_BatchName", "=\"" + _batch.Name + "\"");
         _workbook.NamedReferences.Add("Batch_ReportUserName", "=\"" + Environment.UserName + "\"");
         _workbook.NamedReferences.Add("Batch_ReportUserDomain", "=\"" + Environment.UserDomainName + "\"");
         _workbook.NamedReferences.Add("Batch_ReportUserDnsDomain", "=\"" + Environment.GetEnvironmentVariable("USERDNSDOMAIN") + "\"");
         _workbook.NamedReferences.Add("Batch_ProductName", "=\"" + ProductNameService.ProductName + "\"");
         _workbook.NamedReferences.Add("Batch_ProductVersion", "=\"" + Application.ProductVersion + "\"");
         _workbook.NamedReferences.Add("Batch_Title", "=\"" + FormSample.Instance.Text + "\"");

         // Gives the zero-based position of the first reference sample. For samples A,
         // B(reference) and C the formula is =1; FirstOrDefault yields =0 when no sample is a
         // reference.
         _workbook.NamedReferences.Add("Batch_ReferenceSampleIndex", string.Format("={0}", _samples.Select((s, i) => new { i, s }).Where(p => p.s.IsReferenceSample).Select(p => p.i).FirstOrDefault()));
      }

      private void FillChromatogramSheet(ChromatogramType chromatogramType)
      {
         string worksheetName = string.Format("Sample_{0}", chromatogramType);

         // An existing sheet of that name is reused and written over; otherwise a new one is
         // added.
         var ws = _workbook.Worksheets.Exists(worksheetName) ? _workbook.Worksheets[worksheetName] : _workbook.Worksheets.Add(worksheetName);

         ws.Protect(Guid.NewGuid().ToString());

         // Each sample takes three columns (time, signal, time label), so the range spans columns
         // 1 to 3 × samples and rows 1 to 5000. With 4 samples that is columns 1 to 12.
         _workbook.NamedReferences.Add(worksheetName, string.Format("={0}!${1}${2}:${3}${4}", worksheetName, ExcelUtils.GetExcelColumnName(1), 1, ExcelUtils.GetExcelColumnName(_samples.Length * 3), 5000), CellReferenceMode.A1);

         int colCount = 0;

         foreach (var sample in _samples)
         {
            // A sample without this chromatogram still uses its three columns, so later samples
            // stay aligned with the named range.
            if (sample.GetChromatogram(chromatogramType) == null)
            {
               colCount += 3;
               continue;
            }

            var dataPoints = sample.GetChromatogram(chromatogramType).ChromatogramPoints.DataPoints;

            double tolerance = 1.0;

            // Points are thinned until at most 5000 remain to fit the named range. Each pass thins
            // the already reduced array with a tolerance 1.5 times larger: 0.001, then 0.0015,
            // then 0.00225.
            while (dataPoints.Length > 5000)
            {
               dataPoints = SimplifyLine.DouglasPeuckerReduction(dataPoints, 0.001 * tolerance).ToArray();
               tolerance *= 1.5;
            }

            int rowCount = 0;

            foreach (DataPoint dp in dataPoints)
            {
               var row = ws.Rows[rowCount++];
               row.Cells[colCount].Value = dp.X;
               row.Cells[colCount + 1].Value = dp.Y;

               // rowCount has already been incremented, so labels land on the 100th, 200th and so
               // on point of each curve.
               if (rowCount % 100 == 0) // add map of time for reference
               {
                  row.Cells[colCount + 2].Value = string.Format("{0:0.000}", dp.X);
               }
            }

            colCount += 3;
         }
      }

      private void FillSampleSheet()
      {
         var ws = _workbook.Worksheets.Exists("Sample") ? _workbook.Worksheets["Sample"] : _workbook.Worksheets.Add("Sample");

         ws.Protect(Guid.NewGuid().ToString());

         int rowCount = 0;

         // Each property marked with ReportAttribute becomes one row, with one column per sample.
         // The attribute's Name, if set, replaces the property name in the range name.
         foreach (var sampleProperty in typeof(Sample).GetProperties().Where(p => Attribute.IsDefined(p, typeof(ReportAttribute))).ToArray())
         {
            var row = ws.Rows[rowCount++];

            var attrib = sampleProperty.GetCustomAttribute<ReportAttribute>();

            // rowCount is already one-based here after the increment, which matches Excel row
            // numbering in the reference.
            _workbook.NamedReferences.Add("Sample_" + (attrib?.Name ?? sampleProperty.Name), string.Format("={0}!${1}${2}:${3}${4}", "Sample", ExcelUtils.GetExcelColumnName(1), rowCount, ExcelUtils.GetExcelColumnName(_samples.Length), rowCount), CellReferenceMode.A1);

            int colCount = 0;

            foreach (var s in _samples)
            {
               var cell = row.Cells[colCount++];

               object obj = sampleProperty.GetValue(s);

               if (obj == null)
               {
                  cell.Value = string.Empty;
               }
               else
               {
                  // Enum values are written as their name text, and other values keep their own
                  // type; null becomes an empty string.
                  cell.Value = obj.GetType().IsEnumType() ? string.Format("{0}", obj) : obj;
               }
            }
         }
      }
      private void FillLineupSheet()
      {
         var ws = _workbook.Worksheets.Exists("Lineup") ? _workbook.Worksheets["Lineup"] : _workbook.Worksheets.Add("Lineup");

         ws.Protect(Guid.NewGuid().ToString());

         int colCount = 0;

         var properties = typeof(Lineup).GetProperties().Where(p => Attribute.IsDefined(p, typeof(ReportAttribute))).ToArray();

         // The first column holds lineup numbers, and its range covers rows 1 to the lineup count.
         _workbook.NamedReferences.Add("Lineup_Index", string.Format("={0}!${1}${2}:${3}${4}", "Lineup", ExcelUtils.GetExcelColumnName(colCount + 1), 1, ExcelUtils.GetExcelColumnName(colCount + 1), _lineups.Length), CellReferenceMode.A1);

         int rowCount = 0;

         foreach (var l in _lineups)
         {
            // The left side is evaluated first, so row 0 gets the value 1, row 1 gets 2, and so
            // on.
            ws.Rows[rowCount++].Cells[colCount].Value = rowCount;
         }

         colCount++;

         foreach (var lineupProperty in properties)
         {
            var attrib = lineupProperty.GetCustomAttribute<ReportAttribute>();

            // colCount is zero-based, so the +1 gives the one-based column; the first property
            // lands in column 2, after the index column.
            _workbook.NamedReferences.Add("Lineup_" + (attrib?.Name ?? lineupProperty.Name), string.Format("={0}!${1}${2}:${3}${4}", "Lineup", ExcelUtils.GetExcelColumnName(colCount + 1), 1, ExcelUtils.GetExcelColumnName(colCount + 1), _lineups.Length), CellReferenceMode.A1);

            // Row numbering restarts for each property column.
            rowCount = 0;

            foreach (var l in _lineups)
            {
               var cell = ws.Rows[rowCount++].Cells[colCount];

               object obj = lineupProperty.GetValue(l);

               if (obj == null)
               {
                  cell.Value = string.Empty;
               }
               else
               {
                  cell.Value = obj.GetType().IsEnumType() ? string.Format("{0}", obj) : obj;
               }
            }

            colCount++;
         }
      }

      private void FillPeakSheets()
      {
         // Each Peak property marked with ReportAttribute gets its own sheet, named Peak_ plus the
         // attribute's Name or the property name.
         var properties = typeof(Peak).GetProperties().Where(p => Attribute.IsDefined(p, typeof(ReportAttribute))).ToArray();

         foreach (var peakProperty in properties)
         {
            var attrib = peakProperty.GetCustomAttribute<ReportAttribute>();

            string worksheetName = "Peak_" + (attrib?.Name ?? peakProperty.Name);

            var ws = _workbook.Worksheets.Exists(worksheetName) ? _workbook.Worksheets[worksheetName] : _workbook.Worksheets.Add(worksheetName);

            FillPeakSheet(ws, peakProperty);

            ws.Protect(Guid.NewGuid().ToString());
         }
      }

      private void FillPeakSheet(Worksheet ws, PropertyInfo peakProperty)
      {
         // The range is named after the sheet and covers one column per sample and one row per
         // lineup, in _lineups order.
         _workbook.NamedReferences.Add(ws.Name, string.Format("={0}!${1}${2}:${3}${4}", ws.Name, ExcelUtils.GetExcelColumnName(1), 1, ExcelUtils.GetExcelColumnName(_samples.Length), _lineups.Length), CellReferenceMode.A1);

         int rowCount = 0;

         foreach (var l in _lineups)
         {
            var row = ws.Rows[rowCount++];

            int colCount = 0;

            foreach (var sample in _samples)
            {
               var cell = row.Cells[colCount++];

               // When the lineup has no report peak for a sample, that cell is left empty.
               var peak = l.GetReportPeak(sample);

               if (peak == null)
               {
                  cell.Value = string.Empty;
               }
               else
               {
                  object obj = peakProperty.GetValue(peak);

                  if (obj == null)
                  {
                     cell.Value = string.Empty;
                  }
                  else
                  {
                     cell.Value = obj.GetType().IsEnumType() ? string.Format("{0}", obj) : obj;
                  }
               }
            }
         }
      }
   }
}

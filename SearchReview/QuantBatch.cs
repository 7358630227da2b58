/*
 * Loads a batch's newest quantitation result and attaches its data to the batch's samples.
 * ImportMostRecent picks the newest *.batch.bin under the batch's QuantResults folder and skips it
 * unless it is newer than the last loaded one. It then opens the file into a BatchDataSet and
 * matches samples to its rows by file name. ForceReload clears both timestamps so the next import
 * reloads.
 */
using System;
using System.IO;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Lanraren.Logging;

namespace SearchReview
{
    public class QuantBatch
    {
        public DateTime LastTried;

        private FileInfo FindMostRecent(Batch batch)
        {
            var quantResultsPath = batch.DataPath == null ? null : Path.Combine(batch.DataPath, "QuantResults");
            // Directory.Exists returns false for a null path, so a batch without DataPath yields
            // no file, as does an empty folder.
            var quantFiles = !Directory.Exists(quantResultsPath) ? null : new DirectoryInfo(quantResultsPath).GetFiles("*.batch.bin");
            return quantFiles?.OrderByDescending(f => f.LastWriteTime).FirstOrDefault();
        }

        public string FileName;
        public DateTime LastWriteTime;

        public BatchDataSet DataSet;

        public void ImportMostRecent(Batch batch)
        {
            if (!batch.SampleList.Any())
            {
                return;
            }

            if (DataSet == null)
            {
                DataSet = new BatchDataSet(new AppCommandContext());
            }

            LastTried = DateTime.Now;

            var quantResult = FindMostRecent(batch);

            // A file written under a second ago is handled like no file. If anything was loaded,
            // every sample's quant data is cleared and the data set replaced by an empty one.
            if (quantResult == null || (DateTime.Now - quantResult.LastWriteTime).TotalMilliseconds < 1000.0)
            {
                if (DataSet != null && ((QuantitationDataSet)DataSet).Batch.Count <= 0)
                {
                    return;
                }

                batch.SampleList.ForEach(s =>
                {
                    s.QuantSample = null;
                    s.QuantCompounds.Clear();
                    s.QuantPeaks.Clear();
                });
                DataSet = new BatchDataSet(new AppCommandContext());
                return;
            }

            // LastWriteTime starts at DateTime.MinValue, so the first file found always loads.
            // After that, a file must be at least a second newer than the last one loaded.
            if ((quantResult.LastWriteTime - LastWriteTime).TotalMilliseconds < 1000.0)
            {
                return;
            }

            try
            {
                // Parent is the folder holding QuantResults. Sample data is cleared only after
                // this open succeeds, so a failed open leaves the previous results attached.
                DataSet.OpenBatchTable(quantResult.Directory.Parent.FullName, quantResult.Name, true, "");
                batch.SampleList.ForEach(s =>
                {
                    s.QuantSample = null;
                    s.QuantCompounds.Clear();
                    s.QuantPeaks.Clear();
                });
                foreach (var sample in batch.SampleList)
                {
                    // Matching ignores case and the row's extension, so a row for "Run01.D" pairs
                    // with a sample named "run01". Unmatched samples keep a null QuantSample and
                    // empty lists.
                    sample.QuantSample = ((QuantitationDataSet)DataSet).Batch.FirstOrDefault(s => string.Equals(sample.FileNameWithoutExtension, Path.GetFileNameWithoutExtension(s.DataFileName), StringComparison.OrdinalIgnoreCase));
                    if (sample.QuantSample != null)
                    {
                        sample.QuantCompounds.AddRange(sample.QuantSample.GetCompoundRows().Cast<QuantitationDataSet.TargetCompoundRow>());
                        // Keeps only primary peaks with positive target response and final
                        // concentration and with no Q-value or below-detection-limit outlier flag
                        // set.
                        sample.QuantPeaks.AddRange(sample.QuantCompounds.Select(c => (QuantitationDataSet.PeakRow)c.GetPrimaryPeakRow()).Where(p => p != null).Where(p => !p.IsTargetResponseNull()).Where(p => p.TargetResponse > 0)
                            .Where(p => !p.IsFinalConcentrationNull())
                            .Where(p => p.FinalConcentration > 0)
                            .Where(p => p.IsOutlierQValueNull())
                            .Where(p => p.IsOutlierBelowLimitOfDetectionNull())
                            .ToList());
                    }
                }

                LastWriteTime = quantResult.LastWriteTime;
                Logging.Debug($"Quant Batch loaded: {Path.GetFileNameWithoutExtension(quantResult.Name)}", nameof(ImportMostRecent));
            }
            catch (System.Collections.Generic.KeyNotFoundException e)
            {
                Logging.Debug($"Quant Batch error: {Path.GetFileNameWithoutExtension(quantResult.Name)}, {e.Message}", nameof(ImportMostRecent));
            }
            catch (Exception e)
            {
                Logging.Error($"Quant Batch error: {Path.GetFileNameWithoutExtension(quantResult.Name)}, {e.Message}", nameof(ImportMostRecent));
            }
        }

        public void ForceReload()
        {
            LastWriteTime = DateTime.MinValue;
            LastTried = DateTime.MinValue;
        }
    }
}

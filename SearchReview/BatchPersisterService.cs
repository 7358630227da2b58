/*
 * Saves a batch to a compressed archive plus a separate info file, and loads it back into an
 * existing Batch object. On save, each master list is re-indexed and serialized in parallel into
 * its own memory stream. The streams are then packed into one archive, with entries named by list
 * type, and the info file is rewritten from the latest log entry and the sample and peak counts.
 * On load, each archive entry goes to the list whose type name it contains. The lists are parsed
 * in parallel, cross-references are rebuilt, and orphaned peaks and hits are deleted. Both public
 * save and full load clear the undo stack first and push a fresh undo snapshot at the end.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO.Compression;
using Lanraren.Logging;
using Lanraren.Utils;
using SevenZip;

namespace SearchReview
{
  public static class BatchPersisterService
  {
    /// <summary>
    /// Path and name are set on the batch first because both the target file names and the info
    /// record are derived from them. The undo snapshot is taken whether the save succeeds or fails.
    /// Only success marks the batch as saved to file and unmodified.
    /// </summary>
    public static void WriteToFile(Batch batch, string dataPath, string name)
    {
      BatchUndoService.ClearUndo();

      batch.DataPath = dataPath;
      batch.Name = name;

      var infoStream = new FileInfo(BatchInfo.GetFullInfoFileName(batch.DataPath, batch.Name));
      var batchStream = new FileInfo(BatchInfo.GetFullBatchFileName(batch.DataPath, batch.Name));
      infoStream.Directory.Create();

      var sw = Stopwatch.StartNew();
      var listsFromBatch = batch.MasterLists.ToList();
      // Primary indexes are assigned across all lists before the parallel pass. This is needed
      // because ReIndex stores the PrimaryIndex of items in other lists; for example, a Correlate
      // copies its Sample's PrimaryIndex.
      listsFromBatch.ForEach(b => b.ReIndexPrimary());
      batch.PeakList.StoreSelection();
      var listsAndStreams = listsFromBatch.Select(list => new ListAndStream { List = list, Stream = new MemoryStream() }).ToList();
      Parallel.ForEach(listsAndStreams, AppSettings.Instance.Common.ComputingSettings.ParallelOptions, i =>
      {
        i.List.ReIndex();  // These will be renumbered in retrieval as needed
        i.List.WriteToStream(i.Stream, true);
        // Rewound so the archive writer reads each serialized list from its start.
        i.Stream.Position = 0;
      });
      // Restarting here means the logged save time covers archiving and file writing, not
      // serialization.
      sw.Restart();

      var tempFile = Path.GetTempFileName();
      // Only a unique temporary path is wanted. The empty file is removed because ZipFile.Open in
      // Create mode refuses to open an existing file.
      File.Delete(tempFile);
      WriteToZip(listsAndStreams, tempFile);

      try
      {
        // The old info file is removed before the batch file is replaced. If a later step throws,
        // the folder has no info file until a later save completes.
        if (infoStream.Exists) infoStream.Delete();
        
        File.Copy(tempFile, batchStream.FullName, true);
        File.Delete(tempFile);

        var info = new BatchInfo(batch.DataPath, batch.Name);
        // Last throws on an empty log list. Because it is inside this try, that surfaces as the
        // failure message box instead of escaping.
        var lastLog = batch.LogList.GetLogs().OrderBy(l => l.Time).Last();
        info.LastComment = lastLog.Comment;
        info.LastUser = lastLog.User;
        info.LastSaved = lastLog.Time;
        info.SampleCount = batch.SampleList.Count;
        info.PeakCount = batch.PeakList.Count;
        info.SaveToFile();
        // Re-created so Length reads the freshly written info file. The size in the log line is
        // that of the info file, in megabytes.
        infoStream = new FileInfo(BatchInfo.GetFullInfoFileName(batch.DataPath, batch.Name));
        Logging.Debug($"Batch saved in {sw.ElapsedMilliseconds}ms {infoStream.Length / (1024.0 * 1024.0):F1}MB");
      }
      catch (Exception e)
      {
        var message = $"Failed saving batch {e.Message}";
        Logging.Debug(message);
        // On failure the batch keeps its modified state and is not marked as saved to file.
        MessageBoxEx.Show(Form.ActiveForm, message, AppSettingsCore.ProductNameService.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        BatchUndoService.WriteToUndo(batch);
        return;
      }

      BatchUndoService.WriteToUndo(batch);
      batch.IsSavedToFile = true;
      batch.ClearModified();
    }

    /// <summary>
    /// Chooses the writer by the Use7ZipStorage setting. Both writers produce one entry per list,
    /// named after the list's type; for example, a CorrelateList becomes CorrelateList.tsv.
    /// </summary>
    static void WriteToZip(List<ListAndStream> listsAndStreams, string tempFile)
    {
      // Use 7zsdk since it is much faster
      if (AppSettings.Instance.Common.ComputingSettings.Use7ZipStorage)
      {
        WriteWith7Zip(listsAndStreams, tempFile);
      }
      else
      {
        WriteWithNativeZip(listsAndStreams, tempFile);
      }
    }

    static void WriteWith7Zip(List<ListAndStream> listsAndStreams, string tempFile)
    {
      var compressor = new SevenZipCompressor { CompressionLevel = SevenZip.CompressionLevel.Fast };
      compressor.ArchiveFormat = OutArchiveFormat.SevenZip;
      var dictionary = new Dictionary<string, Stream>();
      // Keys are entry names, so two lists of the same type would share one key, and the later
      // stream would replace the earlier.
      foreach (var i in listsAndStreams) dictionary[$"{i.List.GetType().Name}.tsv"] = i.Stream;
      
      compressor.CompressStreamDictionary(dictionary, tempFile);
      // Each source stream is closed only after the whole dictionary has been compressed.
      foreach (var i in listsAndStreams) i.Stream.Close();
    }
    static void WriteWithNativeZip(List<ListAndStream> listsAndStreams, string tempFile)
    {
      using (var archive = ZipFile.Open(tempFile, ZipArchiveMode.Create))
      {
        foreach (var i in listsAndStreams)
        {
          using (var s = archive.CreateEntry($"{i.List.GetType().Name}.tsv",
                   System.IO.Compression.CompressionLevel.Fastest).Open())
          {
            // The copy starts at offset zero, and the source stream is closed right after its
            // entry is written.
            i.Stream.Seek(0, SeekOrigin.Begin);
            i.Stream.CopyTo(s);
            i.Stream.Close();
          }
        }
      }
    }

    /// <summary>
    /// When the batch file is missing, this clears undo and returns. Otherwise, after the raw load
    /// it applies retention index calibration and rebuilds the sample selection from the samples of
    /// the selected peaks. It then recalculates peaks, notifies listeners and reloads quantitation.
    /// Finally it marks the batch saved and pushes the loaded state as the first undo snapshot.
    /// </summary>
    public static void ReadFromFile(Batch batch, string dataPath, string name)
    {
      BatchUndoService.ClearUndo();

      if (!ReadFromZip(batch, dataPath, name)) return;
      // Need to load RI cal information, as undo does
      batch.ChromatogramList.Where(c => c.HasData()).ToList().ForEach(c => c.LoadAndApplyRiCal());
      batch.PeakList.RestoreSelection();
      var peakSamples = batch.PeakList.Selection
        .Select(p => p.Chromatogram.Sample)
        .Distinct();
      batch.SampleList.SetSelection(peakSamples);
      // Current becomes the first selected sample, else the first sample, else null when the batch
      // has no samples.
      batch.SampleList.Current = batch.SampleList.Selection.FirstOrDefault() ?? batch.SampleList.FirstOrDefault();
      // ISTD links and the formula values are not stored in the batch file.
      Analyzer.CalculatePeaks(batch);
      batch.InvokeChangeHandlers();
      batch.QuantBatch.ForceReload();
      
      batch.IsSavedToFile = true;
      batch.ClearModified();
      
      BatchUndoService.WriteToUndo(batch);
    }

    /// <summary>
    /// Loads only the raw lists and the fixups. There is no calibration, selection, recalculation
    /// or undo snapshot, and the saved and modified flags are not changed. A missing file is
    /// ignored silently.
    /// </summary>
    public static void JustReadFromFile(Batch batch, string dataPath, string name)
    { 
      ReadFromZip(batch, dataPath, name);
    }

    /// <summary>
    /// Returns false without touching the lists when the batch file does not exist, though DataPath
    /// and Name have already been updated by then.
    /// </summary>
    static bool ReadFromZip(Batch batch, string dataPath, string name)
    {
      batch.DataPath = dataPath;
      batch.Name = name;
      var batchStream = new FileInfo(BatchInfo.GetFullBatchFileName(dataPath, name));

      if (!batchStream.Exists) return false;
      var sw = Stopwatch.StartNew();
      
      var listsFromBatch = batch.MasterLists.ToList();
      var listsAndStreams = listsFromBatch.Select(list => new ListAndStream { List = list, Stream = new MemoryStream() }).ToList();

      // Try 7z native library.
      try
      {
        // Any exception from the 7-Zip reader sends the read to the .NET zip reader, which uses
        // the same target streams.
        ReadWith7Zip(batchStream, listsAndStreams);
      }
      // Fall back to .Net Zip.   This will be needed on ARM platform (needs 32 and 64 ARM DLLs)
      catch
      {
        ReadWithNativeZip(batchStream, listsAndStreams);
      }

      Parallel.ForEach(listsAndStreams, AppSettings.Instance.Common.ComputingSettings.ParallelOptions, i =>
      {
        i.Stream.Position = 0;
        i.List.ReadFromStream(i.Stream);
        i.Stream.Close();
      });
      // References are rebuilt only after every list is parsed, because items look each other up
      // by stored index; for example, a Correlate resolves SampleList[SampleIndex].
      listsFromBatch.ForEach(b => b.ReReference());

      // Now some fixups.
      batch.ReferenceSample = batch.SampleList.FirstOrDefault(s => s.ReferenceSampleFromTsv);

      // Fix lost Correlate records: delete
      batch.PeakList.Where(p => p.Correlate == null).ToList().ForEach(p => p.Delete());

      // Fix lost LibEntry records: delete
      batch.HitList.Where(h => h.LibEntry == null).ToList().ForEach(h => h.Delete());

      batch.ChromatogramList.ForEach(c => c.RereferencePreviousAndNext());

      Logging.Debug($"Batch loaded from file in {sw.ElapsedMilliseconds}ms {batchStream.Length / (1024.0 * 1024.0):F1}MB");
      return true;
    }
    /// <summary>
    /// Entries are matched by substring, so a file name containing several list type names goes to
    /// the first such list in MasterLists order. Directory entries and entries matching no list are
    /// skipped.
    /// </summary>
    static void ReadWith7Zip(FileInfo fileInfo, List<ListAndStream> listsAndStreams)
    {
      using (var extractor = new SevenZipExtractor(fileInfo.FullName))
      {
        foreach (var info in extractor.ArchiveFileData)
        {
          if (info.IsDirectory) continue;
          var shortFileName = Path.GetFileName(info.FileName);
          var listAndStream = listsAndStreams.FirstOrDefault(i => shortFileName.Contains(i.List.GetType().Name));
          if (listAndStream != null) extractor.ExtractFile(info.Index, listAndStream.Stream);
        }
      }
    }
    static void ReadWithNativeZip(FileInfo fileInfo, List<ListAndStream> listsAndStreams)
    {
      using (var archive = ZipFile.OpenRead(fileInfo.FullName))
      {
        foreach (var entry in archive.Entries)
        {
          var shortFileName = Path.GetFileName(entry.FullName);
          var listAndStream = listsAndStreams.FirstOrDefault(i => shortFileName.Contains(i.List.GetType().Name));
          // Entries whose names contain no list type name are skipped by the null-conditional.
          listAndStream?.Stream.Let(entry.Open().CopyTo);
        }
      }
    }
  }
}

/*
 * Keeps an in-memory undo history as a stack of zip archives, each holding a full serialization of
 * a batch's master lists. The list is static, so one history is shared by every caller. Writing
 * trims old snapshots, serializes the lists in parallel and zips them into a new memory stream
 * that is pushed on top. Undo drops the top snapshot, which is the current state, and rebuilds the
 * batch from the one beneath it. It uses the same parse, re-reference and fixup steps as file
 * loading, followed by calibration, selection and recalculation.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.IO.Compression;
using Lanraren.Logging;
using Lanraren.Utils;
using MoreLinq;
using SevenZip;

namespace SearchReview
{
  public static class BatchUndoService
  {
    const bool Use7Zip = true;
    /// <summary>
    /// Oldest snapshot first and newest last. ReadFromUndo treats the last entry as the current
    /// state.
    /// </summary>
    private static readonly List<Stream> _undoList = new List<Stream>();

    public static void WriteToUndo(Batch batch)
    {
      // Before the push, more than five entries are cut back to the five newest, so six remain
      // afterwards. For example, with 7 entries, 2 are removed from the front, leaving 5, and the
      // new snapshot makes 6.
      if (_undoList.Count > 5)
      {
        _undoList.Take(_undoList.Count - 10).ForEach(s => s.Close());
        _undoList.RemoveRange(0, _undoList.Count - 5);
      }

      var stream = new MemoryStream();
      var sw = Stopwatch.StartNew();
      var listsFromBatch = batch.MasterLists.ToList();

      // As with file saving, primary indexes are set on every list before the parallel ReIndex
      // copies them into cross-list references.
      listsFromBatch.ForEach(b => b.ReIndexPrimary());
      batch.PeakList.StoreSelection();
      var listsAndStreams = listsFromBatch.Select(list => new ListAndStream { List = list, Stream = new MemoryStream() }).ToList();
      Parallel.ForEach(listsAndStreams, AppSettings.Instance.Common.ComputingSettings.ParallelOptions, i =>
      {
        i.List.ReIndex(); // These will be renumbered in retrieval as needed
        // Snapshots pass false for this flag, while the file save passes true.
        i.List.WriteToStream(i.Stream, false);
        i.Stream.Position = 0;
      });
      sw.Restart();

      // Always uses the .NET zip writer, regardless of the 7-Zip storage setting used for files.
      WriteToZip(listsAndStreams, stream);

      _undoList.Add(stream);
      Logging.Debug($"Batch added to undo list in {sw.ElapsedMilliseconds}ms {stream.Length / (1024.0 * 1024.0):F1}MB");
      batch.OnUndoStackChanged?.Invoke();
      batch.IsSavedToUndo = true;
      batch.ClearModified();
    }
    /// <summary>
    /// Needs at least two snapshots. The newest one mirrors the state being undone, so it is closed
    /// and removed, and the batch is rebuilt from the one before it, which becomes the new top.
    /// Example: with snapshots A, B, C, snapshot C is discarded and the batch is cleared and loaded
    /// from B, leaving A and B.
    /// </summary>
    public static void ReadFromUndo(Batch batch)
    {
      if (_undoList.Count < 2) return;

      batch.Clear();
      var listsFromBatch = batch.MasterLists.ToList();

      var sw = Stopwatch.StartNew();
      var archiveStream = _undoList[_undoList.Count - 2];
      _undoList.Last().Close(); // Trash the last one, since this will essentially be undone
      _undoList.RemoveAt(_undoList.Count - 1);
      // ReadFromZip cannot run from the same zip stream that's being written to for undo.
      // So copy it back to a memory stream for reading
      archiveStream.Position = 0;
      var tempStream = new MemoryStream();
      archiveStream.CopyTo(tempStream);
      tempStream.Position = 0;

      var listsAndStreams = listsFromBatch.Select(list => new ListAndStream { List = list, Stream = new MemoryStream() }).ToList();

      // Try 7z native library.
      try
      {
        // Any exception from the 7-Zip reader sends the read to the .NET zip reader over the same
        // copied stream.
        ReadWith7Zip(tempStream, listsAndStreams);
      }
      // Fall back to .Net Zip.   This will be needed on ARM platform (needs 32 and 64 ARM DLLs)
      catch
      {
        ReadWithNativeZip(tempStream, listsAndStreams);
      }

      Parallel.ForEach(listsAndStreams, AppSettings.Instance.Common.ComputingSettings.ParallelOptions, i =>
      {
        i.Stream.Position = 0;
        i.List.ReadFromStream(i.Stream);
        i.Stream.Close();
      });

      Logging.Debug($"Batch loaded from undo list in {sw.ElapsedMilliseconds}ms");
      sw.Restart();

      // Rebuilt only after all lists are parsed, because the stored indexes point into other
      // lists.
      listsFromBatch.ForEach(b => b.ReReference());

      // Now some fixups.
      batch.ReferenceSample = batch.SampleList.FirstOrDefault(s => s.ReferenceSampleFromTsv);

      // Fix lost Correlate records: delete
      batch.PeakList.Where(p => p.Correlate == null).ToList().ForEach(p => p.Delete());

      // Fix lost LibEntry records: delete
      batch.HitList.Where(h => h.LibEntry == null).ToList().ForEach(h => h.Delete());

      batch.ChromatogramList.ForEach(c => c.RereferencePreviousAndNext());

      // Need to load RI cal information
      batch.ChromatogramList.Where(c => c.HasData()).ForEach(c => c.LoadAndApplyRiCal());

      // The sample selection is derived from the samples of the restored peak selection. Current
      // falls back to the first sample, or to null when there are none.
      batch.PeakList.RestoreSelection();
      var peakSamples = batch.PeakList.Selection
        .Select(p => p.Chromatogram.Sample)
        .Distinct();
      batch.SampleList.SetSelection(peakSamples);
      batch.SampleList.Current = batch.SampleList.Selection.FirstOrDefault() ?? batch.SampleList.FirstOrDefault();

      batch.QuantBatch.ForceReload();
      Analyzer.CalculatePeaks(batch);
      batch.InvokeChangeHandlers();
      // Listeners are told the stack changed, and the batch is marked as matching the new top
      // snapshot.
      batch.OnUndoStackChanged?.Invoke();
      batch.IsSavedToUndo = true;
      batch.ClearModified();
    }

    static void WriteToZip(List<ListAndStream> listsAndStreams, Stream archiveStream)
    {
      WriteWithNativeZip(listsAndStreams, archiveStream);
    }

    static void WriteWith7Zip(List<ListAndStream> listsAndStreams, Stream archiveStream)
    {
      var compressor = new SevenZipCompressor { CompressionLevel = SevenZip.CompressionLevel.Fast };

      var dictionary = new Dictionary<string, Stream>();
      foreach (var i in listsAndStreams) dictionary[$"{i.List.GetType().Name}.tsv"] = i.Stream;
      compressor.CompressStreamDictionary(dictionary, archiveStream);
      foreach (var i in listsAndStreams) i.Stream.Close();
    }
    static void WriteWithNativeZip(List<ListAndStream> listsAndStreams, Stream archiveStream)
    {
      // leaveOpen is true so that disposing the archive writes the zip directory into the memory
      // stream without closing it, which keeps the snapshot readable later.
      using (var archive = new ZipArchive(archiveStream, ZipArchiveMode.Create, true))
      {
        foreach (var i in listsAndStreams)
        {
          // Each list becomes an entry named after its type, and its source stream is closed once
          // copied.
          using (var s = archive.CreateEntry($"{i.List.GetType().Name}.tsv", System.IO.Compression.CompressionLevel.Fastest).Open())
          {
            i.Stream.Seek(0, SeekOrigin.Begin);
            i.Stream.CopyTo(s);
            i.Stream.Close();
          }
        }
      }
    }

    /// <summary>
    /// Sends each non-directory entry to the first list whose type name occurs in the entry's file
    /// name.
    /// </summary>
    static void ReadWith7Zip(MemoryStream tempStream, List<ListAndStream> listsAndStreams)
    {
      using (var extractor = new SevenZipExtractor(tempStream))
      {
        foreach (var info in extractor.ArchiveFileData)
        {
          if (info.IsDirectory) continue;
          var shortFileName = Path.GetFileName(info.FileName);
          var listAndStream = listsAndStreams.FirstOrDefault(i => shortFileName.Contains(i.List.GetType().Name));
          extractor.ExtractFile(info.Index, listAndStream.Stream);
        }
      }
    }
    static void ReadWithNativeZip(MemoryStream tempStream, List<ListAndStream> listsAndStreams)
    {
      var archive = new ZipArchive(tempStream, ZipArchiveMode.Read);
      foreach (var entry in archive.Entries)
      {
        var shortFileName = Path.GetFileName(entry.FullName);
        var listAndStream = listsAndStreams.FirstOrDefault(i => shortFileName.Contains(i.List.GetType().Name));
        listAndStream?.Stream.Let(entry.Open().CopyTo);
      }
    }

    public static bool CanUndo() => _undoList.Count > 0;
    public static int UndoSize() => _undoList.Count;
    public static void ClearUndo() => _undoList.Clear();
  }
}

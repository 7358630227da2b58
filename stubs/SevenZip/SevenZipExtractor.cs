// Stand-in for the SevenZipSharp extractor (native 7z.dll), which cannot be had here.
// Reads 7z (and zip) archives with SharpCompress.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using SharpCompress.Archives;
using SharpCompress.Readers;

namespace SevenZip
{
  public class ArchiveFileInfo
  {
    public int Index { get; internal set; }
    public string FileName { get; internal set; }
    public bool IsDirectory { get; internal set; }
  }

  public class SevenZipExtractor : IDisposable
  {
    readonly IArchive _archive;
    readonly IArchiveEntry[] _entries;

    public SevenZipExtractor(string archiveFullName)
      : this(ArchiveFactory.Open(archiveFullName, new ReaderOptions()))
    {
    }

    /// <summary>The caller's stream is left open.</summary>
    public SevenZipExtractor(Stream archiveStream)
      : this(ArchiveFactory.Open(archiveStream, new ReaderOptions { LeaveStreamOpen = true }))
    {
    }

    SevenZipExtractor(IArchive archive)
    {
      _archive = archive;
      _entries = archive.Entries.ToArray();
      ArchiveFileData = new ReadOnlyCollection<ArchiveFileInfo>(_entries
        .Select((e, i) => new ArchiveFileInfo { Index = i, FileName = e.Key, IsDirectory = e.IsDirectory })
        .ToList());
    }

    public ReadOnlyCollection<ArchiveFileInfo> ArchiveFileData { get; }

    /// <summary>Writes the entry's content into the stream at its current position.</summary>
    public void ExtractFile(int index, Stream stream)
    {
      using (var entryStream = _entries[index].OpenEntryStream()) entryStream.CopyTo(stream);
    }

    public void Dispose() => _archive.Dispose();
  }
}

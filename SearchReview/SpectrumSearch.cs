/*
 * Searches each usable spectral library for hits to a spectrum, turns every hit into a
 * LibEntryValues record, and reloads libraries whose files changed. GetLibraryDefinitions supplies
 * the usable libraries for searching and reloading. After a search of a library that does not
 * throw, DoSearch stores the library file's write time in the static LastWriteTimes if none is
 * stored. ReloadLibrariesIfNeeded compares those times with the files at most once per 60 seconds,
 * unless SetReloadLibrariesFlag resets the timer. It reopens and closes each changed library and
 * drops its stored time, so the next search stores the new time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Agilent.MassSpectrometry.DataAnalysis;
using Lanraren.Logging;
using MoreLinq.Extensions;

namespace SearchReview
{
  public class SpectrumSearch
  {
    /// <summary>
    /// Keyed by library file name; filled by DoSearch only when a key is absent, and cleared per
    /// key by ReloadLibraryIfNeeded.
    /// </summary>
    public static Dictionary<string, DateTime> LastWriteTimes = new Dictionary<string, DateTime>();
    /// <summary>
    /// Time of the last reload check; DateTime.MinValue makes the next ReloadLibrariesIfNeeded call
    /// check.
    /// </summary>
    public static DateTime LastWriteTimesCheck;
    public string ExecutionMessage { get; private set; }

    public static LibraryDefinition[] GetLibraryDefinitions()
    {
      // Without cached definitions, one definition with default values is used, and it still has
      // to pass the filters below.
      var defs = LibraryDefinitionList.FromCache();
      if (defs == null)
      {
        defs = new LibraryDefinitionList();
        defs.AddNewItem().SetDefaultValues();
      }
      // A definition is kept only if it is enabled, its MsMatch lies in 0–100, and its path exists
      // as a file or directory. Its type must also match its extension, compared
      // case-insensitively: DotL needs a name ending in .L, Xml one ending in .XML, and type None
      // is dropped.
      return defs.Where(l => l.Enabled)
          .Where(l => l.MsMatch >= 0 && l.MsMatch <= 100)
          .Where(l => !String.IsNullOrWhiteSpace(l.FileName) && (File.Exists(l.FileName) || Directory.Exists(l.FileName)))
          .Where(l => l.LibraryFileType != LibraryFileType.None && ((l.LibraryFileType == LibraryFileType.DotL && l.FileName.ToUpper().EndsWith(".L")) || (l.LibraryFileType == LibraryFileType.Xml && l.FileName.ToUpper().EndsWith(".XML"))))
          .ToArray();
    }

    public static void SetReloadLibrariesFlag()
    {
      LastWriteTimesCheck = DateTime.MinValue;
    }

    public static void PreloadLibraries()
    {
      // Runs a search with a one-point spectrum twice, with a forced blocking collection of all
      // generations in between; the hits are discarded.
      var ss = new SpectrumSearch();
      ss.DoSearch(ColumnPhaseType.NonPolar, new SpectrumPoints(new[] { 43d }, new[] { 1000d }, 1));
      GC.Collect(int.MaxValue, GCCollectionMode.Forced, true);
      ss.DoSearch(ColumnPhaseType.NonPolar, new SpectrumPoints(new[] { 43d }, new[] { 1000d }, 1));
    }

    public static void ReloadLibrariesIfNeeded()
    {
      var lds = GetLibraryDefinitions();
      // The definitions are read on every call, but files are compared at most once a minute.
      if ((DateTime.Now - LastWriteTimesCheck).TotalSeconds > 60)
      {
        lds.ForEach(ReloadLibraryIfNeeded);
        LastWriteTimesCheck = DateTime.Now;
      }
    }

    public static void UnloadLibraries()
    {
      UnloadLibraries(GetLibraryDefinitions());
    }

    private static void UnloadLibraries(LibraryDefinition[] lds)
    {
      var libraries = LibraryManager.GetInstance().GetLibraries();
      foreach (var library in libraries)
      {
        library.CloseLibrary();
      }
    }

    private static void ReloadLibraryIfNeeded(LibraryDefinition ld)
    {
      var info = new FileInfo(ld.FileName);
      // A file with no stored time counts as changed, since any write time is later than
      // DateTime.MinValue.
      if (!SpectrumSearch.LastWriteTimes.TryGetValue(ld.FileName, out DateTime lastWriteTime))
      {
        lastWriteTime = DateTime.MinValue;
      }
      if (info.LastWriteTime > lastWriteTime)
      {
        var library = LibraryManager.GetInstance().GetLibraries().FirstOrDefault(lib => String.Equals(lib.LibraryPath, ld.FileName));
        // Only a library that LibraryManager already holds under the same path is reopened and
        // closed; otherwise nothing is removed and the file is compared again at the next check.
        if (library != null)
        {
          library.OpenLibrary(ld.FileName, true);
          library.CloseLibrary();
          LastWriteTimes.Remove(ld.FileName);
          Logging.Debug("Library modified", "ReloadLibraryIfNeeded");
        }
      }
    }

    public List<LibEntryValues> DoSearch(ColumnPhaseType columnPhaseType, SpectrumPoints spectrumPoints)
    {
      var list = new List<LibEntryValues>();

      var lds = GetLibraryDefinitions();
      // With no usable library only ExecutionMessage is set, and an empty list is returned.
      if (lds.Length == 0)
      {
        ExecutionMessage = "No enabled, existing or valid libraries found";
      }
      lds.ForEach(ld =>
      {
        // Xml definitions are read in the Amdis format and all others in the MasshunterRcol
        // format.
        var format = MSLibraryFormat.MasshunterRcol;
        if (ld.LibraryFileType == LibraryFileType.Xml)
        {
          format = MSLibraryFormat.Amdis;
        }

        // Screening is on for every screening type but None; Fast maps to UniqueHit and the rest
        // map to Default.
        LibrarySearchParams param = new LibrarySearchParams
        {
          ScreeningEnabled = (ld.LibraryScreeningType != LibraryScreeningType.None),
          ScreeningType = ((ld.LibraryScreeningType == LibraryScreeningType.Fast) ? ScreeningType.UniqueHit : ScreeningType.Default),
          MinMatchScore = (double)ld.MsMatch,
          MaxHitCount = ld.MaxHitCount
        };

        void Search()
        {
          // Opening the library is tried up to three times with a 10 ms pause. Failures on the
          // second and third tries are logged, and if all fail the library yields no hits and no
          // error.
          var retries = 3;
          DotProductSearch search = null;
          for (int i = 0; i < retries; i++)
          {
            try
            {
              search = new DotProductSearch(ld.FileName, format, param);
            }
            catch (Exception e)
            {
              if (i > 0) Logging.Debug($"Retrying {i + 1} of {retries}, Error library {Path.GetFileNameWithoutExtension(ld.FileName)}, {e.Message}", "DoSearch");
              System.Threading.Thread.Sleep(10);
              continue;
            }
            break;
          }

          if (search == null) return;
          var searchFlags = LibrarySearchMassAccuracy.Normal;
          double[] masses = null, intensities = null;
          foreach (var hit in search.Search(spectrumPoints.NormPoints.Select(p => p.X).ToArray(), spectrumPoints.NormPoints.Select(p => p.Y).ToArray(), searchFlags))
          {
            LibEntryValues entry;
            lock (list)
            {
              entry = new LibEntryValues();
              list.Add(entry);
            }
            var lineInfo = search.Library.GetCompoundInfo(hit.SpectrumId);
            search.Library.GetSpectrum(hit.SpectrumId, ref masses, ref intensities);

            // The entry ID comes from whichever of the two id types the hit carries.
            if (hit.SpectrumId is SpectrumRowId rowId)
            {
              entry.EntryID = rowId.CompoundID;
            }
            if (hit.SpectrumId is LibEntryId id)
            {
              entry.EntryID = id.Value;
            }

            entry.SpectrumBase64 = new SpectrumPoints(masses, intensities, AppSettings.Instance.DefaultMethod.SpectrumExtraction.MaxSpectrumPeakCount).Base64;
            entry.CompoundName = lineInfo.CompoundName?.Trim();
            entry.Formula = lineInfo.Formula?.Trim();
            entry.Mw = lineInfo.MolecularWeight;
            entry.Mp = lineInfo.MeltPt;
            entry.Bp = lineInfo.BoilPt;
            // The value comes by reflection from the first of these properties found on the
            // runtime type; the cast requires that value to be a double.
            foreach (var retentionTimeProperty in (new[] { "RetentionTime", "RetentionTimeRTL" }))
            {
              var prop = lineInfo.GetType().GetProperty(retentionTimeProperty);
              if (prop != null)
              {
                entry.Rt = (double)prop.GetValue(lineInfo, null);
                break;
              }
            }
            foreach (var retentionIndexProperty in (new[] { "RetentionIndex" }))
            {
              var prop = lineInfo.GetType().GetProperty(retentionIndexProperty);
              if (prop != null)
              {
                entry.Ri = (double)prop.GetValue(lineInfo, null);
                // Indices above 50000 are divided by 1000, e.g. 1234000 becomes 1234.
                if (entry.Ri > 50000)
                {
                  entry.Ri = entry.Ri / 1000;
                }
                break;
              }
            }
            var ring = 0;
            // The ring count is read from the configured field, rounded down after adding 0.1
            // (2.95 gives 3, 2.85 gives 2), and any value outside 0–10 becomes 0.
            switch (ld.AromaticRingCount)
            {
              case LibraryField.BoilingPoint:
                ring = (int)(entry.Bp + 0.1);
                break;
              case LibraryField.MeltingPoint:
                ring = (int)(entry.Mp + 0.1);
                break;
              case LibraryField.RetentionTime:
                ring = (int)(entry.Rt + 0.1);
                break;
              case LibraryField.RetentionIndex:
                ring = (int)(entry.Ri + 0.1);
                break;
              default:
                ring = 0;
                break;
            }
            if (ring < 0 || ring > 10)
            {
              ring = 0;
            }

            LibraryField riField = LibraryField.None;
            // Any other column phase leaves riField as None, so originalRi stays 0.
            switch (columnPhaseType)
            {
              case ColumnPhaseType.NonPolar:
                riField = ld.RiFieldNonPolar;
                break;
              case ColumnPhaseType.SemiPolar:
                riField = ld.RiFieldSemiPolar;
                break;
              case ColumnPhaseType.Polar:
                riField = ld.RiFieldPolar;
                break;
            }
            double originalRi = 0;
            switch (riField)
            {
              case LibraryField.BoilingPoint:
                originalRi = entry.Bp;
                break;
              case LibraryField.MeltingPoint:
                originalRi = entry.Mp;
                break;
              case LibraryField.RetentionTime:
                originalRi = entry.Rt;
                break;
              case LibraryField.RetentionIndex:
                originalRi = entry.Ri;
                break;
              default:
                break;
            }
            // A RiFactor below 0.000001 counts as 1, so a retention time of 12.5 with RiFactor 100
            // gives 1250. A result of 1.1 or less is stored as 0.
            originalRi *= ld.RiFactor < 0.000001 ? 1 : ld.RiFactor;
            if (originalRi <= 1.1)
            {
              originalRi = 0;
            }
            entry.LibOriginalRi = originalRi;
            // With RiQuality set, the first decimal holds the quality: 1234.7 scales to 12347,
            // giving LibRi 1234 and RiQuality 7. Without it the value is rounded half to even, so
            // 1234.7 gives 1235 and 1234.5 gives 1234.
            if (ld.RiQuality)
            {
              var scaledRi = (long)Math.Round((double)originalRi * 10);
              entry.LibRi = (int)(scaledRi / 10);
              entry.RiQuality = (int)(scaledRi % 10);
            }
            else
            {
              entry.LibRi = (int)Math.Round((double)originalRi);
              entry.RiQuality = 0;
            }
            entry.Library = search.Library.LibraryName;
            entry.Cas = lineInfo.ReferenceNumber.Trim();
            entry.AromaticRingCount = ring;
            entry.Info = lineInfo.UniqueKey.Trim();
            // Adding 0.5 before truncating rounds a non-negative match factor half up, e.g. 87.5
            // gives 88.
            entry.Match = (int)(hit.MatchFactor + 0.5);
          }
        }

        try
        {
          Search();
          // An already stored time is kept here, so only ReloadLibraryIfNeeded lets a newer write
          // time replace it.
          if (!LastWriteTimes.ContainsKey(ld.FileName))
          {
            var info = new FileInfo(ld.FileName);
            LastWriteTimes[ld.FileName] = info.LastWriteTime;
          }
        }
        catch (Exception ex)
        {
          // A rethrown exception ends the loop, so later libraries are not searched and the hits
          // gathered so far are not returned.
          Logging.Exception(ex, nameof(DoSearch));
          throw ex;
        }
      });
      return list;
    }
  }
}

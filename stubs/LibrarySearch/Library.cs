// Stand-in for the vendor spectral library search (LibraryManager, Library, DotProductSearch,
// LibrarySearchParams in Agilent.MassSpectrometry.DataAnalysis), which cannot be had here. It holds
// only the members that SearchReview/SpectrumSearch.cs calls and searches for real: a mass-weighted dot
// product over libraries in the XML form that SearchReview/AppendLibrary.cs writes (LibraryDataSet with
// Library, Compound and Spectrum elements, nested or flat; m/z and abundances as base64 doubles).
// A ".L" library is a folder holding that XML as library.xml (or such an XML file itself).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public enum MSLibraryFormat { MasshunterRcol, Amdis }

    public enum ScreeningType { Default, UniqueHit }

    /// <summary>Normal: m/z values are compared at unit mass.</summary>
    public enum LibrarySearchMassAccuracy { Normal }

    /// <summary>Key of a hit in a ".L" library.</summary>
    public class SpectrumRowId
    {
        public int CompoundID { get; set; }
    }

    /// <summary>Key of a hit in an XML library.</summary>
    public class LibEntryId
    {
        public int Value { get; set; }
    }

    /// <summary>Compound fields of a library entry, as SpectrumSearch reads them.</summary>
    public class LibCompoundInfo
    {
        public string CompoundName { get; set; }
        public string Formula { get; set; }
        public double MolecularWeight { get; set; }
        public double MeltPt { get; set; }
        public double BoilPt { get; set; }
        public double RetentionIndex { get; set; }
        public double RetentionTimeRTL { get; set; }
        public string ReferenceNumber { get; set; } = "";
        public string UniqueKey { get; set; } = "";
    }

    public class LibraryManager
    {
        private static readonly LibraryManager Instance = new LibraryManager();
        private readonly Dictionary<string, Library> _libraries = new Dictionary<string, Library>(StringComparer.OrdinalIgnoreCase);

        public static LibraryManager GetInstance() => Instance;

        public Library[] GetLibraries()
        {
            lock (_libraries)
                return _libraries.Values.ToArray();
        }

        internal Library Get(string path)
        {
            lock (_libraries)
            {
                if (!_libraries.TryGetValue(path, out var library))
                    _libraries[path] = library = new Library(path);
                return library;
            }
        }
    }

    public class Library
    {
        private class Entry
        {
            public int Id;
            public LibCompoundInfo Info;
            public double[] Mz, Abundance;
            public Dictionary<int, double> Unit;
        }

        private List<Entry> _entries;

        internal Library(string path)
        {
            LibraryPath = path;
        }

        public string LibraryPath { get; private set; }

        /// <summary>The full path, so that a hit can be traced back to its library file.</summary>
        public string LibraryName => LibraryPath;

        /// <summary>(Re)reads the library from the path.</summary>
        public void OpenLibrary(string path, bool readOnly)
        {
            var entries = Read(path);
            lock (this)
            {
                LibraryPath = path;
                _entries = entries;
            }
        }

        /// <summary>Drops the entries read; the next search reads the file again.</summary>
        public void CloseLibrary()
        {
            lock (this)
                _entries = null;
        }

        public LibCompoundInfo GetCompoundInfo(object spectrumId) => Find(spectrumId).Info;

        public void GetSpectrum(object spectrumId, ref double[] mz, ref double[] abundance)
        {
            var entry = Find(spectrumId);
            mz = (double[])entry.Mz.Clone();
            abundance = (double[])entry.Abundance.Clone();
        }

        private Entry Find(object spectrumId)
        {
            int id = spectrumId is SpectrumRowId row ? row.CompoundID : ((LibEntryId)spectrumId).Value;
            return Entries.First(e => e.Id == id);
        }

        private List<Entry> Entries
        {
            get
            {
                lock (this)
                    return _entries ?? (_entries = Read(LibraryPath));
            }
        }

        internal List<(object id, double match, string name)> Search(ushort[] mz, ushort[] abundance, LibrarySearchParams param, MSLibraryFormat format)
        {
            var query = ToUnitMass(mz.Select(m => (double)m).ToArray(), abundance.Select(a => (double)a).ToArray());
            var queryTop = query.OrderByDescending(p => p.Value).Take(10).Select(p => p.Key).ToList();
            var hits = new List<(object id, double match, string name)>();
            foreach (var entry in Entries)
            {
                // Screening passes only entries whose base peak is one of the query's ten largest.
                if (param.ScreeningEnabled && entry.Unit.Count > 0 && !queryTop.Contains(entry.Unit.OrderByDescending(p => p.Value).First().Key))
                    continue;
                double match = Match(query, entry.Unit);
                if (match < param.MinMatchScore)
                    continue;
                object id = format == MSLibraryFormat.Amdis ? (object)new LibEntryId { Value = entry.Id } : new SpectrumRowId { CompoundID = entry.Id };
                hits.Add((id, match, entry.Info.CompoundName));
            }
            var ordered = hits.OrderByDescending(h => h.match).AsEnumerable();
            if (param.ScreeningEnabled && param.ScreeningType == ScreeningType.UniqueHit)
                ordered = ordered.GroupBy(h => h.name).Select(g => g.First());
            return ordered.Take(param.MaxHitCount > 0 ? param.MaxHitCount : int.MaxValue).ToList();
        }

        /// <summary>
        /// 100 x the squared cosine of the two spectra, each peak weighted by m/z x sqrt(abundance).
        /// </summary>
        private static double Match(Dictionary<int, double> a, Dictionary<int, double> b)
        {
            double ab = 0, aa = 0, bb = 0;
            foreach (var p in a)
            {
                double wa = p.Key * Math.Sqrt(p.Value);
                aa += wa * wa;
                if (b.TryGetValue(p.Key, out var v))
                    ab += wa * p.Key * Math.Sqrt(v);
            }
            foreach (var p in b)
                bb += p.Key * p.Key * p.Value;
            return aa == 0 || bb == 0 ? 0 : 100 * ab * ab / (aa * bb);
        }

        private static Dictionary<int, double> ToUnitMass(double[] mz, double[] abundance)
        {
            var unit = new Dictionary<int, double>();
            for (int i = 0; i < Math.Min(mz.Length, abundance.Length); i++)
            {
                int m = (int)Math.Round(mz[i]);
                unit[m] = (unit.TryGetValue(m, out var v) ? v : 0) + Math.Max(0, abundance[i]);
            }
            double max = unit.Count == 0 ? 0 : unit.Values.Max();
            return max <= 0 ? new Dictionary<int, double>() : unit.ToDictionary(p => p.Key, p => p.Value / max);
        }

        private static List<Entry> Read(string path)
        {
            var file = Directory.Exists(path) ? Path.Combine(path, "library.xml") : path;
            var doc = XDocument.Load(file);
            string Field(XElement e, string name) => e.Elements().FirstOrDefault(c => c.Name.LocalName == name)?.Value;
            double Number(XElement e, string name) =>
                double.TryParse(Field(e, name), NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : 0;
            double[] Doubles(string base64)
            {
                var bytes = string.IsNullOrWhiteSpace(base64) ? new byte[0] : Convert.FromBase64String(base64);
                var values = new double[bytes.Length / 8];
                Buffer.BlockCopy(bytes, 0, values, 0, values.Length * 8);
                return values;
            }

            var compounds = doc.Descendants().Where(e => e.Name.LocalName == "Compound").ToList();
            var entries = new List<Entry>();
            foreach (var spectrum in doc.Descendants().Where(e => e.Name.LocalName == "Spectrum"))
            {
                var compound = spectrum.Parent?.Name.LocalName == "Compound" ? spectrum.Parent
                    : compounds.FirstOrDefault(c => Field(c, "CompoundID") == Field(spectrum, "CompoundID"));
                if (compound == null)
                    continue;
                int id = (int)Number(compound, "CompoundID");
                if (entries.Any(e => e.Id == id))
                    continue;
                var mz = Doubles(Field(spectrum, "MzValues"));
                var abundance = Doubles(Field(spectrum, "AbundanceValues"));
                entries.Add(new Entry
                {
                    Id = id,
                    Mz = mz,
                    Abundance = abundance,
                    Unit = ToUnitMass(mz, abundance),
                    Info = new LibCompoundInfo
                    {
                        CompoundName = Field(compound, "CompoundName") ?? "",
                        Formula = Field(compound, "Formula") ?? "",
                        MolecularWeight = Number(compound, "MolecularWeight"),
                        MeltPt = Number(compound, "MeltingPoint"),
                        BoilPt = Number(compound, "BoilingPoint"),
                        RetentionIndex = Number(compound, "RetentionIndex"),
                        RetentionTimeRTL = Number(compound, "RetentionTimeRTL"),
                        ReferenceNumber = Field(compound, "CASNumber") ?? "",
                        UniqueKey = Field(compound, "Description") ?? "",
                    }
                });
            }
            return entries;
        }
    }

    public class LibrarySearchParams
    {
        public bool ScreeningEnabled { get; set; }
        public ScreeningType ScreeningType { get; set; }
        public double MinMatchScore { get; set; }
        public int MaxHitCount { get; set; }
    }

    public class LibrarySearchHit
    {
        public object SpectrumId { get; internal set; }
        public double MatchFactor { get; internal set; }
    }

    public class DotProductSearch
    {
        private readonly MSLibraryFormat _format;
        private readonly LibrarySearchParams _param;

        /// <summary>Throws when the library path does not exist, as an unopenable library does.</summary>
        public DotProductSearch(string libraryPath, MSLibraryFormat format, LibrarySearchParams param)
        {
            if (!File.Exists(libraryPath) && !Directory.Exists(libraryPath))
                throw new FileNotFoundException("Library not found", libraryPath);
            Library = LibraryManager.GetInstance().Get(libraryPath);
            _format = format;
            _param = param;
        }

        public Library Library { get; }

        public IEnumerable<LibrarySearchHit> Search(ushort[] mz, ushort[] abundance, LibrarySearchMassAccuracy accuracy) =>
            Library.Search(mz, abundance, _param, _format).Select(h => new LibrarySearchHit { SpectrumId = h.id, MatchFactor = h.match });
    }
}

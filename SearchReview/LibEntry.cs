/*
 * Represents one library search hit. Every persisted property calls OnModified only when the value
 * really changes, which marks the owning list and batch modified. ImportValues copies a
 * LibEntryValues record in, cuts the "(=" annotations off the name into CompoundName while filling
 * the Jalmeto fields from them, and takes a retention index from an n-alkane name when none was
 * given. Deleting an entry removes it from the batch's LibEntryList.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Lanraren.Logging;

namespace SearchReview
{
    public class LibEntry : Item
    {
        private string _libraryFileName;
        private int _entryID;
        private int _match;
        private string _name;
        private string _compoundName;
        private string _cas;
        private string _company;
        private string _info;
        private double _libOriginalRi;
        private int _libRi;
        private int _riQuality;
        private double _rt;
        private double _mw;
        private double _mp;
        private double _bp;
        private int _aromaticRingCount;
        private string _formula;
        private double _userIndex;
        private int _jalmetoCoc;
        private int _jalmetoCid;
        private string _jalmetoIupac;
        private int _jalmetoFema;
        private double _jalmetoRrf;
        private int _jalmetoItemNumber;

        public int RefCount;
        public LibEntry DuplicatePrimary;

        public string SpectrumText => SpectrumPoints?.AsText();

        /// <summary>
        /// Each call strips one extension and any directory, so "libs\flavor.lib.db" becomes
        /// "flavor". A name with only one extension loses just that one.
        /// </summary>
        public string LibraryWithoutExtension => Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(LibraryFileName));

        /// <summary>
        /// Joins entry ID, integer index, CAS, stripped compound name and bare library name with
        /// tabs, so two entries that agree on all five give the same key.
        /// </summary>
        public string Key => $"{EntryID}\t{LibRi}\t{Cas}\t{CompoundName}\t{LibraryWithoutExtension}";

        public override void ReReference()
        {
        }

        public override void ReIndex()
        {
        }

        public LibEntry(IItemList list)
        {
            // The cast throws if the list is not a LibEntryList, and list.Add then registers the
            // entry with that list.
            List = (LibEntryList)list;
            list.Add(this);
        }

        /// <summary>
        /// This form leaves List unset, so OnModified reports nowhere until the entry is added to a
        /// list.
        /// </summary>
        public LibEntry() { }

        protected override void OnDelete()
        {
            // Batch is read through List, so the entry must still be attached to a list here.
            Batch.LibEntryList.Remove(this);
        }

        [Tsv(null, null, null, null, null, false)]
        public string LibraryFileName
        {
            get => _libraryFileName;
            set
            {
                // string.Equals is ordinal and treats two nulls as equal, so only a real text
                // change marks the item modified. The other string properties follow the same
                // rule.
                if (string.Equals(_libraryFileName, value))
                {
                    return;
                }

                _libraryFileName = value;
                OnModified();
            }
        }

        [Tsv(null, null, null, null, null, false)]
        public int EntryID
        {
            get => _entryID;
            set
            {
                if (_entryID == value)
                {
                    return;
                }

                _entryID = value;
                OnModified();
            }
        }

        [Tsv(null, null, null, null, null, false)]
        public int Match
        {
            get => _match;
            set
            {
                if (_match == value)
                {
                    return;
                }

                _match = value;
                OnModified();
            }
        }

        [Tsv(null, null, null, null, null, false)]
        public string Name
        {
            get => _name;
            set
            {
                if (string.Equals(_name, value))
                {
                    return;
                }

                _name = value;
                OnModified();
            }
        }

        [Tsv(null, null, null, null, null, false)]
        public string CompoundName
        {
            get => _compoundName;
            set
            {
                if (string.Equals(_compoundName, value))
                {
                    return;
                }

                _compoundName = value;
                OnModified();
            }
        }

        [Tsv(null, null, null, null, null, false)]
        public string Cas
        {
            get => _cas;
            set
            {
                if (string.Equals(_cas, value))
                {
                    return;
                }

                _cas = value;
                OnModified();
            }
        }

        [Tsv(null, null, null, null, null, false)]
        public string Company
        {
            get => _company;
            set
            {
                if (string.Equals(_company, value))
                {
                    return;
                }

                _company = value;
                OnModified();
            }
        }

        [Tsv(null, null, null, null, null, false)]
        public string Info
        {
            get => _info;
            set
            {
                if (string.Equals(_info, value))
                {
                    return;
                }

                _info = value;
                OnModified();
            }
        }

        [Tsv(null, null, null, null, null, false)]
        public string Formula
        {
            get => _formula;
            set
            {
                if (string.Equals(_formula, value))
                {
                    return;
                }

                _formula = value;
                OnModified();
            }
        }

        [Tsv(null, null, null, null, null, false)]
        public int AromaticRingCount
        {
            get => _aromaticRingCount;
            set
            {
                if (_aromaticRingCount == value)
                {
                    return;
                }

                _aromaticRingCount = value;
                OnModified();
            }
        }

        [Tsv(null, null, null, null, null, false)]
        public double Bp
        {
            get => _bp;
            set
            {
                // Doubles count as unchanged within 1e-8, so moving Bp from 100.0 to 100.000000005
                // keeps the old value and raises nothing. The other double properties use the same
                // tolerance.
                if (Math.Abs(_bp - value) < 0.00000001)
                {
                    return;
                }

                _bp = value;
                OnModified();
            }
        }

        [Tsv(null, null, null, null, null, false)]
        public double Mp
        {
            get => _mp;
            set
            {
                if (Math.Abs(_mp - value) < 0.00000001)
                {
                    return;
                }

                _mp = value;
                OnModified();
            }
        }

        [Tsv(null, null, null, null, null, false)]
        public double Mw
        {
            get => _mw;
            set
            {
                if (Math.Abs(_mw - value) < 0.00000001)
                {
                    return;
                }

                _mw = value;
                OnModified();
            }
        }

        [Tsv(null, null, null, null, null, false)]
        public double Rt
        {
            get => _rt;
            set
            {
                if (Math.Abs(_rt - value) < 0.00000001)
                {
                    return;
                }

                _rt = value;
                OnModified();
            }
        }

        [Tsv(null, null, null, null, null, false)]
        public double LibOriginalRi
        {
            get => _libOriginalRi;
            set
            {
                if (Math.Abs(_libOriginalRi - value) < 0.00000001)
                {
                    return;
                }

                _libOriginalRi = value;
                OnModified();
            }
        }

        [Tsv(null, null, null, null, null, false)]
        public int LibRi
        {
            get => _libRi;
            set
            {
                // Both operands are integers, so despite the tolerance this is a plain equality
                // test.
                if (Math.Abs(_libRi - value) < 0.00000001)
                {
                    return;
                }

                _libRi = value;
                OnModified();
            }
        }

        [Tsv(null, null, null, null, null, false)]
        public int RiQuality
        {
            get => _riQuality;
            set
            {
                if (_riQuality == value)
                {
                    return;
                }

                _riQuality = value;
                OnModified();
            }
        }

        /// <summary>
        /// Assigning SpectrumPoints directly raises no modified flag; only the SpectrumBase64
        /// setter does.
        /// </summary>
        public SpectrumPoints SpectrumPoints { get; set; }

        [Tsv(null, null, null, null, null, false)]
        public string SpectrumBase64
        {
            get => SpectrumPoints?.Base64;
            set
            {
                // The check compares against the text of the current spectrum, so an equal string
                // skips rebuilding SpectrumPoints.
                if (string.Equals(SpectrumBase64, value))
                {
                    return;
                }

                SpectrumPoints = SearchReview.SpectrumPoints.CreateSpectrumPoints(value);
                OnModified();
            }
        }

        [Tsv(null, null, null, null, null, false)]
        public double UserIndex
        {
            get => _userIndex;
            set
            {
                if (Math.Abs(_userIndex - value) < 0.00000001)
                {
                    return;
                }

                _userIndex = value;
                OnModified();
            }
        }

        public void ImportValues(LibEntryValues values)
        {
            // Each assignment goes through its setter, so every changed field calls OnModified.
            // Name keeps the raw compound name, and CompoundName gets the stripped form below.
            LibraryFileName = values.Library;
            EntryID = values.EntryID;
            Match = values.Match;
            Name = values.CompoundName;
            Cas = values.Cas;
            Company = values.Company;
            Info = values.Info;
            UserIndex = values.UserIndex;
            Formula = values.Formula;
            AromaticRingCount = values.AromaticRingCount;
            Bp = values.Bp;
            Mp = values.Mp;
            Mw = values.Mw;
            Rt = values.Rt;
            LibRi = values.LibRi;
            LibOriginalRi = values.LibOriginalRi;
            RiQuality = values.RiQuality;
            SpectrumBase64 = values.SpectrumBase64;

            // ExtractJalmetoValues parses RRF numbers with the current culture, so that parse runs
            // only while this StorageCulture object is alive.
            using (new StorageCulture())
            {
                CompoundName = ExtractNameValues(Name);
            }

            // A LibRi of 1 or less counts as missing, and it is then taken from the stripped name,
            // so "n-Decane" gives 1000.
            if (LibRi < 1.1)
            {
                SetNAlkaneRetentionIndices(CompoundName);
            }
        }

        private static readonly Regex NAlkaneRegex = new Regex(@"^C\d+$");
        /// <summary>
        /// Straight-chain alkanes from one to forty carbons in order, so index + 1 is the carbon
        /// count.
        /// </summary>
        private static readonly string[] NAlkaneNames = new[]
        {
            "METHANE", "ETHANE", "PROPANE", "BUTANE", "PENTANE", "HEXANE",
            "HEPTANE", "OCTANE", "NONANE", "DECANE", "UNDECANE", "DODECANE",
            "TRIDECANE", "TETRADECANE", "PENTADECANE", "HEXADECANE",
            "HEPTADECANE", "OCTADECANE", "NONADECANE", "EICOSANE",
            "HENEICOSANE", "DOCOSANE", "TRICOSANE", "TETRACOSANE",
            "PENTACOSANE", "HEXACOSANE", "HEPTACOSANE", "OCTACOSANE",
            "NONACOSANE", "TRIACONTANE", "HENTRIACONTANE", "DOTRIACONTANE",
            "TRITRIACONTANE", "TETRATRIACONTANE", "PENTATRIACONTANE",
            "HEXATRIACONTANE", "HEPTATRIACONTANE", "OCTATRIACONTANE",
            "NONATRIACONTANE", "TETRACONTANE"
        };

        public void SetNAlkaneRetentionIndices(string name)
        {
            // A blank name resets LibRi to 0. A name that matches neither rule below leaves LibRi
            // as it was.
            if (string.IsNullOrWhiteSpace(name))
            {
                LibRi = 0;
                return;
            }

            // The "N-" prefix is checked after the current-culture upper-casing, so "n-hexane"
            // becomes "HEXANE".
            name = name.Trim().ToUpper();
            if (name.StartsWith("N-"))
            {
                name = name.Substring(2);
            }

            var idx = Array.IndexOf(NAlkaneNames, name);
            if (idx > -1)
            {
                // Index 9 ("DECANE") gives 1000, and index 39 ("TETRACONTANE") gives 4000.
                LibRi = (idx + 1) * 100;
                return;
            }

            if (NAlkaneRegex.IsMatch(name))
            {
                // Carbon-number shorthand: "C12" gives 1200, and so do counts above forty that the
                // table lacks.
                LibRi = int.Parse(name.Substring(1)) * 100;
            }
        }

        private string ExtractNameValues(string name)
        {
            return ExtractJalmetoValues(name);
        }

        [Tsv(null, null, null, null, null, false)]
        public int JalmetoCoc
        {
            get => _jalmetoCoc;
            set
            {
                if (_jalmetoCoc == value)
                {
                    return;
                }

                _jalmetoCoc = value;
                OnModified();
            }
        }

        [Tsv(null, null, null, null, null, false)]
        public int JalmetoCid
        {
            get => _jalmetoCid;
            set
            {
                if (_jalmetoCid == value)
                {
                    return;
                }

                _jalmetoCid = value;
                OnModified();
            }
        }

        [Tsv(null, null, null, null, null, false)]
        public string JalmetoIupac
        {
            get => _jalmetoIupac;
            set
            {
                if (string.Equals(_jalmetoIupac, value))
                {
                    return;
                }

                _jalmetoIupac = value;
                OnModified();
            }
        }

        [Tsv(null, null, null, null, null, false)]
        public int JalmetoFema
        {
            get => _jalmetoFema;
            set
            {
                if (_jalmetoFema == value)
                {
                    return;
                }

                _jalmetoFema = value;
                OnModified();
            }
        }

        [Tsv(null, null, null, null, null, false)]
        public double JalmetoRrf
        {
            get => _jalmetoRrf;
            set
            {
                if (Math.Abs(_jalmetoRrf - value) < 0.00000001)
                {
                    return;
                }

                _jalmetoRrf = value;
                OnModified();
            }
        }

        [Tsv(null, null, null, null, null, false)]
        public int JalmetoItemNumber
        {
            get => _jalmetoItemNumber;
            set
            {
                if (_jalmetoItemNumber == value)
                {
                    return;
                }

                _jalmetoItemNumber = value;
                OnModified();
            }
        }

        /// <summary>
        /// Splits the name at each "(=" and returns the text before the first one, e.g. "Linalool
        /// (=CID 6549) (=RRF 1.2)" returns "Linalool", sets JalmetoCid to 6549 and JalmetoRrf to
        /// 1.2.
        /// </summary>
        private string ExtractJalmetoValues(string name)
        {
            // A null or blank name is returned unchanged and leaves the Jalmeto fields as they
            // were.
            if (string.IsNullOrWhiteSpace(name))
            {
                return name;
            }

            // No Jalmeto field is reset first, so a value missing from this name keeps whatever
            // was set before. With no "(=" present, the split has one part and the whole trimmed
            // name is returned.
            var split = Regex.Split(name, @"\(=");
            var result = split[0].Trim();
            // The loop starts at 0, so the plain name part is also tested against the prefixes. A
            // name beginning with "CID", or with "COC", "Fema", "Item" or "RRF" in any case, sets
            // that field, and sets it to 0 when its last word is not a number.
            for (var i = 0; i < split.Length; i++)
            {
                // Trims spaces and closing parentheses from both ends, so "CID 6549) " becomes
                // "CID 6549".
                var item = split[i].Trim(' ', ')');
                // The value is the last token after splitting on runs of spaces, hyphens and
                // colons. So "COC: 12-34" yields 34, and "RRF -1.5" yields 1.5 because the minus
                // sign counts as a separator.
                var value = Regex.Split(item, @"[- :]+").Last();

                // CID is matched case-sensitively, unlike the other prefixes.
                if (item.StartsWith("CID"))
                {
                    JalmetoCid = int.TryParse(value, out int cid) ? cid : 0;
                }
                else if (item.StartsWith("COC", StringComparison.OrdinalIgnoreCase))
                {
                    JalmetoCoc = int.TryParse(value, out int coc) ? coc : 0;
                }
                else if (item.StartsWith("Fema", StringComparison.OrdinalIgnoreCase))
                {
                    JalmetoFema = int.TryParse(value, out int fema) ? fema : 0;
                }
                else if (item.StartsWith("Item", StringComparison.OrdinalIgnoreCase))
                {
                    JalmetoItemNumber = int.TryParse(value, out var itemNumber) ? itemNumber : 0;
                }
                else if (item.StartsWith("RRF", StringComparison.OrdinalIgnoreCase))
                {
                    JalmetoRrf = double.TryParse(value, out double rrf) ? rrf : 0;
                }
                else if (i == 1)
                {
                    // Only the first annotation, and only when it has none of the known prefixes,
                    // is taken as the IUPAC text, e.g. "(=propan-2-ol)".
                    JalmetoIupac = item;
                }
            }

            return result;
        }
    }
}

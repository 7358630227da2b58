using Lanraren;
using Lanraren.Grid;
using Lanraren.Logging;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using TenTec.Windows.iGridLib;

namespace SearchReview
{
    /// <summary>
    /// Hit corresponds to a spectrum match from Search.
    /// It is referenced by the corresponding <see cref="Peak"/> instance.
    /// </summary>
    public class Hit : Item
    {
        /// <summary>
        /// Zero means no match has been stored on this hit, so the Match getter falls back to the
        /// library entry's value.
        /// </summary>
        private int _match;
        private LibEntry _libEntry;
        private Peak _peak;

        /// <summary>
        /// Initializes an instance of a Hit
        /// </summary>
        /// <param name="list">A list of hits</param>
        public Hit(IItemList list): this()
        
            {
                // The cast requires a HitList; any other IItemList throws InvalidCastException
                // before the hit is added to it.
                List = (HitList)list;
                list.Add(this);
            }
        public Hit() { }

        /// <summary>
        /// Sets the library entry.
        /// </summary>
        /// <returns>The LibEntry that was created.</returns>
        public LibEntry NewLibEntry()
        {
            // The entry is created in the batch-wide library list, so it can be shared by several
            // hits and is released by reference count in OnDelete.
            var entry = Batch.LibEntryList.NewLibEntry();
            LibEntry = entry;
            return entry;
        }

        /// <summary>
        /// Actions to happed when hit is deleted.
        /// Remove hit from the batch
        /// </summary>
        protected override void OnDelete()
        {
            // Library entries are reference counted across hits. The entry is deleted only when
            // the last hit using it goes away, and a shared entry is left in place.
            if (LibEntry != null)
            {
                LibEntry.RefCount--;
                if (LibEntry.RefCount == 0)
                {
                    LibEntry.Delete();
                }
            }
            if (Peak!=null)
            {
                // The accepted hit is cleared before the hit is removed from the peak, so the peak
                // never keeps pointing at a hit that is no longer in its list or in the batch.
                if (Peak.AcceptedHit == this)
                {
                    Peak.AcceptedHit = null;
                }
                Peak.Hits.Remove(this);
            }
            Batch.HitList.Remove(this);
        }

        /// <summary>
        /// Gets or sets the <see cref="LibEntry"/> of the hit
        /// </summary>
        public LibEntry LibEntry
        {
            get
            {
                return _libEntry;
            }
            set
            {
                // Assigning the same entry returns early, so OnModified fires only on a real
                // change.
                if (_libEntry == value) return;
                _libEntry = value;
                OnModified();
            }
        }
        /// <summary>
        /// Gets or sets the index of the library entry
        /// </summary>
        [Tsv]
        public int LibEntryIndex { get; set; }
        /// <summary>
        /// Gets or sets the peak that is referenced by the hit
        /// </summary>
        public Peak Peak
        {
            get
            {
                return _peak;
            }
            set
            {
                // Assigning the same peak returns early, so OnModified fires only on a real
                // change.
                if (_peak == value) return;
                _peak = value;
                OnModified();
            }
        }
        /// <summary>
        /// Gets or sets the index the peak list item 
        /// containing this hit (if it exists)
        /// </summary>
        [Tsv]
        public int PeakIndex { get; set; }

        /// <summary>
        /// Gets the library file name with its extension.
        /// </summary>
        public string LibraryFileName { get { return LibEntry.LibraryFileName; } }

        /// <summary>
        /// Gets the library file name.
        /// </summary>
        [GridColumn("Library"), GridToolTip("Library file name")]
        [GridReadOnly]
        public string LibraryWithoutExtension { get { return LibEntry.LibraryWithoutExtension; } }


        #region Public API columns
        /// <summary>
        /// Index of item in DotL library
        /// </summary>
        [GridColumn("EntryID")]
        [GridToolTip("Index of item in DotL library")]
        [GridFormat("0;#;#")]
        [GridReadOnly]
        public int EntryID { get { return LibEntry.EntryID; } }
        [GridColumn("Match")]
        [GridToolTip("Spectrum match")]
        [GridReadOnly]
        [Tsv]

        public int Match
        {
            // A stored value of 0 counts as unset and shows the library entry's match, so an
            // explicit 0 cannot be shown here.
            get { return _match == 0 ? LibEntry.Match :_match ; }
            set { if (_match==value) return; _match = value; OnModified(); }
        }
        [GridColumn("Name")]
        [GridToolTip("Untreated name from the library")]
        [GridReadOnly]
        public string Name { get { return LibEntry.Name; } }
        [GridColumn("Compound")]
        [GridToolTip("Compound name")]
        [GridReadOnly]
        public string CompoundName { get { return LibEntry.CompoundName; } }
        [GridColumn("CAS")]
        [GridToolTip("CAS number")]
        [GridContentAlign(iGContentAlignment.MiddleRight)]
        public string Cas { get { return LibEntry.Cas; } }
        /// <summary>
        /// Gets the company name of the library entry
        /// </summary>
        [GridColumn("Company")]
        [GridToolTip("Company name of the library entry")]
        [GridReadOnly]
        public string Company { get { return LibEntry.Company; } }
        [GridColumn("Info")]
        [GridToolTip("Information")]
        [GridReadOnly]
        public string Info { get { return LibEntry.Info; } }
        [GridColumn("UserIndex")]
        [GridToolTip("User index")]
        [GridFormat("0.0000;#;#")]
        [GridReadOnly]
        public double UserIndex { get { return LibEntry.UserIndex; } }
        [GridColumn("Formula")]
        [GridToolTip("Chemical formula")]
        [GridReadOnly]
        public string Formula { get { return LibEntry.Formula; } }
        [GridColumn("AR")]
        [GridToolTip("Aromatic ring count")]
        [GridReadOnly]
        public int AromaticRingCount { get { return LibEntry.AromaticRingCount; } }
        [GridColumn("BP")]
        [GridToolTip("Boiling point")]
        [GridFormat("0.0;#;#")]
        [GridReadOnly]
        public double Bp { get { return LibEntry.Bp; } }
        [GridColumn("MP")]
        [GridToolTip("Melting point")]
        [GridFormat("0.0;#;#")]
        [GridReadOnly]
        public double Mp { get { return LibEntry.Mp; } }

        [GridColumn("MW")]
        [GridToolTip("Molecular weight")]
        [GridFormat("0.0000;#;#")]
        [GridReadOnly]
        public double Mw { get { return LibEntry.Mw; } }
        [GridColumn("RI")]
        [GridToolTip("Peak retention index")]
        [GridFormat("0.0;#;#")]
        [GridReadOnly]
        public double PeakRi { get { return Peak?.Ri ?? 0d; } }
        [GridColumn("RT")]
        [GridToolTip("Peak retention time")]
        [GridFormat("0.000;#;#")]
        [GridReadOnly]
        public double PeakRt { get { return Peak?.Rt ?? 0; } }
        [GridColumn("LRI")]
        [GridToolTip("The retention index that will be used")]
        [GridFormat("0;#;#")]
        [GridReadOnly]
        public int LibRi { get { return LibEntry.LibRi; } }
        [GridColumn("LORI")]
        [GridToolTip("The original library retention index")]
        [GridFormat("0.0;#;#")]
        [GridReadOnly]
        public double LibOriginalRi { get { return LibEntry.LibOriginalRi; } }
        [GridColumn("LRT")]
        [GridToolTip("Library retention time")]
        [GridFormat("0.000;#;#")]
        [GridReadOnly]
        public double LibRt { get { return LibEntry.Rt; } }
        [GridColumn("QRI")]
        [GridToolTip("Quality of the retention index")]
        [GridFormat("0;#;#")]
        [GridReadOnly]
        public int RiQuality { get { return LibEntry.RiQuality; } }
        /// <summary>
        /// The format "0;#;0" shows a zero delta as "0" and a negative delta without its minus
        /// sign.
        /// </summary>
        [GridColumn("DRI")]
        [GridToolTip("Delta retention index")]
        [GridFormat("0;#;0")]
        [GridReadOnly]
        public double RiDelta
        {
            get
            {
                // Because ?? binds tighter than ?:, the -1 applies only to the subtraction when
                // Peak is null. A LibRi of 0 or 1 means no usable library index and gives NaN.
                // Example: LibRi 1500 and peak Ri 1496.5 give 3.5.
                return LibRi < 1.1? double.NaN : LibRi - (Peak?.Ri)??-1;
            }
        }
        [GridColumn("ARI")]
        [GridToolTip("Absolute delta retention index")]
        [GridFormat("0;#;0")]
        [GridReadOnly]
        public double RiDeltaAbs { get { return Math.Abs(RiDelta); } }
        /// <summary>
        /// The score falls linearly from 100 at a delta of 0 to 0 at a delta of 10 or more, rounded
        /// half up. Example: |delta| 3.5 gives (10 - 3.5) / 10 * 100 + 0.5 = 65.5, so 65.
        /// </summary>
        [GridColumn("MRI")]
        [GridToolTip("Match retention index")]
        [GridFormat("0;#;#")]
        [GridReadOnly]
        public int RiMatch { get { return double.IsNaN(RiDelta) ? 0 : (int)((10 - Math.Min(10, Math.Abs(RiDelta))) / 10 * 100 + 0.5); } }
        public SpectrumPoints SpectrumPoints { get { return LibEntry.SpectrumPoints; } }


        #endregion Public API columns


        /// <summary>
        /// Determines whether this is a valid search hit.
        /// </summary>
        /// <returns></returns>
        public override bool IsValid()
        {
            // ReReference indexes PeakList with PeakIndex, so a hit must pass this check before it
            // is re-referenced.
            return PeakIndex < Batch.PeakList.Count;
        }

        /// <summary>
        /// Restores references when the batch is deserialized from disk
        /// </summary>
        /// 
        /// <returns></returns>
        public override void ReReference()
        {
            // A valid index takes a new reference on the shared entry. This is the count that
            // OnDelete decrements.
            if (LibEntryIndex>-1 && LibEntryIndex<Batch.LibEntryList.Count) {
                LibEntry = (LibEntry)Batch.LibEntryList[LibEntryIndex];
                LibEntry.RefCount++;
            }
            else

            {
                // An index out of range leaves LibEntry unset. ReIndex writes -1 when a hit had no
                // entry at save time.
                Logging.Error($"Hit index {PrimaryIndex} has LibEntryIndex=-1", "ReReference");
                Logging.Error("Please send the batch to support and try to recap the steps that led to this.", "ReReference");
            }
            // Unlike LibEntryIndex, PeakIndex is not range-checked here and depends on IsValid
            // having passed.
            Peak = Batch.PeakList[PeakIndex];
            // The back-link is added here, so Peak.Hits is rebuilt from the hits and is not stored
            // on its own.
            Peak.Hits.Add(this);

        }

        /// <summary>
        /// Restores indexing when batch is serialized to disk. Used to restore references when batch
        /// is deserialized
        /// </summary>
        /// <returns></returns>
        public override void ReIndex()
        {
            // Peak must be set before indexing. A missing library entry is written as -1, which
            // ReReference treats as out of range.
            PeakIndex = Peak.PrimaryIndex;
            LibEntryIndex = LibEntry?.PrimaryIndex ??-1;
        }

        /// <summary>
        /// Imports values from ProcessValue objects.
        /// </summary>
        /// <param name="values">The process values</param>
        public void ImportValues(LibEntryValues values)
        {
            // The values go into the shared library entry, so every hit that references the same
            // entry sees them.
            LibEntry.ImportValues(values);
            // Match is stored on the hit itself, which makes the getter stop falling back to the
            // library entry's match unless the value is 0.
            Match = values.Match;
        }
        /// <summary>
        /// Gets the color used to indicate legit DRI
        /// </summary>
        /// <param name="dri">The DRI value</param>
        /// <returns></returns>
        public static Color GetRiDeltaColor(int dri)
        {
            // Example: -3 to 3 gives lime, 4 to 9 in either direction gives yellow, and 10 or more
            // gives red.
            int driAbs = Math.Abs(dri);
            if (driAbs < 4) return Color.Lime;
            if (driAbs < 10) return Color.Yellow;
            return Color.Red;
        }
        /// <summary>
        /// Gets the color used to indicate match
        /// </summary>
        /// <param name="match">The match</param>
        /// <returns></returns>
        public static Color GetMatchColor(int match)
        {
            // Both bounds are exclusive. Example: 81 and above gives lime, 61 to 80 gives yellow,
            // and 60 or less gives red.
            if (match > 80) return Color.Lime;
            if (match > 60) return Color.Yellow;
            return Color.Red;
        }

        #region Jalmeto
        /// <summary>
        /// The "00000000" format pads the number to eight digits, and a zero value shows as an
        /// empty cell.
        /// </summary>
        [GridColumn("COC")]
        [GridToolTip("Jalmeto COC")]
        [GridFormat("00000000;#;#")]
        [GridReadOnly]
        public int JalmetoCoc { get { return LibEntry.JalmetoCoc; } }
        [GridColumn("CID")]
        [GridToolTip("Jalmeto CID")]
        [GridFormat("00000000;#;#")]
        [GridReadOnly]
        public int JalmetoCid { get { return LibEntry.JalmetoCid; } }

        [GridColumn("IUPAC")]
        [GridToolTip("Jalmeto IUPAC")]
        [GridReadOnly]
        public string JalmetoIupac { get { return LibEntry.JalmetoIupac; } }
        [GridColumn("FEMA")]
        [GridToolTip("Jalmeto FEMA")]
        [GridFormat("0;#;#")]
        [GridReadOnly]
        public int JalmetoFema { get { return LibEntry.JalmetoFema; } }
        [GridColumn("FRRF")]
        [GridToolTip("Jalmeto RRF")]
        [GridFormat("0.00000;#;#")]
        [GridReadOnly]
        public double JalmetoRrf { get { return LibEntry.JalmetoRrf; } }
        [GridColumn("FItem")]
        [GridToolTip("Jalmeto item number")]
        [GridFormat("0;#;#")]
        [GridReadOnly]
        public int JalmetoItemNumber { get { return LibEntry.JalmetoItemNumber; } }
        #endregion


    }
}

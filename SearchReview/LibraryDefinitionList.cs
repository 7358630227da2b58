/*
 * Holds the user's list of spectral library definitions, each a row of search settings for one
 * library file, persisted as a tab-separated file. Loading clears the list, reads the file and
 * links every row back to the list. If nothing was read, it adds one row with the property
 * defaults. A static cache shares one loaded instance until RefreshCache reloads it. Rows call
 * SetModified to raise the list's dirty flag, and saving clears it.
 */
using System;
using System.Collections.Generic;
using SearchReview.AppSettingsCore;
using System.IO;
using System.Security.Cryptography;
using Lanraren.Utils;
using Lanraren.Grid;

namespace SearchReview
{
    public class LibraryDefinitionList : List<LibraryDefinition>
    {
        private static DateTime _cacheFileTime;
        private static LibraryDefinitionList _cached;

        private bool _modified;
        /// <summary>
        /// Every assignment raises OnModified, including the false set by load and save.
        /// </summary>
        public bool Modified // part of dirty-flag pattern
        {
            get { return _modified; }
            set
            {
                _modified = value;
                if (OnModified != null)
                    OnModified(this, EventArgs.Empty);
            }
        }

        public EventHandler OnModified { get; set; }

        public void WriteToFile()
        {
            WriteToFile(AppPaths.LibraryListFileName);
        }

        private void WriteToFile(string fileName)
        {
            var tw = new TsvWriter<LibraryDefinition>();
            tw.WriteToFile(this, fileName);
            // Reset only after the write returns, so a failed write keeps unsaved changes flagged.
            Modified = false;
        }

        public static LibraryDefinitionList FromFile()
        {
            var cl = new LibraryDefinitionList();
            cl.LoadFromFile();
            return cl;
        }

        public void LoadFromFile()
        {
            var tr = new TsvReader<LibraryDefinition>();

            // read to list
            Clear();
            AddRange(tr.ReadFromFile(AppPaths.LibraryListFileName));
            // Rows from the reader have no owning list until this step; SetModified on them needs
            // it.
            ForEach(i => i.List = this);

            // Cleared before the empty check. The default row comes from AddNewItem, which sets
            // Modified back to true, so an empty file leaves the list flagged for saving.
            Modified = false;

            // add defaults if list is empty
            if (Count < 1)
                AddDefaultItem();
        }

        public static LibraryDefinitionList FromCache()
        {
            // Loads once; RefreshCache must be called to pick up later file changes.
            if (_cached == null)
                RefreshCache();
            return _cached;
        }

        public static void RefreshCache()
        {
            var fileInfo = new FileInfo(AppPaths.LibraryListFileName);

            _cached = FromFile();
            _cacheFileTime = fileInfo.LastWriteTime;
        }

        public LibraryDefinition AddNewItem()
        {
            // This constructor links the new row to its list from the start, so SetModified works
            // on it immediately.
            var item = new LibraryDefinition(this);
            Add(item);
            Modified = true;
            return item;
        }

        public void AddDefaultItem()
        {
            // SetDefaultValues has an empty body, so the new row keeps its property initializer
            // values, for example match 50, max hits 10, RI delta 10 and factor 1.
            AddNewItem().SetDefaultValues();
        }

    }

    public class LibraryDefinition
    {
        public LibraryDefinitionList List;
        public object LockObj = new object();

        [GridColumn("On"), GridToolTip("Enabled")]
        [Tsv]
        public bool Enabled { get; set; } = true;

        [GridColumn("Type"), GridToolTip("Library file type")]
        [Tsv]
        public LibraryFileType LibraryFileType { get; set; } = LibraryFileType.DotL;

        [GridColumn("Library"), GridToolTip("Library filename")]
        [Tsv]
        public string FileName { get; set; } = Path.Combine(LibraryPathService.LibraryPath, "demo.l");

        [Tsv, GridColumn("Edit"), GridToolTip("Allow appending of spectra (only for xml library)")]
        public bool AllowEdit { get; set; }

        [GridColumn("Match"), GridToolTip("Minimum spectra match value")]
        [Tsv]
        public int MsMatch { get; set; } = 50;

        [GridColumn("MaxHits"), GridToolTip("Maximum hit count")]
        [Tsv]
        public int MaxHitCount { get; set; } = 10;

        [GridColumn("Priority"), GridToolTip("Search priority [currently not used]")]
        [Tsv]
        public int Priority { get; set; }

        [GridColumn("Screening"),
         GridToolTip("Use fewer dominant library peaks to speed up initial hit selection. Riskier with impure sample spectra.")]
        [Tsv]
        public LibraryScreeningType LibraryScreeningType { get; set; } = LibraryScreeningType.Normal;

        [GridColumn("Aromatic"), GridToolTip("Aromatic ring count")]
        [Tsv]
        public LibraryField AromaticRingCount { get; set; }

        [GridColumn("RI NPolar"), GridToolTip("RI field for non-polar columns")]
        [Tsv]
        public LibraryField RiFieldNonPolar { get; set; } = LibraryField.RetentionIndex;

        [GridColumn("RI SPolar"), GridToolTip("RI field for semi-polar columns")]
        [Tsv]
        public LibraryField RiFieldSemiPolar { get; set; } = LibraryField.RetentionIndex;

        [GridColumn("RI Polar"), GridToolTip("RI field for polar columns")]
        [Tsv]
        public LibraryField RiFieldPolar { get; set; } = LibraryField.RetentionIndex;

        [GridColumn("RI Delta"), GridToolTip("Minimum RI delta value")]
        [Tsv]
        public int RiDelta { get; set; } = 10;

        [GridColumn("Q"), GridToolTip("Use decimal value in RI as quality number")]
        [Tsv]
        public bool RiQuality { get; set; }

        [GridColumn("Factor"), GridToolTip("Factor to correct the retention index")]
        [GridFormat("0.000;#;#")]
        [Tsv]
        public double RiFactor { get; set; } = 1;

        [GridColumn("Comment"), GridToolTip("User comment")]
        [Tsv]
        public string Comment { get; set; }

        public LibraryDefinition() { }

        public LibraryDefinition(LibraryDefinitionList list)
        {
            List = list;
        }

        public void SetModified()
        {
            // Throws if List was never assigned, as with a row built by the parameterless
            // constructor and not linked by a list.
            List.Modified = true;
        }

        public void SetDefaultValues()
        {
        }
    }
}

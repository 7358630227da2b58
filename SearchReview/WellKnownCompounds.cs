using System;
using System.Collections.Generic;
using System.IO;
using SearchReview;
using SearchReview.AppSettingsCore;
using Lanraren.Grid;
using TenTec.Windows.iGridLib;

namespace SearchReview
{
    /// <summary>
    /// List of all well know compounds.
    /// </summary>
    public class WellKnownCompoundList : List<WellKnownCompound>
    {
        /// <summary>
        /// Last write time of the compounds file, as read during the most recent RefreshCache.
        /// </summary>
        static DateTime _cacheFileTime;

        /// <summary>
        /// Shared instance returned by FromCache. It stays null until the first FromCache or
        /// RefreshCache call.
        /// </summary>
        static WellKnownCompoundList _cached;

        #region Properties

        bool _modified;

        /// <summary>
        /// Geta and sets if the list is modifed.
        /// </summary>
        public bool Modified
        {
            get
            {
                return _modified;
            }

            set
            {
                // The event fires on every assignment, even when the value does not change, and
                // handlers see the new value.
                _modified = value;
                if (OnModified != null)
                {
                    OnModified(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets and sets the modified events.
        /// </summary>
        public EventHandler OnModified { get; set; }

        #endregion

        /// <summary>
        /// Writes the list to file.
        /// </summary>
        public void WriteToFile()
        {
            WriteToFile(AppPaths.WellKnownCompoundsFileName);
        }

        /// <summary>
        /// Writes the list to file.
        /// </summary>
        /// <param name="fileName">File name.</param>
        void WriteToFile(string fileName)
        {
            TsvWriter<WellKnownCompound> writer = new TsvWriter<WellKnownCompound>();
            writer.WriteToFile(this, fileName);
            // Cleared only after the writer returns, so a write that throws leaves the list marked
            // modified.
            Modified = false;
        }

        /// <summary>
        /// Gets list from file.
        /// </summary>
        /// <returns>List.</returns>
        public static WellKnownCompoundList FromFile()
        {
            WellKnownCompoundList list = new WellKnownCompoundList();
            list.LoadFromFile();
            return list;
        }

        /// <summary>
        /// Loads from file.
        /// </summary>
        public void LoadFromFile()
        {
            TsvReader<WellKnownCompound> reader = new TsvReader<WellKnownCompound>();

            // Clear first so that a reload replaces the rows instead of appending to them.
            Clear();
            AddRange(reader.ReadFromFile(AppPaths.WellKnownCompoundsFileName));
            // Rows built by the reader have no owner until this point. Without it their
            // SetModified would throw.
            ForEach(i => i.List = this);
            // Freshly loaded content counts as saved.
            Modified = false;

            // An empty file yields one blank row. AddNewItem runs after the reset above, so the
            // list then reports unsaved changes.
            if (Count < 1)
            {
                AddNewItem();
            }
        }

        /// <summary>
        /// Gets list from cache.
        /// </summary>
        /// <returns>List.</returns>
        public static WellKnownCompoundList FromCache()
        {
            // Loads only once. Later calls return the same instance even if the file changes,
            // until RefreshCache runs.
            if (_cached == null)
            {
                RefreshCache();
            }

            return _cached;
        }

        /// <summary>
        /// Refreshes the cache from file.
        /// </summary>
        public static void RefreshCache()
        {
            FileInfo fileInfo = new FileInfo(AppPaths.WellKnownCompoundsFileName);
            // Replaces the shared instance. Callers still holding the previous list keep its old
            // data.
            _cached = FromFile();
            _cacheFileTime = fileInfo.LastWriteTime;
        }

        /// <summary>
        /// Adds new item.
        /// </summary>
        /// <returns>New item.</returns>
        public WellKnownCompound AddNewItem()
        {
            // Passing this gives the row its owner, so its SetModified reaches this list.
            WellKnownCompound item = new WellKnownCompound(this);
            Add(item);
            Modified = true;

            return item;
        }

        /// <summary>
        /// Adds a default item.
        /// </summary>
        public void AddDefaultItem()
        {
            AddNewItem().SetDefaultValues();
        }

    }

    /// <summary>
    /// Well know carbon compound.
    /// </summary>
    public class WellKnownCompound
    {
        public WellKnownCompoundList List;
        public Object LockObj = new Object();

        /// <summary>
        /// Enabled.
        /// </summary>
        [GridColumn("On")]
        [GridToolTip("Enabled")]
        [TsvAttribute]
        public Boolean Enabled { get; set; } = true;

        /// <summary>
        /// Initializes a new instance of the WellKnownCompound type.
        /// </summary>
        public WellKnownCompound()
        {
        }

        /// <summary>
        /// Initializes a new instance of the WellKnownCompound type.
        /// </summary>
        /// <param name="list">Owning list.</param>
        public WellKnownCompound(WellKnownCompoundList list)
        {
            List = list;
        }

        /// <summary>
        /// Sets list to modified.
        /// </summary>
        public void SetModified()
        {
            // Needs List to be set. Rows made with the parameterless constructor get it only when
            // LoadFromFile adopts them.
            List.Modified = true;
        }

        /// <summary>
        /// Compound name.
        /// </summary>
        [GridColumn("Name")]
        [GridToolTip("Compound name")]
        [TsvAttribute]
        public String Name { get; set; }

        /// <summary>
        /// CAS number.
        /// </summary>
        [GridColumn("CAS")]
        [GridToolTip("CAS number")]
        [GridContentAlign(iGContentAlignment.MiddleRight)]
        [TsvAttribute]
        public String Cas { get; set; }

        /// <summary>
        /// Retention index.
        /// </summary>
        [GridColumn("RI")]
        [GridToolTip("Retention index")]
        [GridFormat("0;#;#")]
        [TsvAttribute]
        public Int32 RetentionIndex { get; set; }

        /// <summary>
        /// Chemical formula.
        /// </summary>
        [GridColumn("Formula")]
        [GridToolTip("Chemical formula")]
        [TsvAttribute]
        public String Formula { get; set; }

        /// <summary>
        /// Molecular weight.
        /// </summary>
        [GridColumn("MW")]
        [GridToolTip("Molecular weight")]
        [GridFormat("0.0;#;#")]
        [TsvAttribute]
        public Double MolWeight { get; set; }

        /// <summary>
        /// Comment.
        /// </summary>
        [GridColumn("Comment")]
        [GridToolTip("User comment")]
        [TsvAttribute]
        public String Comment { get; set; }

        /// <summary>
        /// Sets all default values.
        /// </summary>
        public void SetDefaultValues()
        {
        }
    }

}

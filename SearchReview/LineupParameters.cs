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
    /// List of all lineup parameters.
    /// </summary>
    public class LineupParametersList : List<LineupParameters>
    {
        /// <summary>
        /// Last write time of the lineup file, as read during the most recent RefreshCache.
        /// </summary>
        static DateTime _cacheFileTime;

        /// <summary>
        /// Shared instance returned by FromCache. It stays null until the first FromCache or
        /// RefreshCache call.
        /// </summary>
        static LineupParametersList _cached;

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
                // The event fires on every assignment, including repeats of the same value, and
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
            WriteToFile(AppPaths.LineupParametersListFileName);
        }

        /// <summary>
        /// Writes the list to file.
        /// </summary>
        /// <param name="fileName">File name.</param>
        void WriteToFile(string fileName)
        {
            TsvWriter<LineupParameters> writer = new TsvWriter<LineupParameters>();
            writer.WriteToFile(this, fileName);
            // Reset only after a successful write. If the writer throws, the list stays marked
            // modified.
            Modified = false;
        }

        /// <summary>
        /// Gets list from file.
        /// </summary>
        /// <returns>List.</returns>
        public static LineupParametersList FromFile()
        {
            LineupParametersList list = new LineupParametersList();
            list.LoadFromFile();
            return list;
        }

        /// <summary>
        /// Loads from file.
        /// </summary>
        public void LoadFromFile()
        {
            TsvReader<LineupParameters> reader = new TsvReader<LineupParameters>();

            // Clearing first makes a reload replace the rows rather than add to them.
            Clear();
            AddRange(reader.ReadFromFile(AppPaths.LineupParametersListFileName));
            // Reader-built rows have no owner before this, and SetModified on them would throw.
            ForEach(i => i.List = this);
            // Loaded content counts as saved.
            Modified = false;

            // An empty file yields one row with the initializer defaults. It is added after the
            // reset above, so the list ends up marked modified.
            if (Count < 1)
            {
                AddDefaultItem();
            }
        }

        /// <summary>
        /// Gets list from cache.
        /// </summary>
        /// <returns>List.</returns>
        public static LineupParametersList FromCache()
        {
            // Loads only on the first call. File changes are picked up only through RefreshCache.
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
            FileInfo fileInfo = new FileInfo(AppPaths.LineupParametersListFileName);
            // Swaps in a new instance. References to the old list are not updated.
            _cached = FromFile();
            _cacheFileTime = fileInfo.LastWriteTime;
        }

        /// <summary>
        /// Adds new item.
        /// </summary>
        /// <returns>New item.</returns>
        public LineupParameters AddNewItem()
        {
            // The row gets this list as owner so that its SetModified works.
            LineupParameters item = new LineupParameters(this);
            Add(item);
            Modified = true;

            return item;
        }

        /// <summary>
        /// Adds a default item.
        /// </summary>
        public void AddDefaultItem()
        {
            // SetDefaultValues has an empty body, so the new row keeps its property initializer
            // values.
            AddNewItem().SetDefaultValues();
        }

    }

    /// <summary>
    /// Peak lineup parameters.
    /// </summary>
    public class LineupParameters
    {
        public LineupParametersList List;
        public Object LockObj = new Object();

        /// <summary>
        /// Enabled.
        /// </summary>
        [GridColumn("On")]
        [GridToolTip("Enabled")]
        [TsvAttribute]
        public Boolean Enabled { get; set; } = true;

        /// <summary>
        /// Phase.
        /// </summary>
        [GridColumn("Phase")]
        [GridToolTip("Column phase must be equal")]
        [TsvAttribute]
        public Boolean EqualColumnPhase { get; set; } = true;

        /// <summary>
        /// Signal.
        /// </summary>
        [GridColumn("Signal")]
        [GridToolTip("FID only will only lineup with FID only peaks. All other peaks will lineup.")]
        [TsvAttribute]
        public Boolean Signal { get; set; } = true;

        /// <summary>
        /// Minimum DeltaRT.
        /// </summary>
        [GridColumn("DRT")]
        [GridToolTip("Minimum absolute delta RT")]
        [GridFormat("0.00;#;#")]
        [TsvAttribute]
        public Double MinDeltaRetentionTime { get; set; } = 0.03;

        /// <summary>
        /// Gets or sets MinDeltaRetentionIndex.
        /// </summary>
        [GridColumn("DRI")]
        [GridToolTip("Minimum absolute delta RI")]
        [GridFormat("0.0;#;#")]
        [TsvAttribute]
        public Double MinDeltaRetentionIndex { get; set; } = 0.5f;

        /// <summary>
        /// Gets or sets MinSpectrumMatch.
        /// </summary>
        [GridColumn("Match")]
        [GridToolTip("Minimum spectrum match")]
        [GridFormat("0;#;#")]
        [TsvAttribute]
        public Int32 MinSpectrumMatch { get; set; } = 80;

        /// <summary>
        /// Gets or sets MinHitListMatch.
        /// </summary>
        [GridColumn("Hit list")]
        [GridToolTip("Minimum hit list match")]
        [GridFormat("0;#;#")]
        [TsvAttribute]
        public Int32 MinHitListMatch { get; set; } = 80;

        /// <summary>
        /// Initializes a new instance of the LineupParameters type.
        /// </summary>
        public LineupParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the LineupParameters type.
        /// </summary>
        /// <param name="list">Owning list.</param>
        public LineupParameters(LineupParametersList list)
        {
            // Property initializers run before this body. A new row therefore starts enabled, with
            // phase and signal on, 0.03 delta RT, 0.5 delta RI, 80 for spectrum and hit list
            // match, and 0 main hit match. The "0;#;#" grid format shows that 0 as an empty cell.
            List = list;
        }

        /// <summary>
        /// Sets list to modified.
        /// </summary>
        public void SetModified()
        {
            // Needs List to be set. Rows made with the parameterless constructor get it only
            // through LoadFromFile.
            List.Modified = true;
        }

        /// <summary>
        /// Gets or sets MinMainHitMatch.
        /// </summary>
        [GridColumn("Main hit")]
        [GridToolTip("Minimum main hit match")]
        [GridFormat("0;#;#")]
        [TsvAttribute]
        public Int32 MinMainHitMatch { get; set; }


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

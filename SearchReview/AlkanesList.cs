/*
 * Keeps an editable list of alkane reference compounds that is loaded from and saved to a
 * tab-separated file. An embedded resource supplies the rows when the file yields none. A static
 * cache holds one shared loaded instance. Each item keeps a back-reference to its list so that
 * edits can raise the list's dirty flag, and the flag's setter notifies the OnModified handler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Lanraren.Extensions;
using SearchReview.AppSettingsCore;
using Lanraren.Utils;
using Lanraren.Grid;
using TenTec.Windows.iGridLib;

namespace SearchReview
{
    public class AlkanesList : List<Alkane>
    {
        /// <summary>
        /// Last write time of the alkanes file, captured each time the cache is refreshed.
        /// </summary>
        private static DateTime _cacheFileTime;
        private static AlkanesList _cached;

        private bool _modified;
        /// <summary>
        /// The setter raises OnModified on every assignment, even when the value does not change,
        /// so loading and saving both notify listeners.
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
            WriteToFile(AppPaths.AlkanesFileName);
        }

        private void WriteToFile(string fileName)
        {
            var tw = new TsvWriter<Alkane>();
            tw.WriteToFile(this, fileName);
            // Cleared only after the write call returns, so a failing write leaves the list marked
            // modified.
            Modified = false;
        }

        public static AlkanesList FromFile()
        {
            var cl = new AlkanesList();
            cl.LoadFromFile();
            return cl;
        }

        public void LoadFromFile()
        {
            var tr = new TsvReader<Alkane>();

            // read to list
            Clear();
            AddRange(tr.ReadFromFile(AppPaths.AlkanesFileName));
            // Items created by the reader get their back-reference here; without it, SetModified
            // on them would dereference a null list.
            ForEach(i => i.List = this);

            // Set before the defaults are added; AddNAlkanes does not touch the flag, so built-in
            // defaults stay unmodified and are not treated as unsaved edits.
            Modified = false;

            // add defaults if list is empty
            if (Count < 1)
                AddNAlkanes();
        }

        public static AlkanesList FromCache()
        {
            // Loads on first use only; later calls return the same shared instance until
            // RefreshCache replaces it.
            if (_cached == null)
                RefreshCache();
            return _cached;
        }

        public static void RefreshCache()
        {
            var fileInfo = new FileInfo(AppPaths.AlkanesFileName);

            _cached = FromFile();
            _cacheFileTime = fileInfo.LastWriteTime;
        }

        public Alkane AddNewItem()
        {
            var item = new Alkane(this);
            Add(item);
            Modified = true;
            return item;
        }

        public void AddDefaultItem()
        {
            AddNewItem().SetDefaultValues();
        }

        public void AddNAlkanes()
        {
            var resource = ResourceUtils.ReadFile(Assembly.GetEntryAssembly(), "SearchReview.Resources.alkanes.txt");

            var tr = new TsvReader<Alkane>();
            using (Stream stream = resource.ToStream())
            {
                AddRange(tr.Read(stream));
            }
            // Assigns the back-reference to every item, including rows already present, so the
            // call also works on a non-empty list.
            ForEach(i => i.List = this);
        }

        public Alkane GetAlkane(double ri)
        {
            // RetentionIndex is an integer, so only a ri within 0.001 of a whole number can match:
            // 1200.0004 finds the alkane with RI 1200, while 1200.5 returns null. If several items
            // share an index, the first one is returned.
            return this.FirstOrDefault(a => Math.Abs(a.RetentionIndex - ri) < 0.001);
        }
    }

    public class Alkane
    {
        /// <summary>
        /// Owning list; null after the parameterless constructor until the list assigns it.
        /// </summary>
        public AlkanesList List;
        public object LockObj = new object();

        [GridColumn("On"), GridToolTip("Enabled")]
        [Tsv]
        public bool Enabled { get; set; } = true;

        public Alkane() { }

        public Alkane(AlkanesList list)
        {
            List = list;
        }

        public void SetModified()
        {
            List.Modified = true;
        }

        [GridColumn("Name"), GridToolTip("Compound name")]
        [Tsv]
        public string Name { get; set; }

        [GridColumn("CAS"), GridToolTip("CAS number")]
        [GridContentAlign(iGContentAlignment.MiddleRight)]
        [Tsv]
        public string Cas { get; set; }

        [GridColumn("RI"), GridToolTip("Retention index")]
        [GridFormat("0;#;#")]
        [Tsv]
        public int RetentionIndex { get; set; }

        [GridColumn("Formula"), GridToolTip("Chemical formula")]
        [Tsv]
        public string Formula { get; set; }

        [GridColumn("MW"), GridToolTip("Molecular weight")]
        [GridFormat("0.0;#;#")]
        [Tsv]
        public double MolWeight { get; set; }

        [GridColumn("Comment"), GridToolTip("User comment")]
        [Tsv]
        public string Comment { get; set; }

        public void SetDefaultValues()
        {
        }
    }
}

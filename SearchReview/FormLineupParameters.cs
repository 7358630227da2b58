/*
 * Edits the lineup parameters in a grid, as a single reusable window or a modal dialog. Two lists
 * are loaded from the same file: _list is what the user edits, and _original keeps the last saved
 * contents. _original is written back to undo the temporary write made by Test, or to discard
 * edits. Changes to _list flow into the Modified property, which enables or disables OK. Every
 * close path passes through AskToSaveListIfDirty, so unsaved edits prompt Yes/No/Cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lanraren.Extensions;
using Lanraren.Utils;
using MoreLinq;

namespace SearchReview
{
    public partial class FormLineupParameters : FormWithSettings
    {
        #region fields and constructor

        static FormLineupParameters _instance;

        /// <summary>
        /// Working copy shown in the grid; its OnModified event keeps Modified in step.
        /// </summary>
        readonly LineupParametersList _list;
        bool _modified;
        /// <summary>
        /// Separate load of the same file, used to restore the file on disk to its last saved
        /// state.
        /// </summary>
        readonly LineupParametersList _original;
        bool _settingsLoaded;

        private readonly Batch _batch;

        public FormLineupParameters(Batch batch)
        {
            _batch = batch;
            InitializeComponent();
            grid.SetupColumns<LineupParameters>(true);
            _list = LineupParametersList.FromFile();
            _original = LineupParametersList.FromFile();
            Modified = _list.Modified;
            // Later edits to _list update Modified, and with it the OK button.
            _list.OnModified += (sender, args) => Modified = _list.Modified;
        }

        #endregion

        #region singleton functionality

        public static void ShowInstance(Batch batch, bool dialog = false)
        {
            // A disposed instance is replaced, so a dialog shown earlier (disposed after closing)
            // never comes back.
            if (_instance == null || _instance.IsDisposed)
                _instance = new FormLineupParameters(batch);

            if (dialog)
            {
                _instance.ShowDialog();
                _instance.Dispose(true);
            }
            else
            {
                _instance.Show();
                _instance.RestoreIfMinimized();
            }
        }

        #endregion

        #region properties

        public bool Modified
        {
            get => _modified;
            set
            {
                _modified = value;
                // OK is clickable only while there are unsaved edits.
                btOk.Enabled = _modified;
            }
        }

        #endregion

        #region Form events

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadSettings();
            grid.SetItems(_list);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            SaveSettings();
            base.OnDeactivate(e);
        }

        #endregion

        #region Sttings and Dialog box events

        void LoadSettings()
        {
            _settingsLoaded = true;
        }

        void SaveSettings()
        {
            // Skips the cache refresh if deactivation happens before OnLoad has run.
            if (!_settingsLoaded)
                return;

            LineupParametersList.RefreshCache();
        }

        #endregion

        #region control events

        void btReload_Click(object sender, EventArgs e)
        {
            // Cancel keeps the edits; Yes or No let the reload go ahead.
            if (AskToSaveListIfDirty() == DialogResult.Cancel)
                return;

            _list.LoadFromFile();
            grid.SetItems(_list);
        }

        void btAddRow_Click(object sender, EventArgs e)
        {
            _list.AddDefaultItem();
            grid.SetItems(_list);
        }

        void btDeleteRow_Click(object sender, EventArgs e)
        {
            // Each selected row is removed, then the grid is rebound and the list is flagged as
            // changed.
            grid.GetSelectedItems<LineupParameters>().ForEach(l => _list.Remove(l));
            grid.SetItems(_list);
            _list.Modified = true;
        }

        void btOk_Click(object sender, EventArgs e)
        {
            _list.WriteToFile();
            // Close raises FormClosing, which prompts again if the list still reports itself as
            // modified.
            Close();
        }

        DialogResult AskToSaveListIfDirty()
        {
            // An unmodified list returns No, so the caller goes ahead without prompting.
            if (!Modified)
                return DialogResult.No;

            var buttonId = MessageBoxEx.Show(this, 
                "List was modified, save?", Text,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

            switch (buttonId)
            {
                case DialogResult.Yes:
                    _list.WriteToFile();
                    // Refreshes _original so that a later discard or Test restores this new save.
                    _original.LoadFromFile();
                    return DialogResult.Yes;
                case DialogResult.No:
                    // Discarding restores the file to its last saved state, undoing any write made by
                    // Test.
                    _original.WriteToFile();
                    return DialogResult.No;
            }
            return DialogResult.Cancel;
        }

        void btCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        void FormLineupParameters_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only Cancel keeps the form open.
            e.Cancel = AskToSaveListIfDirty() == DialogResult.Cancel;
        }

        #endregion

        void btTestEnabled_Click(object sender, EventArgs e)
        {
            // Captures the flag first because writing the list may change it.
            var modified = Modified;
            _list.WriteToFile();
            // The file briefly holds the unsaved edits, so Liner.Reset runs against them;
            // _original is then written back.
            Liner.Reset(this, _batch);
            _original.WriteToFile();
            Modified = modified;
        }
    }
}

/*
 * Edits the library definitions that are loaded from file, in one reusable window. Adding,
 * deleting or browsing for a file changes the list. The list's OnModified event keeps Modified in
 * step, and Modified enables OK. Saving writes the file, refreshes the cached list and flags the
 * search to reload its libraries. Reload and a user close first offer to save if the list is
 * modified, and a Cancel answer stops them.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lanraren.Extensions;
using Lanraren.Grid;
using Lanraren.Utils;

namespace SearchReview
{
    /// <summary>
    /// Edits the spectral library list (LibraryList.tsv): add, delete, browse for a library file,
    /// reload, OK saves, Cancel closes. Saving refreshes the cached list and the loaded libraries.
    /// </summary>
    public class FormLibraryList : FormWithSettings
    {
        /// <summary>
        /// The window that ShowInstance reuses; once it is disposed, the next call creates a new
        /// one.
        /// </summary>
        private static FormLibraryList _instance;

        private readonly LibraryDefinitionList _list;
        private readonly Grid grid = new Grid { Name = "grid", Dock = DockStyle.Fill };
        private readonly Button btOk = new Button { Text = "OK" };
        /// <summary>
        /// Backing field for Modified, whose setter also enables or disables OK.
        /// </summary>
        private bool _modified;

        public FormLibraryList()
        {
            Text = "Spectra libraries";
            ClientSize = new Size(1000, 260);
            var pnButtons = new Panel { Dock = DockStyle.Right, Width = 103 };
            var buttons = new[]
            {
                NewButton("Add row", btAddRow_Click), NewButton("Delete row", btDeleteRow_Click),
                NewButton("Browse ...", btBrowse_Click), NewButton("Reload", btReload_Click), btOk,
                NewButton("Cancel", (sender, e) => Close())
            };
            btOk.Click += btOk_Click;
            // Stacks the buttons 29 pixels apart: button i sits at y = 3 + 29 * i, so Cancel (i =
            // 5) sits at y = 148.
            for (var i = 0; i < buttons.Length; i++)
            {
                buttons[i].SetBounds(3, 3 + 29 * i, 97, 23);
                pnButtons.Controls.Add(buttons[i]);
            }
            // The grid is added before the right-docked panel, so the panel docks first and the
            // grid fills the rest of the window.
            Controls.Add(grid);
            Controls.Add(pnButtons);
            grid.SetupColumns<LibraryDefinition>(true);
            // Modified starts from the list's own flag and then follows every OnModified event, so
            // OK is enabled only while the list reports changes.
            _list = LibraryDefinitionList.FromFile();
            Modified = _list.Modified;
            _list.OnModified += (sender, args) => Modified = _list.Modified;
        }

        private static Button NewButton(string text, EventHandler click)
        {
            var button = new Button { Text = text, UseVisualStyleBackColor = true };
            button.Click += click;
            return button;
        }

        public static void ShowInstance(bool dialog = false)
        {
            if (_instance == null || _instance.IsDisposed)
                _instance = new FormLibraryList();

            // A dialog is shown only when the window is not already visible, and it is disposed
            // once it closes; an open window is shown and restored instead.
            if (dialog && !_instance.Visible)
            {
                _instance.ShowDialog();
                _instance.Dispose();
            }
            else
            {
                _instance.Show();
                _instance.RestoreIfMinimized();
            }
        }

        public bool Modified
        {
            get => _modified;
            set
            {
                _modified = value;
                btOk.Enabled = _modified;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Filled on load, so the grid shows the list when the window first appears.
            grid.SetItems(_list);
        }

        private void btAddRow_Click(object sender, EventArgs e)
        {
            _list.AddNewItem();
            // Resetting the items makes the new row appear in the grid.
            grid.SetItems(_list);
        }

        private void btDeleteRow_Click(object sender, EventArgs e)
        {
            // ToList fixes the selection before any removal, so Remove works through a stable
            // list.
            grid.GetSelectedItems<LibraryDefinition>().ToList().ForEach(l => _list.Remove(l));
            grid.SetItems(_list);
            // The list is marked modified on every click, even when no row was selected.
            _list.Modified = true;
        }

        /// <summary>
        /// A .L library is a folder, the other types are files.
        /// </summary>
        private void btBrowse_Click(object sender, EventArgs e)
        {
            var item = grid.GetCurrentItem<LibraryDefinition>();
            // With no current row there is nothing to browse for.
            if (item == null) return;
            string fileName;
            if (item.LibraryFileType == LibraryFileType.DotL)
                using (var dlg = new FolderBrowserDialog { SelectedPath = item.FileName })
                    fileName = dlg.ShowDialog(this) == DialogResult.OK ? dlg.SelectedPath : null;
            else
                using (var dlg = new OpenFileDialog { FileName = item.FileName, Filter = "Libraries (*.xml)|*.xml|All files (*.*)|*.*" })
                    fileName = dlg.ShowDialog(this) == DialogResult.OK ? dlg.FileName : null;
            // A cancelled dialog leaves the file name unchanged.
            if (fileName == null) return;
            item.FileName = fileName;
            item.SetModified();
            // A repaint is enough to show the new name; the rows are not rebuilt.
            grid.Invalidate();
        }

        private void btReload_Click(object sender, EventArgs e)
        {
            // Yes saves before reloading, No discards the edits, and Cancel leaves the list as it
            // is.
            if (AskToSaveListIfDirty() == DialogResult.Cancel) return;
            _list.LoadFromFile();
            grid.SetItems(_list);
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            Save();
            Close();
        }

        private void Save()
        {
            // Order matters: the file is written first, then the cache is refreshed from it, then
            // the libraries are flagged for reload.
            _list.WriteToFile();
            LibraryDefinitionList.RefreshCache();
            SpectrumSearch.SetReloadLibrariesFlag();
        }

        private DialogResult AskToSaveListIfDirty()
        {
            // An unmodified list returns No without asking, so callers go on.
            if (!Modified) return DialogResult.No;
            var buttonId = MessageBoxEx.Show(this, "List was modified, save?", Text,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (buttonId == DialogResult.Yes) Save();
            return buttonId;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only a close by the user asks to save; other close reasons close without the prompt.
            if (e.CloseReason == CloseReason.UserClosing)
                e.Cancel = AskToSaveListIfDirty() == DialogResult.Cancel;
            base.OnFormClosing(e);
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Lanraren.Grid;
using Lanraren.Logging;
using SearchReview;

namespace BatchDialogs
{
    /// <summary>
    /// Lists the data folders (".d") of one folder as DataFileInfo rows. The folder can be typed
    /// or browsed; the sample information of each file is read in the background.
    /// </summary>
    public class DatafileControl : UserControl
    {
        private readonly TextBox _tbPath = new TextBox { Dock = DockStyle.Fill };
        private readonly Button _btBrowse = new Button { Text = "...", Dock = DockStyle.Right, Width = 28 };
        private readonly Grid grid = new Grid { Name = "grid", Dock = DockStyle.Fill };
        private string _dataPath;

        public DatafileControl()
        {
            var top = new Panel { Dock = DockStyle.Top, Height = 24 };
            top.Controls.Add(_tbPath);
            top.Controls.Add(_btBrowse);
            Controls.Add(grid);
            Controls.Add(top);
            grid.SetupColumns<DataFileInfo>(false);
            grid.CellDoubleClick += (sender, e) => FileDoubleClick?.Invoke(this, EventArgs.Empty);
            grid.SelectionChanged += (sender, e) => SelectionChanged?.Invoke(this, EventArgs.Empty);
            _btBrowse.Click += BtBrowseOnClick;
        }

        /// <summary>
        /// Return in the path box lists the typed folder before the dialog's OK sees the key.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData != Keys.Return || !_tbPath.Focused)
                return base.ProcessCmdKey(ref msg, keyData);
            DataPath = _tbPath.Text;
            return true;
        }

        public event EventHandler FileDoubleClick;

        public event EventHandler SelectionChanged;

        /// <summary>
        /// Names (without extension) of the data files already in the batch.
        /// </summary>
        public string[] BatchFiles { get; set; }

        /// <summary>
        /// Setting the folder lists its data files.
        /// </summary>
        public string DataPath
        {
            get => _dataPath;
            set
            {
                _dataPath = value;
                _tbPath.Text = value ?? "";
                RefreshFiles();
            }
        }

        public DataFileInfo[] AllDataFiles { get; private set; } = new DataFileInfo[0];

        public DataFileInfo[] SelectedDataFiles => grid.GetSelectedItems<DataFileInfo>();

        /// <summary>
        /// The background read of the sample information started by the last refresh.
        /// </summary>
        public Task RefreshTask { get; private set; }

        public void RefreshFiles()
        {
            if (string.IsNullOrWhiteSpace(_dataPath) || !Directory.Exists(_dataPath))
            {
                AllDataFiles = new DataFileInfo[0];
                grid.SetItems(AllDataFiles);
                return;
            }
            var batchFiles = BatchFiles ?? new string[0];
            var files = Directory.GetDirectories(_dataPath)
                .Where(d => string.Equals(Path.GetExtension(d), DataFileInfo.FileExtension, StringComparison.OrdinalIgnoreCase))
                .OrderBy(d => d)
                .Select(d => new DataFileInfo { FileName = d })
                .ToArray();
            files.ToList().ForEach(f => f.InBatch = batchFiles.Contains(f.FileNameWithoutExtension, StringComparer.OrdinalIgnoreCase));
            AllDataFiles = files;
            grid.SetItems(files);
            RefreshTask = Task.Run(() =>
            {
                foreach (var f in files)
                {
                    try
                    {
                        ReadSignals(f);
                        f.ImportFromSampleInfoValues();
                        f.ImportFromSequenceValues();
                    }
                    catch (Exception ex)
                    {
                        Logging.Debug(ex.Message + " " + f.FileNameWithoutExtension, nameof(RefreshFiles));
                    }
                }
            });
            RefreshTask.ContinueWith(t => { if (IsHandleCreated) BeginInvoke(new Action(grid.Invalidate)); });
        }

        /// <summary>
        /// A data folder holds a TIC when it has MS data (AcqData or .ms files) and an FID signal
        /// when it has a file named FID*.
        /// </summary>
        private static void ReadSignals(DataFileInfo f)
        {
            var files = Directory.GetFiles(f.FileName, "*", SearchOption.AllDirectories).Select(Path.GetFileName).ToArray();
            f.ContainsTic = Directory.Exists(Path.Combine(f.FileName, DataFileInfo.AcqDataFolder)) ||
                            files.Any(n => n.EndsWith(".ms", StringComparison.OrdinalIgnoreCase));
            f.ContainsFid = files.Any(n => n.StartsWith("FID", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Selects the rows of the named data files (names without extension).
        /// </summary>
        public void SelectFiles(string[] names)
        {
            grid.SetSelectedItems(AllDataFiles.Where(f => names.Contains(f.FileNameWithoutExtension, StringComparer.OrdinalIgnoreCase)));
        }

        private void BtBrowseOnClick(object sender, EventArgs e)
        {
            using (var dlg = new FolderBrowserDialog { SelectedPath = _dataPath ?? "", Description = "Folder with data files" })
            {
                if (dlg.ShowDialog(FindForm()) == DialogResult.OK)
                    DataPath = dlg.SelectedPath;
            }
        }
    }
}

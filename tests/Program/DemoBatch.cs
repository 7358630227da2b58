using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SearchReview;

namespace Tests.Program
{
    /// <summary>
    /// The demo data of stubs/data analysed as the main window does it: the demo library added to
    /// the library list, then Add samples on a copy of the data folder, OK, and the analysis in
    /// FormAnalyzeProgress. Get() gives one batch per test run; Fresh() a new one for a test that
    /// changes it. Use from tests in [Collection("WinForms")].
    /// </summary>
    public static class DemoBatch
    {
        private static Batch _cached;
        private static string _library;

        /// <summary>The stubs/data folder of the repository.</summary>
        public static readonly string Source = FindSource();

        /// <summary>The analysed demo batch shared by the whole test run; don't change it.</summary>
        public static Batch Get() => _cached ?? (_cached = Fresh());

        /// <summary>
        /// A newly analysed batch on its own copy of the demo data (or on the data folder given),
        /// with the TIC peak finder given (the method's default is integration).
        /// </summary>
        public static Batch Fresh(TicPeakFinder peakFinder = TicPeakFinder.Integration, string dataPath = null)
        {
            ProgramFolder.Use();
            dataPath = dataPath ?? CopyData();
            AddLibrary(_library = _library ?? Path.Combine(dataPath, "Library", "Demo.L"));
            AppSettings.Instance.DefaultMethod.LoadSampleActions.PeakFinder = peakFinder;
            var batch = new Batch();
            using (var dlg = new AddSamplesDialog(batch, dataPath, new string[0]))
            {
                dlg.Show();
                var control = dlg.Controls.Find("dataFileControl", true).OfType<BatchDialogs.DatafileControl>().Single();
                control.RefreshTask?.Wait();
                control.SelectFiles(control.AllDataFiles.Select(f => f.FileNameWithoutExtension).ToArray());
                ((Button)dlg.Controls.Find("btOK", true).Single()).PerformClick();
                batch.DataPath = dlg.DataPath;
                FormAnalyzeProgress.AnalyzeDataFiles(null, batch, dlg.SelectedDataFiles);
            }
            return batch;
        }

        /// <summary>Adds a library to the library list as its Add row and OK do.</summary>
        public static void AddLibrary(string fileName)
        {
            var list = LibraryDefinitionList.FromFile();
            if (list.Any(l => l.FileName == fileName)) return;
            var library = list.AddNewItem();
            library.FileName = fileName;
            library.LibraryFileType = LibraryFileType.DotL;
            list.WriteToFile();
            LibraryDefinitionList.RefreshCache();
        }

        /// <summary>Copies the demo data, or one folder of it, into a new data folder.</summary>
        public static string CopyData(string folder = "")
        {
            var target = Path.Combine(ProgramFolder.Root, "data-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            foreach (var file in Directory.GetFiles(Path.Combine(Source, folder), "*", SearchOption.AllDirectories))
            {
                var copy = Path.Combine(target, file.Substring(Source.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            return target;
        }

        private static string FindSource()
        {
            for (var dir = AppContext.BaseDirectory; dir != null; dir = Path.GetDirectoryName(dir))
                if (Directory.Exists(Path.Combine(dir, "stubs", "data")))
                    return Path.Combine(dir, "stubs", "data");
            throw new DirectoryNotFoundException("stubs/data");
        }
    }
}

using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Lanraren.Grid;
using Lanraren.Logging;
using MoreLinq;

namespace SearchReview
{
    /// <summary>
    /// Progress of one Analyzer per sample, with their progress columns one row per sample. The
    /// window opens modal, starts its work when shown and closes itself when the work is done.
    /// </summary>
    public class FormAnalyzeProgress : FormProgress
    {
        private readonly Batch _batch;
        private readonly Grid grid = new Grid { Name = "grid", Dock = DockStyle.Fill };
        private Func<FormAnalyzeProgress, Task> _work;

        public FormAnalyzeProgress(Batch batch)
        {
            _batch = batch;
            Text = "Analyzing samples";
            FormBorderStyle = FormBorderStyle.Sizable;
            ClientSize = new Size(640, 300);
            Controls.Add(grid);
            grid.BringToFront();
            grid.SetupColumns<Analyzer>(false);
            foreach (var key in new[] { nameof(Analyzer.SignalPercent), nameof(Analyzer.PeakPercent), nameof(Analyzer.SearchPercent) })
                grid.ProgressBarCellManager.Attach(grid, grid.Cols[key]);
        }

        /// <summary>
        /// Shows the window modal while work runs with it as progress, e.g.
        /// Analyzer.IntegrateChromatogramsAsync or Analyzer.DeconvoluteSamplesAsync.
        /// </summary>
        public static void Run(IWin32Window owner, Batch batch, Func<FormAnalyzeProgress, Task> work)
        {
            using (var form = new FormAnalyzeProgress(batch) { _work = work })
                form.ShowDialog(owner);
        }

        /// <summary>
        /// Adds one sample per data file to the batch and analyses them by the default method:
        /// signals and peaks, library search, then duplicates merged, FID/TIC correlated, line-up
        /// and formula values.
        /// </summary>
        public static Sample[] AnalyzeDataFiles(IWin32Window owner, Batch batch, DataFileInfo[] files)
        {
            var samples = files.Select(f =>
            {
                var sample = batch.SampleList.NewSample();
                Analyzer.ImportFileInfo(sample, f);
                return sample;
            }).ToArray();
            Run(owner, batch, form => form.AnalyzeAsync(samples));
            return samples;
        }

        private async Task AnalyzeAsync(Sample[] samples)
        {
            samples.ForEach(AddAnalyzer);
            Maximum = samples.Length;
            Description = $"Analyzing {samples.Length} samples";
            var action = AppSettings.Instance.DefaultMethod.LoadSampleActions.AnalysisActions;
            var actions = Analyzers.Select(a => new Action(() =>
            {
                if (Cancelled) return;
                a.AnalyzeByMethod();
                if (!Cancelled && action >= AnalysisAction.SearchLibrary) a.SearchLibraries();
                Value++;
            })).ToArray();
            await Task.Run(() => Parallel.Invoke(AppSettings.Instance.Common.ComputingSettings.ParallelOptions, actions));
            if (action >= AnalysisAction.SearchLibrary) Analyzer.ReduceDuplicateLibEntries(_batch);
            if (action >= AnalysisAction.Correlate)
            {
                // New peaks got their line-ups before their times were set; with the totals worked
                // out, correlating flags the line-ups near each peak for lining up.
                _batch.LineupList.ForEach(l => l.CalculatePeakTotals());
                samples.ForEach(s => s.CorrelatePeaks());
                Liner.Execute(this, _batch);
            }
            Analyzer.CalculatePeaks(_batch);
        }

        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);
            try
            {
                if (_work != null) await _work(this);
            }
            catch (Exception ex)
            {
                Logging.Exception(ex, nameof(FormAnalyzeProgress));
            }
            Close();
        }

        protected override void UpdateControls()
        {
            base.UpdateControls();
            grid.SetItems(Analyzers);
            grid.Invalidate();
        }
    }
}

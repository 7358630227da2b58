/*
 * Edits how the peaks selected in a batch are grouped into lineups, each edit running under a wait
 * cursor. An edit clears the manual flag and starts new lineups, or splits selected peaks with
 * their correlated peaks into a new manual lineup, or merges selected lineups that share no
 * sample. Affected peaks are marked with SetRequireLineup before membership changes. Each edit
 * ends with Liner.Execute and then RecalculateLineupColor on the batch.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lanraren.Utils;
using MoreLinq;

namespace SearchReview
{
    public class LineupService
    {
        public static void ResetManualLineup(Form form, Batch batch)
        {
            using (new HourGlass())
            {
                var selected = batch.PeakList.Selection.ToArray();
                selected.ForEach(p =>
                {
                    p.SetRequireLineup();
                });
                // Distinct makes a lineup holding several selected peaks get cleared only once.
                selected.Select(p => p.Lineup).Distinct().ForEach(l => l.IsManual = false);
                // Each peak that is both correlated with a selected peak and in that peak's lineup
                // starts a new lineup. ToArray fixes this set before the first NewLineup call, so
                // the lazy Intersect is not evaluated while lineups change.
                selected.SelectMany(p => p.Correlate.Peaks.Intersect(p.Lineup.Peaks)).ToArray().ForEach(p => batch.NewLineup(p));
                Liner.Execute(form, batch);
                batch.RecalculateLineupColor();
            }
        }

        public static void BreakLineup(Form form, Batch batch)
        {
            using (new HourGlass())
            {
                var selected = batch.PeakList.Selection.ToArray();
                var lineups = selected.Select(p => p.Lineup).Distinct().ToArray();
                // Every peak of a touched lineup is marked, not only the selected ones, since both
                // the split-off part and the remainder change.
                lineups.SelectMany(l => l.Peaks).ForEach(p => p.SetRequireLineup());

                foreach (var lineup in lineups)
                {
                    var breakPeaks = lineup.Peaks.Intersect(selected).ToArray();
                    // A lineup is split only when some of its peaks are unselected; a fully
                    // selected lineup is left as it is.
                    if (lineup.Peaks.Except(breakPeaks).ToArray().Any())
                    {
                        Lineup breakLineup = null;
                        breakPeaks.ForEach(p =>
                        {
                            // The new lineup is created on the first selected peak, seeded from
                            // breakPeaks.First() and flagged IsManual.
                            if (breakLineup == null)
                            {
                                breakLineup = batch.NewLineup(breakPeaks.First());
                                breakLineup.IsManual = true;
                            }
                            // Only correlated peaks still in the original lineup are moved, so
                            // peaks already moved for an earlier selected peak are not added
                            // twice.
                            var correlatedPeaks = p.Correlate.Peaks.Intersect(lineup.Peaks).ToArray();
                            breakLineup.Peaks.AddRange(correlatedPeaks);
                            lineup.Peaks.RemoveAll(lp => correlatedPeaks.Contains(lp));
                            correlatedPeaks.ForEach(cp => cp.Lineup = breakLineup);
                        });
                        lineup.CalculatePeakTotals();
                        breakLineup?.CalculatePeakTotals();
                    }
                }
                // If the moved correlated peaks covered every peak of an original lineup, that
                // lineup is now empty and is removed here.
                batch.LineupList.RemoveAll(l => !l.Peaks.Any());

                Liner.Execute(form, batch);
                batch.RecalculateLineupColor();
            }
        }

        public static void ManualLineup(Form form, Batch batch)
        {
            using (new HourGlass())
            {
                var selected = batch.PeakList.Selection.ToArray();
                var lineups = selected.Select(p => p.Lineup).Distinct().ToArray();
                foreach (var thisLineup in lineups)
                {
                    foreach (var nextLineup in lineups)
                    {
                        // Pairs are ordered, so each pair is visited twice; the Deleted checks
                        // skip any lineup already flagged Deleted.
                        if (thisLineup != nextLineup && !thisLineup.Deleted && !nextLineup.Deleted)
                        {
                            // This lazy intersection runs at Any(), against thisLineup's peaks as
                            // they stand after earlier merges in this loop.
                            var samplesInCommon = nextLineup.Peaks.Select(p => p.Chromatogram.Sample)
                                .Intersect(thisLineup.Peaks.Select(p => p.Chromatogram.Sample));
                            // Lineups are merged only when no sample has peaks in both; otherwise
                            // both are left untouched.
                            if (!samplesInCommon.Any())
                            {
                                thisLineup.Peaks.ForEach(p => p.SetRequireLineup());
                                nextLineup.Peaks.ForEach(p => p.SetRequireLineup());
                                thisLineup.Merge(nextLineup);
                                thisLineup.IsManual = true;
                            }
                        }
                    }
                }
                lineups.Where(l => !l.Deleted).ForEach(l => l.CalculatePeakTotals());
                Liner.Execute(form, batch);
                batch.RecalculateLineupColor();
            }
        }
    }
}

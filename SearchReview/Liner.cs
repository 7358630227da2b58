/*
 * Merges lineups (groups of peaks from different samples) that appear to be the same compound. The
 * static Execute shows a modal progress dialog while PerformLineupAsync runs the merge on a worker
 * task and closes the dialog when it finishes. The instance Execute loads the enabled parameter
 * sets from file. For each set it runs merge passes over lineups bucketed by first-peak height and
 * width, then one pass over all candidates. Each pass sorts lineups into retention bands and
 * compares every pair within two adjacent bands in parallel. A pair merges only if it passes the
 * set's filters and the combined lineup keeps elution order on the chromatograms.
 */
using Lanraren.Logging;
using System.Diagnostics;

namespace SearchReview
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public class Liner
    {
        /// <summary>
        /// Candidate lineups for the current run: those flagged RequireLineup and not manual. They
        /// are rebuilt in Execute(progress) and read by every pass.
        /// </summary>
        private List<Lineup> _lineups;
        private readonly Dictionary<ulong, bool> _cacheRiMatch = new Dictionary<ulong, bool>();
        private readonly Dictionary<ulong, bool> _cacheRtMatch = new Dictionary<ulong, bool>();
        private readonly Dictionary<ulong, bool> _cacheHitListAnyMatch = new Dictionary<ulong, bool>();
        private readonly Dictionary<ulong, bool> _cacheMainHitMatch = new Dictionary<ulong, bool>();

        private Form _form;
        private Batch _batch;

        public static void Execute(Form form, Batch batch)
        {
            int lineupCount = batch.LineupList.Count;
            // With no lineups there is nothing to merge, so no dialog is shown.
            if (lineupCount < 1) return;

            Liner l = new Liner(batch);
            l._form = form;
            var progress = new FormProgress
            {
                Maximum = lineupCount + 1,
                Value = 1,
                Description = String.Format("Lining up all {0} compounds", lineupCount)
            };
            // Each peak takes the colour of its lineup, or 0 when it has none.
            batch.PeakList.ForEach(p => { p.ColorIndex = p.Lineup?.ColorIndex ?? 0; });
            // Not awaited: the method runs synchronously up to its await and then returns.
            // ShowDialog then blocks in its modal loop until progress.Close ends it, so
            // RecalculateLineupColor sees the merged result.
            l.PerformLineupAsync(progress);
            progress.ShowDialog(form);
            batch.RecalculateLineupColor();
        }
        private async void PerformLineupAsync(FormProgress progress)
        {
            _batch.RemoveLineupsCorrelatedOnOtherSignal();
            _batch.LineupList.ForEach(l => l.CalculatePeakTotals());

            // The merge runs off the UI thread. When PerformLineupAsync is started on the UI
            // thread, the code after the await resumes there.
            await Task.Run(() => Execute(progress));

            // Clearing the flag means a later run only considers lineups that are flagged again,
            // because the candidate filter reads RequireLineup.
            _batch.LineupList.ForEach(l => l.RequireLineup = false);
            progress.Close();
        }
        public static void Reset(Form form, Batch batch)
        {
            // Unlike Execute, this assumes every peak already has a lineup.
            batch.PeakList.ForEach(p => { p.ColorIndex = p.Lineup.ColorIndex; });
            batch.LineupList.Clear();
            // Starts again from one lineup per peak, so all earlier merges are discarded.
            batch.PeakList.ForEach(p => { batch.NewLineup(p); });
            // Flags every fresh lineup so all of them pass the candidate filter in
            // Execute(progress).
            batch.LineupList.ForEach(l => l.SetRequireLineup());
            Execute(form, batch);
            // Runs after the dialog has closed, so the selection is cleared on the rebuilt list.
            batch.LineupList.Current = null;
            batch.LineupList.SetSelection(null);
        }

        public Liner(Batch batch)
        {
            _batch = batch;
        }

        private void Execute(FormProgress progress)
        {
            Stopwatch sw = Stopwatch.StartNew();
            int lineupCount = _batch.LineupList.Count;
            var paramSetups = LineupParametersList.FromFile().Where(p => p.Enabled).ToList();
            // There are up to nine height/width buckets per parameter set, plus one whole-set pass
            // per set, plus two final steps. For example, 2 enabled sets give 2*9 + 2 + 2 = 22.
            if (progress != null) progress.Maximum = (paramSetups.Count * 3 * 3) + paramSetups.Count + 2;

            _lineups = _batch.LineupList.Where(l => l.RequireLineup && !l.IsManual).ToList();

            // For lineups with at most one FID peak, IsFidWithMs is taken from the first peak
            // alone. First() requires every candidate lineup to hold at least one peak.
            for (int i = _lineups.Count - 1; i >= 0; i--)
            {
                Lineup l = _lineups[i];
                if (l.PeakFidCount > 1) continue;
                Peak p = l.Peaks.First();
                l.IsFidWithMs = p.ChromatogramType == ChromatogramType.Fid && p.Correlate.MsPeaks.Any();
            }

            _lineups = _batch.LineupList.Where(l => l.RequireLineup && !l.IsManual).ToList();

            // Retention indices are used only if every peak of every candidate exceeds 1.1.
            // Otherwise every pass groups, matches and orders by retention time instead.
            bool validRi = _lineups.All(l => l.Peaks.All(p => p.Ri > 1.1));

            // Lineups are sorted by first-peak height, cut into three chunks and reordered middle,
            // low, high. For example, 7 lineups give chunks of 3, 3 and 1, visited as the second,
            // first and third chunk.
            var heightGroups = CenterFirst(SplitList(_lineups.OrderBy(l => l.Peaks[0].Height).ToList(), 3).ToList()).ToList();

            heightGroups.RemoveAll(g => g.Count < 1);

            var list = _lineups.OrderBy(l => l.Peaks[0].Width).ToList();
            // From the ascending sort this takes the first, narrowest width when there are at
            // least two lineups. With fewer it is -1, and then no merge pass runs at all.
            double medianWidth = list.Take(list.Count / 2).FirstOrDefault()?.Peaks[0].Width ?? -1;
            if (medianWidth > 0)
            {
                // Width buckets order lineups by distance from that width, so the first chunk
                // holds those closest to it.
                var widthGroups = CenterFirst(SplitList(_lineups.OrderBy(l => Math.Abs(l.Peaks[0].Width - medianWidth)).ToList(), 3).ToList()).ToList();

                widthGroups.RemoveAll(g => g.Count < 1);

                foreach (LineupParameters param in paramSetups)
                {
                    foreach (List<Lineup> hGroup in heightGroups)
                    {
                        foreach (List<Lineup> wGroup in widthGroups)
                        {
                            if (progress != null) progress.Value++;
                            // Only lineups in both the height and the width bucket are compared,
                            // which keeps each comparison set small.
                            Execute(validRi, hGroup.Intersect(wGroup), param);
                        }
                    }
                    if (progress != null) progress.Value++;
                    // A null group means all candidates, so lineups that fell into different
                    // buckets can still merge with this parameter set.
                    Execute(validRi, null, param);
                }
            }

            if (progress != null) progress.Value++;
            _lineups.ForEach(l => l.CalculatePeakTotals());
            _batch.ReIndex();

            Logging.Debug(String.Format("Lineup done from {0} to {1} in {2}ms", lineupCount, _batch.LineupList.Count(), sw.ElapsedMilliseconds));
        }

        /// <summary>
        /// Runs one merge pass over the given lineups (or all candidates when null), using the
        /// matching rules of one parameter set.
        /// </summary>
        private void Execute(bool validRi, IEnumerable<Lineup> heightWidthGroup, LineupParameters param)
        {
            List<Lineup> group = (heightWidthGroup != null) ? _lineups.Intersect(heightWidthGroup).ToList() : _lineups.ToList();

            var columnPhases = group.SelectMany(l => l.Peaks).Select(p => p.Chromatogram.Sample.ColumnPhase).Distinct()
                .ToList();
            group.ForEach(l => l.CalculatePeakTotals());

            List<List<Lineup>> riGroups = new List<List<Lineup>>();
            var riGroup = new List<Lineup>();
            if (validRi)
            {
                var sortedRi = group.OrderBy(l => l.RetentionIndexDominantPhase()).ToList();

                // With a single column phase, bands are 100 index units wide. With several phases,
                // a window of 99999 keeps lineups within that span in a single band.
                int riWindow = columnPhases.Count < 2 ? 100 : 99999;

                // A new band starts when a value exceeds the band's first value by more than the
                // window. For example, RIs 1000, 1050, 1120 and 1130 give the bands [1000, 1050]
                // and [1120, 1130].
                double lastRi = double.MinValue;
                foreach (Lineup l in sortedRi)
                {
                    double ri = l.RetentionIndexDominantPhase();
                    if (ri - lastRi > riWindow)
                    {
                        lastRi = ri;
                        riGroup = new List<Lineup>();
                        riGroups.Add(riGroup);
                    }
                    riGroup.Add(l);
                }
            }
            else
            {
                var sortedRi = group.OrderBy(l => l.RetentionTimeDominantPhaseChromatogramType).ToList();
                // The retention-time bands are 1 time unit wide with a single phase.
                int rtWindow = columnPhases.Count < 2 ? 1 : 99999;
                double lastRi = double.MinValue;
                foreach (Lineup l in sortedRi)
                {
                    double ri = l.RetentionTimeDominantPhaseChromatogramType;
                    if (ri - lastRi > rtWindow)
                    {
                        lastRi = ri;
                        riGroup = new List<Lineup>();
                        riGroups.Add(riGroup);
                    }
                    riGroup.Add(l);
                }
            }

            // First pass: at each even index the bands gathered so far become one action, so bands
            // are compared in pairs (0,1), (2,3) and so on. The first action is empty.
            var actions = new List<Action>();
            riGroup = new List<Lineup>();
            for (int i = 0; i < riGroups.Count; i++)
            {
                if (i % 2 == 0)
                {
                    // A snapshot array is used so a merged lineup can be blanked with null without
                    // touching the band lists.
                    var g1 = riGroup.ToArray();
                    actions.Add(() =>
                    {
                        for (int k = 0; k < g1.Length; k++)
                        {
                            Lineup l1 = g1[k];
                            if (l1 == null || l1.Deleted) continue;
                            for (int j = k + 1; j < g1.Length; j++)
                            {
                                Lineup l2 = g1[j];
                                if (l2 == null || l2.Deleted) continue;
                                if (Execute(l1, l2, validRi, param))
                                {
                                    // By this point the order check has already moved l2's peaks
                                    // into l1 and deleted l2. Merge is applied on top of that.
                                    l1.Merge(l2);
                                    l1.CalculatePeakTotals();
                                    g1[j] = null;
                                }
                            }
                        }
                    });
                    riGroup = new List<Lineup>();
                }
                riGroup.AddRange(riGroups[i]);
            }

            // The bands left after the loop (one or two) form the last action.
            var g2 = riGroup.ToArray();
            actions.Add(() =>
            {
                for (int k = 0; k < g2.Length; k++)
                {
                    Lineup l1 = g2[k];
                    if (l1 == null || l1.Deleted) continue;
                    for (int j = k + 1; j < g2.Length; j++)
                    {
                        Lineup l2 = g2[j];
                        if (l2 == null || l2.Deleted) continue;
                        if (Execute(l1, l2, validRi, param))
                        {
                            l1.Merge(l2);
                            l1.CalculatePeakTotals();
                            g2[j] = null;
                        }
                    }
                }
            });

            // Within a pass the actions cover disjoint bands, so no lineup appears in two actions.
            Parallel.Invoke(AppSettings.Instance.Common.ComputingSettings.ParallelOptions, actions.ToArray());

            // Second pass, offset by one: bands are paired (1,2), (3,4) and so on. This lets
            // lineups that sat on either side of a pair boundary in the first pass be compared.
            // Band 0 is left out of this pass.
            riGroup = new List<Lineup>();
            actions = new List<Action>();
            for (int i = 1; i < riGroups.Count; i++)
            {
                if (i % 2 == 1)
                {
                    var g1 = riGroup.ToArray();
                    actions.Add(() =>
                    {
                        for (int k = 0; k < g1.Length; k++)
                        {
                            Lineup l1 = g1[k];
                            if (l1 == null || l1.Deleted) continue;
                            for (int j = k + 1; j < g1.Length; j++)
                            {
                                Lineup l2 = g1[j];
                                if (l2 == null || l2.Deleted) continue;
                                if (Execute(l1, l2, validRi, param))
                                {
                                    l1.Merge(l2);
                                    l1.CalculatePeakTotals();
                                    g1[j] = null;
                                }
                            }
                        }
                    });
                    riGroup = new List<Lineup>();
                }
                riGroup.AddRange(riGroups[i]);
            }

            g2 = riGroup.ToArray();
            actions.Add(() =>
            {
                for (int k = 0; k < g2.Length; k++)
                {
                    Lineup l1 = g2[k];
                    if (l1 == null || l1.Deleted) continue;
                    for (int j = k + 1; j < g2.Length; j++)
                    {
                        Lineup l2 = g2[j];
                        if (l2 == null || l2.Deleted) continue;
                        if (Execute(l1, l2, validRi, param))
                        {
                            l1.Merge(l2);
                            l1.CalculatePeakTotals();
                            g2[j] = null;
                        }
                    }
                }
            });

            Parallel.Invoke(AppSettings.Instance.Common.ComputingSettings.ParallelOptions, actions.ToArray());

            for (int i = _lineups.Count - 1; i > -1; i--)
            {
                if (_lineups[i] == null) _lineups.RemoveAt(i);
            }
        }

        /// <summary>
        /// The checks run from cheapest to most costly, and the first failure rejects the pair.
        /// </summary>
        private bool Execute(Lineup lineup1, Lineup lineup2, bool validRi, LineupParameters param)
        {
            // Two lineups sharing a sample never merge, so a merge never brings together two peaks
            // from the same sample.
            if (HasAnyPeakOnCommonSample(lineup1, lineup2)) return false;
            if (param.EqualColumnPhase && !IsColumnPhaseMatch(lineup1, lineup2)) return false;
            if (param.Signal && !IsSignalEqual(lineup1, lineup2)) return false;
            if (param.MinDeltaRetentionIndex > 0 && validRi && !IsRiMatch(lineup1, lineup2, param.MinDeltaRetentionIndex))
                return false;
            if (param.MinDeltaRetentionTime > 0 && !IsRtMatch(lineup1, lineup2, param.MinDeltaRetentionTime)) return false;

            if (param.MinSpectrumMatch > 0 && !IsSpectrumMatch(lineup1, lineup2, param.MinSpectrumMatch)) return false;
            if (param.MinMainHitMatch > 0 && !IsMainHitMatch(lineup1, lineup2, param.MinMainHitMatch)) return false;
            if (param.MinHitListMatch > 0 && !HasHitListAnyMatch(lineup1, lineup2, param.MinHitListMatch)) return false;

            // This must stay last because it has side effects: on success l2's peaks end up in l1
            // and l2 is deleted.
            if (!ArePeaksInRetentionOrder(validRi, lineup1, lineup2)) return false;

            return true;
        }

        private bool IsSignalEqual(Lineup l1, Lineup l2)
        {
            // A lineup counts as FID only if all its peaks are FID, so a mixed lineup pairs with
            // non-FID lineups.
            bool l1IsFid = l1.Peaks.All(p => p.ChromatogramType == ChromatogramType.Fid);
            bool l2IsFid = l2.Peaks.All(p => p.ChromatogramType == ChromatogramType.Fid);
            return l1IsFid == l2IsFid;
        }

        private bool IsSpectrumMatch(Lineup l1, Lineup l2, int minMatch)
        {
            // The pair matches if any spectrum from one lineup scores at least minMatch against
            // any spectrum from the other.
            IEnumerable<Peak> peaks1WithSpectrum = l1.Peaks.Where(p => p != null && p.HasSpectrum);
            IEnumerable<Peak> p2WithSpectrum = l2.Peaks.Where(p => p != null && p.HasSpectrum);
            return peaks1WithSpectrum.Any(p1 => p2WithSpectrum.Any(p2 => Spectrum.Match(p1.Spectrum, p2.Spectrum) >= minMatch));
        }

        private bool ArePeaksInRetentionOrder(bool validRi, Lineup l1, Lineup l2)
        {
            if (validRi) return ArePeaksInRetentionIndexOrder(l1, l2);
            return ArePeaksInRetentionTimeOrder(l1, l2);
        }
        /// <summary>
        /// Tentatively moves l2's peaks into l1 and keeps the result only if, on every
        /// chromatogram, each peak's neighbours still belong to lineups on the correct side of the
        /// combined time.
        /// </summary>
        private bool ArePeaksInRetentionTimeOrder(Lineup l1, Lineup l2)
        {
            List<Peak> orgL2 = l2.Peaks.ToList();
            l1.Peaks.AddRange(l2.Peaks);
            // Neighbouring peaks that already belong to the combined lineup then report the same
            // time and pass.
            l2.Peaks.ForEach(p => { p.Lineup = l1; });

            l1.CalculatePeakTotals();

            foreach (ChromatogramType chromType in Chromatogram.ChromatogramTypes)
            {
                foreach (ColumnPhaseType phase in Chromatogram.ColumnPhases)
                {
                    foreach (Peak p in l1.Peaks)
                    {
                        double l1Rt = l1.RetentionTime(phase, chromType);
                        // A phase or type with no time (0) for the combined lineup is not
                        // checked.
                        if (!(l1Rt > 0)) continue;

                        // A peak with no neighbour on a side, or one whose lineup has no time of
                        // this phase and type, is treated as unbounded on that side.
                        double rtNext = p.NextOnChromatogram?.Lineup.RetentionTime(phase, chromType) ?? double.MaxValue;

                        double rtPrevious = p.PreviousOnChromatogram?.Lineup.RetentionTime(phase, chromType) ?? double.MinValue;
                        // For example, a combined time of 10.5 whose previous peak's lineup sits
                        // at 10.8 is rejected. A next neighbour with time 0 or less is ignored.
                        if (rtPrevious > l1Rt || rtNext > 0 && rtNext < l1Rt)
                        {
                            // Restores the state from before the trial: l2's original peaks leave
                            // l1 and point back to l2. l2.Peaks itself was never emptied.
                            l1.Peaks.RemoveAll(p2 => orgL2.Contains(p2));
                            l1.CalculatePeakTotals();
                            l2.Peaks.ForEach(p2 => { p2.Lineup = l2; });
                            return false;
                        }
                    }
                }
            }
            // Only on success is l2 deleted, and its peaks stay in l1.
            l2.Delete();

            return true;
        }


        /// <summary>
        /// Same trial merge as the time version, but per column phase using retention index.
        /// </summary>
        private bool ArePeaksInRetentionIndexOrder(Lineup l1, Lineup l2)
        {
            List<Peak> orgL2 = l2.Peaks.ToList();
            l1.Peaks.AddRange(l2.Peaks);
            l2.Peaks.ForEach(p => { p.Lineup = l1; });

            l1.CalculatePeakTotals();

            foreach (ColumnPhaseType phase in Chromatogram.ColumnPhases)
            {
                foreach (Peak p in l1.Peaks)
                {
                    double l1Ri = l1.RetentionIndex(phase);
                    // A phase without an index for the combined lineup is skipped. A neighbour
                    // whose index is NaN also passes, because NaN comparisons are false.
                    if (double.IsNaN(l1Ri)) continue;

                    double riNext = p.NextOnChromatogram?.Lineup.RetentionIndex(phase) ?? double.MaxValue;
                    double riPrevious = p.PreviousOnChromatogram?.Lineup.RetentionIndex(phase) ?? double.MinValue;
                    if (riPrevious > l1Ri || riNext < l1Ri)
                    {
                        l1.Peaks.RemoveAll(p2 => orgL2.Contains(p2));
                        l1.CalculatePeakTotals();
                        l2.Peaks.ForEach(p2 => { p2.Lineup = l2; });
                        return false;
                    }
                }
            }
            l2.Delete();

            return true;
        }

        /// <summary>
        /// Builds an order-independent key with the smaller value in the upper 32 bits. For
        /// example, (5,3) and (3,5) both give (3 &lt;&lt; 32) | 5 = 12884901893. Any negative input
        /// gives 0.
        /// </summary>
        private ulong GetKey(int i1, int i2)
        {
            if (i1 < 0 || i2 < 0) return 0;
            if (i1 >= i2) return (ulong)i2 << 32 | (UInt32)i1;
            return (ulong)i1 << 32 | (UInt32)i2;
        }

        private bool IsRiMatch(Lineup l1, Lineup l2, double dRi)
        {
            // The lineups match if, for any phase where both have an index above 0, the indices
            // differ by at most dRi. For example, 1200 and 1208 match with dRi 10.
            return Chromatogram.ColumnPhases.Select((phase) => new
                        {
                            ri1 = l1.RetentionIndex(phase),
                            ri2 = l2.RetentionIndex(phase)
                        })
                        .Where(t => t.ri1 > 0 && t.ri2 > 0)
                        .Any(t => Math.Abs(t.ri1 - t.ri2) <= dRi);
        }

        private bool IsRtMatch(Lineup l1, Lineup l2, double dRt)
        {
            // Matches on the first phase and chromatogram type where both times are above 0 and
            // within dRt of each other.
            foreach (ChromatogramType chromatogramType in Chromatogram.ChromatogramTypes)
            {
                foreach (ColumnPhaseType phase in Chromatogram.ColumnPhases)
                {
                    double rt1 = l1.RetentionTime(phase, chromatogramType);
                    double rt2 = l2.RetentionTime(phase, chromatogramType);
                    if (rt1 > 0 && rt2 > 0 && Math.Abs(rt1 - rt2) <= dRt) return true;
                }
            }
            return false;
        }

        private bool HasHitListAnyMatch(Lineup l1, Lineup l2, int minMatch)
        {
            // Compares every hit list entry scoring at least minMatch on one side with every such
            // entry on the other.
            IEnumerable<Hit> hits = l1.Peaks.SelectMany(p => p.Hits).Where(h => h.Match >= minMatch);
            IEnumerable<Hit> hits2 = l2.Peaks.SelectMany(p => p.Hits).Where(h => h.Match >= minMatch);
            return hits.Any(h1 => hits2.Any(h2 => IsCasOrNameMatch(h1, h2)));
        }

        private bool IsMainHitMatch(Lineup l1, Lineup l2, int minMatch)
        {
            // Uses each peak's own identification (its match score, CAS number and name) rather
            // than its hit list.
            IEnumerable<Peak> peaks1 = l1.Peaks.Where(p => p.Match >= minMatch);
            IEnumerable<Peak> peaks2 = l2.Peaks.Where(p => p.Match >= minMatch);
            return peaks1.Any(p1 => peaks2.Any(p2 => IsCasOrNameMatch(p1, p2)));
        }

        public static bool IsCasOrNameMatch(Hit h1, Hit h2)
        {
            return h1 != null && h2 != null && IsCasOrNameMatch(h1.Cas, h2.Cas, h1.CompoundName, h2.CompoundName);
        }
        public static bool IsCasOrNameMatch(Peak p1, Peak p2)
        {
            return p1 != null && p2 != null && IsCasOrNameMatch(p1.Cas, p2.Cas, p1.CompoundName, p2.CompoundName);
        }

        public static bool IsCasOrNameMatch(string cas1, string cas2, string name1, string name2)
        {
            // A CAS number matches only if it is non-blank, longer than five characters and
            // exactly equal to the other one. Otherwise a non-blank name equal to the other name,
            // ignoring case, is enough.
            return !string.IsNullOrWhiteSpace(cas1) && cas1.Length > 5 && String.Equals(cas1, cas2) ||
                    !string.IsNullOrWhiteSpace(name1) && String.Equals(name1, name2, StringComparison.OrdinalIgnoreCase);
        }

        private bool HasAnyPeakOnCommonSample(Lineup l1, Lineup l2)
        {
            // True if any sample holds peaks in both lineups.
            return l1.Peaks.Select(p => p.Chromatogram.Sample).Distinct()
                    .Intersect(l2.Peaks.Select(c => c.Chromatogram.Sample).Distinct()).Any();
        }
        private bool IsColumnPhaseMatch(Lineup l1, Lineup l2)
        {
            // True if the lineups share at least one column phase.
            return l1.Peaks.Select(p => p.Chromatogram.Sample.ColumnPhase).Distinct()
                    .Intersect(l2.Peaks.Select(c => c.Chromatogram.Sample.ColumnPhase).Distinct()).Any();
        }

        public static IEnumerable<T> CenterFirst<T>(List<T> items)
        {
            // Yields from the middle outward, taking the lower side first. For example, 4 items
            // come out as indices 2, 1, 3, 0, and 3 items as 1, 0, 2.
            int mid = items.Count / 2;
            for (int i = 0; i <= mid; i++)
            {
                if (mid - i >= 0 && mid - i < items.Count) yield return items[mid - i];
                if (i > 0 && mid + i < items.Count) yield return items[mid + i];
            }
        }

        public static IEnumerable<List<T>> SplitList<T>(List<T> items, int splitCount)
        {
            // The chunk size is the count divided by splitCount, rounded up, so only the last
            // chunk can be shorter. For example, 10 items split 3 ways give 4, 4 and 2. An empty
            // list yields no chunks.
            int size = (items.Count + splitCount - 1) / splitCount;

            for (int i = 0; i < items.Count; i += size)
                yield return items.GetRange(i, Math.Min(size, items.Count - i));
        }
    }
}

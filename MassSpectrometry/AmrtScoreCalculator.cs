/*
 * Scores how well an observed isotope cluster matches a calculated isotope pattern on mass,
 * isotope abundance and isotope spacing, with retention time as an optional fourth score. The
 * spectrum path validates both inputs and locates an observed key peak near the predicted base
 * peak. It then picks peaks in the surrounding m/z region, groups them by charge and prunes them.
 * Next it aligns them position by position to the predicted peaks, using Height -1 placeholders
 * for gaps, and computes the scores into an AmrtMatch. The cluster overload skips extraction and
 * scores an already aligned list. The only shared state is three static tuning constants;
 * CombineIonAndRtScores folds a retention-time score into a match that was built earlier.
 */
namespace Agilent.MassSpectrometry
{
    using System;
    using System.Collections.Generic;
    using DataAnalysis;

    public class AmrtScoreCalculator
    {
        /// <summary>
        /// Absolute height floor shared by both peak sources: centroid points below it are dropped,
        /// and the profile peak finder gets it as its absolute height threshold.
        /// </summary>
        private static double s_LowThreshPfAbsThresh = 10;
        /// <summary>
        /// Pad below the pattern's lowest m/z; it serves as the key-peak region expansion in the
        /// spectrum path and as the low edge of the isotope filter window.
        /// </summary>
        private static double s_LowMzSearchRangePad = 1.1;
        /// <summary>
        /// Pad above the pattern's highest m/z, used only for the high edge of the isotope filter
        /// window, so that window reaches further below the pattern than above it.
        /// </summary>
        private static double s_HighMzSearchRangePad = 0.2;

        /// <summary>
        /// Scores a whole observed spectrum against a calculated centroid pattern: the spectrum is
        /// validated, an aligned cluster is extracted and then scored. It returns null when no
        /// acceptable key peak or cluster is found.
        /// </summary>
        public IAmrtMatch CalculateAmMatchScores(
            IMsXyData obsSpectrum, IMsXyData calcSpectrum, string ionFormula, string ionAdducts, string ionLosses, int signedChargeState, IIonGroupingParameters groupingParameters, IExpectedDeviationParameters expectedDeviations, IScoreWeightingParameters weightingParameters)
        {
            return this.DoCalculateAmMatchScores(
                obsSpectrum, calcSpectrum, ionAdducts, ionLosses, signedChargeState, groupingParameters, expectedDeviations, weightingParameters);
        }

        /// <summary>
        /// Scores a cluster that is already extracted, with no input validation. Entry i of
        /// obsCluster must correspond to calculated peak i, with missing positions null or Height
        /// below zero, and obsCluster must not be longer than the calculated arrays.
        /// </summary>
        public IAmrtMatch CalculateAmMatchScores(
            ILwMsPeakList obsCluster, IMsXyData calcCluster, string ionAdducts, string ionLosses, int signedChargeState, IIonGroupingParameters groupingParameters, IExpectedDeviationParameters expectedDeviations, IScoreWeightingParameters weightingParameters)
        {
            return this.DoCalculateAmMatchScores(
                obsCluster, calcCluster, ionAdducts, ionLosses, signedChargeState, groupingParameters, expectedDeviations, weightingParameters);
        }

        /// <summary>
        /// Extracts the observed cluster that matches expIsoPattern, or returns null. It finds the
        /// predicted base peak and charge, then picks peaks around the pattern and accepts the
        /// closest peak as key if it is tall and close enough. Next it groups isotopes around the
        /// key peak, requires the key's charge to equal the predicted one, prunes and trims the
        /// group, and aligns it to the prediction. keyPeakIdx stays -1 unless the key peak survives
        /// alignment.
        /// </summary>
        public ILwMsPeakList ObservedClusterMatchingAPattern(
            IMsXyData obsSpectrum, IMsXyData expIsoPattern, IIonGroupingParameters groupingParameters, IMsPeakExtractParamters peakExtractParameters, out int keyPeakIdx)
        {
            keyPeakIdx = -1;

            // Keypeak detection
            double keyPeakRangeExpansion = peakExtractParameters.KeyPeakMzRangeExpansion;
            double keyPeakMzTol = peakExtractParameters.KeyPeakAbsMzTolerance;
            float keyPeakMinAbundance = (float)peakExtractParameters.KeyPeakAbsThreshold;

            //      Get the predicted profile peaks
            float[] predictedAbunds = expIsoPattern.AbundArray;
            double[] predictedMzs = expIsoPattern.MzArray;

            //      Find the base peak of the predicted cluster
            float predictedBaseAbund = predictedAbunds[0];
            double predictedBaseMz = predictedMzs[0];

            // Index of the most abundant predicted peak, passed to the formula trim so the range
            // always covers the predicted base peak.
            int baseIsoPatternIdx = 0;

            //      Calculate the spacing for the basepeak charge
            double minSpacing = 1.0;
            int z;
            for (z = 1; z < predictedAbunds.Length; z++)
            {
                double thisSpacing = predictedMzs[z] - predictedMzs[z - 1];

                if (thisSpacing < minSpacing)
                {
                    minSpacing = thisSpacing;
                }

                if (predictedAbunds[z] > predictedBaseAbund)
                {
                    predictedBaseAbund = predictedAbunds[z];
                    predictedBaseMz = predictedMzs[z];

                    // Record the base peak index for use in clipping the
                    // observed cluster in prepration for scoring
                    baseIsoPatternIdx = z;
                }
            }

            // Charge from the smallest predicted spacing, for example spacing 0.5 gives round(2.0)
            // = 2 and 0.333 gives 3. The pattern is taken to be in ascending m/z order.
            int basePeakChargeState = (int)Math.Round(1.0 / minSpacing, 0);

            // Get all the profile peaks in and around the cluster
            // Cast a wide net and accept poor peaks with an identical X pos to test
            // for the correct ID, I suppose
            ILwMsPeakList allLocalPeaks =
                AllPeaksInXRegion(
                    obsSpectrum,
                    peakExtractParameters.MinProfilePeakValley,
                    expIsoPattern.MinMz - keyPeakRangeExpansion, expIsoPattern.MaxMz + keyPeakRangeExpansion);

            // Without any peaks in the widened region there is nothing to match a key peak
            // against.
            if (allLocalPeaks == null || allLocalPeaks.Count == 0)
            {
                return null;
            }

            // Now search out the observed key ion
            ILwMsPeak keyPeak = allLocalPeaks.ClosestPeak(predictedBaseMz);

            // The key peak must clear the absolute height floor and lie within the m/z tolerance
            // of the predicted base peak; double.Epsilon only absorbs a tolerance of exactly zero.
            if (keyPeak == null ||
                keyPeak.Height < keyPeakMinAbundance ||
                Math.Abs(predictedBaseMz - keyPeak.CenterX) > keyPeakMzTol + double.Epsilon)
            {
                return null;
            }

            // Ok - we may have the observed and predicted key ions.  Now use the observed key ion
            // to search for its isotopes
            ILwMsPeakList allGroupedPeaks = FilterAndGroupForIsotopes(
                    allLocalPeaks,
                    ref keyPeak,
                    expIsoPattern,
                    basePeakChargeState,
                    groupingParameters);

            // FilterAndGroupForIsotopes may replace keyPeak through ref with the grouped peak,
            // whose charge from the grouper must equal the charge implied by the predicted
            // spacing.
            if (basePeakChargeState != keyPeak.Z)
            {
                return null;
            }

            // Now that they've been grouped on the ions, make an
            // exhaustive search on the charge strings to reject
            // as chemically unreasonable
            allGroupedPeaks = RemoveUnlikelyPeakStrings(allGroupedPeaks, keyPeak, groupingParameters.IsotopeModel);

            // Clip the peaks to fit the chemistry
            allGroupedPeaks = TrimClusterToFitFormula(allGroupedPeaks, expIsoPattern, baseIsoPatternIdx, keyPeak);

            // Now match up against the predictions
            allGroupedPeaks = PadWithMissingPredictedPeaks(allGroupedPeaks, expIsoPattern, false);
            // Padding inserts Height -1 placeholders at predicted positions, and this step caps
            // the list at the predicted length, so later scoring can index calculated arrays by
            // observed position.
            allGroupedPeaks = this.TrimObsToCalcLength(allGroupedPeaks, expIsoPattern);

            // Record the position of the key ion
            for (int ipk = 0; ipk < allGroupedPeaks.Count; ipk++)
            {
                // Matching on exact CenterX works because the key peak object is carried through
                // the list operations; the height check skips a placeholder that sits at the same
                // m/z.
                if (allGroupedPeaks[ipk].CenterX == keyPeak.CenterX &&
                    allGroupedPeaks[ipk].Height >= 0)
                {
                    keyPeakIdx = ipk;
                    break;
                }
            }

            return allGroupedPeaks;
        }

        /// <summary>
        /// Because both NaN cases throw here, the result is always the Gaussian score, 100 at zero
        /// difference and falling off with the deviation.
        /// </summary>
        public double CalculateRtMatchScore(double observedRt, double expectedRt, double expectedRtDeviation)
        {
            if (double.IsNaN(observedRt) || double.IsNaN(expectedRt))
            {
                throw new ArgumentException("Retention times must not be NaN");
            }

            return CalculateRtScore(observedRt, expectedRt, expectedRtDeviation);
        }

        public void CombineIonAndRtScores(
            ref IAmrtMatch match, double rtScore, IScoreWeightingParameters weightingParameters)
        {
            // Only concrete AmrtMatch objects can be updated, since the setters used below belong
            // to that class and not to the interface.
            AmrtMatch amrtMatch = match as AmrtMatch;
            if (match != null && amrtMatch == null)
            {
                throw new NotImplementedException("Non-AmrtMatch objects not yet supported");
            }

            double massScore = match.MassScore;
            double abundScore = match.IonAbundanceScore;
            double seqScore = match.IonSpacingScore;

            double ionScore;
            double overallScore;
            // The stored mass, abundance and spacing scores are reused, and the ion and overall
            // scores are recomputed with the retention-time weight added.
            CombineScores(massScore, abundScore, seqScore, rtScore, weightingParameters, out ionScore, out overallScore);

            amrtMatch.SetRtScore(rtScore);
            amrtMatch.SetIonScores(massScore, abundScore, seqScore, ionScore);
            amrtMatch.SetOverallScore(overallScore);
        }

        /// <summary>
        /// Validates the inputs, builds peak-extraction settings from the expected deviations,
        /// extracts the aligned observed cluster and hands it to the cluster overload. That
        /// overload returns null when extraction finds nothing.
        /// </summary>
        private IAmrtMatch DoCalculateAmMatchScores(
            IMsXyData obsSpectrum, IMsXyData calcCluster, string ionAdducts, string ionLosses, int signedZ, IIonGroupingParameters groupingParameters, IExpectedDeviationParameters deviationParameters, IScoreWeightingParameters weightingParameters)
        {
            this.ValidateInputs(obsSpectrum, calcCluster);

            try
            {
                //------------------------------------------------------------
                //   Find the observed peaks, try to match them with the
                //   calculated and extract an ion map
                //------------------------------------------------------------
                var ionMapMakerParams = new MsPeakExtractParameters();
                // The region searched for peaks reaches 1.1 m/z beyond both ends of the calculated
                // pattern.
                ionMapMakerParams.KeyPeakMzRangeExpansion = s_LowMzSearchRangePad;
                ionMapMakerParams.KeyPeakAbsThreshold = 25;                                         // hardcode this for now

                // Attempt to get a generous key ion tolerance
                double keyIonTolMda = deviationParameters.MzDeviationMDa / 1000;
                // Example: 5 mDa plus 10 ppm at m/z 500 gives 0.005 + 0.005 Da, and 5 times that
                // is the key peak tolerance.
                keyIonTolMda += deviationParameters.MzDeviationPpm * calcCluster.MzArray[0] / 1000000.0;
                // The ppm part is taken at the first calculated m/z, and the factor of 5 makes the
                // key-peak window much wider than the scoring tolerance.
                ionMapMakerParams.KeyPeakAbsMzTolerance = 5 * keyIonTolMda;

                int keyPeakIdx;
                ILwMsPeakList obsCluster =
                    ObservedClusterMatchingAPattern(
                        obsSpectrum, calcCluster, groupingParameters, ionMapMakerParams, out keyPeakIdx);

                return this.DoCalculateAmMatchScores(
                    obsCluster, calcCluster, ionAdducts, ionLosses, signedZ, groupingParameters,
                    deviationParameters, weightingParameters);
            }
            catch (Exception eX)
            {
                string eMsg = eX.Message;
                throw;
            }
        }

        private IAmrtMatch DoCalculateAmMatchScores(ILwMsPeakList obsCluster, IMsXyData calcCluster, string ionAdducts, string ionLosses, int signedZ, IIonGroupingParameters groupingParameters, IExpectedDeviationParameters deviationParameters, IScoreWeightingParameters weightingParameters)
        {
            try
            {
                //------------------------------------------------------------
                //   Calculate an overall scale factor used to scale the observed
                //   cluster for reporting and integration
                //------------------------------------------------------------
                if (obsCluster == null ||
                    obsCluster.Count == 0)
                {
                    // A null or empty cluster yields no match object, not a zero score.
                    return null;
                }

                // Locate the base peak in the predicted data and find the corresponding
                // obs peak
                float[] calcAbunds = calcCluster.AbundArray;
                double[] calcMzs = calcCluster.MzArray;

                // Find the base peak of the predicted cluster
                float predictedBaseAbund = calcAbunds[0];
                double predictedBaseMz = calcMzs[0];

                int baseIsoPatternIdx;
                // Only the m/z of the most abundant calculated peak is needed here, to check that
                // the cluster has a peak near it.
                for (baseIsoPatternIdx = 1; baseIsoPatternIdx < calcAbunds.Length; baseIsoPatternIdx++)
                {
                    if (calcAbunds[baseIsoPatternIdx] > predictedBaseAbund)
                    {
                        predictedBaseAbund = calcAbunds[baseIsoPatternIdx];
                        predictedBaseMz = calcMzs[baseIsoPatternIdx];
                    }
                }

                // Find the corresponding base peak in the obs data
                double precScaleFactor = 1;
                double obsSumBase = 0;
                double calcSumBase = 0;

                ILwMsPeak obsBasePeak = obsCluster.ClosestPeak(predictedBaseMz);
                if (obsBasePeak != null)
                {
                    // Sums only observed positions with positive height together with the
                    // calculated abundance at the same index. For example, observed 2000 and 1000
                    // against calculated 100 and 50 give a scale factor of 3000 / 150 = 20. The
                    // factor stays 1 when nothing qualifies.
                    for (int idx = 0; idx < obsCluster.Count; idx++)
                    {
                        if (obsCluster[idx] != null &&
                            obsCluster[idx].Height > 0)
                        {
                            obsSumBase += obsCluster[idx].Height;
                            calcSumBase += calcAbunds[idx];
                        }
                    }

                    if (calcSumBase > 0)
                    {
                        precScaleFactor = obsSumBase / calcSumBase;
                    }
                }

                //------------------------------------------------------------
                //   Calculate m/z shift for the isotopes
                //------------------------------------------------------------
                int absZ = Math.Abs(signedZ);

                double precMzObs = 0;
                float precAbund = 0;

                // Picks the calculated m/z of the most abundant calculated peak among the first
                // obsCluster.Count positions. If all those abundances are zero, the first
                // calculated m/z is used instead.
                for (int idx = 0; idx < obsCluster.Count; idx++)
                {
                    if (calcAbunds[idx] > precAbund)
                    {
                        precMzObs = calcMzs[idx];
                        precAbund = calcAbunds[idx];
                    }
                }

                if (precMzObs == 0)
                {
                    precMzObs = calcCluster.MzArray[0];
                }

                // Height-weighted mean of observed minus calculated m/z over the aligned
                // positions, added to the reference m/z so the mass score measures that shift.
                double mzShiftPerCharge = WeightedMzShift(obsCluster, calcCluster);
                double mzShiftCorrectedMzObs = precMzObs + mzShiftPerCharge;

                //------------------------------------------------------------
                //   Individual ion score statistics
                //------------------------------------------------------------
                double massScore;
                double abundScore;
                double seqScore;
                // calcMz is the reference m/z and obsMz is the reference plus the shift. The mass
                // score therefore depends only on the weighted shift against the tolerance.
                ComputeIonScores(
                    deviationParameters, precMzObs, mzShiftCorrectedMzObs, absZ, calcCluster, obsCluster, out massScore, out abundScore, out seqScore);

                //------------------------------------------------------------
                //   Combined scores
                //------------------------------------------------------------
                double ionScore;
                double overallScore;
                // NaN retention time leaves it out, so the overall score here equals the ion
                // score.
                CombineScores(
                    massScore, abundScore, seqScore, double.NaN, weightingParameters, out ionScore, out overallScore);

                //------------------------------------------------------------
                //   Combine data to create a composite AmrtMatch object
                //------------------------------------------------------------
                double adductLosAmu = 0;

                // Adduct masses are added and loss masses subtracted, each as the lowest-isotope
                // mass of the parsed formula. The net value is stored with the m/z shift data.
                if (!string.IsNullOrEmpty(ionAdducts))
                {
                    Molecule adductMol = Molecule.ParseComplex(ionAdducts);
                    adductLosAmu += adductMol.LowestIsotopeMass;
                }

                if (!string.IsNullOrEmpty(ionLosses))
                {
                    Molecule lossMol = Molecule.ParseComplex(ionLosses);
                    adductLosAmu -= lossMol.LowestIsotopeMass;
                }

                AmrtMatch amatch = new AmrtMatch();
                amatch.SetScaleFactor(precScaleFactor);
                amatch.SetOverallScore(overallScore);
                // The first calculated m/z is stored as the reference together with the signed
                // charge and the shift.
                amatch.SetMzShiftData(
                    signedZ, calcCluster.MzArray[0], mzShiftPerCharge, adductLosAmu);
                amatch.SetIonScores(massScore, abundScore, seqScore, ionScore);

                if (obsCluster != null)
                {
                    // One IonMatch per aligned position always carries the calculated values;
                    // observed values are set only for real peaks, so placeholders leave them at
                    // their defaults.
                    for (int idx = 0; idx < obsCluster.Count; idx++)
                    {
                        IIonMatch match = new IonMatch();
                        match.AbundanceCalc = calcAbunds[idx];
                        match.MzCalc = calcMzs[idx];

                        if (obsCluster[idx] != null &&
                            obsCluster[idx].Height >= 0)
                        {
                            match.MzObs = obsCluster[idx].CenterX;
                            match.AbundanceObs = obsCluster[idx].Height;
                        }

                        amatch.Add(match);
                    }
                }

                return amatch;
            }
            catch (Exception eX)
            {
                string eMsg = eX.Message;
                throw;
            }
        }

        /// <summary>
        /// Returns the peaks between minX and maxX, or null. Profile data goes through the peak
        /// finder configured below. For centroid data, points in range at or above the static
        /// height floor are each wrapped as a peak.
        /// </summary>
        private ILwMsPeakList AllPeaksInXRegion(IMsXyData spectrum, double minProfileValley, double minX, double maxX)
        {
            ILwMsPeakList allLocalPeaks = null;
            if (spectrum.IsProfileData)
            {
                // The profile peak finder is not given fewer than three points.
                if (spectrum.AbundArray.Length < 3)
                {
                    return null;
                }

                // The spectrum's own calibration constants are passed on to the finder settings.
                TofPfWrap pf = this.LowThresholdTofPeakFinder(spectrum.CalA, spectrum.CalTo, minProfileValley);

                double predictedLowestMz = 0;
                bool lookForTrueStart = true;

                // The finder gets the whole spectrum arrays along with the minX and maxX bounds.
                ILwMsPeak[] allLocalPeaksArray =
                    pf.FindPeaksLw(
                        spectrum.MzArray, spectrum.AbundArray,
                        predictedLowestMz,
                        minX,
                        maxX,
                        true,
                        false,
                        false,
                        lookForTrueStart);

                if (allLocalPeaksArray != null)
                {
                    allLocalPeaks = new LwMsPeakList();
                    for (int apkIdx = 0; apkIdx < allLocalPeaksArray.Length; apkIdx++)
                    {
                        allLocalPeaks.Add(allLocalPeaksArray[apkIdx]);
                    }
                }
            }
            else
            {
                // Centroid data.  Just pull out the peaks in range. Be a bit loose
                // on the exclusion to hit the targeted ion
                double[] mzs = spectrum.MzArray;
                float[] abuns = spectrum.AbundArray;

                // A negative BinarySearch result is the complement of the insertion index, so
                // ~result is the first index whose m/z is above minX. mzs must be ascending.
                int mzMinIdx = Array.BinarySearch(mzs, minX);
                if (mzMinIdx < 0)
                {
                    mzMinIdx = ~mzMinIdx;
                }

                // minX is above every point, so the region is empty.
                if (mzMinIdx >= mzs.Length)
                {
                    return null;
                }

                // Set the upper position to exceed the target max slightly
                // to catch everything peaks that could possibly overlap into the
                // target region -  we will do separate resolution filtering
                int mzMaxIdx = Array.BinarySearch(mzs, maxX);

                // For a missing maxX, ~result - 1 is the last index below it. For example, with
                // m/z 100, 101, 102, minX 100.5 gives index 1, maxX 101.5 gives ~(-3) - 1 = 1, and
                // only 101 is kept.
                if (mzMaxIdx < 0)
                {
                    mzMaxIdx = ~mzMaxIdx - 1;
                }

                // The range can be empty when no point lies between minX and maxX.
                if (mzMaxIdx < mzMinIdx)
                {
                    return null;
                }

                allLocalPeaks = new LwMsPeakList();
                double thresh15 = s_LowThreshPfAbsThresh;
                for (int i = mzMinIdx; i <= mzMaxIdx; i++)
                {
                    // Each centroid point at or above the floor becomes its own peak, with apex
                    // equal to height.
                    if (abuns[i] >= thresh15)
                    {
                        ILwMsPeak pkObj = new LwMsPeak();
                        pkObj.CenterX = mzs[i];
                        pkObj.Height = abuns[i];
                        pkObj.ApexY = pkObj.Height;
                        pkObj.XIsMz = true;

                        allLocalPeaks.Add(pkObj);
                    }
                }
            }

            return allLocalPeaks;
        }

        /// <summary>
        /// Builds a peak finder whose absolute height threshold is the same floor used for centroid
        /// data, with the valley requirement taken from the caller. A NaN calA leaves the
        /// calibration at the wrapper defaults.
        /// </summary>
        private TofPfWrap LowThresholdTofPeakFinder(double calA, double calTo, double minProfileValley)
        {
            TofPfWrap pf = new TofPfWrap();

            SpectrumParamWrapper specParams = new SpectrumParamWrapper();
            specParams.XIsTime = false;
            if (!double.IsNaN(calA))
            {
                specParams.CalA = calA;
                specParams.CalTo = calTo;
            }

            BaselineParamWrapper baseParams = new BaselineParamWrapper();

            PeakLocateParamWrapper plParams = new PeakLocateParamWrapper();
            plParams.RequiredValley = minProfileValley;

            PeakFilterParamWrapper pfParams = new PeakFilterParamWrapper();
            pfParams.MaxPeakCount = 0;
            pfParams.PkHtThresholdAbs = s_LowThreshPfAbsThresh;
            pfParams.PkHtThresholdPct = 0;

            pf.SetParameters(specParams, baseParams, plParams, pfParams);

            return pf;
        }

        /// <summary>
        /// Returns the peaks in peakList that share peakOfInterest's ClusterId. A null peak gives
        /// an empty list.
        /// </summary>
        private ILwMsPeakList GetIsotopeGroup(
            ILwMsPeakList peakList, ILwMsPeak peakOfInterest)
        {
            ILwMsPeakList group = new LwMsPeakList();
            List<ILwMsPeak> peakCollection = group.Peaks;

            if (peakOfInterest != null)
            {
                int groupID = 0;
                if (peakOfInterest.HasValue(LwPeakAttribute.ClusterId))
                {
                    groupID = peakOfInterest.ClusterId;
                }

                // A missing or zero ClusterId means the peak was not grouped, so it forms a group
                // of one.
                if (groupID == 0)
                {
                    peakCollection.Add(peakOfInterest);
                }
                else
                {
                    foreach (ILwMsPeak peak in peakList.Peaks)
                    {
                        if (peak.HasValue(LwPeakAttribute.ClusterId) &&
                            peak.ClusterId == groupID)
                        {
                            peakCollection.Add(peak);
                        }
                    }
                }
            }

            return group;
        }

        /// <summary>
        /// Splits a cluster at sharp rises that follow a long falling run and keeps the segment
        /// holding peakOfInterest. This only applies to the CommonOrganic isotope model.
        /// </summary>
        private ILwMsPeakList RemoveUnlikelyPeakStrings(
            ILwMsPeakList isotopeCluster, ILwMsPeak peakOfInterest, IsotopeModel isotopeModel)
        {
            if (isotopeCluster.Count <= 0 || isotopeModel != IsotopeModel.CommonOrganic)
            {
                return isotopeCluster;
            }

            // outIso is the same list as the input, so the split changes the caller's list in
            // place.
            ILwMsPeakList outIso = isotopeCluster;
            var isoPks = outIso.Peaks;

            // scan for space gaps of at least two space to identify gaps
            // and walls normally previously found by the isotope grouper
            // in LCMS processing but can still happen
            var splitPoints = new List<int>();

            int i = 0;
            double lastPkHt = 0; // keep track of abundances
            int spaceCounter = 0;
            int lastSpaceIdx = -1;
            lastPkHt = isoPks[0].Height;
            // A run counts consecutive peaks below 1.75 times the previous peak. A later peak more
            // than ten times the last run peak after a run of three or more marks a split. For
            // example, heights 100, 60, 30, 2000 make a run of 3, and 2000 > 300 records a split
            // after index 2.
            for (i = 0; i < outIso.Count; i++)
            {
                double expectedHt = lastPkHt * 1.75;
                ILwMsPeak lwPk = isoPks[i];
                double thisHt = lwPk.Height;
                if (thisHt < expectedHt)
                {
                    spaceCounter++;
                    lastPkHt = thisHt;
                    lastSpaceIdx = i;
                }
                else
                {
                    // lastSpaceIdx is the final peak of the run, so the split falls just before
                    // the jump.
                    if (spaceCounter >= 3 &&
                        thisHt > 10 * lastPkHt &&
                        lastSpaceIdx >= 0)
                    {
                        splitPoints.Add(lastSpaceIdx);
                    }

                    spaceCounter = 1;
                    lastPkHt = thisHt;
                }
            }

            // stepper stays 0, so every candidate segment starts at the first peak and ends at a
            // split point. Later segments therefore contain the earlier ones.
            int stepper = 0;
            for (i = 0; i < splitPoints.Count; ++i)
            {
                // Count splitPoints[i] + 1 takes indices 0 through the split inclusive.
                List<ILwMsPeak> segment = outIso.Peaks.GetRange(stepper, splitPoints[i] + 1);
                if (segment.Contains(peakOfInterest))
                {
                    outIso.Peaks = segment;
                    break;
                }

                // If no segment up to the last split holds the peak of interest, the peaks after
                // the last split are kept.
                if (i == splitPoints.Count - 1)
                {
                    // force it
                    outIso.Peaks = outIso.Peaks.GetRange(splitPoints[i] + 1, outIso.Count - (splitPoints[i] + 1));
                    break;
                }
            }

            return outIso;
        }

        /// <summary>
        /// This method is used to find the observed profile peak string present in obsCluster that fit best
        /// with calcCluster in terms of m/z and abundance.  Peaks in the obserbed, profile cluster that are
        /// NOT in the calculated cluster, are removed.
        /// </summary>
        private ILwMsPeakList TrimClusterToFitFormula(
            ILwMsPeakList obsCluster, IMsXyData calcCluster, int basePeakIdx, ILwMsPeak keyPeak)
        {
            // The input is returned unchanged when basePeakIdx is negative.
            ILwMsPeakList trimmed = obsCluster;

            double keyMzObs = keyPeak.CenterX;
            double keyAbund = keyPeak.Height;

            double keyZ = 0;
            if (keyPeak.HasValue(LwPeakAttribute.ChargeState))
            {
                keyZ = keyPeak.Z;
            }

            // A missing or non-positive charge is treated as 1 for the half-spacing buffer.
            if (keyZ <= 0)
            {
                keyZ = 1;
            }

            // Make the obs cluster predicted abundance, to see what peaks are reasonable to keep.
            double[] calcMzs = calcCluster.MzArray;
            float[] calcAbunds = calcCluster.AbundArray;

            if (basePeakIdx >= 0)
            {
                // Converts a 20-count observed floor into calculated units using the ratio of the
                // calculated base to the observed key. For example, a calculated base of 100 and a
                // key height of 10000 give a minimum of 0.2.
                double minAbund = 20d * (calcAbunds[basePeakIdx] / keyAbund);

                double predBaseMz;
                double lastMz;

                predBaseMz = lastMz = calcMzs[0];
                // The range ends at the last predicted peak that is either at or before the base
                // index or above the minimum, even if lower peaks lie in between.
                for (int pidx = 1; pidx < calcMzs.Length; pidx++)
                {
                    // Extend the range over the base peak and every predicted peak above the minimum abundance
                    if (calcAbunds[pidx] > minAbund || pidx <= basePeakIdx)
                    {
                        lastMz = calcMzs[pidx];
                    }
                }

                // Widen the range by half an isotope spacing on each side
                double mzBuff = 0.5 / keyZ;
                // For charge 2 the buffer is 0.25 m/z on each side.
                predBaseMz -= mzBuff;
                lastMz += mzBuff;

                // Make sure the key peak lies inside the range
                if (predBaseMz > keyMzObs)
                {
                    // The 0.001 margin keeps the key peak strictly inside the range when a bound
                    // has to move.
                    predBaseMz = keyMzObs - 0.001;
                }

                if (lastMz < keyMzObs)
                {
                    lastMz = keyMzObs + 0.001;
                }

                // m/z
                trimmed = new LwMsPeakList();
                // Peaks keep their input order; only those with m/z inside the range survive.
                foreach (ILwMsPeak peak in obsCluster.Peaks)
                {
                    double peakMz = peak.CenterX;
                    if (peakMz >= predBaseMz && peakMz <= lastMz)
                    {
                        trimmed.Add(peak);
                    }
                }
            }

            return trimmed;
        }

        /// <summary>
        /// Builds a list with one entry per predicted m/z, up to one tolerance past the last
        /// observed peak. Each entry is the first observed peak within tolerance or a placeholder
        /// when the next observed peak lies beyond it. When nullPlaceholders is false, placeholders
        /// are peaks at the predicted m/z with Height -1; otherwise they are null. Both lists must
        /// be in ascending m/z.
        /// </summary>
        private ILwMsPeakList PadWithMissingPredictedPeaks(ILwMsPeakList obsList, IMsXyData predPeaks, bool nullPlaceholders)
        {
            double[] predMzs = predPeaks.MzArray;

            // With a single predicted peak there is no spacing to set a tolerance from.
            if (predMzs.Length <= 1)
            {
                return obsList;
            }

            double minMda = double.MaxValue;
            for (int i = 1; i < predMzs.Length; i++)
            {
                double thisMda = predMzs[i] - predMzs[i - 1];
                if (thisMda < minMda)
                {
                    minMda = thisMda;
                }
            }

            // Tolerance is 40 percent of the smallest predicted spacing, for example 0.2 m/z for
            // spacing 0.5. Matches to neighbouring predicted peaks cannot overlap.
            double tol = Math.Abs(0.4 * minMda);

            double lastObsMz = 0;
            // An empty observed list leaves lastObsMz at 0, so the loop normally stops at once and
            // returns an empty list.
            if (obsList.Count > 0)
            {
                lastObsMz = obsList[obsList.Count - 1].CenterX;
            }

            ILwMsPeakList fit = new LwMsPeakList();

            int i2 = 0;

            for (int i = 0; i < predMzs.Length; i++)
            {
                double predMz = predMzs[i];

                // Predicted peaks past the observed data are not padded, so the list ends at the
                // last observed match.
                if (predMz > lastObsMz + tol)
                {
                    break;
                }

                // Observed peaks below the window are skipped for good. A matched peak is not
                // consumed, but it falls below the next predicted window.
                while (i2 < obsList.Count)
                {
                    double obsMz = obsList[i2].CenterX;
                    if (obsMz < predMz - tol)
                    {
                        i2++;
                        continue;
                    }

                    if (obsMz <= predMz + tol)
                    {
                        // obsMz is within tolerance of of predMz
                        // use it
                        fit.Add(obsList[i2]);
                        break;
                    }

                    // Once the observed peaks run out, the while loop is skipped and no
                    // placeholder is added for that predicted position.
                    if (!nullPlaceholders)
                    {
                        var missing = new LwMsPeak();
                        missing.CenterX = predMz;
                        missing.Height = -1;

                        fit.Add(missing);
                    }
                    else
                    {
                        fit.Add(null);
                    }

                    break;
                }
            }

            return fit;
        }

        /// <summary>
        /// Cut out unused entries off of the end -- these stem from a predicted ion that matched
        /// an observed peak on the way down, but then the peak walked off, and the rest is just
        /// null and baseline noise.  Note that the cause and effect here is reversed from the N'level
        /// clipping above.
        /// </summary>
        private ILwMsPeakList TrimObsToCalcLength(ILwMsPeakList observedCluster, IMsXyData calcCluster)
        {
            // Keep no more ions than both clusters have
            ILwMsPeakList fit = new LwMsPeakList();

            try
            {
                double[] predMzs = calcCluster.MzArray;
                float[] predAbund = calcCluster.AbundArray;
                // Caps the list at the shorter of the two lengths, so indexing the calculated
                // arrays by observed position stays in range.
                int sz = Math.Min(observedCluster.Count, predMzs.Length);
                for (int i = 0; i < sz; i++)
                {
                    ILwMsPeak obsIon = observedCluster[i];
                    // A null entry is replaced by a Height -1 placeholder, so the output holds no
                    // nulls.
                    if (obsIon == null)
                    {
                        obsIon = new LwMsPeak();
                        obsIon.CenterX = predAbund[i];
                        obsIon.Height = -1;
                    }

                    fit.Add(obsIon);
                }
            }
            catch (Exception eX)
            {
                string eMsg = eX.Message;
                throw;
            }

            return fit;
        }

        private double WeightedMzShift(ILwMsPeakList obsCluster, IMsXyData calcCluster)
        {
            double mzShiftPerZ = double.NaN;
            try
            {
                // The empty-cluster exception is thrown inside the try, so the catch rethrows it.
                if (obsCluster == null || obsCluster.Count == 0)
                {
                    throw new ArgumentException("Observed cluster must have at least one ion");
                }

                // weight with the peak height raised to this power
                int exponentSofar = 1;

                double mzShiftSum = 0;
                double weightSum = 0;

                double[] mzs = calcCluster.MzArray;
                // Observed position i is compared with calculated m/z i, so the lists must be
                // aligned.
                for (int i = 0; i < obsCluster.Count; i++)
                {
                    ILwMsPeak obsPeak = obsCluster[i];
                    if (obsPeak == null || obsPeak.Height < 0)
                    {
                        continue;
                    }

                    // measured - predicted
                    double mzShift = obsPeak.CenterX - mzs[i];

                    // With the exponent at 1 the weight is just the height. For example, heights
                    // 1000 and 500 with shifts +0.002 and -0.001 give (2 - 0.5) / 1500 = 0.001.
                    double newWeight = 1.0;
                    for (int exp = 1; exp <= exponentSofar; exp++)
                    {
                        newWeight *= obsPeak.Height;
                    }

                    mzShiftSum += newWeight * mzShift;
                    weightSum += newWeight;
                }

                // NaN is returned when every real peak has zero height.
                if (weightSum > 0)
                {
                    mzShiftPerZ = mzShiftSum / weightSum;
                }
            }
            catch (Exception eX)
            {
                string eMsg = eX.Message;
                throw;
            }

            return mzShiftPerZ;
        }

        /// <summary>
        /// Fills the mass, abundance and spacing scores on a 0 to 100 scale. The mass score comes
        /// from the reference m/z and the shifted m/z. The other two come from an IsotopeMatcher
        /// run on the real observed peaks against the predicted peaks, with tolerances taken from
        /// the deviation parameters. All three stay 0 for an empty cluster.
        /// </summary>
        private void ComputeIonScores(
            IExpectedDeviationParameters deviationParms,
            double calcMz,
            double obsMz,      // move shift-correct
            int absZ,
            IMsXyData calcCluster,
            ILwMsPeakList obsCluster,
            out double massScore,
            out double abundScore,
            out double spacingScore)
        {
            massScore = 0;
            abundScore = 0;
            spacingScore = 0;

            if (obsCluster == null || obsCluster.Count == 0)
            {
                return;
            }

            // The mass score is computed even when too few peaks remain for the abundance and
            // spacing scores.
            massScore = CalculateMassScore(obsMz, calcMz, deviationParms);

            // Converts mDa to Da and ppm to a fraction. Both are then divided by the shared
            // conversion factor so they apply to spacings, not absolute masses.
            double[] tolValues = new double[] {
                (deviationParms.MzDeviationMDa / 1000.0),
                (deviationParms.MzDeviationPpm / 1000000.0)};
            
            float relTol = (float)(deviationParms.AbundanceDeviationPct / 100.0);

            tolValues[0] /= CommonAlgorithms.MassErrorToSpacingErroConvertor.Factor;
            tolValues[1] /= CommonAlgorithms.MassErrorToSpacingErroConvertor.Factor;

            bool accountForTofxPeriod = false;
            bool accountforDCBSkew = false;
            int skewCorrectionPasses = 1;

            // Period and skew corrections are off, with one correction pass.
            IsotopeMatcher im =
                new IsotopeMatcher(
                    tolValues, relTol, accountForTofxPeriod, accountforDCBSkew, skewCorrectionPasses);

            float abundScoreF = 0;
            float spaceScoreF = 0;

            byte absChargeByte = (byte)absZ;

            if (calcCluster != null &&
                calcCluster.MzArray.Length > 0)
            {
                // Make sure the observed cluster has at least two non-null peaks
                int nonullCount = 0;
                for (int i = 0; i < obsCluster.Count; i++)
                {
                    if (obsCluster[i] != null && obsCluster[i].Height >= 0)
                    {
                        nonullCount++;
                    }
                }

                // With fewer than two real peaks there is no spacing to compare, so both pattern
                // scores stay zero.
                if (nonullCount < 2)
                {
                    abundScoreF = 0;
                    spacingScore = 0;
                }
                else
                {
                    try
                    {
                        // Use one calculated ion more than the observed cluster holds
                        int sz = obsCluster.Count + 1;

                        // but no more than the calculated cluster has
                        if (calcCluster.MzArray.Length < sz)
                        {
                            sz = calcCluster.MzArray.Length;
                        }

                        List<SpectralPeak> predPeaks = new List<SpectralPeak>();
                        for (int i = 0; i < sz; ++i)
                        {
                            SpectralPeak sp = new SpectralPeak(calcCluster.MzArray[i], calcCluster.AbundArray[i]);

                            predPeaks.Add(sp);
                        }

                        // Placeholders are left out, so observed peaks are passed compacted and no
                        // longer sit at their aligned positions.
                        List<SpectralPeak> obsPeaks = new List<SpectralPeak>();
                        for (int i = 0; i < obsCluster.Count; i++)
                        {
                            ILwMsPeak pk = obsCluster[i];

                            if (pk != null && pk.Height >= 0)
                            {
                                obsPeaks.Add(new SpectralPeak(pk.CenterX, (float)pk.Height));
                            }
                        }

                        // The matcher returns fractions, which are scaled to 0 to 100 below.
                        im.CalculateMatchingScore(predPeaks, obsPeaks, absChargeByte, out abundScoreF, out spaceScoreF);
                    }
                    catch (Exception eX)
                    {
                        string eMsg = eX.Message;
                        throw;
                    }
                }
            }

            abundScore = 100 * abundScoreF;
            spacingScore = 100 * spaceScoreF;
        }

        /// <summary>
        /// Gaussian score with sigma equal to the mDa tolerance plus the ppm tolerance at refMz.
        /// For example, 2 mDa plus 5 ppm at m/z 400 gives 0.004, and a difference of 0.004 gives
        /// 100 * e^-1 ≈ 36.8. A zero difference scores 100.
        /// </summary>
        public static double CalculateMassScore(double measuredMz, double refMz, IExpectedDeviationParameters deviations)
        {
            double mztol1 = deviations.MzDeviationMDa / 1000;
            double mztol2 = refMz * deviations.MzDeviationPpm / 1000000;

            double mzSigmaKnob = mztol1 + mztol2;
            double mzDifference = measuredMz - refMz;

            return 100 * System.Math.Exp(-1.0 * (mzDifference * mzDifference) / (mzSigmaKnob * mzSigmaKnob));
        }
            
        /// <summary>
        /// NaN expected time gives NaN, so callers can tell that no retention time applies. A NaN
        /// observed time against a known expected time scores 0. Otherwise the score is a Gaussian
        /// of the difference with rtStdDev as the width.
        /// </summary>
        private double CalculateRtScore(double observedRt, double expectedRt, double rtStdDev)
        {
            double rtScore = double.NaN;

            if (!double.IsNaN(expectedRt))
            {
                rtScore = 0;
                if (!double.IsNaN(observedRt))
                {
                    double rtdif = observedRt - expectedRt;
                    rtScore = 100 * System.Math.Exp(-1.0 * (rtdif * rtdif) / (rtStdDev * rtStdDev));
                }
            }

            return rtScore;
        }

        private void CombineScores(
            double massScore, double abundScore, double spacingScore, double rtScore, IScoreWeightingParameters wtParams, 
            out double ionScore, out double overallScore)
        {
            // The ion score is the weighted mean of the three ion scores. For example, weights
            // 100, 60, 50 on scores 90, 80, 70 give 17300 / 210 ≈ 82.4. Adding RT weight 100 with
            // an RT score of 50 gives an overall score of 22300 / 310 ≈ 71.9.
            double massWeight = wtParams.MassScoreWeight;
            double abundWeight = wtParams.IonAbundanceScoreWeight;
            double spaceWeight = wtParams.IonSpacingScoreWeight;
            double totalWeiting = massWeight + abundWeight + spaceWeight;

            double scoresum = 0;
            scoresum += massWeight * massScore;
            scoresum += abundWeight * abundScore;
            scoresum += spaceWeight * spacingScore;

            ionScore = scoresum / totalWeiting;

            // A NaN retention time leaves it out of both the sum and the total weight, so the
            // overall score equals the ion score.
            if (!double.IsNaN(rtScore))
            {
                double rtWeight = wtParams.RtScoreWeight;
                totalWeiting += rtWeight;

                scoresum += rtWeight * rtScore;
            }

            overallScore = scoresum / totalWeiting;
        }

        /// <summary>
        /// Rejects null inputs, a profile-mode calculated spectrum, and empty or unequal-length m/z
        /// and abundance arrays in either spectrum.
        /// </summary>
        private void ValidateInputs(IMsXyData obsSpectrum, IMsXyData calcSpectrum)
        {
            if (obsSpectrum == null || calcSpectrum == null)
            {
                throw new ArgumentNullException();
            }

            // The calculated pattern is read as discrete peaks, one array entry per isotope.
            if (calcSpectrum.IsProfileData)
            {
                throw new ArgumentException("Calculated spectrum must not be profile");
            }

            if (obsSpectrum.MzArray == null ||
                obsSpectrum.MzArray.Length == 0 ||
                obsSpectrum.AbundArray == null ||
                obsSpectrum.AbundArray.Length == 0)
            {
                throw new ArgumentException("Observed spectrum is empty");
            }

            if (obsSpectrum.MzArray.Length != obsSpectrum.AbundArray.Length)
            {
                throw new ArgumentException("Observed spectrum has unequal length arrays");
            }

            if (calcSpectrum.MzArray == null ||
                calcSpectrum.MzArray.Length == 0 ||
                calcSpectrum.AbundArray == null ||
                calcSpectrum.AbundArray.Length == 0)
            {
                throw new ArgumentException("Calculated spectrum is empty");
            }

            if (calcSpectrum.MzArray.Length != calcSpectrum.AbundArray.Length)
            {
                throw new ArgumentException("Calculated spectrum has unequal length arrays");
            }
        }

        /// <summary>
        /// Strips isotopes reacquired in the winnowing process and the group statistics and
        /// output those.
        /// </summary>
        private ILwMsPeakList FilterAndGroupForIsotopes(
            ILwMsPeakList pkList, ref ILwMsPeak basePeak, IMsXyData isoPattern, int absZ, IIonGroupingParameters groupParms)
        {
            // Keeps the peaks inside the pattern window that clear a height threshold tied to the
            // key peak. The grouper then assigns charges, and only the isotope group of the peak
            // nearest the key is kept. basePeak is replaced through ref with that group's peak,
            // and it gets absZ as its charge if it has none.
            double otherPeakThreshold = this.OtherPeakThreshold(basePeak, isoPattern);

            // The window reaches 1.1 below the lowest predicted m/z and 0.2 above the highest.
            double minRtPredictedMz = isoPattern.MinMz - s_LowMzSearchRangePad;
            double maxRtPredictedMz = isoPattern.MaxMz + s_HighMzSearchRangePad;

            ILwMsPeakList inIsotopes = new LwMsPeakList();
            // Scanning backward adds the kept peaks in reverse of pkList's order.
            for (int precPkIdx = pkList.Count - 1; precPkIdx >= 0; precPkIdx--)
            {
                ILwMsPeak lwPk = pkList[precPkIdx];
                if (lwPk.CenterX >= minRtPredictedMz &&
                    lwPk.CenterX <= maxRtPredictedMz &&
                    lwPk.Height >= otherPeakThreshold)
                {
                    inIsotopes.Add(pkList[precPkIdx]);
                }
            }

            // Let the chargestate finder scan for all valid charges here
            List<int> zValsFound = new List<int>();

            // Halves the charge while it is even, so 4 gives 4, 2, 1 and ends at 1, while 6 gives
            // 6, 3 and ends at 3. The final value is passed to the grouper with absZ.
            int i = absZ;
            zValsFound.Add(i);

            while (i % 2 == 0)
            {
                i /= 2;
                zValsFound.Add(i);
            }

            LwIsotopeGrouper grouper = new LwIsotopeGrouper();
            grouper.SetParameters(groupParms);
            
            inIsotopes = grouper.AssignChargeStates(inIsotopes, i, absZ, false);

            // Find the base charge here, so that we can refilter
            ILwMsPeak baseIsoPeak = inIsotopes.ClosestPeak(basePeak.CenterX);
            // If the grouped list yields no closest peak, the original key peak is used to pick
            // the group.
            if (baseIsoPeak == null)
            {
                baseIsoPeak = basePeak;
            }

            inIsotopes = this.GetIsotopeGroup(inIsotopes, baseIsoPeak);

            // The returned key peak is the grouped instance, whose charge the caller checks.
            basePeak = inIsotopes.ClosestPeak(basePeak.CenterX);
            if (!basePeak.HasValue(LwPeakAttribute.ChargeState))
            {
                basePeak.Z = (short)absZ;
            }

            return inIsotopes;
        }

        /// <summary>
        /// Threshold is the pattern's smallest-to-largest abundance ratio, clamped to the range
        /// 0.0005 to 0.01, times the key peak height. The result then has a floor of 20 and a cap
        /// below the key height. An empty pattern throws.
        /// </summary>
        private double OtherPeakThreshold(ILwMsPeak keyPeak, IMsXyData isoPattern)
        {
            if (isoPattern.AbundArray == null || isoPattern.AbundArray.Length == 0)
            {
                throw new ArgumentException("empty isotope pattern");
            }
            else
            {
                float minAbund = float.MaxValue;
                float maxAbund = float.MinValue;

                foreach (float abund in isoPattern.AbundArray)
                {
                    float abundF = (float)abund;
                    if (abundF < minAbund)
                    {
                        minAbund = abundF;
                    }

                    if (abundF > maxAbund)
                    {
                        maxAbund = abundF;
                    }
                }

                // Normalises to the tallest predicted peak, so the ratio lies between 0 and 1.
                minAbund /= maxAbund;
                maxAbund = 1;

                // A ratio of 0.002 with key height 50000 gives a threshold of 100, while ratios
                // above 0.01 count as 0.01.
                if (minAbund > 0.01)
                {
                    minAbund = 0.01f;
                }
                else if (minAbund < 0.0005)
                {
                    minAbund = 0.0005f;
                }

                double otherPkThr = minAbund * keyPeak.Height;

                // A key height of 15000 at ratio 0.001 would give 15, which is raised to 20.
                if (otherPkThr < 20)
                {
                    // anything above noise
                    otherPkThr = 20;
                }

                // For a key peak shorter than 20, such as height 10, the threshold becomes 9.5 so
                // the key peak still passes.
                if (otherPkThr > keyPeak.Height)
                {
                    // stay below the key peak
                    otherPkThr = 0.95 * keyPeak.Height;
                }

                return otherPkThr;
            }
        }
    }
}

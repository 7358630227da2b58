/*
 * Pairs synthetic and observed peaks whose positions agree within a tolerance and hands out the
 * pairing as aligned intensity arrays, padded peak lists or matched-only lists. The constructor
 * sorts both lists in place and builds the shared pair list once; each getter reads it, and
 * GetPaddedPeaks also reorders it by location. Every input peak lands in exactly one pair.
 */
using System;
using System.Collections.Generic;
using BasicTypes;

namespace CommonAlgorithms
{
	public class PeakListAligner
	{
		/// <summary>
		/// A comes from the synthetic list and B from the observed list; either is null when
		/// unmatched.
		/// </summary>
		class MatchedPeaks
		{
			public Peak A;
			public Peak B;
		}

		IList<MatchedPeaks> m_pairedPeaks;
		Peak m_monoPeak;

		public PeakListAligner(PeakList synthetic, PeakList observed, double mzAccuray, bool alignByFirstPeak)
		{
			synthetic.Sort(PeakList.SortingType.ByLocation);
			observed.Sort(PeakList.SortingType.ByLocation);

			// Both lists must be non-empty; this lowest synthetic peak is what GetPairedPeaks
			// checks for.
			m_monoPeak = synthetic[0];
			m_pairedPeaks = PairUpTwoList(synthetic, observed, mzAccuray, alignByFirstPeak);
		}

		public void GetPairedIntensities(out float[] intensityA, out float[] intensityB)
		{
			int count = m_pairedPeaks.Count;
			intensityA = new float[count];
			intensityB = new float[count];

			float[] sortIntensityA = new float[count];
			float[] sortIntensityB = new float[count];
			for (int i = 0; i < count; i++)
			{
				MatchedPeaks pair = m_pairedPeaks[i];
				double intenA = pair.A == null ? 0 : pair.A.Height;
				double intenB = pair.B == null ? 0 : pair.B.Height;
				intensityA[i] = (float)intenA;
				intensityB[i] = (float)intenB;
				// Both key arrays hold the same negated A heights, so the two sorts apply the same
				// permutation and entries stay index-aligned, ordered by descending synthetic
				// height; a separate copy is needed because Array.Sort rearranges its keys.
				float inten = -(float) intenA;
				sortIntensityA[i] = inten;
				sortIntensityB[i] = inten;
			}

			Array.Sort<float, float>(sortIntensityA, intensityA);
			Array.Sort<float, float>(sortIntensityB, intensityB);
		}

		public void GetPaddedPeaks(out PeakList peaksA, out PeakList peaksB)
		{
			// Unmatched sides are added as null, so both lists have the same length and index i is
			// one pair.
			peaksA = new PeakList();
			peaksB = new PeakList();
			m_pairedPeaks = SortPairs(m_pairedPeaks);
			foreach (MatchedPeaks pair in m_pairedPeaks)
			{
				peaksA.Add(pair.A);
				peaksB.Add(pair.B);
			}
		}

		public bool GetPairedPeaks(out PeakList peaksA, out PeakList peaksB)
		{
			peaksA = new PeakList();
			peaksB = new PeakList();
			bool isMonoIncluded = false;
			foreach (MatchedPeaks pair in m_pairedPeaks)
			{
				if (pair.A == null || pair.B == null)
				{
					continue;
				}
				if ((object)pair.A == (object)m_monoPeak)
				{
					isMonoIncluded = true;
				}
				peaksA.Add(pair.A);
				peaksB.Add(pair.B);
			}
			// Sorting each list separately keeps same-index entries as partners because the
			// recursive pairing never lets pairs cross; the result says whether the mono peak was
			// matched, compared by reference through the object casts.
			peaksA.Sort(PeakList.SortingType.ByLocation);
			peaksB.Sort(PeakList.SortingType.ByLocation);
			return isMonoIncluded;
		}

		private static IList<MatchedPeaks> SortPairs(IList<MatchedPeaks> pairs)
		{
			int count = pairs.Count;
			MatchedPeaks[] sortedPairs = new MatchedPeaks[count];
			double[] locations = new double[count];
			for (int i = 0; i < count; i++)
			{
				MatchedPeaks pair = pairs[i];
				sortedPairs[i] = pair;
				double location = double.NaN;
				if (pair.A != null)
				{
					location = pair.A.Location;
				}
				if (pair.B != null)
				{
					if (double.IsNaN(location))
					{
						location = pair.B.Location;
					}
					else
					{
						// A pair is placed at A's location, B's, or their mean when both exist,
						// e.g. 500.00 and 500.02 sort at 500.01.
						location = 0.5 * (location + pair.B.Location);
					}
				}
				locations[i] = location;
			}
			Array.Sort<double, MatchedPeaks>(locations, sortedPairs);
			return sortedPairs;
		}

		private static IList<MatchedPeaks> PairUpTwoList(PeakList peaks1, PeakList peaks2, double accuracy, bool alignByFirstPeak)
		{
			double offset1 = 0, offset2 = 0;
			// Subtracting each list's first location puts both first peaks at 0, so the tolerance
			// applies to relative positions and, for a non-negative accuracy, the two first peaks
			// always pair with error 0.
			if (alignByFirstPeak)
			{
				offset1 = peaks1[0].Location;
				offset2 = peaks2[0].Location;
			}

			int n1 = peaks1.Length;
			double[] locations1 = new double[n1];
			for (int i = 0; i < n1; i++)
			{
				locations1[i] = peaks1[i].Location - offset1;
			}
			int n2 = peaks2.Length;
			double[] locations2 = new double[n2];
			for (int i = 0; i < n2; i++)
			{
				locations2[i] = peaks2[i].Location - offset2;
			}
			List<MatchedPeaks> pairs = new List<MatchedPeaks>();
			PairUpTwoList(pairs, accuracy, peaks1, peaks2, locations1, locations2, 0, 0, n1 - 1, n2 - 1);
			return pairs;
		}

		private static void PairUpTwoList(List<MatchedPeaks> pairs, double accuracy, PeakList peaks1, PeakList peaks2, double[] locations1, double[] locations2, int start1, int start2, int end1, int end2)
		{
			if (end1 < start1)
			{
				AddUnmatched(pairs, 'B', start2, end2, peaks2);
				return;
			}
			if (end2 < start2)
			{
				AddUnmatched(pairs, 'A', start1, end1, peaks1);
				return;
			}
			int index1, index2;
			// The globally closest pair in the current ranges is recorded if within accuracy, and
			// the ranges to its left and right are then paired recursively; otherwise everything
			// left becomes unmatched. Example with accuracy 0.02: relative synthetic [0, 0.5, 1.0]
			// and observed [0, 1.0] give pairs (0,0), (2,1) and synthetic 1 alone.
			double error = FindClosestPair(locations1, locations2, start1, start2, end1, end2, out index1, out index2);

			if (error <= accuracy)
			{
				MatchedPeaks pair = new MatchedPeaks();
				pair.A = peaks1[index1];
				pair.B = peaks2[index2];
				pairs.Add(pair);
				PairUpTwoList(pairs, accuracy, peaks1, peaks2, locations1, locations2, start1, start2, index1 - 1, index2 - 1);
				PairUpTwoList(pairs, accuracy, peaks1, peaks2, locations1, locations2, index1 + 1, index2 + 1, end1, end2);
			}
			else
			{
				AddUnmatched(pairs, 'A', start1, end1, peaks1);
				AddUnmatched(pairs, 'B', start2, end2, peaks2);
			}
		}

		private static void AddUnmatched(List<MatchedPeaks> pairs, Char listID, int start, int end, PeakList peaks)
		{
			switch (listID)
			{
				case 'A':
					for (int i = start; i <= end; i++)
					{
						MatchedPeaks newPair = new MatchedPeaks();
						newPair.A = peaks[i];
						pairs.Add(newPair);
					}
					break;
				case 'B':
					for (int i = start; i <= end; i++)
					{
						MatchedPeaks newPair = new MatchedPeaks();
						newPair.B = peaks[i];
						pairs.Add(newPair);
					}
					break;
			}
		}

		private static double FindClosestPair(double[] locations1, double[] locations2, int start1, int start2, int end1, int end2, out int i1, out int i2)
		{
			i1 = start1;
			i2 = start2;
			double error = locations1[i1] - locations2[i2];
			error = error >= 0 ? error : -error;
			int from2 = start2;
			// Both ranges must be ascending. For each location1 the scan finds the first location2
			// at or above it, resumes there for the next location1, and compares it with the one
			// below; ties favor the lower neighbor and the earlier location1.
			for (int i = start1; i <= end1; i++)
			{
				double currentLocation = locations1[i];
				int to2 = end2 + 1;
				for (int j = from2; j <= end2; j++)
				{
					if (locations2[j] >= currentLocation)
					{
						to2 = j;
						break;
					}
				}

				double errorTo2 = 0;
				int index2 = 0;
				if (to2 == start2)
				{
					errorTo2 = locations2[start2] - currentLocation;
					index2 = start2;
				}
				else if (to2 > end2)
				{
					errorTo2 = currentLocation - locations2[(end2)];
					index2 = end2;
				}
				else
				{
					double errorToLower = currentLocation - locations2[to2 - 1];
					double errorToUpper = locations2[to2] - currentLocation;
					if (errorToLower <= errorToUpper)
					{
						errorTo2 = errorToLower;
						index2 = to2 - 1;
					}
					else
					{
						errorTo2 = errorToUpper;
						index2 = to2;
					}
				}
				if (errorTo2 < error)
				{
					error = errorTo2;
					i1 = i;
					i2 = index2;
				}

				from2 = to2;
				// Once every location2 lies below the current location1, later location1 values
				// only lie farther away, so the search ends.
				if (from2 > end2)
				{
					break;
				}
			}
			return error;
		}
	}
}

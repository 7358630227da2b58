using System;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;

using MPC = IsotopePatternCalculator;
using DA = Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Encapsulates a charge state assignment algorithm implementation and provides a more convenient interface
    /// for client code.
    /// 
    /// Client code creates an IIsotopeGrouper, provides it with charge state determination parameters, and then
    /// calls AssignChargeStates.  Charge state assignments are accessed by examing the returned ILwMsPeakList.
    /// </summary>
    public class LwIsotopeGrouper
    {
        /// <summary>
        /// Created lazily on first use by GetIsotopeGrouper.
        /// </summary>
        Agilent.MassSpectrometry.IIsotopeGrouper m_baseGrouper;
        Agilent.MassSpectrometry.IIonGroupingParameters m_parameters;
        /// <summary>
        /// Starts true so the first AssignChargeStates call always pushes parameters to the
        /// grouper.
        /// </summary>
        bool m_parametersHaveChanged;

        /// <summary>
        /// Constructor
        /// </summary>
        public LwIsotopeGrouper()
        {
            m_baseGrouper = null;
            // Holds default parameters until SetParameters supplies different ones.
            m_parameters = new Agilent.MassSpectrometry.IonGroupingParameters();
            m_parametersHaveChanged = true;
        }

        /// <summary>
        /// Set the isotope model, grouping tolerances, and clustering mode to be used
        /// in generating isotope clusters.
        /// </summary>
        /// <param name="parameters">Grouping parameters</param>
        public void SetParameters(Agilent.MassSpectrometry.IIonGroupingParameters parameters)
        {
            // Only the two spacing tolerances and the isotope model are compared; a parameters
            // object differing in other fields is ignored and not stored.
            if ((m_parameters.MzSpacingToleranceMDa != parameters.MzSpacingToleranceMDa) ||
                (m_parameters.MzSpacingTolerancePpm != parameters.MzSpacingTolerancePpm) ||
                (m_parameters.IsotopeModel != parameters.IsotopeModel))
            {
                // Stores the caller's reference rather than copying it, so later changes by the
                // caller can affect this object without setting the changed flag.
                m_parameters = parameters;
                m_parametersHaveChanged = true;
            }
        }

        /// <summary>
        /// Assign charge state to the ILwMsPeak peaks in the given ILwMsPeakList.
        /// 
        /// Set the desired parameters using SetParameters, then call this.
        /// </summary>
        /// <param name="peakList">ILwMsPeakList containing MS peaks to be charge state assigned</param>
        /// <param name="minZ">Minimum charge state to consider</param>
        /// <param name="maxZ">Maximum charge state to consider</param>
        /// <returns>Copy of peakList, modified so that ILwMsPeak.Z is set for the peaks in grouped
        /// isotope clusters, ILwMsPeak.ClusterId contains the cluster number, and
        /// all peaks not part of clusters with accepted charge state have been removed.</returns>
        public ILwMsPeakList AssignChargeStates(ILwMsPeakList peakList, int minZ, int maxZ, bool deisotope)
        {
            // An empty list is returned as is, not cloned, so the caller gets back the same
            // instance.
            if (peakList.Count == 0)
                return peakList;

            // Only the first peak's unit is checked; the list is assumed to be uniform.
            if (!peakList[0].XIsMz)
                throw new InvalidOperationException("Charge state assignment requires MS peaks to be in m/z units");

            // Called before the flag test because creating the grouper sets the flag, so a new
            // grouper always gets parameters.
            Agilent.MassSpectrometry.IIsotopeGrouper isotopeGrouper = GetIsotopeGrouper();
            // minZ, maxZ and deisotope are sent only when parameters changed, so new values passed
            // on a later call with unchanged tolerances are not applied.
            if (m_parametersHaveChanged)
            {
                // mDa to Da: e.g. 5 mDa becomes 0.005.
                double mzTol = m_parameters.MzSpacingToleranceMDa / 1e3;
                // ppm to a fraction: e.g. 10 ppm becomes 1e-5.
                double ppmTol = m_parameters.MzSpacingTolerancePpm / 1e6;
                isotopeGrouper.SetParameters(m_parameters.IsotopeModel, (short)minZ, (short)maxZ, deisotope, mzTol, ppmTol);
            }

            // The caller's list is left untouched; all removals and edits apply to the clone.
            ILwMsPeakList filteredPeakList = peakList.Clone();
            // Sorting by ascending m/z lets array position i match peak i of the sorted clone.
            filteredPeakList.Sort(LwPeakAttribute.X, SortDirection.Ascending);

            int numPeaks = filteredPeakList.Count;
            int[] indices = new int[numPeaks];
            int[] z = new int[numPeaks];
            int[] clusterId = new int[numPeaks];
            double[] mzs = new double[numPeaks];
            double[] heights = new double[numPeaks];
            bool[] used = new bool[numPeaks];

            for (int i = 0; i < filteredPeakList.Count; i++)
            {
                ILwMsPeak peak = filteredPeakList[i];
                indices[i] = i;
                z[i] = 0;
                clusterId[i] = 0;
                mzs[i] = peak.CenterX;
                heights[i] = peak.Height;
                used[i] = false;
            }

            // Positions below numAssigned are the ones the grouper handled; peaks past it are left
            // out of the loop.
            int numAssigned = isotopeGrouper.AssignChargeStates(indices, mzs, heights, z, clusterId);

            bool updateHeights = true;
            bool accumulateMissingLowMassApex = false;
            // Walks backwards so RemoveAt at ipos does not shift the indices of peaks still to be
            // visited.
            for (int ipos = numAssigned - 1; ipos >= 0; ipos--)
            {
                int ithCluster = clusterId[ipos];

                // Add peak heights (if user asking for it) for lowest-mass peaks in the isotope
                //  cluster to the first-occuring highest-mass peak encountered.  We do this because "all MS peaks"
                //  have been found to be biased when generate by the apex finder.
                //  The reason for biasing apex detection inclusion is because that gives the user
                //  the largest chance of seeing peaks above the noise floor (blind source separation
                //  would mis-fit a peak that should have been discovered by apex detector because
                //  the wide signal had been filtered out).  In this case, once we have identified
                //  the peak as belonging in an isotope cluster, we are certain it is chemically
                //  meaningful (because of the isotope spacing).  At that time, it is safe to add
                //  the peak height of the missing low-mass peak to the apex in the first-occuring
                //  highest-mass peak encountered, thus getting closer to the true theoretical height of
                //  the larger isotope peak.  Note that the first-occuring higher-mass peak can be either
                //  an addiiton isotope, or another instance of itself depending on the level of overlap.
                if (deisotope && !used[ipos])
                {
                    // Sums heights from ipos downward across peaks of this cluster until one with
                    // non-negative z is reached.
                    double accumulate = 0;
                    for (int i = ipos; i >= 0; i--)
                    {
                        if (clusterId[i] == ithCluster)
                        {
                            accumulate += heights[i];
                            // Marking peaks used keeps each cluster peak from being accumulated
                            // twice when the outer loop reaches it.
                            used[i] = true;

                            // Negative z marks a peak to drop; its height has already been folded
                            // into the running sum carried to this peak.
                            if (z[i] >= 0)
                            {
                                // accumulate the low-mass peak's height into this one
                                heights[i] = accumulate;
                                // Stops at the first kept peak, so heights of lower-m/z peaks of
                                // the cluster stay separate.
                                break;
                            }
                        }
                    }
                }

                int iz = z[ipos];
                // With deisotope on, peaks given negative z are removed from the output.
                if (deisotope && iz < 0)
                {
                    filteredPeakList.RemoveAt(ipos);
                }
                else
                {
                    ILwMsPeak peak = filteredPeakList[ipos];

                    // accumulateMissingLowMassApex is fixed at false, so unassigned peaks keep z =
                    // 0 here.
                    if (iz == 0 && accumulateMissingLowMassApex)
                    {
                        iz = 1;
                    }

                    // Only peaks with an assigned charge state are updated
                    if (iz > 0)
                    {
                        // Charge is narrowed to short for the peak.
                        peak.Z = (short)iz;
                        // Cluster id 0 means no cluster, so the peak's existing ClusterId is left
                        // as is.
                        if (ithCluster > 0)
                        {
                            peak.ClusterId = (short)ithCluster;
                        }
                        // Writes a height only when it changed, which happens only after
                        // accumulation.
                        if (updateHeights && heights[ipos] != peak.Height)
                        {
                            peak.Height = heights[ipos];
                        }
                    }
                }
            }

            return filteredPeakList;
        }

        // Get IIsotopeGrouper, create it if it doesn't already exist
        Agilent.MassSpectrometry.IIsotopeGrouper GetIsotopeGrouper()
        {
            // Creating the grouper marks parameters as changed so the fresh instance is configured
            // before use.
            if (m_baseGrouper == null)
            {
                m_baseGrouper = new Agilent.MassSpectrometry.ChargeStateAssignmentWrapper();
                m_parametersHaveChanged = true;
            }
            return m_baseGrouper;
        }
    }
}

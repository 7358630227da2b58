using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Compares 2 ID Results objects based on their merged ID hit overall score
    /// </summary>
    public class IdentificationResultsComparer : IComparer<IIdentificationResults>
    {
        /// <summary>
        /// Compares the given objects based on the merged ID hit overall score. This method can be used by sort methods
        /// </summary>
        /// <param name="x">IIDResults object 1</param>
        /// <param name="y">IIDResults object 2</param>
        /// <returns>The result of comparing the overall scores; 0 if either object is not a merged ID hit</returns>
        public int Compare(IIdentificationResults x, IIdentificationResults y)
        {
            IMergedIDHitPlus i = x as IMergedIDHitPlus;
            IMergedIDHitPlus j = y as IMergedIDHitPlus;
            //default is equal
            if ((null == i) || (null == j))
            {
                return 0; //equal
            }

            double s1 = i.MergedIDHitOverallScore;
            double s2 = j.MergedIDHitOverallScore;
            // Double.CompareTo orders NaN before every other score.
            return s1.CompareTo(s2);
        }
    }
}

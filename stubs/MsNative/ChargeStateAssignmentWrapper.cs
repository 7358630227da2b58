// Stand-in for the vendor's native (C++/CLI) charge-state grouper ChargeStateAssignmentWrapper,
// the IIsotopeGrouper that the library's LwIsotopeGrouper creates. Only the called members are here. It
// chains peaks spaced by the average isotope increment / z within the tolerance, trying the
// highest charge first; the isotope model is accepted but not used.
using System;

namespace Agilent.MassSpectrometry
{
    public class ChargeStateAssignmentWrapper : IIsotopeGrouper
    {
        short m_minZ = 1;
        short m_maxZ = 1;
        bool m_deisotope;
        double m_tolDa;
        double m_tolRel;

        public void SetParameters(IsotopeModel isotopeModel, short minZ, short maxZ, bool doDeisotope, double accuracyC0, double accuracyC1)
        {
            m_minZ = minZ;
            m_maxZ = maxZ;
            m_deisotope = doDeisotope;
            m_tolDa = accuracyC0;
            m_tolRel = accuracyC1;
        }

        /// <summary>
        /// Fills, per peak, pkCs with the charge (0 = not in a cluster; with deisotoping the
        /// cluster's isotope peaks above the first get the negative charge) and pkCl with the
        /// cluster number (from 1; 0 = none). Returns the number of peaks handled.
        /// </summary>
        public int AssignChargeStates(int[] pkId, double[] pkMz, double[] pkHt, int[] pkCs, int[] pkCl)
        {
            int n = pkMz.Length;
            double spacing = Biochemistry.Constants.AverageIsotopeMassIncrement;
            int[] order = new int[n];
            for (int i = 0; i < n; i++)
            {
                order[i] = i;
                pkCs[i] = 0;
                pkCl[i] = 0;
            }
            double[] sortedMz = (double[])pkMz.Clone();
            Array.Sort(sortedMz, order);

            int cluster = 0;
            for (int s = 0; s < n; s++)
            {
                if (pkCl[order[s]] != 0)
                    continue;
                for (int z = m_maxZ; z >= m_minZ && z > 0; z--)
                {
                    // Walk up from this peak one isotope step at a time.
                    int[] chain = new int[n];
                    int length = 1;
                    chain[0] = s;
                    int cur = s;
                    while (true)
                    {
                        double target = sortedMz[cur] + spacing / z;
                        double tol = m_tolDa + m_tolRel * target;
                        int next = -1;
                        for (int t = cur + 1; t < n && sortedMz[t] <= target + tol; t++)
                        {
                            if (pkCl[order[t]] == 0 && Math.Abs(sortedMz[t] - target) <= tol &&
                                (next < 0 || Math.Abs(sortedMz[t] - target) < Math.Abs(sortedMz[next] - target)))
                                next = t;
                        }
                        if (next < 0)
                            break;
                        chain[length++] = next;
                        cur = next;
                    }
                    if (length < 2)
                        continue;
                    cluster++;
                    for (int k = 0; k < length; k++)
                    {
                        int p = order[chain[k]];
                        pkCs[p] = (k > 0 && m_deisotope) ? -z : z;
                        pkCl[p] = cluster;
                    }
                    break;
                }
            }
            return n;
        }
    }
}

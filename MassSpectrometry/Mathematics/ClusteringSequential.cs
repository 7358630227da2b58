/*
 * Groups weighted elements in one pass: elements are visited from heaviest to lightest, and each
 * either joins the nearest existing cluster or starts a new one. Distances are taken after
 * dividing each coordinate by factors that Vector.Mapping produces from the element's data and the
 * threshold functions, so the limits 1.0, 1.3 and 0.2 are in those units. Each Cluster keeps a
 * weighted sum of its members' vectors, from which its centroid is read. Subclasses can narrow the
 * candidate clusters through NeighborClusters.
 */
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Mathematics

{
    public class ClusteringSequential
    {
        /// <summary>
        /// GetData is read for indices 0 to DataDimension - 1; Weight both orders the input and
        /// weights the centroid.
        /// </summary>
        public interface IElement
        {
            double Weight { get; }
            int DataDimension { get; }
            double GetData(int dimensionIndex);
        }

        /// <summary>
        /// Holds the sorted input until Clustering sets it to null, so Run works once per instance.
        /// </summary>
        private IElement[] m_population;
        protected IFunction[] m_threshold;

        protected internal class Element
        {
            public Element(IElement data)
            {
                m_userData = data;
            }

            internal IElement UserData
            {
                get
                {
                    return m_userData;
                }
            }

            internal Vector Data
            {
                get
                {
                    // A new Vector is built from the IElement on every access, so each caller gets
                    // its own instance.
                    int iDimension = m_userData.DataDimension;
                    Vector v = new Vector(iDimension);
                    for (int i = 0; i < iDimension; i++)
                    {
                        v[i] = m_userData.GetData(i);
                    }
                    return v;
                }
            }

            internal double Weight
            {
                get
                {
                    return m_userData.Weight;
                }
            }

            internal double DistanceCentroid(Cluster c, IFunction[] normFactors)
            {
                // Factors are computed on the first distance call and reused, so the normFactors
                // passed in later calls are ignored for this element.
                if (_normFactors == null)
                {
                    _normFactors = GetNormFactors(Data, normFactors);
                }

                Vector rep = c.Repsentative;
                return Distance(rep, Data, _normFactors);
            }

            internal double DistanceMin(Cluster cluster, IFunction[] normFactors)
            {
                if (_normFactors == null)
                {
                    _normFactors = GetNormFactors(Data, normFactors);
                }

                // An empty cluster yields double.MaxValue.
                double retValue = double.MaxValue;
                foreach (Vector v in cluster.DataVectors)
                {
                    double dWork = Distance(v, Data, _normFactors);
                    retValue = (retValue <= dWork) ? retValue : dWork;
                }
                return retValue;
            }

            private Vector GetNormFactors(Vector v, IFunction[] normFactors)
            {
                if (_normFactors == null)
                {
                    _normFactors = Vector.Mapping(v, normFactors);
                }
                return _normFactors;
            }
            private Vector _normFactors;
            private IElement m_userData;
        }

        protected internal class Cluster
        {
            public Cluster(Element e)
            {
                m_elements = new System.Collections.Generic.List<Element>();
                m_elements.Add(e);
                // The representative holds the weight-sum of data vectors. Repsentative divides by
                // the total weight to give the weighted centroid, so zero total weight gives
                // non-finite values.
                representative = e.Weight * e.Data;
                accumulateWeight = e.Weight;
            }

            public void Clear()
            {
                // Afterwards Size, Add, DataVectors and GetCluster dereference the null list, so
                // clear only clusters that are no longer needed.
                m_elements = null;
                representative = null;
            }

            public int Size
            {
                get
                {
                    return m_elements.Count;
                }
            }

            public void TrimExcess()
            {
                m_elements.TrimExcess();
            }

            public Vector[] DataVectors
            {
                get
                {
                    int iCount = m_elements.Count;
                    Vector[] vectors = new Vector[iCount];
                    for (int i = 0; i < iCount; i++)
                    {
                        vectors[i] = m_elements[i].Data.Clone();
                    }
                    return vectors;
                }

            }

            public void Add(Element e)
            {
                m_elements.Add(e);
                accumulateWeight += e.Weight;
                // Keeping running sums lets a member be added without revisiting earlier members.
                representative += e.Weight * e.Data;
            }

            public Vector Repsentative
            {
                get
                {
                    // Example: members of weight 1 at (0) and weight 3 at (4) give sum (12), total
                    // weight 4 and centroid (3).
                    return 1.0 / accumulateWeight * representative;
                }
            }
            
            internal System.Collections.Generic.List<Element> m_elements;
            internal Vector representative;

            double accumulateWeight;
        }

        public ClusteringSequential(IElement[] input, IFunction[] thresholds)
        {
            int iCount = input.Length;

            double[] weights = new double[iCount];
            for (int i = 0; i < iCount; i++)
            {
                // Weights are negated so the ascending sort puts the heaviest elements first. They
                // are then clustered in that order, so heavy points seed clusters. The caller's
                // array is reordered in place.
                weights[i] = -input[i].Weight;
            }

            // 按照得分的大小，对样本，排序
            System.Array.Sort(weights, input);
            // Array.Sort is not stable, so elements of equal weight may end up in any order.
            m_population = input;
            m_threshold = thresholds;
        }

        public static double Distance(Vector v1, Vector v2, Vector factors)
        {
            // Both vectors are divided member by member by the same factors, so each coordinate
            // difference is measured in units of its factor.
            Vector v21 = Vector.MemberwiseDivide(v2, factors);
            Vector v11 = Vector.MemberwiseDivide(v1, factors);
            return Vector.Distance(v21, v11);
        }

        public virtual void Run()
        {
            Clustering();
        }

        public int ClusterCount
        {
            get
            {
                // Includes cleared clusters, since Clear leaves the entry in m_clusters.
                return m_clusters.Count;
            }
        }

        public IElement[] GetCluster(int clusterIndex)
        {
            IList<Element> elements = m_clusters[clusterIndex].m_elements;
            int count = elements.Count;
            IElement[] data = new IElement[count];
            for (int i = 0; i < count; i++)
            {
                data[i] = elements[i].UserData;
            }
            return data;
        }

        public void ClearClusterData(int clusterIndex)
        {
            m_clusters[clusterIndex].Clear();
        }

        protected internal virtual void IntroduceNewCluster(Cluster c)
        {
            m_clusters.Add(c);
        }

        protected void Clustering()
        {
            // Needs at least one element; the heaviest one seeds the first cluster.
            Cluster c1 = new Cluster(new Element(m_population[0]));
            IntroduceNewCluster(c1);

            int iSize = m_population.Length;
            for (int i = 1; i < iSize; i++)
            {
                Element e = new Element(m_population[i]);
                Cluster c_based = FindHomeCluster(e);
                if (c_based == null)
                {
                    Cluster c_new = new Cluster(e);
                    IntroduceNewCluster(c_new);
                }
                else
                {
                    c_based.Add(e);
                }

                // Every million elements, list slack is released and a collection is forced to
                // limit memory on large inputs.
                if (i % 1000000 == 0)
                {
                    TrimExcess();
                    System.GC.Collect();
                }
            }
            m_population = null;
        }

        protected virtual void TrimExcess()
        {
            m_clusters.TrimExcess();
            foreach (Cluster cluster in m_clusters)
            {
                cluster.TrimExcess();
            }
        }

        /// <summary>
        /// Returns the cluster to join, or null for a new one. Example with distMin 1.1: if some
        /// member of cBest is 0.15 away the element joins cBest, and if the closest member is 0.25
        /// away a new cluster is started.
        /// </summary>
        protected Cluster FindHomeCluster(Element element)
        {
            double distMin = double.MaxValue;
            Cluster cBest = null;
            foreach (Cluster c in NeighborClusters(element))
            {
                // the element will be assigened to the cluster of the minimun distance
                double dist = element.DistanceCentroid(c, m_threshold);

                // Strict comparison keeps the earliest cluster in list order among equal
                // distances.
                if (distMin > dist)
                {
                    distMin = dist;
                    cBest = c;
                }
            }

            // Below 1 threshold unit from the nearest centroid, the element joins that cluster.
            // Above 1.3 it starts a new one. In between, it joins only if some member lies within
            // 0.2. If no neighbour clusters are returned, distMin stays at MaxValue and a new
            // cluster results.
            if (distMin < 1.0)
            {
                // 新的簇和已经被找到的簇距离很近 => 这二个簇必然合并
                return cBest; // 有归属。。。
            }
            else if (distMin > 1.3)
            {
                // 最小的距离都大于1.3 ，统统单列！
                return null;
            }
            else
            {
                // 最小距离介于 1.0 和 1.3 之间
                if (element.DistanceMin(cBest, m_threshold) < 0.2)
                {
                    // 有些象，部分有些象 => 合并
                    return cBest;
                }
                else
                {
                    // 完全不象 => 单立
                    return null;
                }
            }

        }

        /// <summary>
        /// The base returns the live list of all clusters; FindHomeCluster only reads it.
        /// </summary>
        protected internal virtual List<Cluster> NeighborClusters(Element element)
        {
            return m_clusters;
        }

        /// <summary>
        /// Grows only through IntroduceNewCluster, and this class never removes entries, so indices
        /// stay stable.
        /// </summary>
        protected List<Cluster> m_clusters = new List<Cluster>();
    }
}

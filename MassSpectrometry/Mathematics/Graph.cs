/*
 * Models an undirected weighted graph in which each node keeps the list of edges that touch it.
 * Constructing an Edge registers it with both of its end nodes, so FindEdge can search from either
 * end. WeightStatistics stores the mean and the mean squared deviation of a given edge list in the
 * fields read by AverageWeight and AveSqDev, which stay 0 until it is called.
 */
using System.Collections.Generic;

namespace Mathematics
{

    public class Graph
    {
        public Graph()
        {
        }
        public float AverageWeight
        {
            get
            {
                return m_fAverageWeight;
            }
        }
        public float AveSqDev
        {
            get
            {
                return m_fAveSqDev;
            }
        }

        public class Node
        {
            public int m_iID;
            public List<Edge> m_lstEdges;

            public Node(int iID)
            {
                m_iID = iID;
                m_lstEdges = new List<Edge>(4);
            }

            public int ID
            {
                get
                {
                    return m_iID;
                }
            }
        }


        public class Edge
        {
            public Node m_node1;
            public Node m_node2;
            public float m_fWeight;

            public Edge(Node node1, Node node2, float fWeight)
            {
                m_node1 = node1;
                m_node2 = node2;
                m_fWeight = fWeight;
                // If node1 and node2 are the same node, the edge is added to that node's list
                // twice.
                m_node1.m_lstEdges.Add(this);
                m_node2.m_lstEdges.Add(this);
            }
        }

        /// <summary>
        /// Scans only n1's edges and returns the first one that has n2 at either end, or null when
        /// there is none.
        /// </summary>
        public static Edge FindEdge(Node n1, Node n2)
        {
            Edge edge = null;
            foreach (Edge e in n1.m_lstEdges)
            {
                if (e.m_node1 == n2 || e.m_node2 == n2)
                {
                    edge = e;
                    break;
                }
            }
            return edge;
        }

        /// <summary>
        /// Makes two passes, the mean first and then the squared deviations, and divides by n
        /// rather than n - 1. For weights 1 and 3 the mean is 2 and AveSqDev is (1 + 1) / 2 = 1. An
        /// empty list gives 0/0, which is NaN in float.
        /// </summary>
        protected void WeightStatistics(List<Edge> lstEdges)
        {
            int n = lstEdges.Count;
            m_fAverageWeight = 0;
            foreach (Edge e in lstEdges)
            {
                m_fAverageWeight += e.m_fWeight;
            }
            m_fAverageWeight /= n;
            m_fAveSqDev = 0;
            foreach (Edge e in lstEdges)
            {
                float fd = m_fAverageWeight - e.m_fWeight;
                m_fAveSqDev += fd * fd;
            }
            m_fAveSqDev /= n;
        }

        protected Node m_handle;
        protected float m_fAverageWeight;
        protected float m_fAveSqDev;
    }
}

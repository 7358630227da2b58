/*
 * Splits a set of objects into clusters by cutting edges of a minimum spanning tree built from a
 * symmetric dissimilarity matrix, and lays the objects out in 2D for display. The abstract base
 * holds the result as one array of object IDs per cluster. ClusteringMinSpanningTree scores each
 * tree edge by how far its weight exceeds nearby edges. It then cuts the highest-scoring breakable
 * edge, refusing cuts that leave a piece too small, until the target count is reached or, in
 * automatic mode, no score exceeds MIN_INCONSISTANCY. The nested Projection shares the engine's
 * edge and node dictionaries to report current tree membership.
 */
using System;
 

namespace Mathematics
{
    public abstract class Clustering
    {
        /// <summary>
        /// Row i lists the object IDs of cluster i. Only a derived Run fills it, so NumClusters and
        /// GetCluster need Run to have been called first; before that the field is null.
        /// </summary>
        protected int[][] m_aClusterMap;

        public abstract void Run();

        public Clustering()
        {
        }

        public int NumClusters
        {
            get
            {
                return m_aClusterMap.Length;
            }
        }

        public int[] GetCluster(int iCluster)
        {
            // Returns a copy of the row, so callers cannot alter the stored clustering through it.
            return (int[])m_aClusterMap[iCluster].Clone();
        }
    }


    public class ClusteringMinSpanningTree : Clustering
    {
        /// <summary>
        /// Automatic mode keeps cutting while the worst edge's score is above this value.
        /// </summary>
        private const float MIN_INCONSISTANCY = 2;
        /// <summary>
        /// Default depth, in tree steps from an edge, of the neighbourhood used to score it; Run
        /// may lower it for small clusters.
        /// </summary>
        private const int MAX_STEP_FOR_NEIGHBOR = 2;
        #region 统计量

        /// <summary>
        /// Zero or less selects automatic mode, 1 gives a single cluster, and a larger value is the
        /// target cluster count.
        /// </summary>
        private int m_iNumClusterDesired = 2;
        /// <summary>
        /// A cut that would leave either piece with fewer nodes than this is refused.
        /// </summary>
        private int m_iMinClusterSize = 1;
        private MatrixSymmetric m_disimilarity;
        private Projection m_projection;
        private int m_iMaxStepsForNeighbor;
        /// <summary>
        /// Besides being the starting tree, it supplies AverageWeight and AveSqDev, which pad
        /// one-sided neighbourhoods in CalculateInconsistancy.
        /// </summary>
        private readonly MinSpanningTree m_originalTree;

        #endregion

        #region 树结构

        /// <summary>
        /// Edges cut in the current run. They are out of m_mapEdges and out of their nodes' edge
        /// lists, and Projection reports them with tree ID -1.
        /// </summary>
        private System.Collections.Generic.List<Graph.Edge> m_lstBrokenEdges =
            new System.Collections.Generic.List<Graph.Edge>();

        /// <summary>
        /// Holds exactly the uncut tree edges; removing a key is what hides an edge from
        /// FindMostInconsistantOne and from rescoring.
        /// </summary>
        private System.Collections.Generic.Dictionary<Graph.Edge, EdgeInfo>
            m_mapEdges = new System.Collections.Generic.Dictionary<Graph.Edge, EdgeInfo>();

        /// <summary>
        /// Each node's m_iTree is its index in m_lstSplitTrees.
        /// </summary>
        private System.Collections.Generic.Dictionary<Graph.Node, NodeInfo>
            m_mapNodes = new System.Collections.Generic.Dictionary<Graph.Node, NodeInfo>();

        /// <summary>
        /// Index 0 starts as the original tree; each successful cut replaces one entry and appends
        /// one, so the count equals the number of clusters.
        /// </summary>
        private System.Collections.Generic.List<MinSpanningTree> m_lstSplitTrees;

        #endregion

        public ClusteringMinSpanningTree(MatrixSymmetric disimilarity)
        {
            m_disimilarity = disimilarity;
            m_originalTree = new MinSpanningTree(disimilarity);
            // The projection must be built after m_originalTree is assigned, because
            // MapTheLocations reads that tree to place the nodes.
            m_projection = new Projection(this, disimilarity);

            //-----建立 Edge to EdgeInfo 的 MAP 对象
            foreach (Graph.Edge edge in m_originalTree.Edges)
                m_mapEdges.Add(edge, new EdgeInfo());

            //-----建立 Node  to NodeInfo 的 MAP 对象.
            foreach (Graph.Node node in m_originalTree.Nodes)
                m_mapNodes.Add(node, new NodeInfo());
        }

        /// <summary>
        /// Both parameters persist for later parameterless Run calls.
        /// </summary>
        public void Run(int iNumClusterDesired, int iMinClusterSize)
        {
            m_iMinClusterSize = iMinClusterSize;
            m_iNumClusterDesired = iNumClusterDesired;
            Run();
        }

        public static int MinNumVectorForAuto
        {
            get
            {
                // The minimum vector count for automatic clustering depends only on the two
                // constants. With a = 4: 0.5 * (2 + 4 + 2 * sqrt(8)) is about 5.83, so the result
                // is 1 + 6 = 7.
                double a = 2 * MAX_STEP_FOR_NEIGHBOR;
                double dSQr = 0.5 * (MIN_INCONSISTANCY + a + 2 * System.Math.Sqrt(4 + a));
                return 1 + (int)System.Math.Ceiling(dSQr);
            }
        }

        public Projection TheProjection
        {
            get
            {
                return m_projection;
            }
        }

        public override void Run()
        {

            //----在今天的矢量的个数情况下, 邻近节点的数目不能过大!!!
            //-----因此,我们必须减少 m_iMaxStepsForNeighbor 的数值.
            {
                int iSize = m_disimilarity.Size;
                m_iMaxStepsForNeighbor = MAX_STEP_FOR_NEIGHBOR;

                if (m_iNumClusterDesired > 1)
                {
                    // Example: 10 vectors and 4 desired clusters give 10 / 4 = 2, so the depth
                    // becomes 0 and edges are scored by raw weight.
                    int iTheoClusterSize = iSize / m_iNumClusterDesired;
                    if (m_iMaxStepsForNeighbor > iTheoClusterSize - 2)
                        m_iMaxStepsForNeighbor = iTheoClusterSize - 2;
                    if (m_iMaxStepsForNeighbor < 0)
                        m_iMaxStepsForNeighbor = 0;
                }
                else if (iSize - 1 <= MAX_STEP_FOR_NEIGHBOR)
                {
                    // Reached with one or fewer desired clusters and at most three vectors.
                    m_iMaxStepsForNeighbor = 1;

                }
            }

            // Edges cut by an earlier Run are reattached first, so every Run starts from the full
            // spanning tree.
            RestoreBrokenEdges();

            //----对所有 Edge 进行初始化操作,
            ///     使其具有 Break 的资格.
            foreach (EdgeInfo edgeInfo in m_mapEdges.Values)
            {
                // Clears the unbreakable marks left by refused cuts of a previous run.
                edgeInfo.m_bBreakable = true;
            }

            //----对所有的结点信息进行初始化操作.
            foreach (NodeInfo nodeInfo in m_mapNodes.Values)
            {
                // All nodes start in tree 0, matching the single entry added to m_lstSplitTrees
                // below.
                nodeInfo.m_iTree = 0;
            }

            m_lstSplitTrees = new System.Collections.Generic.List<MinSpanningTree>();
            m_lstSplitTrees.Add(m_originalTree);

            //----将树进行分解,形成若干树.
            SplitTheTree();

            //----将所形成的树,表达为数组.
            BuildClusters();
        }

        //----用于恢复所有被截断树枝.
        private void RestoreBrokenEdges()
        {
            if (m_lstBrokenEdges.Count == 0)
                return;

            foreach (Graph.Edge edge in m_lstBrokenEdges)
            {
                // Re-adding the edge to both endpoints' lists reconnects the tree; the fresh
                // EdgeInfo is scored later in InitializeInconsistancy.
                edge.m_node1.m_lstEdges.Add(edge);
                edge.m_node2.m_lstEdges.Add(edge);
                m_mapEdges.Add(edge, new EdgeInfo());
            }
            m_lstBrokenEdges.Clear();
        }

        /// <summary>
        /// Cluster i takes the nodes of split tree i in that tree's own node order, so cluster
        /// numbers match the m_iTree indices seen by Projection.
        /// </summary>
        private void BuildClusters()
        {
            int iNumClusters = m_lstSplitTrees.Count;
            m_aClusterMap = new int[iNumClusters][];
            for (int i = 0; i < iNumClusters; i++)
            {
                System.Collections.Generic.List<Graph.Node> lstCluster = m_lstSplitTrees[i].Nodes;
                int iClusterSize = lstCluster.Count;
                m_aClusterMap[i] = new int[iClusterSize];
                for (int j = 0; j < iClusterSize; j++)
                {
                    m_aClusterMap[i][j] = lstCluster[j].ID;
                }
            }
        }

        private void SplitTheTree()
        {
            if (m_iNumClusterDesired == 1)
            {
                //----就一组!!!
                return;
            }

            // Scores every edge and returns the highest. Only here are all scores computed; later
            // cuts rescore just the edges near each cut.
            Graph.Edge most = InitializeInconsistancy();
            // A desired count of zero or less means automatic mode: keep cutting while the worst
            // edge exceeds MIN_INCONSISTANCY. A positive count cuts until exactly that many trees
            // exist.
            if (m_iNumClusterDesired <= 0)
            {
                //---我们根据 MIN_INCONSISTANCY 进行截枝的操作.
                const float MIN_INCONSISTANCY_OF_EDGE = MIN_INCONSISTANCY;
                while (m_mapEdges[most].m_fInconsistancy > MIN_INCONSISTANCY_OF_EDGE)
                {
                    // A refused cut leaves the edge unbreakable, so the next search moves on to
                    // another edge instead of retrying it.
                    BreakEdgeAndUpdateNeighor(most);
                    most = FindMostInconsistantOne();
                    if (most == null)
                    {
                        //----这个时候,已经达到的单枝的数目, 比预想的少 !!!
                        break;
                    }
                }
            }
            else
            {
                int iClusters = 1;
                // A refused cut marks the edge unbreakable and does not count. The loop stops
                // early, with fewer trees, once FindMostInconsistantOne finds no breakable edge
                // left.
                while (iClusters < m_iNumClusterDesired)
                {
                    //---截断成功才进行计数++....
                    if (BreakEdgeAndUpdateNeighor(most))
                        iClusters++;
                    //---寻找新的突变边.
                    if (iClusters < m_iNumClusterDesired)
                        most = FindMostInconsistantOne();
                    if (most == null)
                        break;
                }
            }
        }

        /// <summary>
        /// Detaches the edge from both nodes and builds a tree from each endpoint. If either is
        /// below m_iMinClusterSize, it rolls back, marks the edge unbreakable and returns false.
        /// Otherwise it commits the cut, updates tree indices, rescores nearby edges and returns
        /// true.
        /// </summary>
        private bool BreakEdgeAndUpdateNeighor(Graph.Edge edge)
        {
            Graph.Node n1 = edge.m_node1;
            Graph.Node n2 = edge.m_node2;
            n1.m_lstEdges.Remove(edge);
            n2.m_lstEdges.Remove(edge);

            MinSpanningTree st1 = new MinSpanningTree(n1);
            MinSpanningTree st2 = new MinSpanningTree(n2);

            //---对两个枝桠的尺寸进行检查!!!
            if (st1.NumNodes < m_iMinClusterSize || st2.NumNodes < m_iMinClusterSize)
            {
                // Re-adding the edge restores adjacency as before, and the flag stops the same
                // edge from being picked again in this run.
                m_mapEdges[edge].m_bBreakable = false;
                n1.m_lstEdges.Add(edge);
                n2.m_lstEdges.Add(edge);
                return false;
            }

            //---截断......
            m_lstBrokenEdges.Add(edge);
            // Leaving the map takes the edge out of later searches and out of the intact edges
            // Projection reports.
            m_mapEdges.Remove(edge);

            //---替换出源树
            int iIndex = m_mapNodes[n1].m_iTree;
            // n1's nodes keep their old index because st1 takes over that slot; only st2's nodes
            // are renumbered, in CreateNewTree.
            m_lstSplitTrees[iIndex] = st1;

            //---替换出来的新树...
            CreateNewTree(st2);

            //-----新的树，已经被截枝出来....
            ///    现在要改变要这些树的结构
            ///    改变原有截断边所涉及的各个结点的历史数据...

            System.Collections.Generic.List<System.Collections.Generic.List<Graph.Edge>> neighbors1 =
                new System.Collections.Generic.List<System.Collections.Generic.List<Graph.Edge>>();
            System.Collections.Generic.List<System.Collections.Generic.List<Graph.Edge>> neighbors2 =
                new System.Collections.Generic.List<System.Collections.Generic.List<Graph.Edge>>();
            // Only edges within the neighbourhood depth of the cut have their inconsistency
            // recomputed, since only their neighbour statistics changed.
            MinSpanningTree.CollectNeighbors(edge, m_iMaxStepsForNeighbor, neighbors1, neighbors2);

            foreach (System.Collections.Generic.List<Graph.Edge> lstEdges in neighbors1)
            {
                foreach (Graph.Edge neighborEdge in lstEdges)
                {
                    // Overwrites the stored score so the next FindMostInconsistantOne works with
                    // post-cut values.
                    m_mapEdges[neighborEdge].m_fInconsistancy = CalculateInconsistancy(neighborEdge);
                }
            }

            foreach (System.Collections.Generic.List<Graph.Edge> lstEdges in neighbors2)
            {
                foreach (Graph.Edge neighborEdge in lstEdges)
                {
                    m_mapEdges[neighborEdge].m_fInconsistancy = CalculateInconsistancy(neighborEdge);
                }
            }
            return true;
        }

        private void CreateNewTree(MinSpanningTree tree)
        {
            // The new tree goes at the end, and every one of its nodes is pointed at that index.
            m_lstSplitTrees.Add(tree);
            int iTreeID = m_lstSplitTrees.Count - 1;
            foreach (Graph.Node node in tree.Nodes)
            {
                m_mapNodes[node].m_iTree = iTreeID;
            }
        }

        private Graph.Edge FindMostInconsistantOne()
        {
            Graph.Edge edgeRtn = null;
            float fLargestCost = float.MinValue;
            foreach (Graph.Edge edge in m_mapEdges.Keys)
            {
                EdgeInfo ei = m_mapEdges[edge];
                // Strict comparison keeps the first edge met among equal scores, and dictionary
                // order decides which is first. The result is null when no breakable edge remains.
                if (ei.m_bBreakable && fLargestCost < ei.m_fInconsistancy)
                {
                    edgeRtn = edge;
                    fLargestCost = ei.m_fInconsistancy;
                }
            }
            return edgeRtn;
        }

        /// <summary>
        /// Unlike FindMostInconsistantOne it ignores m_bBreakable; Run has just set every flag
        /// true, so this gives the same choice. It returns null on an empty map.
        /// </summary>
        private Graph.Edge InitializeInconsistancy()
        {
            Graph.Edge edgeRtn = null;
            float fLargestCost = float.MinValue;
            foreach (Graph.Edge edge in m_mapEdges.Keys)
            {
                EdgeInfo ei = m_mapEdges[edge];
                ei.m_fInconsistancy = CalculateInconsistancy(edge);
                if (fLargestCost < ei.m_fInconsistancy)
                {
                    edgeRtn = edge;
                    fLargestCost = ei.m_fInconsistancy;
                }
            }
            return edgeRtn;
        }

        //---计算方法:
        ///  (1) 将结点的邻居都收集起来..
        ///  (2) 创建一个邻居数据组.
        ///  (3) 计算邻居数据组的平均值.
        ///  (4) 计算邻居数据的偏差平方..
        ///  (5) 用 Edge 的长度与平均值减, 除以均方差, 就是 Inconsistancy.
        private float CalculateInconsistancy(Graph.Edge edge)
        {
            // With depth 0 the score is the raw edge weight, so cuts go to the heaviest edges
            // first.
            if (m_iMaxStepsForNeighbor == 0)
                return edge.m_fWeight;

            System.Collections.Generic.List<System.Collections.Generic.List<Graph.Edge>>
                neighbors1 = new System.Collections.Generic.List<System.Collections.Generic.List<Graph.Edge>>();
            System.Collections.Generic.List<System.Collections.Generic.List<Graph.Edge>>
                neighbors2 = new System.Collections.Generic.List<System.Collections.Generic.List<Graph.Edge>>();
            MinSpanningTree.CollectNeighbors(edge, m_iMaxStepsForNeighbor, neighbors1, neighbors2);
            System.Collections.Generic.List<float> neighborValueCollection = new System.Collections.Generic.List<float>();

            int iStop1 = 0;
            foreach (System.Collections.Generic.List<Graph.Edge> neighbor in neighbors1)
            {
                iStop1 += neighbor.Count;
                foreach (Graph.Edge n in neighbor)
                {
                    neighborValueCollection.Add(n.m_fWeight);
                }
            }

            int iStop2 = 0;
            foreach (System.Collections.Generic.List<Graph.Edge> neighbor in neighbors2)
            {
                iStop2 += neighbor.Count;
                foreach (Graph.Edge n in neighbor)
                {
                    neighborValueCollection.Add(n.m_fWeight);
                }
            }

            // An edge with no neighbouring edges scores 0.
            if (neighborValueCollection.Count < 1)
                return 0;

            ///-----如果左右子树之中不过有一个树有边的话, 那么对其要进行惩罚...

            int iSizeNeighbor1 = neighbors1.Count;
            int iSizeNeighbor2 = neighbors2.Count;

            //—添加得偏离值.
            int iStepDiff = 0;
            // When one side yields more groups than the other, the excess of its edge count over
            // the other side's is padded with that many virtual edges carrying the original tree's
            // average statistics. If the side with more groups has fewer edges, the padding is 0.
            if (iSizeNeighbor1 > iSizeNeighbor2)
                iStepDiff = iStop1 - iStop2;
            if (iSizeNeighbor2 > iSizeNeighbor1)
                iStepDiff = iStop2 - iStop1;

            if (iStepDiff < 0) iStepDiff = 0;

            int iCountOfStatistics = neighborValueCollection.Count + iStepDiff;

            float fMeanValue1 = 0;
            foreach (float f in neighborValueCollection)
            {
                float fTemp = f;
                fMeanValue1 += fTemp;
            }
            //---将估计出来的平均数添加进去..
            fMeanValue1 += iStepDiff * m_originalTree.AverageWeight;
            fMeanValue1 /= iCountOfStatistics;

            float fRtn = 0;

            //---计算标准偏差值..
            double dDiff = edge.m_fWeight - fMeanValue1;
            // Edges no heavier than the padded mean score 0, so only above-average edges get
            // positive scores.
            if (dDiff <= 0)
                return 0;

            double dSigma = 0;
            foreach (float f in neighborValueCollection)
            {
                float fTemp = f;
                double ddTemp = fTemp - fMeanValue1;
                dSigma += ddTemp * ddTemp;
            }

            dSigma += iStepDiff * m_originalTree.AveSqDev;
            // With a single statistic, the divisor is 0 here.
            dSigma /= (iCountOfStatistics - 1);

            // Example: side one groups [1] and [3], side two [2], AverageWeight 2, AveSqDev 1.
            // Then iStepDiff is 1, the count is 4 and the mean is (1+3+2+2)/4 = 2. An edge of
            // weight 6 gives dDiff 4, dSigma (1+1+0+1)/3 = 1 and score 4.
            fRtn = (float)(dDiff / System.Math.Sqrt(dSigma));

            return fRtn;
        }

        #region Clustering Euclidean Distance

        /// <summary>
        /// Places the original tree's nodes once, at construction. It reads the engine's current
        /// edge and node maps on each query, so GetEdges and GetNodes reflect the latest Run.
        /// </summary>
        public class Projection
        {
            public struct Point
            {
                public float m_fX;
                public float m_fY;
                public Point(float fX, float fY)
                {
                    m_fX = fX;
                    m_fY = fY;
                }
            }

            public class Edge
            {
                public Point m_node1;
                public Point m_node2;
                /// <summary>
                /// Index of the split tree the edge belongs to, or -1 for a cut edge.
                /// </summary>
                public int m_iTreeID;
                public Edge(Point p1, Point p2, int iTreeID)
                {
                    m_node1 = p1;
                    m_node2 = p2;
                    m_iTreeID = iTreeID;
                }
            }

            public class Node
            {
                public Point m_point;
                public int m_iTreeID;
                /// <summary>
                /// Carries the graph node's m_iID.
                /// </summary>
                public int m_iObjectID;
                public Node(int iTreeID, int iObjectID, Point p)
                {
                    m_iTreeID = iTreeID;
                    m_iObjectID = iObjectID;
                    m_point = p;
                }
            }

            private readonly ClusteringMinSpanningTree m_engine;
            /// <summary>
            /// The four bounds form the box around all placed points, set at the end of
            /// MapTheLocations.
            /// </summary>
            private float m_fMinX;
            private float m_fMaxX;
            private float m_fMinY;
            private float m_fMaxY;
            /// <summary>
            /// GetNodes looks up each key in the engine's m_mapNodes, so both maps must be keyed by
            /// the original tree's node objects.
            /// </summary>
            private readonly System.Collections.Generic.Dictionary<Graph.Node, Point> m_mapLocations =
                new System.Collections.Generic.Dictionary<Graph.Node, Point>();

            public Projection(ClusteringMinSpanningTree engine, MatrixSymmetric distances)
            {
                m_engine = engine;
                MapTheLocations(distances);
            }

            public void GetBounds(out float fMinX, out float fMaxX, out float fMinY, out float fMaxY)
            {
                fMinX = m_fMinX;
                fMaxX = m_fMaxX;
                fMinY = m_fMinY;
                fMaxY = m_fMaxY;
            }

            public Edge[] GetEdges()
            {
                int iNumOfEdges = m_engine.m_mapEdges.Count;
                int iNumOfBrokenEdges = m_engine.m_lstBrokenEdges.Count;
                // Intact plus cut edges, which together are all edges of the original tree, so
                // every slot gets filled.
                Edge[] edges = new Edge[iNumOfEdges + iNumOfBrokenEdges];
                int i = 0;
                foreach (Graph.Edge edge in m_engine.m_mapEdges.Keys)
                {
                    Point p1 = m_mapLocations[edge.m_node1];
                    Point p2 = m_mapLocations[edge.m_node2];
                    // An intact edge's endpoints share a tree, so node1's index stands for both.
                    int iTreeID = m_engine.m_mapNodes[edge.m_node1].m_iTree;
                    edges[i++] = new Edge(p1, p2, iTreeID);
                }

                foreach (Graph.Edge edge in m_engine.m_lstBrokenEdges)
                {
                    Point p1 = m_mapLocations[edge.m_node1];
                    Point p2 = m_mapLocations[edge.m_node2];
                    edges[i++] = new Edge(p1, p2, -1);
                }

                return edges;
            }

            public Node[] GetNodes()
            {
                int iNumOfNodes = m_mapLocations.Count;
                Node[] nodes = new Node[iNumOfNodes];
                int i = 0;
                foreach (Graph.Node node in m_mapLocations.Keys)
                {
                    NodeInfo ni = m_engine.m_mapNodes[node];
                    nodes[i++] = new Node(ni.m_iTree, node.m_iID, m_mapLocations[node]);
                }
                return nodes;
            }

            private void MapTheLocations(MatrixSymmetric distances)
            {
                MinSpanningTree root = m_engine.m_originalTree;
                // The first two nodes are placed symmetrically on the x axis at ±d/2, and the
                // third by triangulation from its distances to them. At least three nodes are
                // assumed.
                System.Collections.Generic.List<Graph.Node> lstNodes = root.Nodes;

                Graph.Node node1 = lstNodes[0];
                Graph.Node node2 = lstNodes[1];
                float fD1 = (float)distances[node1.m_iID, node2.m_iID];
                m_mapLocations.Add(node1, new Point(-fD1 * 0.5f, 0));
                m_mapLocations.Add(node2, new Point(fD1 * 0.5f, 0));

                Graph.Node node3 = lstNodes[2];
                float fD2 = (float)distances[node3.m_iID, node1.m_iID];
                float fD3 = (float)distances[node3.m_iID, node2.m_iID];
                // x is measured from the midpoint of node1 and node2, and fXPrime from node1.
                // Example: fD1 2 and fD2, fD3 both sqrt(2) give fX 0, fXPrime 1 and fY 1, placing
                // node3 at (0, 1).
                float fX = 0.5f * (fD2 * fD2 - fD3 * fD3) / fD1;
                float fXPrime = fX - m_mapLocations[node1].m_fX;
                // If the three distances violate the triangle inequality, the square root argument
                // is negative and fY becomes NaN.
                float fY = (float)System.Math.Sqrt(fD2 * fD2 - fXPrime * fXPrime);
                m_mapLocations.Add(node3, new Point(fX, fY));

                //---计算剩余点的位置 ....
                int iNodeCounts = lstNodes.Count;
                for (int i = 3; i < iNodeCounts; i++)
                {
                    Graph.Node nodeThis = lstNodes[i];
                    Graph.Node nodeBase = null;
                    // Each later node is placed relative to an earlier node it shares a tree edge
                    // with. This assumes the node order puts some tree neighbour before each node,
                    // otherwise nodeBase stays null.
                    for (int j = 0; j < i; j++)
                    {
                        Graph.Node nodeS = lstNodes[j];
                        if (Graph.FindEdge(nodeS, nodeThis) != null)
                        {
                            nodeBase = nodeS;
                            break;
                        }
                    }

                    // The node is placed exactly R0 from its base; only the direction is fitted
                    // against the distances to all placed nodes.
                    double R0 = distances[nodeBase.m_iID, nodeThis.m_iID];
                    double dTheta = FindThetaMinDistError(nodeBase, nodeThis, R0, distances);

                    Point ptBase = m_mapLocations[nodeBase];

                    fX = ptBase.m_fX + (float)(R0 * System.Math.Cos(dTheta));
                    fY = ptBase.m_fY + (float)(R0 * System.Math.Sin(dTheta));
                    m_mapLocations.Add(nodeThis, new Point(fX, fY));
                }

                //---搜索出坐标范围.
                m_fMinX = m_fMinY = float.MaxValue;
                // Starting from the opposite extremes lets the first point set all four bounds.
                m_fMaxX = m_fMaxY = float.MinValue;
                foreach (Point point in m_mapLocations.Values)
                {
                    m_fMinX = (m_fMinX <= point.m_fX) ? m_fMinX : point.m_fX;
                    m_fMinY = (m_fMinY <= point.m_fY) ? m_fMinY : point.m_fY;
                    m_fMaxX = (m_fMaxX >= point.m_fX) ? m_fMaxX : point.m_fX;
                    m_fMaxY = (m_fMaxY >= point.m_fY) ? m_fMaxY : point.m_fY;
                }
            }

            /// <summary>
            /// Minimises FPrime over the angle. It scans 16 angles from 0 in TWO_PI_DIVIDE_16
            /// steps, then probes PREDER_OFFSET either side of the best. If neither probe is lower,
            /// or both are equal, the scanned angle is returned. Otherwise it walks toward the
            /// lower side in PREDER_OFFSET steps while each value keeps falling, returning the
            /// angle one step back from the first that does not fall.
            /// </summary>
            private double FindThetaMinDistError(Graph.Node nodeBase, Graph.Node nodeThis, double dR0, MatrixSymmetric distances)
            {
                ///---(1) 将 2PI 分成 16 份, 找出极值点.
                double dValue = double.MaxValue;
                int iIndex = -1;
                const double TWO_PI_DIVIDE_16 = 0.39269953125;

                for (int i = 0; i < 16; i++)
                {
                    double dTest = i * TWO_PI_DIVIDE_16;
                    double dTestValue = FPrime(dTest, nodeBase, nodeThis, dR0, distances);
                    if (dValue > dTestValue)
                    {
                        dValue = dTestValue;
                        iIndex = i;
                    }
                }

                double dThetaRtn = iIndex * TWO_PI_DIVIDE_16;
                const double PREDER_OFFSET = 0.01 / 2;
                double dP = dThetaRtn + PREDER_OFFSET;
                double dM = dThetaRtn - PREDER_OFFSET;

                double dValueP = FPrime(dP, nodeBase, nodeThis, dR0, distances);
                double dValueM = FPrime(dM, nodeBase, nodeThis, dR0, distances);
                if (dValue <= dValueP && dValue <= dValueM)
                    //---若极值点作为等号.
                    return dThetaRtn;

                if (dValueM == dValueP)
                {
                    ///----与原极值点对称....
                    return dThetaRtn;
                }

                bool bPositive = dValueP < dValueM;
                double dMin = bPositive ? dValueP : dValueM;
                dThetaRtn = (bPositive) ? (dP + PREDER_OFFSET) : (dM - PREDER_OFFSET);
                double dPrimeUnit = bPositive ? PREDER_OFFSET : -PREDER_OFFSET;

                double dThisValue;
                do
                {
                    dThisValue = dMin;
                    dThetaRtn += dPrimeUnit;
                    dMin = FPrime(dThetaRtn, nodeBase, nodeThis, dR0, distances);
                } while (dMin < dThisValue);

                return dThetaRtn - dPrimeUnit;
            }

            /// <summary>
            /// Sums the placement error for nodeThis at angle dTheta, radius dR0 around nodeBase,
            /// over the other placed nodes. dTemp2 is the squared candidate distance by the law of
            /// cosines. With D the target and d the candidate distance, each term is (D/d)^2 - 2D/d
            /// = (D/d - 1)^2 - 1, least when d equals D. Example: D 3, d 3 gives -1; d 1.5 gives 0.
            /// </summary>
            private double FPrime(double dTheta, Graph.Node nodeBase, Graph.Node nodeThis, double dR0, MatrixSymmetric distances)
            {
                double dSin = System.Math.Sin(dTheta);
                double dCos = System.Math.Cos(dTheta);

                double dR0Sr = dR0 * dR0;
                double dSum = 0;

                Point pt = m_mapLocations[nodeBase];
                double dX = pt.m_fX;
                double dY = pt.m_fY;

                // nodeThis is added to m_mapLocations only after its angle is chosen, so it never
                // appears in this loop.
                foreach (Graph.Node node in m_mapLocations.Keys)
                {
                    if (node == nodeBase)
                        continue; //--结点本身就不必去算了....

                    Point tPt = m_mapLocations[node];
                    double dDx = tPt.m_fX - dX;
                    double dDy = tPt.m_fY - dY;
                    double dTemp = distances[nodeThis.m_iID, node.m_iID];
                    double dTemp2 = dR0Sr + dDx * dDx + dDy * dDy
                                    - 2 * dR0 * (dCos * dDx + dSin * dDy);
                    dSum += dTemp * (dTemp - 2 * System.Math.Sqrt(dTemp2)) / dTemp2;
                }

                return dSum;
            }
        }
        #endregion

        /// <summary>
        /// Score of one edge, plus whether a cut of it may still be tried in the current run.
        /// </summary>
        private class EdgeInfo
        {
            public float m_fInconsistancy;
            public bool m_bBreakable = true;

            public EdgeInfo()
            {
            }
        }

        private class NodeInfo
        {
            public int m_iTree;

            public NodeInfo()
            {
            }
        }
    }
}

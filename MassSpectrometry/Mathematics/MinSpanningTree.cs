/*
 * Builds a minimum spanning tree over the point indices of a symmetric dissimilarity matrix with
 * Prim's method. It starts from the closest pair and then repeatedly attaches the non-member point
 * closest to any node already in the tree. Nodes and edges are kept in lists, and m_handle is the
 * root node from which the recursive traversals start. A tree created from a bare Node has no
 * lists, so Nodes rebuilds its node list by depth-first search from m_handle. CollectNeighbors
 * walks outward from both ends of an edge and groups the edges it meets by their distance in
 * steps.
 */
using System;
using System.Collections.Generic;



namespace Mathematics
{
	public class MinSpanningTree : Graph
	{
		#region constructor

		public MinSpanningTree(MatrixSymmetric disimilarity)
		{
			BuildTheTree(disimilarity);
		}

		public MinSpanningTree(Node n)
		{
			m_handle = n;
		}

		#endregion // constructor

		#region member variables

		/// <summary>
		/// Only BuildTheTree fills m_lstEdges, so for a tree made from a Node, Edges returns null.
		/// </summary>
		List<Edge> m_lstEdges;
		List<Node> m_lstNodes;

		#endregion // member variables
		
		#region public properties
		
		public List<Edge> Edges {
			get
			{
				if(m_lstEdges == null) {return null;}
				return m_lstEdges;
			}
		}

		public List<Node> Nodes {
			get { 
				// The node list is collected lazily on first access and then reused.
				if(m_lstNodes == null){this.CollectNodes();}
				return m_lstNodes; 
			}
		}

		public int NumNodes{get{if(m_lstNodes == null){this.CollectNodes();} return m_lstNodes.Count;}}
		#endregion // public properties
		
		#region neighbors functions
		/// <summary>
		/// In each output list, element 0 holds the edges touching that endpoint other than the
		/// given edge, element 1 the edges one step further, and so on, up to iMaxStepsForNeighbor
		/// levels.
		/// </summary>
		public static void CollectNeighbors(Edge edge, int iMaxStepsForNeighbor, 
			                                List<List<Edge>> lstNeighborsInBranch1, List<List<Edge>> lstNeighborsInBranch2)
		{
			MinSpanningTree.CollectNeighbors(edge.m_node1, edge, iMaxStepsForNeighbor, 1, lstNeighborsInBranch1);
			MinSpanningTree.CollectNeighbors(edge.m_node2, edge, iMaxStepsForNeighbor, 1, lstNeighborsInBranch2);
		}

		private static void CollectNeighbors(Node node, Edge originalEdge, int iMaxSteps, int iStep, List<List<Edge>> lstNeigbors)
		{
			if(iStep > iMaxSteps)
			{ return; }

			List<Edge> lstEdge = new List<Edge>();

			foreach(Edge edge in node.m_lstEdges)
			{
				if(edge != originalEdge)
				{
					lstEdge.Add(edge);
				}
			}

			{
				int iNumEdge = lstEdge.Count;
				if(iNumEdge == 0) {return;}

				// Depth-first recursion only reaches step s after some level s−1 added edges, so
				// Count is at least s−1 here, and Add always lands at index s−1.
				if(iStep <= lstNeigbors.Count)
				{
					lstNeigbors[iStep - 1].AddRange(lstEdge);
				}
				else
				{
					lstNeigbors.Add(lstEdge);
				}
			}

			foreach(Edge edge in lstEdge)
			{
				// The next call receives the edge it arrives by as originalEdge, so it never walks
				// straight back; in a tree that is enough to avoid revisiting nodes.
				if(edge.m_node1 == node)
					MinSpanningTree.CollectNeighbors(edge.m_node2, edge, iMaxSteps, iStep + 1, lstNeigbors);
				else
					MinSpanningTree.CollectNeighbors(edge.m_node1, edge, iMaxSteps, iStep + 1, lstNeigbors);
			}
		}

		#endregion // neighbors functions

		#region node collection functions

		private void CollectNodes()
		{
			m_lstNodes = new List<Node>();
			CollectNodes(this.m_handle, null, m_lstNodes);
		}

		/// <summary>
		/// Pre-order depth-first collection from node, skipping the edge it was reached through.
		/// </summary>
		private static void CollectNodes(Node node, Edge parentEdge, List<Node> nodes)
		{
			nodes.Add(node);

			foreach(Edge edgeChild in node.m_lstEdges)
			{
				if(edgeChild == parentEdge)
				{
					// relax!? it is parent!
				}
				else
				{
					if(edgeChild.m_node1 != node)
					{
						CollectNodes(edgeChild.m_node1, edgeChild, nodes);
					}
					else
					{
						CollectNodes(edgeChild.m_node2, edgeChild, nodes);
					}
				}
			}
		}

		#endregion // node collection functions
		
		#region cluster
		/// <summary>
		/// Needs at least two points, because [1,0] is read before any check. Distances are
		/// compared as floats, and on equal distances the first pair found is kept, because the
		/// tests use a strict &gt;.
		/// </summary>
		private void BuildTheTree(MatrixSymmetric disimilarity)
		{
			int N = disimilarity.Size;

			m_lstNodes = new List<Node>(N);
			m_lstEdges = new List<Edge>(N - 1);

			bool [] aMembers = new bool[N];
			for(int i = 0; i < N; i ++) {aMembers[i] = false;}

			// find the min disimilarity
			int iPoint2 = 1;
			int iPoint1 = 0;
			float disimilarityMin = (float)disimilarity[1,0];
			for(int iLineID = 1; iLineID < N; iLineID ++)
			{
				for(int jColumnID = 0; jColumnID < iLineID; jColumnID ++)
				{
					if(disimilarityMin > (float)disimilarity[iLineID, jColumnID]){
						disimilarityMin = (float)disimilarity[iLineID, jColumnID];
						iPoint2 = iLineID;
						iPoint1 = jColumnID;
					}
				}
			}

			// establish the tree
			m_handle = new Node(iPoint2);
			// The first two nodes are the closest pair, and the root m_handle is the higher index
			// of that pair.
			m_lstNodes.Add(m_handle);
			m_lstNodes.Add(new Node(iPoint1));
			m_lstEdges.Add(new Edge(m_lstNodes[0], m_lstNodes[1], disimilarityMin));
			aMembers[iPoint2] = true;
			aMembers[iPoint1] = true;


			// iEdgeCounter equals the current node count; each pass adds one node and one edge
			// until all N points are members.
			for(int iEdgeCounter = 2; iEdgeCounter < N; iEdgeCounter ++)
			{
				disimilarityMin = float.MaxValue;
				int iInsertPoint = -1;
				Node nInsertionNode = null;

				for(int iHandleID = 0; iHandleID < iEdgeCounter; iHandleID ++)
				{
					int iHandlePointIn_disimilarity = m_lstNodes[iHandleID].m_iID;

					// For member point p this scans [p,r] with r < p and then [c,p] with c > p.
					// Together the two loops visit every other point once, reading only cells with
					// row > column.
					for(int iRowID = 0; iRowID < iHandlePointIn_disimilarity; iRowID ++)
					{
						if(!aMembers[iRowID] && disimilarityMin > (float)disimilarity[iHandlePointIn_disimilarity,iRowID])
						{
							disimilarityMin = (float)disimilarity[iHandlePointIn_disimilarity,iRowID];
							iInsertPoint = iRowID;
							nInsertionNode = m_lstNodes[iHandleID];
						}
					}

					for(int jColID = iHandlePointIn_disimilarity + 1; jColID < N; jColID ++)
					{
						if(!aMembers[jColID] && disimilarityMin > (float)disimilarity[jColID, iHandlePointIn_disimilarity])
						{
							disimilarityMin = (float)disimilarity[jColID, iHandlePointIn_disimilarity];
							iInsertPoint = jColID;
							nInsertionNode = m_lstNodes[iHandleID];
						}
					}
				}

				Node n = new Node(iInsertPoint);
				m_lstNodes.Add(n);
				m_lstEdges.Add(new Edge(nInsertionNode, n, disimilarityMin));

				// Marking the point keeps later passes from attaching it twice.
				aMembers[iInsertPoint] = true;
			}

			// Called only after all N−1 edges exist.
			WeightStatistics(m_lstEdges);
		}

		#endregion // cluster
	}
}

using System;
using System.Collections.Generic;

namespace Mathematics
{
    // 
    // A specialized version of sequential clustering algorithm

    // For 2D feature histograms. The only difference is: clusters are preselected by 2-dimensional grid.
    // 
    public class ClusteringSequential2dGrid : ClusteringSequential
    {
        /// <summary>
        ///
        /// Constructor
        /// </summary>
        /// <param name="gridSizes">grid sizes for feature spaces</param>
        /// <param name="ranges">ranges for feature spaces</param>
        /// <param name="thresholds">thresholds for element proximity</param>
        /// <param name="input">input elements for clustering</param>
        public ClusteringSequential2dGrid(ClusteringSequential.IElement[] input, Agilent.MassSpectrometry.DataAnalysis.IFunction[] thresholds, RangeDouble[] ranges, float[] gridSizes)
            : base(input, thresholds)
        {
            // Only two dimensions are supported; the grid is a 2D array indexed by the first two
            // coordinates of each representative.
            if (ranges.Length != 2 || gridSizes.Length != 2)
            {
                throw new Exception("ClusteringSequential2dGrid: wrong dimension");
            }
            _featureSpaceRange = ranges;
            _gridSizes = gridSizes;
            // Cell count per axis is span divided by cell size, plus one so a value exactly at the
            // range maximum still has a cell. Span 100 with size 30 gives 3 + 1 = 4 cells.
            int sx = (int)(ranges[0].Span / gridSizes[0]) + 1;
            int sy = (int)(ranges[1].Span / gridSizes[1]) + 1;
            _clusterGrid = new List<Cluster>[sx,sy];
        }


        /// <summary>
        /// Runs clustering algorithm 
        /// </summary>
        public override void Run()
        {
            // Clustering fills the grid through IntroduceNewCluster; the merge must come after it,
            // because it flattens the grid into m_clusters and then drops it.
            Clustering();
            MergeClustersFromGrid();
        }

        // 
        // This transfers clusters from 2d array into one list
        // After this operation _clusterGrid will be set to Null
        // 
        private void MergeClustersFromGrid()
        {
            // The clusters list is rebuilt from the grid, so earlier contents would otherwise
            // appear twice.
            m_clusters.Clear();
            int sx = _clusterGrid.GetLength(0);
            int sy = _clusterGrid.GetLength(1);
            for (int x = 0; x < sx; x++)
            {
                for (int y = 0; y < sy; y++)
                {
                    List<Cluster> cluster = _clusterGrid[x, y];
                    if(cluster!=null)
                    {
                        m_clusters.AddRange(cluster);
                    }
                }
            }
            // Once the grid is null, IntroduceNewCluster, NeighborClusters and TrimExcess can no
            // longer be called on this instance.
            _clusterGrid = null;
            m_clusters.TrimExcess();
        }

        protected internal override void IntroduceNewCluster(Cluster c)
        {
            // The cell is chosen from the representative at creation time and is never recomputed,
            // even if the representative later moves.
            int x = CellIndex(c.Repsentative[0], 0);
            int y = CellIndex(c.Repsentative[1], 1);
            if(_clusterGrid[x,y]==null)
            {
                _clusterGrid[x, y] = new List<Cluster>();
            }
            _clusterGrid[x, y].Add(c);
        }

        // 
        // Calculates cell grid index in dimension given (0 or 1)
        // 
        private int CellIndex(double v, int dimension)
        {
            // Values below Min or beyond the grid extent give indexes outside the array and throw
            // IndexOutOfRangeException. No clamping is done here. With Min 100 and size 0.5, the
            // value 101.2 maps to cell 2.
            return (int)((v - _featureSpaceRange[dimension].Min) / _gridSizes[dimension]);
        }

        protected override void TrimExcess()
        {
            // This walks the grid rather than m_clusters, so it is only valid before
            // MergeClustersFromGrid sets the grid to null.
            List<Cluster>[,] list = _clusterGrid;
            int iu0 = list.GetUpperBound(0);
            int iu1 = list.GetUpperBound(1);
            List<Cluster> lstCluster;
            for (int i0 = list.GetLowerBound(0); i0 <= iu0; i0++)
            {
                for (int i1 = list.GetLowerBound(1); i1 <= iu1; i1++)
                {
                    lstCluster = list[i0, i1];
                    if (lstCluster != null)
                    {
                        lstCluster.TrimExcess();
                        foreach (Cluster cluster in lstCluster)
                        {
                            if (cluster != null)
                            {
                                cluster.TrimExcess();
                            }
                        }
                    }
                }
            }
        }

        // 
        // Extract cells from 2D grid where possibly neighbor clusters could be found
        // 
        protected internal override List<Cluster> NeighborClusters(Element element)
        {
            // 
            // Cell indexes along dimensions (x and y)
            // 
            int cx = CellIndex(element.Data[0], 0); ;
            // Searching the 3x3 block around the element's cell is enough only if the proximity
            // thresholds do not exceed the cell size in each dimension.
            int cy = CellIndex(element.Data[1], 1);
            int x0 = cx - 1;
            // Clamping keeps the block inside the grid at the edges, so a corner cell searches
            // only 2x2 cells.
            if (x0 < 0) x0 = 0;
            int x1 = cx + 1;
            if (x1 > (_clusterGrid.GetLength(0) - 1)) x1 = _clusterGrid.GetLength(0) - 1;

            int y0 = cy - 1;
            if (y0 < 0) y0 = 0;
            int y1 = cy + 1;
            if (y1 > (_clusterGrid.GetLength(1) - 1)) y1 = _clusterGrid.GetLength(1) - 1;

            // 
            // Extract all neighbor clusters in nine grid cells where possibly neighbors can be
            // This will reduce the search time in existing clusters (we only have to search in these reduced number of clusters)
            // 
            List<Cluster> lstCluster = new List<Cluster>();
            for (int x = x0; x <= x1; x++)
            {
                for (int y = y0; y <= y1; y++)
                {
                    if (_clusterGrid[x, y] != null)
                    {
                        lstCluster.AddRange(_clusterGrid[x, y]);
                    }
                }
            }
            // This list is a fresh copy of the cell lists; adding to it or removing from it does
            // not change the grid.
            return lstCluster;
        }

        // 
        // (resolution) * (resolution)
        //  grid cells over features (mz and RT or mz and mobility)
        //  used to preselect clusters. Instead of going through all existing clusters,
        //  we only select clusters in 3*3 square of the whole grid which has the input element right in the middle
        //  Possible neighbors defined by thresholds are therefore just in these preselected clusters
        // 
        List<Cluster>[,] _clusterGrid;

        // 
        // Feature space ranges for x and y
        // 
        private readonly RangeDouble[] _featureSpaceRange;

        // 
        // Sizes of grid cells for x and y over 2D feature space
        // 
        private readonly float[] _gridSizes;
    }
}

/*
 * Reduces a polyline to fewer points with the Douglas-Peucker method. The public entry keeps both
 * ends, the private recursion adds the interior point farthest from each chord while that distance
 * exceeds the tolerance, and the kept indexes are then sorted back into order. Static fields
 * shared by every call record the previous recursion step.
 */
using System;
using System.Collections.Generic;

namespace SearchReview
{
    public class SimplifyLine
    {
        private static int _p1;
        private static int _pf;
        private static int _pts;
        private static int _kps;

        //Douglas-Peucker algorithm
        public static IList<DataPoint> DouglasPeuckerReduction(IList<DataPoint> points, double tolerance)
        {
            // Null, or a list of fewer than three points, is returned as the same instance.
            if (points == null || points.Count < 3)
                return points;

            int firstPoint = 0;
            int lastPoint = points.Count - 1;
            var pointIndexsToKeep = new List<int> {firstPoint, lastPoint};

            //The first and the last point cannot be the same
            while (lastPoint > firstPoint && points[firstPoint].Equals(points[lastPoint]))
            {
                // Moving the end inward gives the chord a nonzero length for PerpendicularDistance
                // to divide by, while the original last index stays in the kept list.
                lastPoint--;
            }

            _p1 = 0;
            _pf = 0;
            _pts = 0;
            _kps = 0;

            DouglasPeuckerReduction(points, firstPoint, lastPoint, tolerance, ref pointIndexsToKeep);

            var returnPoints = new List<DataPoint>();
            pointIndexsToKeep.Sort();
            foreach (int index in pointIndexsToKeep)
            {
                returnPoints.Add(points[index]);
            }

            return returnPoints;
        }

        /// <summary>
        /// Scans firstPoint up to lastPoint - 1 for the largest distance from the chord; the start
        /// point itself scores zero, so it is never chosen.
        /// </summary>
        private static void DouglasPeuckerReduction(IList<DataPoint> points, int firstPoint, int lastPoint,
            double tolerance, ref List<int> pointIndexsToKeep)
        {
            double maxDistance = 0;
            int indexFarthest = 0;

            for (int index = firstPoint; index < lastPoint; index++)
            {
                double distance = PerpendicularDistance(points[firstPoint], points[lastPoint], points[index]);
                if (distance > maxDistance)
                {
                    maxDistance = distance;
                    indexFarthest = index;
                }
            }

            if (maxDistance > tolerance && indexFarthest != 0)
            {
                //Add the largest point that exceeds the tolerance
                pointIndexsToKeep.Add(indexFarthest);

                // The recorded first index, farthest index, point count and kept count are
                // compared with this step's values; when all four match, the step returns without
                // recursing into either side.
                if (_p1 != firstPoint || _pf != indexFarthest || _pts != points.Count || _kps != pointIndexsToKeep.Count)
                {
                    _p1 = firstPoint;
                    _pf = indexFarthest;
                    _pts = points.Count;
                    _kps = pointIndexsToKeep.Count;
                    DouglasPeuckerReduction(points, firstPoint, indexFarthest, tolerance, ref pointIndexsToKeep);
                }
                else
                {
                    return;
                }

                // The left recursion overwrote the fields, so _pf, _pts and _kps are reset to this
                // step's values, while _p1 keeps the value the left recursion stored.
                _pf = indexFarthest;
                _pts = points.Count;
                _kps = pointIndexsToKeep.Count;
                DouglasPeuckerReduction(points, indexFarthest, lastPoint, tolerance, ref pointIndexsToKeep);
            }
        }

        /// <summary>
        /// Distance of point from the line through point1 and point2, computed as twice the
        /// triangle's shoelace area over the base length: (0,0), (4,0), (1,3) give area 6, base 4
        /// and distance 3.
        /// </summary>
        public static double PerpendicularDistance(DataPoint point1, DataPoint point2, DataPoint point)
        {
            double area = Math.Abs(.5 * (point1.X * point2.Y + point2.X * point.Y + point.X*point1.Y - point2.X*point1.Y-point.X*point2.Y-point1.X*point.Y));

            double bottom = Math.Sqrt(Math.Pow(point1.X - point2.X, 2) + Math.Pow(point1.Y - point2.Y, 2));
            
            return area / bottom * 2;
        }
    }
}

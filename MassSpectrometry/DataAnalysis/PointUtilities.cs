/*
 * Computes chromatographic system-suitability figures for one peak of an IFXData result. GetPeak
 * finds the peak by ID in the data's IPeakList. GetXYValuesForPeak reads the peak's span from the
 * XY store with the baseline subtracted, and the width helpers work on those arrays: derivatives
 * locate inflection points for sigma and tangent widths, and nearest-height searches give widths
 * at a percentage of peak height. Resolution, symmetry, tailing, plate count, plates per meter and
 * capacity factor combine these by Pharmacopoeia. CalculateSystemSuitability writes each result
 * onto the peak and skips any that throw ArgumentException.
 */
using System;
using System.Collections.Generic;

using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Mutable x/y pair that carries peak points from the store reader to the array helpers.
    /// </summary>
    public class XYPoint
    {
        private double m_XValue;
        private double m_YValue;

        public double XValue
        {
            get { return m_XValue; }
            set { m_XValue = value; }
        }
        public double YValue
        {
            get { return m_YValue; }
            set { m_YValue = value; }
        }
        public XYPoint(double xValue, double yValue)
        {
            this.m_XValue = xValue;
            this.m_YValue = yValue;
        }
    }

    public class PeakUtilities
    {
        /// <summary>
        /// Returns one point per store index from StartIndex through EndIndex inclusive, with the
        /// peak's baseline at that x subtracted from y; a span of 10 to 14 gives five points.
        /// </summary>
        static public XYPoint[] GetXYValuesForPeak(IFXData fxData, int peakID)
        {
            IChromPeak chrPeak = PeakUtilities.GetPeak(fxData, peakID);

            int peakSpanStart = chrPeak.StartIndex;
            int peakSpanEnd = chrPeak.EndIndex;

            List<XYPoint> peakList = new List<XYPoint>();

            for (int i = peakSpanStart; i <= peakSpanEnd; i++)
            {
                double xVal; double yVal;
                ((IXYStore)(fxData.XYStore)).GetPoint(i, out xVal, out yVal);
                // Baseline correction: a stored y of 120 over a baseline of 20 yields 100.
                yVal = yVal - chrPeak.BaselineYAtX(xVal);
                peakList.Add(new XYPoint(xVal, yVal));
            }
            return peakList.ToArray();
        }

        static private IChromPeak GetPeak(IFXData fxData, int peakID)
        {
            // The peak list is fetched from the data's result list, and the ID is mapped to a list
            // index before indexing.
            IPeakList peakList = fxData.ResultList.ResultOfType(typeof(IPeakList)) as IPeakList;
            IChromPeak chrPeak = peakList[peakList.IndexFromID(peakID)] as IChromPeak;

            return chrPeak;
        }

        /// <summary>
        /// Converts a list of XY (class XYPoint) coordinates into a tandom array 
        /// with each x and y value
        /// </summary>
        /// <param name="xyPoints"></param>
        /// <param name="xArray"></param>
        /// <param name="yArray"></param>
        static public void GetXYValueArrays(XYPoint[] xyPoints, out double[] xArray, out double[] yArray)
        {
            // Both output arrays have the same length and order as the input points.
            xArray = new double[xyPoints.Length];
            yArray = new double[xyPoints.Length];
            for (int i = 0; i < xyPoints.Length; i++)
            {
                xArray[i] = xyPoints[i].XValue;
                yArray[i] = xyPoints[i].YValue;
            }
        }

        /// <summary>
        /// Computes the peak width from the tangents at the inflection points
        /// </summary>
        /// <param name="fxData"></param>
        /// <param name="peakID"></param>
        /// <returns></returns>
        static public double GetTangentWidth(IFXData fxData, int peakID)
        {
            // Tangent width: tangent lines at the two inflection points are extended to y = 0, and
            // the gap between their crossings is returned. This is the USP width for resolution
            // and plate count.
            IPeak peak = PeakUtilities.GetPeak(fxData, peakID);
            double[] xArray, yArray;
            GetXYValueArrays(PeakUtilities.GetXYValuesForPeak(fxData, peakID), out xArray, out yArray);
            double[] dyArray = GetDerivative(xArray, yArray);
            double[] ddyArray = GetDerivative(xArray, dyArray);

            int xPeakCenter = GetIndexOfValue(xArray, peak.CenterX);

            int front, tail;
            GetInflectionPoints(ddyArray, xPeakCenter, out front, out tail);

            // Refines the front inflection x by extending the second derivative linearly to zero
            // from front and front+1. With x 4.0 and 4.1 and ddy 0.2 and -0.2, the slope is -4 and
            // xFront = 4.0 - 0.2/(-4) = 4.05.
            double y = GetSlope(xArray[front], ddyArray[front], xArray[front + 1], ddyArray[front + 1]);
            double xFront = xArray[front] - ddyArray[front] / y;

            // The same refinement for the tail, using tail and tail-1.
            y = GetSlope(xArray[tail], ddyArray[tail], xArray[tail - 1], ddyArray[tail - 1]);
            double xTail = xArray[tail] - ddyArray[tail] / y;

            // Each tangent takes y and dy at the inflection index and runs from the refined x down
            // to y = 0: with y 60 and dy 120 at the front, xBase = xFront - 0.5.
            double xBase = xFront - yArray[front] / dyArray[front];
            double xTo = xTail - yArray[tail] / dyArray[tail];
            return xTo - xBase;
        }

        /// <summary>
        /// Finds the points on the chromatogram where, on the two sides of the peak 
        /// center, the intensity equals the percentage height provided.  The x-value of 
        /// the leading and trailing points are subtracted to get
        /// the width at the percentage height of the peak
        /// </summary>
        /// <param name="fxData"></param>
        /// <param name="peakID"></param>
        /// <param name="heightPct"></param>
        /// <returns></returns>
        static public double GetPeakWidthsAtPctHeight(IFXData fxData, int peakID, int heightPct)
        {
            // Same as the overload below, with the side widths discarded.
            double d1, d2;
            return GetPeakWidthsAtPctHeight(fxData, peakID, heightPct, out d1, out d2);
        }

        /// <summary>
        /// Width at heightPct percent of peak height, plus how much of it lies before (frontWidth)
        /// and after (tailWidth) the point nearest the peak center.
        /// </summary>
        static public double GetPeakWidthsAtPctHeight(IFXData fxData, int peakID, int heightPct, out double frontWidth, out double tailWidth)
        {
            IPeak peak = PeakUtilities.GetPeak(fxData, peakID);
            double[] xArray, yArray;
            GetXYValueArrays(PeakUtilities.GetXYValuesForPeak(fxData, peakID), out xArray, out yArray);

            return GetPeakWidth(heightPct, peak, xArray, yArray, out frontWidth, out tailWidth);
        }

        /// <summary>
        /// x distance between the inflection points. A peak whose second derivative never rises
        /// above zero gives the full span, since the indices are clamped to the array ends.
        /// </summary>
        static public double GetWidthBetweenInflectionPoints(IFXData fxData, int peakID)
        {

            IPeak peak = PeakUtilities.GetPeak(fxData, peakID);
            double[] xArray, yArray;
            GetXYValueArrays(PeakUtilities.GetXYValuesForPeak(fxData, peakID), out xArray, out yArray);
            double[] dyArray = GetDerivative(xArray, yArray);
            double[] ddyArray = GetDerivative(xArray, dyArray);

            int xPeakCenter = GetIndexOfValue(xArray, peak.CenterX);

            int front, tail;
            GetInflectionPoints(ddyArray, xPeakCenter, out front, out tail);

            // Despite the names, dy is the x gap and dx the y gap. The result is the x (time)
            // distance between the two inflection points.
            double dy = Math.Abs(xArray[front] - xArray[tail]);
            double dx = Math.Abs(yArray[front] - yArray[tail]);

            double deltaS = dy;
            return deltaS;
        }

        /// <summary>
        /// Half the inflection-point width. Resolution uses it under Unspecified and None, and the
        /// plate count uses it under Unspecified.
        /// </summary>
        static public double GetSigma(IFXData fxData, int peakID)
        {
            double widthInfPnts = GetWidthBetweenInflectionPoints(fxData, peakID);
            return widthInfPnts / 2.0;
        }

        /// <summary>
        /// Returns an array the length of yArray: a forward difference at the first point, central
        /// differences (i-1 to i+1) inside, and a backward difference at the last. x [0,1,2] with y
        /// [0,2,6] gives [2,3,4]. With fewer than two points, yArray itself is returned.
        /// </summary>
        static public double[] GetDerivative(double[] xArray, double[] yArray)
        {
            if (yArray.Length < 2)
                return yArray;

            List<double> dyList = new List<double>();
            int i = 0;

            dyList.Add(GetSlope(xArray[i], yArray[i], xArray[i + 1], yArray[i + 1]));

            for (i = 1; i < yArray.Length - 1; i++)
                dyList.Add(GetSlope(xArray[i - 1], yArray[i - 1], xArray[i + 1], yArray[i + 1]));

            // After the loop i equals the last index, so this is the backward difference over the
            // last two points; with exactly two points it equals the first slope.
            dyList.Add(GetSlope(xArray[i - 1], yArray[i - 1], xArray[i], yArray[i]));
            return dyList.ToArray();
        }

        static public double GetSlope(double x1, double y1, double x2, double y2)
        {
            // Equal x values give an infinite or NaN slope, not an exception.
            return ((y2 - y1) / (x2 - x1));
        }

        /// <summary>
        /// Calculate the Resolution of the specified peakID compared 
        /// to the peak before it in the list
        /// </summary>
        /// <param name="fxData"></param>
        /// <param name="peakID"></param>
        /// <returns></returns>
        static public double CalculatePeakResolution(IFXData fxData, int peakID, Pharmacopoeia pharmacopoeia)
        {
            // first find this peak and the one before it
            IPeakList peakList = fxData.ResultList.ResultOfType(typeof(IPeakList)) as IPeakList;
            IPeak peak = peakList[peakList.IndexFromID(peakID)];

            double tr1, tr2, 
                width50_1, width50_2, 
                sigma1, sigma2;

            // Resolution is taken against the previous entry in list order. Index 0 has no
            // previous entry, so tr1 and the first peak's width and sigma stay zero and the result
            // is measured from time zero.
            int peakIndex = peakList.IndexFromID(peakID);
            tr2 = peak.CenterX;

            sigma2 = GetSigma(fxData, peakID);

            // For USP the width is the tangent width despite the width50 names; the other
            // pharmacopoeias use the full width at 50% height.
            if( pharmacopoeia == Pharmacopoeia.USP )
                width50_2 = GetTangentWidth(fxData, peakID);
            else
                width50_2 = GetPeakWidthsAtPctHeight(fxData, peakID, 50);

            if (peakIndex == 0)
            {
                //first peak cannot be resolved
                tr1 = 0;
                width50_1 = 0;
                sigma1 = 0;
            }
            else
            {
                IPeak peak1 = peakList[peakIndex - 1];
                int peakID1 = peakList.IDFromIndex(peakIndex - 1);

                tr1 = peak1.CenterX;
                sigma1 = GetSigma(fxData, peakID1);

                if( pharmacopoeia == Pharmacopoeia.USP )
                    width50_1 = GetTangentWidth(fxData, peakID1);
                else
                    width50_1 = GetPeakWidthsAtPctHeight(fxData, peakID1, 50);
            }
            // With tr1 4, tr2 6 and both widths 0.5, USP gives 2*2/1 = 4 and BP/DAB/EP/JP give
            // 1.18*2/1 = 2.36. With both sigmas 0.25, Unspecified/None gives 2/(2*0.5) = 2.
            switch (pharmacopoeia)
            {
                case Pharmacopoeia.Unspecified:
                case Pharmacopoeia.None:
                    return (tr2 - tr1) / (2 * (sigma1 + sigma2));
                case Pharmacopoeia.USP:
                    return 2*(tr2 - tr1) / (width50_1 + width50_2);
                case Pharmacopoeia.BP:
                case Pharmacopoeia.DAB:
                case Pharmacopoeia.EP:
                case Pharmacopoeia.JP:
                    return 1.18*(tr2 - tr1) / (width50_1 + width50_2);
                // Any other value throws ArgumentException, which CalculateSystemSuitability
                // ignores.
                default:
                    throw new System.ArgumentException(BaseUtilities.GetResourceString("PeakUtilities_PeakNotCompuForPharmacop", true) + pharmacopoeia.ToString());

            }
        }

        /// <summary>
        /// USP only: the width at 5% height divided by twice its front part, so w5 1.0 with front
        /// 0.4 gives 1.25. Any other pharmacopoeia throws ArgumentException.
        /// </summary>
        static public double CalculateTailingFactor(IFXData fxData, int peakID, Pharmacopoeia pharmacopoeia)
        {
            if (pharmacopoeia != Pharmacopoeia.USP)
                throw new System.ArgumentException(BaseUtilities.GetResourceString("PeakUtilities_AllowedUSP", true));

            double w5, front, tail;
            w5 = GetPeakWidthsAtPctHeight(fxData, peakID, 5, out front, out tail);
            return w5 / (2 * front);
        }
        /// <summary>
        /// Ratio of front to tail width at 10% height; front 0.3 and tail 0.5 give 0.6. BP, like
        /// any value not listed, throws ArgumentException.
        /// </summary>
        static public double CalculateSymmetry(IFXData fxData, int peakID, Pharmacopoeia pharmacopoeia)
        {
            double w10, front, tail;
            w10 = GetPeakWidthsAtPctHeight(fxData, peakID, 10, out front, out tail);

            switch (pharmacopoeia)
            {
                case Pharmacopoeia.USP:
                case Pharmacopoeia.DAB:
                case Pharmacopoeia.EP:
                case Pharmacopoeia.JP:
                    return front / tail;
                case Pharmacopoeia.BP:
                default:
                    throw new System.ArgumentException(BaseUtilities.GetResourceString("PeakUtilities_SymmetryNotCompuForPharmacop", true) + pharmacopoeia.ToString());
            }
        }

        /// <summary>
        /// Column Voidtime is the retention time for an unretained compound - do not confuse with column pore void volume
        /// </summary>
        /// <param name="fxData"></param>
        /// <param name="peakID"></param>
        /// <param name="T0"></param>
        /// <returns></returns>
        static public double CalculateCapacityfactor(IFXData fxData, int peakID, double T0)
        {
            // (tr - T0)/T0, e.g. tr 5 and T0 1 give 4. CalculateSystemSuitability calls this only
            // when the void time is above zero.
            double tr = PeakUtilities.GetPeak(fxData, peakID).CenterX;
            return (tr - T0) / T0;
        }

        static public int CalculatePlateNumber(IFXData fxData, int peakID, Pharmacopoeia pharmacopoeia)
        {
            // The width is computed before the switch, even for the cases that don't use it.
            double width_U;
            if (pharmacopoeia == Pharmacopoeia.USP)
            {
                width_U = GetTangentWidth(fxData, peakID);
            }
            else
            {
                width_U = GetPeakWidthsAtPctHeight(fxData, peakID, 50);
            }

            double tRet = PeakUtilities.GetPeak(fxData, peakID).CenterX;

            int nPlates;
            try
            {
                switch (pharmacopoeia)
                {
                    case Pharmacopoeia.Unspecified:
                        double sigma = GetSigma(fxData, peakID);
                        // Unspecified uses sigma: tRet 10 and sigma 0.5 give 20 squared = 400.
                        nPlates = System.Convert.ToInt32(Math.Pow(tRet / sigma, 2));
                        break;
                    case Pharmacopoeia.USP:
                        // USP: tRet 10 and tangent width 1 give 16*100 = 1600. Convert.ToInt32
                        // rounds to the nearest integer.
                        nPlates = System.Convert.ToInt32(16 * Math.Pow(tRet / width_U, 2));
                        break;
                    case Pharmacopoeia.DAB:
                    case Pharmacopoeia.EP:
                        nPlates = System.Convert.ToInt32(5.54 * Math.Pow(tRet / width_U, 2));
                        break;
                    case Pharmacopoeia.BP:
                        nPlates = System.Convert.ToInt32(5.545 * Math.Pow(tRet / width_U, 2));
                        break;
                    case Pharmacopoeia.JP:
                        nPlates = System.Convert.ToInt32(5.555 * Math.Pow(tRet / width_U, 2));
                        break;
                    // Pharmacopoeia.None and any value not listed reach here and throw.
                    default:
                        throw new System.ArgumentException(BaseUtilities.GetResourceString("PeakUtilities_PlateNotCompuForPharmacop", true) + pharmacopoeia.ToString());
                }
            }
            catch (OverflowException)
            {
                // Values outside the int range, including infinity or NaN from a zero width or
                // sigma, raise OverflowException. It is rethrown as the same ArgumentException, so
                // callers see one failure type.
                throw new System.ArgumentException(BaseUtilities.GetResourceString("PeakUtilities_PlateNotCompuForPharmacop", true) + pharmacopoeia.ToString());
            }
            return nPlates;
        }

        static public double CalculatePlatesPerMeter(IFXData fxData, int peakID, Pharmacopoeia pharmacopoeia, double columnLengthInCentimeters)
        {
            double dPlates = CalculatePlateNumber(fxData, peakID, pharmacopoeia);

            // Column length is in centimeters and divided by 100 to get meters: 1600 plates on a
            // 25 cm column give 6400 per meter.
            return dPlates / (columnLengthInCentimeters / 100);
        }


        /// <summary>
        /// Iterate through the peaks and fill in the system suitability values of each peak.
        /// </summary>
        /// <param name="fxData"></param>
        /// <param name="peakList"></param>
        /// <param name="psetSystemSuitability"></param>
        static public void CalculateSystemSuitability(IFXData fxData, IPeakList peakList, IPSetSystemSuitability psetSystemSuitability)
        {
            // Each figure has its own try, so an ArgumentException from one, such as symmetry
            // under BP, still lets the others be computed. Other exception types are not caught.
            for (int i = 0; i < peakList.Count; i++)
            {
                int peakID = peakList.IDFromIndex(i);
                IChromPeak chrPeak = peakList[i] as IChromPeak;

                try
                {
                    // Capacity factor is set only for a positive void time, which keeps its
                    // division away from zero.
                    if (psetSystemSuitability.ColumnVoidTime > 0d)
                    {
                        chrPeak.CapacityFactor = CalculateCapacityfactor(fxData, peakID, psetSystemSuitability.ColumnVoidTime);
                    }
                }
                catch (System.ArgumentException) { }

                try
                {
                    chrPeak.Resolution = CalculatePeakResolution(fxData, peakID, psetSystemSuitability.PharmacopoeiaType);
                }
                catch (System.ArgumentException) { }

                try
                {
                    chrPeak.Symmetry = CalculateSymmetry(fxData, peakID, psetSystemSuitability.PharmacopoeiaType);
                }
                catch (System.ArgumentException) { }

                try
                {
                    chrPeak.Plates = CalculatePlateNumber(fxData, peakID, psetSystemSuitability.PharmacopoeiaType);
                }
                catch (System.ArgumentException) { }

                try
                {
                    chrPeak.TailingFactor = CalculateTailingFactor(fxData, peakID, psetSystemSuitability.PharmacopoeiaType);
                }
                catch (System.ArgumentException) { }

                try
                {
                    // Plates per meter likewise is set only for a positive column length.
                    if (psetSystemSuitability.ColumnLength > 0)
                    {
                        chrPeak.PlatesPerMeter = CalculatePlatesPerMeter(fxData, peakID, psetSystemSuitability.PharmacopoeiaType, psetSystemSuitability.ColumnLength);
                    }
                }
                catch (System.ArgumentException) { }
            }
        }

        // Gets the inflection points on the peak from the second derivative
        // of the peak data.
        //
        // front  - the x value and second derivative at the front (lower x value) inflection
        // tail   - the x value and second derivative at the tail (higher x value) inflection
        private static void GetInflectionPoints
            (IFXData fxData, int peakID, out XYPoint front, out XYPoint tail)
        {
            IPeak peak = PeakUtilities.GetPeak(fxData, peakID);
            double[] xArray, yArray;
            GetXYValueArrays(PeakUtilities.GetXYValuesForPeak(fxData, peakID), out xArray, out yArray);
            double[] dyArray = GetDerivative(xArray, yArray);
            double[] ddyArray = GetDerivative(xArray, dyArray);

            int xPeakCenter = GetIndexOfValue(xArray, peak.CenterX);

            int frontIndex, tailIndex;
            GetInflectionPoints(ddyArray, xPeakCenter, out frontIndex, out tailIndex);
            front = new XYPoint(xArray[frontIndex], ddyArray[frontIndex]);
            tail = new XYPoint(xArray[tailIndex], ddyArray[tailIndex]);
        }

        /// <summary>
        /// Looks for an exact match within startIdx..stopIdx first. Failing that, it scans every
        /// index for the nearest value, and ties keep the earlier index: for [1, 2, 3] and 2.4 the
        /// result is 1.
        /// </summary>
        private static int GetIndexOfValue(double[] valueArray, int startIdx, int stopIdx, double valueAtIndex)
        {
            // An inverted or out-of-range span throws ArgumentException; an empty array fails here
            // because stopIdx is -1.
            if ((startIdx > stopIdx) || (startIdx >= valueArray.Length) || (stopIdx >= valueArray.Length))
                throw new ArgumentException(BaseUtilities.GetResourceString("PeakUtilities_ArgumentValid", true));

            int idx;
            //first do a straight search to see if the value is in the array
            for (idx = startIdx; idx <= stopIdx; idx++)
            {
                if (valueArray[idx] == valueAtIndex)
                    return idx;
            }

            //value was not in the valueArray, so look at each index
            //and figure which is the closest one and return it
            int closestIdx = 0;
            for (int i = 0; i < valueArray.Length; i++)
            {
                double valueFromInput = Math.Abs(valueArray[i] - valueAtIndex);
                double valueFromClosest = Math.Abs(valueArray[closestIdx] - valueAtIndex);
                if (valueFromClosest > valueFromInput)
                    closestIdx = i;
            }
            return closestIdx;
        }

        private static int GetIndexOfValue(double[] valueArray, double valueAtIndex)
        {
            return GetIndexOfValue(valueArray, 0, valueArray.Length - 1, valueAtIndex);
        }

        private static double GetPeakWidth(int heightPct, IPeak peak, 
                                           double[] xArray, double[] yArray,
                                           out double frontWidth, out double tailWidth)
        {
            // Index of the point nearest the peak center. heightPct 0 means the whole span: front
            // is center minus the first x, and tail is the last x minus center.
            int xPeakCenter = GetIndexOfValue(xArray, peak.CenterX);

            if (heightPct == 0)
            {
                frontWidth = xArray[xPeakCenter] - xArray[0];
                tailWidth = xArray[xArray.Length - 1] - xArray[xPeakCenter];
            }
            else
            {
                // Height 200 at 50% gives a target of 100, compared against the baseline-corrected
                // y values.
                double targetHeight = (peak.Height * heightPct) / 100d;
                GetPeakWidthAtTargetHeight(xArray, yArray, xPeakCenter, targetHeight, out frontWidth, out tailWidth);
            }
            return frontWidth + tailWidth;
        }

        private static double GetPeakWidthAtTargetHeight(double[] xArray, double[] yArray,
                                               int peakCenterX, double targetHeight,
                                               out double frontWidth, out double tailWidth)
        {
            // The front search covers index 0 up to the center and the tail search the center up
            // to the end; both include the center.
            int frontInd = GetIdxAtTargetHeight(xArray, yArray, 0, peakCenterX, targetHeight);
            int tailInd = GetIdxAtTargetHeight(xArray, yArray, peakCenterX, xArray.Length - 1, targetHeight);

            frontWidth = Math.Abs(xArray[frontInd] - xArray[peakCenterX]);
            tailWidth = Math.Abs(xArray[tailInd] - xArray[peakCenterX]);

            return frontWidth + tailWidth;
        }

        /// <summary>
        /// Returns the index in the range whose y is closest to targetHeight. For y [10, 50, 90]
        /// and target 50 it returns 1; for y [40, 60] and target 50 the tie goes to the later
        /// index, 1.
        /// </summary>
        private static int GetIdxAtTargetHeight(double[] xArray, double[] yArray,
                                                int startXInd, int stopXInd,
                                                double targetHeight)
        {
            if ((startXInd > stopXInd) || 
                 (startXInd >= xArray.Length) || 
                 (stopXInd >= xArray.Length))
            {
                throw new ArgumentException(BaseUtilities.GetResourceString("PeakUtilities_ArgumentValid", true));
            }

            int indOfClosest = startXInd;
            for (int indOfValToTest = startXInd; indOfValToTest <= stopXInd; indOfValToTest++)
            {
                double testHeightDelta = Math.Abs(targetHeight - yArray[indOfValToTest]);
                double closestHeightDelta = Math.Abs(targetHeight - yArray[indOfClosest]);

                // On the front range a tie therefore moves toward the center, and on the tail
                // range away from it.
                if (testHeightDelta <= closestHeightDelta)
                    indOfClosest = indOfValToTest;
            }
            return indOfClosest;
        }

        // Walks outward from the peak center to the nearest index on each side
        // where the second derivative is positive.
        //
        // ddyArray  - the second derivative values for the peak
        // center    - the index of the point in the array that contains
        //             the peak center
        // front     - the index at which the front (lower x value)
        //             inflection occurs
        // tail      - the index at which the tail (higher x value)
        //             inflection occurs
        private static void GetInflectionPoints
            (double[] ddyArray, int center, out int front, out int tail)
        {
            // The center itself is tested first, so a positive second derivative there makes front
            // and tail both equal center and gives a zero width. With ddy [0.3, -0.1, -0.4, -0.2,
            // 0.1] and center 2, front is 0 and tail is 4.
            front = center;
            while (front >= 0)
            {
                if (ddyArray[front] > 0)
                    break;
                --front;
            }


            tail = center;
            while (tail < ddyArray.Length)
            {
                if (ddyArray[tail] > 0)
                    break;
                ++tail;
            }

            //make sure the indices are within range, in case the whole peak
            // is concave down
            if (front < 0)
                front = 0;
            // Running off either end clamps to that end, so the indices are always valid for
            // ddyArray.
            if (tail >= ddyArray.Length)
                tail = ddyArray.Length - 1;
        }
    }
}

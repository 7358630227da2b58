/*
 * Computes chromatographic system-suitability figures (resolution, plate count, tailing, symmetry,
 * capacity factor) for a peak in a peak list, using the sampled trace in an IFXData store. Each
 * trace-based calculation first takes the samples spanning the peak's start and end x, subtracts
 * the peak baseline, and splits them into parallel x and y arrays. Widths come either from the
 * samples nearest a percentage of peak height or from inflection points, where a
 * central-difference second derivative turns positive on each side of the sample nearest the peak
 * center. Most public Calculate methods catch exceptions and return MinValue sentinels, and
 * CalculateSystemSuitability writes the results onto every peak in the list.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	public static class SystemSuitability
	{
		/// <summary>
		/// Both end indices are included in the loop, and the peak baseline is subtracted at each x
		/// so that heights and tangent crossings are measured above the baseline rather than above
		/// zero signal.
		/// </summary>
		private static XYPoint[] GetXYValuesForPeak(IFXData fxData, IPeakList peakList, int peakIndex)
		{
			IChromPeak peak = SystemSuitability.GetPeak(peakList, peakIndex);
			int startIndex = fxData.XYStore.IndexAtX(peak.StartX, ClosestType.ClosestNotGreater);
			int endIndex = fxData.XYStore.IndexAtX(peak.EndX, ClosestType.ClosestNotLess);
			List<XYPoint> list = new List<XYPoint>();
			for (int i = startIndex; i <= endIndex; i++)
			{
				double xvalue;
				double yvalue;
				fxData.XYStore.GetPoint(i, out xvalue, out yvalue);
				yvalue -= peak.BaselineYAtX(xvalue);
				list.Add(new XYPoint(xvalue, yvalue));
			}
			return list.ToArray();
		}
		/// <summary>
		/// Returns null when the entry is not an IChromPeak, so the caller fails on its first
		/// property access; the catching Calculate methods turn that into their sentinel.
		/// </summary>
		private static IChromPeak GetPeak(IPeakList peakList, int peakIndex)
		{
			return peakList[peakIndex] as IChromPeak;
		}
		/// <summary>
		/// Produces two arrays of equal length, so an index into one always matches the same sample
		/// in the other.
		/// </summary>
		private static void GetXYValueArrays(XYPoint[] xyPoints, out double[] xArray, out double[] yArray)
		{
			xArray = new double[xyPoints.Length];
			yArray = new double[xyPoints.Length];
			for (int i = 0; i < xyPoints.Length; i++)
			{
				xArray[i] = xyPoints[i].XValue;
				yArray[i] = xyPoints[i].YValue;
			}
		}
		/// <summary>
		/// The inflection x on each side is refined by linearly interpolating the second derivative
		/// to its zero between neighbouring samples. That point is then followed down the
		/// first-derivative tangent to height zero, and the width is the distance between the two
		/// baseline crossings.
		/// </summary>
		public static double GetTangentWidth(IFXData fxData, IPeakList peakList, int peakIndex)
		{
			double result;
			try
			{
				IPeak peak = SystemSuitability.GetPeak(peakList, peakIndex);
				double[] xArray;
				double[] yArray;
				SystemSuitability.GetXYValueArrays(SystemSuitability.GetXYValuesForPeak(fxData, peakList, peakIndex), out xArray, out yArray);
				double[] derivative = SystemSuitability.GetDerivative(xArray, yArray);
				double[] secondDerivative = SystemSuitability.GetDerivative(xArray, derivative);
				int centerIndex = SystemSuitability.GetIndexOfValue(xArray, peak.CenterX);
				int frontIndex;
				int tailIndex;
				SystemSuitability.GetInflectionPoints(secondDerivative, centerIndex, out frontIndex, out tailIndex);
				// Guards every index used below, including frontIndex + 1 and tailIndex - 1, because the
				// inflection search can clamp to either end of the arrays.
				if (frontIndex < 0 || frontIndex > xArray.Length - 1 || frontIndex > secondDerivative.Length - 1 || frontIndex + 1 > xArray.Length - 1 || frontIndex + 1 > secondDerivative.Length - 1 || tailIndex < 0 || tailIndex - 1 < 0 || tailIndex > secondDerivative.Length - 1 || frontIndex > yArray.Length - 1 || frontIndex > derivative.Length - 1 || tailIndex > yArray.Length - 1 || tailIndex > derivative.Length - 1)
				{
					result = 0.0;
				}
				else
				{
					// Zero of the line through two second-derivative samples, x - f(x)/slope.
					// Example: 0.2 at x=1.0 and -0.2 at x=1.2 give slope -2, so frontX = 1.0 + 0.1
					// = 1.1.
					double slope = SystemSuitability.GetSlope(xArray[frontIndex], secondDerivative[frontIndex], xArray[frontIndex + 1], secondDerivative[frontIndex + 1]);
					double frontX = xArray[frontIndex] - secondDerivative[frontIndex] / slope;
					// The tail search stops on the first positive sample past the center, so the
					// zero crossing lies between tailIndex - 1 and tailIndex.
					slope = SystemSuitability.GetSlope(xArray[tailIndex], secondDerivative[tailIndex], xArray[tailIndex - 1], secondDerivative[tailIndex - 1]);
					double tailX = xArray[tailIndex] - secondDerivative[tailIndex] / slope;
					// The height is taken from the sample while x is the interpolated crossing.
					// Example: y=5 and slope 10 at frontX=1.1 give a baseline crossing at 0.6.
					double frontBaselineX = frontX - yArray[frontIndex] / derivative[frontIndex];
					double tailBaselineX = tailX - yArray[tailIndex] / derivative[tailIndex];
					result = tailBaselineX - frontBaselineX;
				}
			}
			catch (Exception)
			{
				// A division or index failure gives 0.0, which CalculatePlateNumber's width > 0
				// checks treat as no result.
				result = 0.0;
			}
			return result;
		}
		public static double GetPeakWidthsAtPctHeight(IFXData fxData, IPeakList peakList, int peakIndex, int heightPct)
		{
			double frontWidth;
			double tailWidth;
			return SystemSuitability.GetPeakWidthsAtPctHeight(fxData, peakList, peakIndex, heightPct, out frontWidth, out tailWidth);
		}
		/// <summary>
		/// heightPct is a percentage of peak.Height, not of the baseline-subtracted maximum, and 0
		/// means the full extracted span. Front and tail widths are both measured from the sample
		/// nearest CenterX.
		/// </summary>
		public static double GetPeakWidthsAtPctHeight(IFXData fxData, IPeakList peakList, int peakIndex, int heightPct, out double frontWidth, out double tailWidth)
		{
			IPeak peak = SystemSuitability.GetPeak(peakList, peakIndex);
			double[] xArray;
			double[] yArray;
			SystemSuitability.GetXYValueArrays(SystemSuitability.GetXYValuesForPeak(fxData, peakList, peakIndex), out xArray, out yArray);
			return SystemSuitability.GetPeakWidth(heightPct, peak, xArray, yArray, out frontWidth, out tailWidth);
		}
		/// <summary>
		/// Uses the raw inflection samples without interpolation, so the result is limited to the
		/// sample spacing, and exceptions reach the caller.
		/// </summary>
		public static double GetWidthBetweenInflectionPoints(IFXData fxData, IPeakList peakList, int peakIndex)
		{
			IPeak peak = SystemSuitability.GetPeak(peakList, peakIndex);
			double[] xArray;
			double[] yArray;
			SystemSuitability.GetXYValueArrays(SystemSuitability.GetXYValuesForPeak(fxData, peakList, peakIndex), out xArray, out yArray);
			double[] derivative = SystemSuitability.GetDerivative(xArray, yArray);
			double[] secondDerivative = SystemSuitability.GetDerivative(xArray, derivative);
			int centerIndex = SystemSuitability.GetIndexOfValue(xArray, peak.CenterX);
			int frontIndex;
			int tailIndex;
			SystemSuitability.GetInflectionPoints(secondDerivative, centerIndex, out frontIndex, out tailIndex);
			// The x (time) distance between the two inflection samples.
			return Math.Abs(xArray[frontIndex] - xArray[tailIndex]);
		}
		/// <summary>
		/// For a Gaussian peak the inflection points lie one standard deviation either side of the
		/// apex, so half their distance estimates sigma.
		/// </summary>
		public static double GetSigma(IFXData fxData, IPeakList peakList, int peakIndex)
		{
			double widthBetweenInflectionPoints = SystemSuitability.GetWidthBetweenInflectionPoints(fxData, peakList, peakIndex);
			return widthBetweenInflectionPoints / 2.0;
		}
		/// <summary>
		/// Uses one-sided differences at the two ends and central differences inside, so the output
		/// has the input's length and index i still matches xArray[i]. Example: x=0,1,2 and y=0,1,4
		/// give 1, 2, 3. Inputs shorter than two are returned as the same array.
		/// </summary>
		public static double[] GetDerivative(double[] xArray, double[] yArray)
		{
			double[] result;
			if (yArray.Length < 2)
			{
				result = yArray;
			}
			else
			{
				List<double> slopes = new List<double>();
				int index = 0;
				slopes.Add(SystemSuitability.GetSlope(xArray[index], yArray[index], xArray[index + 1], yArray[index + 1]));
				for (index = 1; index < yArray.Length - 1; index++)
				{
					slopes.Add(SystemSuitability.GetSlope(xArray[index - 1], yArray[index - 1], xArray[index + 1], yArray[index + 1]));
				}
				// After the loop, index equals Length - 1, so this is the backward difference at
				// the last sample.
				slopes.Add(SystemSuitability.GetSlope(xArray[index - 1], yArray[index - 1], xArray[index], yArray[index]));
				result = slopes.ToArray();
			}
			return result;
		}
		/// <summary>
		/// This is double division, so equal x values give infinity or NaN instead of throwing.
		/// </summary>
		public static double GetSlope(double x1, double y1, double x2, double y2)
		{
			return (y2 - y1) / (x2 - x1);
		}
		/// <summary>
		/// Compares the peak with the one before it in the list. For the first peak, the previous
		/// center, width and sigma are all 0. The result stays double.MinValue for a null list or
		/// entry, on any exception, or for a value matched by no case.
		/// </summary>
		public static double CalculatePeakResolution(IFXData fxData, IPeakList peakList, int peakIndex, Pharmacopoeia pharmacopoeia)
		{
			double result = double.MinValue;
			try
			{
				if (peakList != null && peakList[peakIndex] != null)
				{
					IPeak peak = peakList[peakIndex];
					double centerX = peak.CenterX;
					double sigma = SystemSuitability.GetSigma(fxData, peakList, peakIndex);
					double width;
					if (pharmacopoeia == Pharmacopoeia.USP)
					{
						width = SystemSuitability.GetTangentWidth(fxData, peakList, peakIndex);
					}
					else
					{
						width = SystemSuitability.GetPeakWidthsAtPctHeight(fxData, peakList, peakIndex, 50);
					}
					double previousWidth;
					double previousSigma;
					double previousCenterX;
					if (peakIndex == 0)
					{
						previousCenterX = 0.0;
						previousWidth = 0.0;
						previousSigma = 0.0;
					}
					else
					{
						IPeak previousPeak = peakList[peakIndex - 1];
						int previousPeakIndex = peakIndex - 1;
						previousCenterX = previousPeak.CenterX;
						previousSigma = SystemSuitability.GetSigma(fxData, peakList, previousPeakIndex);
						if (pharmacopoeia == Pharmacopoeia.USP)
						{
							previousWidth = SystemSuitability.GetTangentWidth(fxData, peakList, previousPeakIndex);
						}
						else
						{
							previousWidth = SystemSuitability.GetPeakWidthsAtPctHeight(fxData, peakList, previousPeakIndex, 50);
						}
					}
					switch (pharmacopoeia)
					{
					case Pharmacopoeia.EuropeanPharmacopoeiaHalfHeightCalc:
					case Pharmacopoeia.EuropeanPharmacopoeiaTangentCalc:
						// Example: centers 5.0 and 6.0 with sigma 0.1 each give 1.0 / 0.4 = 2.5.
						result = (centerX - previousCenterX) / (2.0 * (previousSigma + sigma));
						break;
					case Pharmacopoeia.USP:
						// Example: centers 5.0 and 6.0 with tangent widths 0.4 each give 2.0 / 0.8
						// = 2.5.
						result = 2.0 * (centerX - previousCenterX) / (previousWidth + width);
						break;
					case Pharmacopoeia.JapanesePharmacopoeiaTangentCalc:
					case Pharmacopoeia.JapanesePharmacopoeiaHalfHeightCalc:
					case Pharmacopoeia.ChinesePharmacopoeiaHalfHeightCalc:
					case Pharmacopoeia.ChinesePharmacopoeiaTangentCalc:
						// Only USP picks the tangent width above, so the tangent-named cases here
						// also divide by the sum of half-height widths.
						result = 1.18 * (centerX - previousCenterX) / (previousWidth + width);
						break;
					}
				}
			}
			catch
			{
			}
			return result;
		}
		/// <summary>
		/// Uses widths at 5% of peak height and returns total / (2 × front). Example: front 0.1 and
		/// tail 0.2 give 0.3 / 0.2 = 1.5. A zero front width leaves double.MinValue.
		/// </summary>
		public static double CalculateTailingFactor(IFXData fxData, IPeakList peakList, int peakIndex, Pharmacopoeia pharmacopoeia)
		{
			double result = double.MinValue;
			try
			{
				double tailWidth;
				double frontWidth;
				double totalWidth = SystemSuitability.GetPeakWidthsAtPctHeight(fxData, peakList, peakIndex, 5, out frontWidth, out tailWidth);
				if (frontWidth != 0.0)
				{
					result = totalWidth / (2.0 * frontWidth);
				}
			}
			catch
			{
			}
			return result;
		}
		/// <summary>
		/// Returns front / tail at 10% height for the four listed values only; any other value
		/// throws ArgumentException with its name appended. Nothing is caught here, so extraction
		/// failures also propagate.
		/// </summary>
		public static double CalculateSymmetry(IFXData fxData, IPeakList peakList, int peakIndex, Pharmacopoeia pharmacopoeia)
		{
			double frontWidth;
			double tailWidth;
			double totalWidth = SystemSuitability.GetPeakWidthsAtPctHeight(fxData, peakList, peakIndex, 10, out frontWidth, out tailWidth);
			if (pharmacopoeia == Pharmacopoeia.USP || pharmacopoeia == Pharmacopoeia.JapanesePharmacopoeiaHalfHeightCalc || pharmacopoeia == Pharmacopoeia.ChinesePharmacopoeiaHalfHeightCalc || pharmacopoeia == Pharmacopoeia.ChinesePharmacopoeiaTangentCalc)
			{
				return frontWidth / tailWidth;
			}
			throw new ArgumentException(BaseUtilities.GetResourceString("PeakUtilities_SymmetryNotCompuForPharmacop", true) + pharmacopoeia.ToString());
		}
		/// <summary>
		/// Example: a center of 6.0 with a void time of 2.0 gives (6 - 2) / 2 = 2. A void time of
		/// zero or less, or a failed peak lookup, leaves double.MinValue.
		/// </summary>
		public static double CalculateCapacityFactor(IPeakList peakList, int peakIndex, double columnVoidTime)
		{
			double result = double.MinValue;
			try
			{
				if (columnVoidTime > 0.0)
				{
					double centerX = SystemSuitability.GetPeak(peakList, peakIndex).CenterX;
					result = (centerX - columnVoidTime) / columnVoidTime;
				}
			}
			catch
			{
			}
			return result;
		}
		public static int CalculatePlateNumber(IFXData fxData, IPeakList peakList, int peakIndex, Pharmacopoeia pharmacopoeia)
		{
			double width;
			return SystemSuitability.CalculatePlateNumber(fxData, peakList, peakIndex, pharmacopoeia, out width);
		}
		/// <summary>
		/// The out width is the tangent width for USP and the half-height width otherwise, and it
		/// is set before the switch. Results are truncated to int. int.MinValue is returned on
		/// exceptions, for a width that is not positive, or for a value matched by no case, such as
		/// EuropeanPharmacopoeiaTangentCalc.
		/// </summary>
		public static int CalculatePlateNumber(IFXData fxData, IPeakList peakList, int peakIndex, Pharmacopoeia pharmacopoeia, out double width)
		{
			int result = int.MinValue;
			width = double.MinValue;
			try
			{
				if (pharmacopoeia == Pharmacopoeia.USP)
				{
					width = SystemSuitability.GetTangentWidth(fxData, peakList, peakIndex);
				}
				else
				{
					width = SystemSuitability.GetPeakWidthsAtPctHeight(fxData, peakList, peakIndex, 50);
				}
				double centerX = SystemSuitability.GetPeak(peakList, peakIndex).CenterX;
				switch (pharmacopoeia)
				{
				case Pharmacopoeia.EuropeanPharmacopoeiaHalfHeightCalc:
				{
					double sigma = SystemSuitability.GetSigma(fxData, peakList, peakIndex);
					// Uses sigma instead of the width computed above, and no positivity check
					// applies here. Example: center 5 and sigma 0.05 give 100² = 10000.
					result = (int)Math.Pow(centerX / sigma, 2.0);
					break;
				}
				case Pharmacopoeia.USP:
					if (width > 0.0)
					{
						// Example: center 5 and tangent width 0.2 give 16 × 25² = 10000.
						result = (int)(16.0 * Math.Pow(centerX / width, 2.0));
					}
					break;
				case Pharmacopoeia.JapanesePharmacopoeiaHalfHeightCalc:
				case Pharmacopoeia.ChinesePharmacopoeiaHalfHeightCalc:
				case Pharmacopoeia.ChinesePharmacopoeiaTangentCalc:
					if (width > 0.0)
					{
						// Example: center 5 and half-height width 0.1 give 5.54 × 2500 = 13850.
						result = (int)(5.54 * Math.Pow(centerX / width, 2.0));
					}
					break;
				case Pharmacopoeia.JapanesePharmacopoeiaTangentCalc:
					if (width > 0.0)
					{
						result = (int)(5.545 * Math.Pow(centerX / width, 2.0));
					}
					break;
				}
			}
			catch (Exception)
			{
			}
			return result;
		}
		public static double CalculatePlatesPerMeter(IFXData fxData, IPeakList peakList, int peakIndex, Pharmacopoeia pharmacopoeia, double columnLengthInCentimeters)
		{
			// Converts centimetres to metres. Example: 10000 plates on a 25 cm column give 10000 /
			// 0.25 = 40000.
			return (double)SystemSuitability.CalculatePlateNumber(fxData, peakList, peakIndex, pharmacopoeia) / (columnLengthInCentimeters / 100.0);
		}
		/// <summary>
		/// Writes the capacity factor, resolution, plates, plates per metre and tailing factor onto
		/// each peak in list order. Resolution reads peak i - 1, so list order decides neighbours.
		/// An entry that is not an IChromPeak makes peak null, and the first assignment throws.
		/// </summary>
		public static void CalculateSystemSuitability(IFXData fxData, IPeakList peakList, IPSetSystemSuitability psetSystemSuitability)
		{
			for (int i = 0; i < peakList.Count; i++)
			{
				IChromPeak peak = peakList[i] as IChromPeak;
				peak.CapacityFactor = SystemSuitability.CalculateCapacityFactor(peakList, i, psetSystemSuitability.ColumnVoidTime);
				peak.Resolution = SystemSuitability.CalculatePeakResolution(fxData, peakList, i, psetSystemSuitability.PharmacopoeiaType);
				peak.Plates = (double)SystemSuitability.CalculatePlateNumber(fxData, peakList, i, psetSystemSuitability.PharmacopoeiaType);
				double columnLength = psetSystemSuitability.ColumnLength;
				// Skips PlatesPerMeter when the column length is not positive or the plate count
				// is the int.MinValue sentinel, leaving the property's earlier value.
				if (columnLength > 0.0 && peak.Plates != (double)int.MinValue)
				{
					peak.PlatesPerMeter = peak.Plates / (columnLength / 100.0);
				}
				peak.TailingFactor = SystemSuitability.CalculateTailingFactor(fxData, peakList, i, psetSystemSuitability.PharmacopoeiaType);
			}
		}
		/// <summary>
		/// Stores CalculateTailingFactor's 5%-height value in Symmetry for each IChromPeak and
		/// skips entries of other types.
		/// </summary>
		public static void CalculateSymetryFactor(IFXData fxData, IPeakList peakList, Pharmacopoeia pharmacopoeiaType)
		{
			for (int i = 0; i < peakList.Count; i++)
			{
				IChromPeak chromPeak = peakList[i] as IChromPeak;
				if (chromPeak != null)
				{
					chromPeak.Symmetry = SystemSuitability.CalculateTailingFactor(fxData, peakList, i, pharmacopoeiaType);
				}
			}
		}
		/// <summary>
		/// Returns the front and tail inflection samples as (x, second derivative) points, built
		/// with the same steps as GetWidthBetweenInflectionPoints.
		/// </summary>
		private static void GetInflectionPoints(IFXData fxData, IPeakList peakList, int peakIndex, out XYPoint front, out XYPoint tail)
		{
			IPeak peak = SystemSuitability.GetPeak(peakList, peakIndex);
			double[] xArray;
			double[] yArray;
			SystemSuitability.GetXYValueArrays(SystemSuitability.GetXYValuesForPeak(fxData, peakList, peakIndex), out xArray, out yArray);
			double[] derivative = SystemSuitability.GetDerivative(xArray, yArray);
			double[] secondDerivative = SystemSuitability.GetDerivative(xArray, derivative);
			int centerIndex = SystemSuitability.GetIndexOfValue(xArray, peak.CenterX);
			int frontIndex;
			int tailIndex;
			SystemSuitability.GetInflectionPoints(secondDerivative, centerIndex, out frontIndex, out tailIndex);
			front = new XYPoint(xArray[frontIndex], secondDerivative[frontIndex]);
			tail = new XYPoint(xArray[tailIndex], secondDerivative[tailIndex]);
		}
		/// <summary>
		/// Looks for an exact match within startIdx..stopIdx, then falls back to the nearest value
		/// across the whole array, keeping the earlier index on ties. An empty array throws,
		/// because stopIdx is then -1.
		/// </summary>
		private static int GetIndexOfValue(double[] valueArray, int startIdx, int stopIdx, double valueAtIndex)
		{
			if (startIdx > stopIdx || startIdx >= valueArray.Length || stopIdx >= valueArray.Length)
			{
				throw new ArgumentException(BaseUtilities.GetResourceString("PeakUtilities_ArgumentValid", true));
			}
			for (int i = startIdx; i <= stopIdx; i++)
			{
				if (valueArray[i] == valueAtIndex)
				{
					return i;
				}
			}
			int nearestIndex = 0;
			for (int i = 0; i < valueArray.Length; i++)
			{
				double distance = Math.Abs(valueArray[i] - valueAtIndex);
				double nearestDistance = Math.Abs(valueArray[nearestIndex] - valueAtIndex);
				if (nearestDistance > distance)
				{
					nearestIndex = i;
				}
			}
			return nearestIndex;
		}
		private static int GetIndexOfValue(double[] valueArray, double valueAtIndex)
		{
			return SystemSuitability.GetIndexOfValue(valueArray, 0, valueArray.Length - 1, valueAtIndex);
		}
		private static double GetPeakWidth(int heightPct, IPeak peak, double[] xArray, double[] yArray, out double frontWidth, out double tailWidth)
		{
			int indexOfValue = SystemSuitability.GetIndexOfValue(xArray, peak.CenterX);
			if (heightPct == 0)
			{
				frontWidth = xArray[indexOfValue] - xArray[0];
				tailWidth = xArray[xArray.Length - 1] - xArray[indexOfValue];
			}
			else
			{
				// Example: Height 200 and heightPct 5 give a target of 10.
				double targetHeight = peak.Height * (double)heightPct / 100.0;
				SystemSuitability.GetPeakWidthAtTargetHeight(xArray, yArray, indexOfValue, targetHeight, out frontWidth, out tailWidth);
			}
			return frontWidth + tailWidth;
		}
		/// <summary>
		/// peakCenterX is used as a sample index. Both searches include the center sample itself.
		/// </summary>
		private static double GetPeakWidthAtTargetHeight(double[] xArray, double[] yArray, int peakCenterX, double targetHeight, out double frontWidth, out double tailWidth)
		{
			int frontIndex = SystemSuitability.GetIdxAtTargetHeight(xArray, yArray, 0, peakCenterX, targetHeight);
			int tailIndex = SystemSuitability.GetIdxAtTargetHeight(xArray, yArray, peakCenterX, xArray.Length - 1, targetHeight);
			frontWidth = Math.Abs(xArray[frontIndex] - xArray[peakCenterX]);
			tailWidth = Math.Abs(xArray[tailIndex] - xArray[peakCenterX]);
			return frontWidth + tailWidth;
		}
		/// <summary>
		/// Picks the sample closest in height, with no interpolation. Because of &lt;=, the last of
		/// equally close samples wins, so ties go toward the center on the front search and away
		/// from it on the tail search.
		/// </summary>
		private static int GetIdxAtTargetHeight(double[] xArray, double[] yArray, int startXInd, int stopXInd, double targetHeight)
		{
			if (startXInd > stopXInd || startXInd >= xArray.Length || stopXInd >= xArray.Length)
			{
				throw new ArgumentException(BaseUtilities.GetResourceString("PeakUtilities_ArgumentValid", true));
			}
			int closestIndex = startXInd;
			for (int i = startXInd; i <= stopXInd; i++)
			{
				double distance = Math.Abs(targetHeight - yArray[i]);
				double closestDistance = Math.Abs(targetHeight - yArray[closestIndex]);
				if (distance <= closestDistance)
				{
					closestIndex = i;
				}
			}
			return closestIndex;
		}
		/// <summary>
		/// Walks outward from the center while the second derivative is not positive, stopping on
		/// the first positive sample on each side. A side with no positive sample is clamped to the
		/// first or last index. If the center value itself is positive, front and tail both equal
		/// center.
		/// </summary>
		private static void GetInflectionPoints(double[] ddyArray, int center, out int front, out int tail)
		{
			front = center;
			while (front >= 0 && ddyArray[front] <= 0.0)
			{
				front--;
			}
			tail = center;
			while (tail < ddyArray.Length)
			{
				if (ddyArray[tail] > 0.0)
				{
					break;
				}
				tail++;
			}
			if (front < 0)
			{
				front = 0;
			}
			if (tail >= ddyArray.Length)
			{
				tail = ddyArray.Length - 1;
			}
		}
		/// <summary>
		/// European maps to ChinesePharmacopoeiaHalfHeightCalc, Japanese to
		/// ChinesePharmacopoeiaTangentCalc, United States to USP, and any other value to
		/// EuropeanPharmacopoeiaTangentCalc.
		/// </summary>
		public static Pharmacopoeia GetPharmacopoeiaType(SymmetryCalculationType symmetryCalculationType)
		{
			switch (symmetryCalculationType)
			{
			case SymmetryCalculationType.EuropeanPharmacopoeia:
				return Pharmacopoeia.ChinesePharmacopoeiaHalfHeightCalc;
			case SymmetryCalculationType.JapanesePharmacopoeia:
				return Pharmacopoeia.ChinesePharmacopoeiaTangentCalc;
			case SymmetryCalculationType.UnitedStatesPharmacopoeia:
				return Pharmacopoeia.USP;
			}
			return Pharmacopoeia.EuropeanPharmacopoeiaTangentCalc;
		}
		/// <summary>
		/// Applies the same mapping as the symmetry overload to plate calculation types.
		/// </summary>
		public static Pharmacopoeia GetPharmacopoeiaType(PlatesCalculationType platesCalculationType)
		{
			switch (platesCalculationType)
			{
			case PlatesCalculationType.EuropeanPharmacopoeia:
				return Pharmacopoeia.ChinesePharmacopoeiaHalfHeightCalc;
			case PlatesCalculationType.JapanesePharmacopoeia:
				return Pharmacopoeia.ChinesePharmacopoeiaTangentCalc;
			case PlatesCalculationType.UnitedStatesPharmacopoeia:
				return Pharmacopoeia.USP;
			}
			return Pharmacopoeia.EuropeanPharmacopoeiaTangentCalc;
		}
	}
}

using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Computes per-peak suitability figures. Most public calculators swallow exceptions and return
	/// double.MinValue, or int.MinValue for plate numbers, as a "not computed" marker, so callers
	/// must check for that value rather than catch.
	/// </summary>
	public static class SystemSuitability
	{
		/// <summary>
		/// Returns the stored points from the sample at or left of the peak start to the one at or
		/// right of the peak end, with the peak's own baseline subtracted so heights are measured
		/// from the baseline, not from zero.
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
		/// Yields null when the list entry is not an IChromPeak; callers then fail with a
		/// NullReferenceException.
		/// </summary>
		private static IChromPeak GetPeak(IPeakList peakList, int peakIndex)
		{
			return peakList[peakIndex] as IChromPeak;
		}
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
		/// Tangent width: tangents through the two inflection points, extrapolated to the baseline,
		/// and the distance between their baseline crossings. Returns 0 on any failure or
		/// out-of-range index.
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
				double[] derivative2 = SystemSuitability.GetDerivative(xArray, derivative);
				int indexOfValue = SystemSuitability.GetIndexOfValue(xArray, peak.CenterX);
				int num;
				int num2;
				SystemSuitability.GetInflectionPoints(derivative2, indexOfValue, out num, out num2);
				// Guards every index used below, including num + 1 and num2 - 1, because the
				// inflection search can clamp to either end of the arrays.
				if (num < 0 || num > xArray.Length - 1 || num > derivative2.Length - 1 || num + 1 > xArray.Length - 1 || num + 1 > derivative2.Length - 1 || num2 < 0 || num2 - 1 < 0 || num2 > derivative2.Length - 1 || num > yArray.Length - 1 || num > derivative.Length - 1 || num2 > yArray.Length - 1 || num2 > derivative.Length - 1)
				{
					result = 0.0;
				}
				else
				{
					// Linear interpolation of the second derivative between neighbouring samples
					// finds its zero crossing, the refined inflection x, instead of using the
					// sample x itself.
					double slope = SystemSuitability.GetSlope(xArray[num], derivative2[num], xArray[num + 1], derivative2[num + 1]);
					double x = xArray[num] - derivative2[num] / slope;
					slope = SystemSuitability.GetSlope(xArray[num2], derivative2[num2], xArray[num2 - 1], derivative2[num2 - 1]);
					double x2 = xArray[num2] - derivative2[num2] / slope;
					// Baseline crossing of the tangent: x - y/y'. For example, y = 4 and y' = 2 at
					// x = 10 gives 8.
					double num3 = x - yArray[num] / derivative[num];
					double num4 = x2 - yArray[num2] / derivative[num2];
					result = num4 - num3;
				}
			}
			catch (Exception)
			{
				result = 0.0;
			}
			return result;
		}
		public static double GetPeakWidthsAtPctHeight(IFXData fxData, IPeakList peakList, int peakIndex, int heightPct)
		{
			double num;
			double num2;
			return SystemSuitability.GetPeakWidthsAtPctHeight(fxData, peakList, peakIndex, heightPct, out num, out num2);
		}
		public static double GetPeakWidthsAtPctHeight(IFXData fxData, IPeakList peakList, int peakIndex, int heightPct, out double frontWidth, out double tailWidth)
		{
			IPeak peak = SystemSuitability.GetPeak(peakList, peakIndex);
			double[] xArray;
			double[] yArray;
			SystemSuitability.GetXYValueArrays(SystemSuitability.GetXYValuesForPeak(fxData, peakList, peakIndex), out xArray, out yArray);
			return SystemSuitability.GetPeakWidth(heightPct, peak, xArray, yArray, out frontWidth, out tailWidth);
		}
		public static double GetWidthBetweenInflectionPoints(IFXData fxData, IPeakList peakList, int peakIndex)
		{
			IPeak peak = SystemSuitability.GetPeak(peakList, peakIndex);
			double[] xArray;
			double[] yArray;
			SystemSuitability.GetXYValueArrays(SystemSuitability.GetXYValuesForPeak(fxData, peakList, peakIndex), out xArray, out yArray);
			double[] derivative = SystemSuitability.GetDerivative(xArray, yArray);
			double[] derivative2 = SystemSuitability.GetDerivative(xArray, derivative);
			int indexOfValue = SystemSuitability.GetIndexOfValue(xArray, peak.CenterX);
			int num;
			int num2;
			SystemSuitability.GetInflectionPoints(derivative2, indexOfValue, out num, out num2);
			// The x (time) distance between the two inflection samples.
			double num3 = Math.Abs(xArray[num] - xArray[num2]);
			return num3;
		}
		public static double GetSigma(IFXData fxData, IPeakList peakList, int peakIndex)
		{
			double widthBetweenInflectionPoints = SystemSuitability.GetWidthBetweenInflectionPoints(fxData, peakList, peakIndex);
			// For a Gaussian peak the inflection points lie one sigma either side of the apex, so
			// half their separation approximates sigma.
			return widthBetweenInflectionPoints / 2.0;
		}
		/// <summary>
		/// Central differences inside the array and one-sided differences at both ends keep the
		/// output the same length as the input. Fewer than two points return the input array
		/// itself, not a copy.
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
				List<double> list = new List<double>();
				int num = 0;
				list.Add(SystemSuitability.GetSlope(xArray[num], yArray[num], xArray[num + 1], yArray[num + 1]));
				for (num = 1; num < yArray.Length - 1; num++)
				{
					list.Add(SystemSuitability.GetSlope(xArray[num - 1], yArray[num - 1], xArray[num + 1], yArray[num + 1]));
				}
				list.Add(SystemSuitability.GetSlope(xArray[num - 1], yArray[num - 1], xArray[num], yArray[num]));
				result = list.ToArray();
			}
			return result;
		}
		public static double GetSlope(double x1, double y1, double x2, double y2)
		{
			return (y2 - y1) / (x2 - x1);
		}
		/// <summary>
		/// Resolution against the preceding peak in list order. The first peak is compared against
		/// zero position and zero width, so its value is not a true resolution.
		/// </summary>
		public static double CalculatePeakResolution(IFXData fxData, IPeakList peakList, int peakIndex, Pharmacopoeia pharmacopoeia)
		{
			double result = double.MinValue;
			try
			{
				if (peakList != null && peakList[peakIndex] != null)
				{
					IPeak peak = peakList[peakIndex];
					int num = peakIndex;
					double centerX = peak.CenterX;
					double sigma = SystemSuitability.GetSigma(fxData, peakList, peakIndex);
					double num2;
					if (pharmacopoeia == Pharmacopoeia.USP)
					{
						num2 = SystemSuitability.GetTangentWidth(fxData, peakList, peakIndex);
					}
					else
					{
						num2 = SystemSuitability.GetPeakWidthsAtPctHeight(fxData, peakList, peakIndex, 50);
					}
					double height;
					double num4;
					double num3;
					if (num == 0)
					{
						num3 = 0.0;
						height = 0.0;
						num4 = 0.0;
					}
					else
					{
						// Only the immediately preceding peak is used, so the list order decides
						// which neighbour is compared.
						IPeak peak2 = peakList[num - 1];
						int peakIndex2 = num - 1;
						num3 = peak2.CenterX;
						num4 = SystemSuitability.GetSigma(fxData, peakList, peakIndex2);
						if (pharmacopoeia == Pharmacopoeia.USP)
						{
							height = SystemSuitability.GetTangentWidth(fxData, peakList, peakIndex2);
						}
						else
						{
							height = SystemSuitability.GetPeakWidthsAtPctHeight(fxData, peakList, peakIndex2, 50);
						}
					}
					switch (pharmacopoeia)
					{
					case Pharmacopoeia.EuropeanPharmacopoeiaHalfHeightCalc:
					case Pharmacopoeia.EuropeanPharmacopoeiaTangentCalc:
						// The European cases use sigma rather than a width.
						result = (centerX - num3) / (2.0 * (num4 + sigma));
						break;
					case Pharmacopoeia.USP:
						result = 2.0 * (centerX - num3) / (height + num2);
						break;
					case Pharmacopoeia.JapanesePharmacopoeiaTangentCalc:
					case Pharmacopoeia.JapanesePharmacopoeiaHalfHeightCalc:
					case Pharmacopoeia.ChinesePharmacopoeiaHalfHeightCalc:
					case Pharmacopoeia.ChinesePharmacopoeiaTangentCalc:
						// The 1.18 factor pairs with half-height widths (2·sqrt(2·ln2) ≈ 2.355 ≈ 2
						// × 1.18). The tangent-named cases also take the 50% width here, because
						// only the United States rule picks the tangent width above.
						result = 1.18 * (centerX - num3) / (height + num2);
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
		/// Uses widths at 5% of peak height: total width divided by twice the front width. For
		/// example, a front of 1 and a tail of 2 give 3 / 2 = 1.5. The pharmacopoeia argument is
		/// not used.
		/// </summary>
		public static double CalculateTailingFactor(IFXData fxData, IPeakList peakList, int peakIndex, Pharmacopoeia pharmacopoeia)
		{
			double result = double.MinValue;
			try
			{
				double tailWidth;
				double num3;
				double peakWidthsAtPctHeight = SystemSuitability.GetPeakWidthsAtPctHeight(fxData, peakList, peakIndex, 5, out num3, out tailWidth);
				if (num3 != 0.0)
				{
					result = peakWidthsAtPctHeight / (2.0 * num3);
				}
			}
			catch
			{
			}
			return result;
		}
		/// <summary>
		/// Front width over tail width at 10% height. Other rules throw ArgumentException instead
		/// of returning a marker value.
		/// </summary>
		public static double CalculateSymmetry(IFXData fxData, IPeakList peakList, int peakIndex, Pharmacopoeia pharmacopoeia)
		{
			double num;
			double tailWidth;
			double peakWidthsAtPctHeight = SystemSuitability.GetPeakWidthsAtPctHeight(fxData, peakList, peakIndex, 10, out num, out tailWidth);
			if (pharmacopoeia == Pharmacopoeia.USP || pharmacopoeia == Pharmacopoeia.JapanesePharmacopoeiaHalfHeightCalc || pharmacopoeia == Pharmacopoeia.ChinesePharmacopoeiaHalfHeightCalc || pharmacopoeia == Pharmacopoeia.ChinesePharmacopoeiaTangentCalc)
			{
				return num / tailWidth;
			}
			throw new ArgumentException(BaseUtilities.GetResourceString("PeakUtilities_SymmetryNotCompuForPharmacop", true) + pharmacopoeia.ToString());
		}
		/// <summary>
		/// k' = (tR - t0) / t0. For example, tR = 6 with t0 = 2 gives 2. A void time of zero or
		/// less leaves double.MinValue.
		/// </summary>
		public static double CalculateCapacityFactor(IPeakList peakList, int peakIndex, double columnVoidTime)
		{
			double result = double.MinValue;
			try
			{
				if (columnVoidTime > 0.0)
				{
					double centerX = ((IPeak)SystemSuitability.GetPeak(peakList, peakIndex)).CenterX;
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
			double num;
			return SystemSuitability.CalculatePlateNumber(fxData, peakList, peakIndex, pharmacopoeia, out num);
		}
		/// <summary>
		/// Plate count N. The width is tangent-based only for the United States rule and at half
		/// height otherwise. Any rule not listed keeps int.MinValue, as does a width of zero or
		/// less.
		/// </summary>
		public static int CalculatePlateNumber(IFXData fxData, IPeakList peakList, int peakIndex, Pharmacopoeia pharmacopoeia, out double width)
		{
			int result = -2147483648;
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
				double centerX = ((IPeak)SystemSuitability.GetPeak(peakList, peakIndex)).CenterX;
				switch (pharmacopoeia)
				{
				case Pharmacopoeia.EuropeanPharmacopoeiaHalfHeightCalc:
				{
					double sigma = SystemSuitability.GetSigma(fxData, peakList, peakIndex);
					// For a Gaussian, N = (tR / sigma)^2.
					result = (int)Math.Pow(centerX / sigma, 2.0);
					break;
				}
				case Pharmacopoeia.USP:
					if (width > 0.0)
					{
						result = (int)(16.0 * Math.Pow(centerX / width, 2.0));
					}
					break;
				case Pharmacopoeia.JapanesePharmacopoeiaHalfHeightCalc:
				case Pharmacopoeia.ChinesePharmacopoeiaHalfHeightCalc:
				case Pharmacopoeia.ChinesePharmacopoeiaTangentCalc:
					if (width > 0.0)
					{
						// 5.54 ≈ 8·ln2, the half-height form of N = (tR / sigma)^2. For example,
						// tR = 10 with W0.5 = 1 gives 554.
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
		/// <summary>
		/// The column length is in cm, so dividing by length/100 gives plates per metre. For
		/// example, 5000 plates on a 25 cm column give 20000. An int.MinValue plate count is not
		/// screened here.
		/// </summary>
		public static double CalculatePlatesPerMeter(IFXData fxData, IPeakList peakList, int peakIndex, Pharmacopoeia pharmacopoeia, double columnLengthInCentimeters)
		{
			double num = (double)SystemSuitability.CalculatePlateNumber(fxData, peakList, peakIndex, pharmacopoeia);
			return num / (columnLengthInCentimeters / 100.0);
		}
		/// <summary>
		/// Fills each peak's figures in place. Entries that are not IChromPeak throw here, and
		/// PlatesPerMeter is left unchanged when the length is unset or the plates are the marker.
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
				if (columnLength > 0.0 && peak.Plates != (double)int.MinValue)
				{
					peak.PlatesPerMeter = peak.Plates / (columnLength / 100.0);
				}
				peak.TailingFactor = SystemSuitability.CalculateTailingFactor(fxData, peakList, i, psetSystemSuitability.PharmacopoeiaType);
			}
		}
		public static void CalculateSymetryFactor(IFXData fxData, IPeakList peakList, Pharmacopoeia pharmacopoeiaType)
		{
			for (int i = 0; i < peakList.Count; i++)
			{
				IChromPeak chromPeak = peakList[i] as IChromPeak;
				if (chromPeak != null)
				{
					// Symmetry is filled from the 5% tailing calculation, not from
					// CalculateSymmetry.
					chromPeak.Symmetry = SystemSuitability.CalculateTailingFactor(fxData, peakList, i, pharmacopoeiaType);
				}
			}
		}
		private static void GetInflectionPoints(IFXData fxData, IPeakList peakList, int peakIndex, out XYPoint front, out XYPoint tail)
		{
			IPeak peak = SystemSuitability.GetPeak(peakList, peakIndex);
			double[] xArray;
			double[] yArray;
			SystemSuitability.GetXYValueArrays(SystemSuitability.GetXYValuesForPeak(fxData, peakList, peakIndex), out xArray, out yArray);
			double[] derivative = SystemSuitability.GetDerivative(xArray, yArray);
			double[] derivative2 = SystemSuitability.GetDerivative(xArray, derivative);
			int indexOfValue = SystemSuitability.GetIndexOfValue(xArray, peak.CenterX);
			int num;
			int num2;
			SystemSuitability.GetInflectionPoints(derivative2, indexOfValue, out num, out num2);
			front = new XYPoint(xArray[num], derivative2[num]);
			tail = new XYPoint(xArray[num2], derivative2[num2]);
		}
		/// <summary>
		/// Returns the first exact match within [startIdx, stopIdx]. Failing that, it returns the
		/// nearest value across the whole array, ignoring the range, with ties going to the lowest
		/// index.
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
			int num = 0;
			for (int i = 0; i < valueArray.Length; i++)
			{
				double num2 = Math.Abs(valueArray[i] - valueAtIndex);
				double num3 = Math.Abs(valueArray[num] - valueAtIndex);
				if (num3 > num2)
				{
					num = i;
				}
			}
			return num;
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
				double targetHeight = peak.Height * (double)heightPct / 100.0;
				SystemSuitability.GetPeakWidthAtTargetHeight(xArray, yArray, indexOfValue, targetHeight, out frontWidth, out tailWidth);
			}
			return frontWidth + tailWidth;
		}
		private static double GetPeakWidthAtTargetHeight(double[] xArray, double[] yArray, int peakCenterX, double targetHeight, out double frontWidth, out double tailWidth)
		{
			// The front search runs from the first sample to the apex and the tail search from the
			// apex to the last; each picks the sample whose height is closest to the target.
			int idxAtTargetHeight = SystemSuitability.GetIdxAtTargetHeight(xArray, yArray, 0, peakCenterX, targetHeight);
			int idxAtTargetHeight2 = SystemSuitability.GetIdxAtTargetHeight(xArray, yArray, peakCenterX, xArray.Length - 1, targetHeight);
			frontWidth = Math.Abs(xArray[idxAtTargetHeight] - xArray[peakCenterX]);
			tailWidth = Math.Abs(xArray[idxAtTargetHeight2] - xArray[peakCenterX]);
			return frontWidth + tailWidth;
		}
		private static int GetIdxAtTargetHeight(double[] xArray, double[] yArray, int startXInd, int stopXInd, double targetHeight)
		{
			if (startXInd > stopXInd || startXInd >= xArray.Length || stopXInd >= xArray.Length)
			{
				throw new ArgumentException(BaseUtilities.GetResourceString("PeakUtilities_ArgumentValid", true));
			}
			int num = startXInd;
			for (int i = startXInd; i <= stopXInd; i++)
			{
				double num2 = Math.Abs(targetHeight - yArray[i]);
				double num3 = Math.Abs(targetHeight - yArray[num]);
				// Using <= lets later samples win ties, so on the front side the point nearest the
				// apex is chosen.
				if (num2 <= num3)
				{
					num = i;
				}
			}
			return num;
		}
		/// <summary>
		/// Walks outward from the apex while the second derivative is at most 0 (the concave
		/// region). It stops at the first positive sample on each side and clamps to the array ends
		/// when none is found.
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
		/// Maps the symmetry selection onto a Pharmacopoeia value. Unlisted selections fall back to
		/// EuropeanPharmacopoeiaTangentCalc.
		/// </summary>
		public static Pharmacopoeia GetPharmacopoeiaType(SymmetryCalculationType symmetryCalculationType)
		{
			Pharmacopoeia result;
			switch (symmetryCalculationType)
			{
			case SymmetryCalculationType.EuropeanPharmacopoeia:
				result = Pharmacopoeia.ChinesePharmacopoeiaHalfHeightCalc;
				return result;
			case SymmetryCalculationType.JapanesePharmacopoeia:
				result = Pharmacopoeia.ChinesePharmacopoeiaTangentCalc;
				return result;
			case SymmetryCalculationType.UnitedStatesPharmacopoeia:
				result = Pharmacopoeia.USP;
				return result;
			}
			result = Pharmacopoeia.EuropeanPharmacopoeiaTangentCalc;
			return result;
		}
		public static Pharmacopoeia GetPharmacopoeiaType(PlatesCalculationType platesCalculationType)
		{
			Pharmacopoeia result;
			switch (platesCalculationType)
			{
			case PlatesCalculationType.EuropeanPharmacopoeia:
				result = Pharmacopoeia.ChinesePharmacopoeiaHalfHeightCalc;
				return result;
			case PlatesCalculationType.JapanesePharmacopoeia:
				result = Pharmacopoeia.ChinesePharmacopoeiaTangentCalc;
				return result;
			case PlatesCalculationType.UnitedStatesPharmacopoeia:
				result = Pharmacopoeia.USP;
				return result;
			}
			result = Pharmacopoeia.EuropeanPharmacopoeiaTangentCalc;
			return result;
		}
	}
}

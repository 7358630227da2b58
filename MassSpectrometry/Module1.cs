/*
 * Screens candidate isotope clusters in mass spectra and wraps time-of-flight calibration routines
 * as static helpers of Module1. The screening helpers map an IsotopeCharacteristics value to fixed
 * constants such as mass limits, carbon-count factors and mass-defect windows. They also test
 * peak-height ratios against predicted ratios. The cluster checks delegate to other Module1
 * methods and combine their verdicts, and the calibration helpers forward TofCalibration pointers
 * the same way. The Set* methods store peak settings in static fields, so every later caller sees
 * the last values written.
 */
using System;
using System.Runtime.InteropServices;
using std;
using IsotopeGrouper;

internal partial class Module1
{
	/// <summary>
	/// Scales noise down once the baseline exceeds 10: bline 100 gives factor 100/200 = 0.5. A
	/// baseline of 10 or less leaves noise unchanged, so the factor jumps from 1 to about 0.91 just
	/// above 10.
	/// </summary>
	internal static double ScaleNoise(double noise, double bline)
	{
		double num = 1.0;
		if (bline > 10.0)
		{
			num = 100.0 / (bline + 100.0);
		}
		return num * noise;
	}

	/// <summary>
	/// Accepts heights from 0.15 to 2.2 inclusive; the literals are the float values 0.15f and 2.2f
	/// widened to double.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsHeightInRange(float height)
	{
		if (height < 0.15000000596046448)
		{
			return false;
		}
		if (height > 2.2000000476837158)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Returns false for COnly, CBrMu and CBrClMu and true for every other characteristic,
	/// including Unconstrained.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsFlexibleCharacteristics(IsotopeCharacteristics isotopeCharacteristics)
	{
		bool result;
		switch (isotopeCharacteristics)
		{
		case IsotopeCharacteristics.COnly:
			result = false;
			break;
		case IsotopeCharacteristics.CBrMu:
			result = false;
			break;
		default:
			int num;
			if (isotopeCharacteristics == IsotopeCharacteristics.CBrClMu)
			{
				num = 0;
			}
			else
			{
				num = 1;
			}
			result = ((byte)num != 0);
			break;
		}
		return result;
	}

	/// <summary>
	/// Returns true only for COnly and CBrMu, the same two cases for which GetMassLimit,
	/// GetCarbonCountRange and IsMassDefectInWindow use specific constants.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsPredictableCharacteristics(IsotopeCharacteristics isotopeCharacteristics)
	{
		bool result;
		if (isotopeCharacteristics != IsotopeCharacteristics.COnly)
		{
			int num;
			if (isotopeCharacteristics == IsotopeCharacteristics.CBrMu)
			{
				num = 1;
			}
			else
			{
				num = 0;
			}
			result = ((byte)num != 0);
		}
		else
		{
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Chooses window constants for COnly and CBrMu and passes them as MassSlope, Window0 and
	/// Window1 to the overload below; any other characteristic passes without a test. The COnly
	/// arguments match those hard-coded in IsMassWithinTolerance.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsMassDefectInWindow(IsotopeCharacteristics isotopeCharacteristics, double mass)
	{
		double mass2;
		double window;
		double window2;
		switch (isotopeCharacteristics)
		{
		case IsotopeCharacteristics.COnly:
			window2 = 0.00048;
			window = 0.2;
			mass2 = 0.00013;
			break;
		case IsotopeCharacteristics.CBrMu:
			{
				window2 = 0.000369;
				window = 0.1;
				mass2 = 0.0001;
				return IsMassDefectInWindow(window2, window, mass2, mass);
			}
		default:
			return true;
		}
		return IsMassDefectInWindow(window2, window, mass2, mass);
	}

	/// <summary>
	/// Truncates 20000 divided by mz less 1.0072764: mz 1001.0072764 gives 20.
	/// </summary>
	internal static int ComputeChargeLimit(double mz)
	{
		return (int)(20000.0 / (mz - 1.0072764));
	}

	/// <summary>
	/// Gives 1 when one charge is allowed, and 2 when two are allowed and drm is false for mz and
	/// the model; every other case, including drm being true, gives 0.
	/// </summary>
	internal unsafe static uint SelectChargeState([In][Out] IsotopeGrouper* grouper, double mz, [In][Out] SimpleMassDefectModel* model, int maxChargeCount)
	{
		switch (maxChargeCount)
		{
		case 1:
			return 1u;
		case 2:
			return (uint)((!drm(model, mz)) ? 2 : 0);
		default:
			return 0u;
		}
	}

	/// <summary>
	/// Returns c2 when dsi(c1, c2) is true and c1 otherwise.
	/// </summary>
	internal unsafe static IsotopeCluster* MaxCluster(IsotopeCluster* c1, IsotopeCluster* c2)
	{
		IsotopeCluster* result;
		if (!dsi(c1, c2))
		{
			result = c1;
		}
		else
		{
			result = c2;
		}
		return result;
	}

	/// <summary>
	/// Tests whether the fractional part of mass lies in a band centred on MassSlope*mass with
	/// half-width Window0 + Window1*mass, wrapping around the unit interval. Once the half-width
	/// reaches 0.5 the band covers a whole unit, which is why the early check returns true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsMassDefectInWindow(double MassSlope, double Window0, double Window1, double mass)
	{
		if (mass >= (0.5 - Window0) / Window1)
		{
			return true;
		}
		double num = Window1 * mass + Window0;
		double num2 = MassSlope * mass;
		double num3 = num2 + num;
		double num4 = num2 - num;
		double num5 = mass - (int)mass;
		bool result;
		// The three branches handle a band that dips below 0, lies inside 0 to 1, or runs past 1.
		// With COnly values and mass 500.7 the band is about -0.025 to 0.505; 0.7 is above it and
		// 0.7 - 1 = -0.3 is below it, so it fails, while mass 500.0 passes.
		if (num4 <= 0.0)
		{
			result = ((num5 <= num3 || num5 - 1.0 >= num4) ? true : false);
		}
		else if (num3 <= 1.0)
		{
			result = ((num5 <= num3 && num5 >= num4) ? true : false);
		}
		else
		{
			result = ((num5 <= num3 - 1.0 || num5 >= num4) ? true : false);
		}
		return result;
	}

	/// <summary>
	/// Returns the smaller of two truncated counts: m 1000 gives 900/78.9183379 = 11, maxMassSpan
	/// 10 gives 10/1.9979 = 5, so the result is 5.
	/// </summary>
	internal static int ComputeMaxMassSpanCount(float m, float maxMassSpan)
	{
		int num = (int)((double)m * 0.8999999761581421 / 78.9183379);
		int num2 = (int)((double)maxMassSpan / 1.9979000091552734);
		int result;
		if (num >= num2)
		{
			result = num2;
		}
		else
		{
			result = num;
		}
		return result;
	}

	/// <summary>
	/// Uses factor 0.93 below m 152 and 0.9 from 152 up, divides by 34.96885271 and truncates: m
	/// 100 gives 2, m 200 gives 5.
	/// </summary>
	internal static int ComputeMassSpanLimit(float m, float maxMassSpan)
	{
		float num;
		if ((double)m < 152.0)
		{
			num = 0.93f;
		}
		else
		{
			num = 0.9f;
		}
		return (int)((double)num * (double)m / 34.96885271);
	}

	/// <summary>
	/// Runs the upper test dtt first, so a cluster failing both tests reports tooHigh. A failed
	/// lower test duf yields tooLow except under Unconstrained, where it is ignored and the result
	/// is ok.
	/// </summary>
	internal unsafe static HeightCheckResult CheckClusterHeight(IsotopeCluster* cluster, int z, IsotopeCharacteristics isotopeCharacteristics, float height, int maxCarbonCount, int minCarbonCount, [In][Out] std.fw* maxRatiosToMinus2Peak, int missingLeadingPeakCount, float maxTruncationError, int SCount)
	{
		if (!dtt(cluster, isotopeCharacteristics, height, maxCarbonCount, maxRatiosToMinus2Peak, missingLeadingPeakCount, SCount))
		{
			return HeightCheckResult.tooHigh;
		}
		if (!duf(cluster, height, minCarbonCount, missingLeadingPeakCount, maxTruncationError))
		{
			HeightCheckResult result;
			if (isotopeCharacteristics != IsotopeCharacteristics.Unconstrained)
			{
				result = HeightCheckResult.tooLow;
			}
			else
			{
				result = HeightCheckResult.ok;
			}
			return result;
		}
		return HeightCheckResult.ok;
	}

	/// <summary>
	/// Measures how far the gap from lastLocation to location deviates from 1.0029/z: z 2 and a gap
	/// of 0.5020 give 0.5020 - 0.50145 = 0.00055.
	/// </summary>
	internal static float ComputeSpacingError(double location0, double lastLocation, double location, float A2AnomalyFactor, int z)
	{
		float num2;
		float charge = z;
		float num = (float)(location - lastLocation - 1.0029000043869019 / (double)charge);
		if ((double)A2AnomalyFactor <= 1.0)
		{
			num2 = num;
		}
		else
		{
			// With A2AnomalyFactor f above 1, the offset of location from location0 less wr/z gets
			// weight f - 1 and the plain gap error gets weight 1, and their sum is divided by f.
			// location0 is narrowed to float first.
			num2 = (float)(((float)(location - (float)location0 - (double)wr / (double)charge) * ((double)A2AnomalyFactor - 1.0) + num) / (double)A2AnomalyFactor);
		}
		return num2;
	}

	/// <summary>
	/// Returns 2000 for COnly, 2250 for CBrMu and -1 for anything else.
	/// </summary>
	internal static float GetMassLimit(IsotopeCharacteristics isotopeCharacteristics)
	{
		float result = -1f;
		if (isotopeCharacteristics != IsotopeCharacteristics.COnly)
		{
			if (isotopeCharacteristics == IsotopeCharacteristics.CBrMu)
			{
				result = 2250f;
			}
		}
		else
		{
			result = 2000f;
		}
		return result;
	}

	/// <summary>
	/// Writes truncated bounds mass*factor/12 through min and max. The float factors are widened to
	/// double, so 0.9f is just under 0.9: COnly at mass 600 gives min 24 (24.5 truncated) and max
	/// 44, not 45. Other characteristics keep both factors at -1, giving negative bounds.
	/// </summary>
	internal unsafe static void GetCarbonCountRange(IsotopeCharacteristics isotopeCharacteristics, double mass, int* min, int* max)
	{
		float num2;
		float num = (num2 = -1f);
		if (isotopeCharacteristics != IsotopeCharacteristics.COnly)
		{
			if (isotopeCharacteristics == IsotopeCharacteristics.CBrMu)
			{
				num = 0.4f;
				num2 = 0.52f;
			}
		}
		else
		{
			num = 0.49f;
			num2 = 0.9f;
		}
		*min = (int)(num * mass / 12.0);
		*max = (int)(num2 * mass / 12.0);
	}

	/// <summary>
	/// Allows 15% of the summed heights as error before comparing with maxPredictedRatio. For a
	/// rising peak the allowance enlarges the denominator: prev 100 and this 120 give 120/133 =
	/// 0.90.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsRatioBelowMax(float prevHeight, float thisPeakHeight, float maxPredictedRatio)
	{
		float num = (float)(((double)prevHeight + (double)thisPeakHeight) * 0.15000000596046448);
		float num3;
		if ((double)thisPeakHeight > (double)prevHeight)
		{
			float num2 = num;
			num3 = (float)((double)thisPeakHeight / ((double)num2 + (double)prevHeight));
		}
		else
		{
			// For a falling peak the allowance is capped at 40% of this peak, so the numerator
			// stays positive: prev 100 and this 50 give min(22.5, 20) = 20 and ratio 30/100 = 0.3.
			if ((double)num > (double)thisPeakHeight * 0.4000000059604645)
			{
				num = thisPeakHeight * 0.4f;
			}
			num3 = (float)(((double)thisPeakHeight - (double)num) / (double)prevHeight);
		}
		int result;
		if ((double)num3 <= (double)maxPredictedRatio)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Gives the ratio of successive binomial terms, (n-m)/(m+1) times p/(1-p), when pOver1_p is
	/// p/(1-p): n 20, m 0 and 0.0108 give 0.216. When m is at or above n it returns 0.
	/// </summary>
	internal static float ComputeBinomialStepRatio(int n, int m, float pOver1_p)
	{
		if (m >= n)
		{
			return 0f;
		}
		return (float)((double)(float)(n - m) * (double)pOver1_p / (float)(m + 1));
	}

	/// <summary>
	/// Passes if the larger of two lenient ratio estimates reaches minPredictedRatio. The allowance
	/// of 15% of the summed heights is capped by maxTruncationError and by wl times this peak.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsRatioAboveMin(float prevHeight, float thisPeakHeight, float minPredictedRatio, float maxTruncationError)
	{
		float num = (float)(((double)prevHeight + (double)thisPeakHeight) * 0.15000000596046448);
		if ((double)num > (double)maxTruncationError)
		{
			num = maxTruncationError;
		}
		double num2 = (double)wl * (double)thisPeakHeight;
		if ((double)num > num2)
		{
			num = (float)num2;
		}
		double num3 = (double)thisPeakHeight * 0.15000000596046448;
		float num4;
		// One estimate raises this peak by at least 15% of itself. The other lowers prev by at
		// least 15% of prev, but by no more than 30% of prev. With prev 100, this 10 and no cap
		// applying, the allowance is 16.5, giving 26.5/100 = 0.265 and 10/83.5 = 0.12, so 0.265 is
		// used.
		if (num3 > (double)num)
		{
			num4 = (float)num3;
		}
		else
		{
			num4 = (float)(double)num;
		}
		float num5 = (float)(((double)num4 + (double)thisPeakHeight) / (double)prevHeight);
		double num6 = (double)prevHeight * 0.15000000596046448;
		float num7;
		if (num6 > (double)num)
		{
			num7 = (float)num6;
		}
		else
		{
			num7 = (float)(double)num;
		}
		float num8 = num7;
		double num9 = (double)prevHeight * 0.30000001192092896;
		float num10;
		if ((double)num8 < num9)
		{
			num10 = (float)(double)num8;
		}
		else
		{
			num10 = (float)num9;
		}
		float num11 = (float)((double)thisPeakHeight / ((double)prevHeight - (double)num10));
		float num12;
		if ((double)num5 > (double)num11)
		{
			num12 = num5;
		}
		else
		{
			num12 = num11;
		}
		float num13 = num12;
		int result;
		// Targets of 0.05 and above are compared directly. Below 0.05 the estimate is multiplied
		// by 1 + 2*(0.05 - min)/0.05, which rises from 1 at 0.05 to 3 at zero; a min of 0.025
		// doubles it.
		if ((double)minPredictedRatio >= 0.05000000074505806)
		{
			if ((double)num13 >= (double)minPredictedRatio)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
		}
		else if ((double)(float)((0.05000000074505806 - (double)minPredictedRatio) * 2.0 / 0.05000000074505806 + 1.0) * (double)num13 >= (double)minPredictedRatio)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Inlines the band test of IsMassDefectInWindow with the COnly constants. From mass (0.5 -
	/// 0.2)/0.00013 = 2307.69 the band spans a full unit, so every mass passes.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsMassWithinTolerance(double mass)
	{
		if (mass >= 2307.6923076923076)
		{
			return true;
		}
		double num = mass * 0.00013 + 0.2;
		double num2 = mass * 0.00048;
		double num3 = num2 + num;
		double num4 = num2 - num;
		double num5 = mass - (int)mass;
		bool result;
		if (num4 <= 0.0)
		{
			result = ((num5 <= num3 || num5 - 1.0 >= num4) ? true : false);
		}
		else if (num3 <= 1.0)
		{
			result = ((num5 <= num3 && num5 >= num4) ? true : false);
		}
		else
		{
			result = ((num5 <= num3 - 1.0 || num5 >= num4) ? true : false);
		}
		return result;
	}

	/// <summary>
	/// Takes the positive root of z² + z = 1/locationError and truncates: error 0.01 gives
	/// (sqrt(401) - 1)/2 = 9.51, so 9, the largest z with z(z+1) at most 100.
	/// ComputeMaxChargeFromErrorX gives the same value.
	/// </summary>
	internal static int ComputeMaxChargeFromError(float locationError)
	{
		return (int)((Math.Sqrt(4.0 / (double)locationError + 1.0) - 1.0) * 0.5);
	}

	/// <summary>
	/// Same result as ComputeMaxMassSpanCount: the smaller of m*0.9/78.9183379 and
	/// maxMassSpan/1.9979, each truncated.
	/// </summary>
	internal static int ComputeMaxChargeCount(float m, float maxMassSpan)
	{
		int num = (int)((double)m * 0.8999999761581421 / 78.9183379);
		int num2 = (int)((double)maxMassSpan / 1.9979000091552734);
		int result;
		if (num >= num2)
		{
			result = num2;
		}
		else
		{
			result = num;
		}
		return result;
	}

	/// <summary>
	/// Fails at once when fcl fails and otherwise returns fco's verdict, so fco only runs for
	/// clusters that pass fcl.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CheckClusterHeight008(IsotopeGrouper_008.IsotopeCluster* cluster, int z, [MarshalAs(UnmanagedType.U1)] bool carbonIsotopeAssumed, float height, int maxCarbonCount, int minCarbonCount, int maxBromineCount)
	{
		if (!fcl(cluster, carbonIsotopeAssumed, height, maxCarbonCount, maxBromineCount))
		{
			return false;
		}
		int result;
		if (fco(cluster, height, minCarbonCount))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	/// <summary>
	/// Matches IsRatioBelowMax except that the falling-peak allowance is not capped, so the ratio
	/// can turn negative: prev 100 and this 10 give (10 - 16.5)/100 = -0.065.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsRatioBelowMax008(float prevHeight, float thisPeakHeight, float maxPredictedRatio)
	{
		float num = (float)(((double)prevHeight + (double)thisPeakHeight) * 0.15000000596046448);
		float num4;
		if ((double)thisPeakHeight > (double)prevHeight)
		{
			float num2 = num;
			num4 = (float)((double)thisPeakHeight / ((double)num2 + (double)prevHeight));
		}
		else
		{
			num4 = (float)(((double)thisPeakHeight - (double)num) / (double)prevHeight);
		}
		int result;
		if ((double)num4 <= (double)maxPredictedRatio)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Uses the formula of ComputeBinomialStepRatio without its m-at-or-above-n case: m equal to n
	/// gives 0, and m above n gives a negative ratio.
	/// </summary>
	internal static float ComputeBinomialStepRatio008(int n, int m, float pOver1_p)
	{
		return (float)((double)(float)(n - m) * (double)pOver1_p / (float)(m + 1));
	}

	/// <summary>
	/// Single-estimate form of IsRatioAboveMin: the 15% allowance, capped only by bkk times this
	/// peak, is added to this peak and divided by prev, with no scaling for low targets.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsRatioAboveMin008(float prevHeight, float thisPeakHeight, float minPredictedRatio)
	{
		float num = (float)(((double)prevHeight + (double)thisPeakHeight) * 0.15000000596046448);
		double num2 = (double)bkk * (double)thisPeakHeight;
		if ((double)num > num2)
		{
			num = (float)num2;
		}
		int result;
		if ((float)(((double)num + (double)thisPeakHeight) / (double)prevHeight) >= (double)minPredictedRatio)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Passes only when frg and then fre both accept; fre is not called once frg fails.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CheckClusterHeight2005(IsotopeGrouper2005.IsotopeCluster* cluster, int z, [MarshalAs(UnmanagedType.U1)] bool carbonIsotopeAssumed, float height)
	{
		if (!frg(cluster, z, carbonIsotopeAssumed, height))
		{
			return false;
		}
		int result;
		if (fre(cluster, z, carbonIsotopeAssumed, height))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	/// <summary>
	/// Equals ComputeBinomialStepRatio008 with pOver1_p fixed at 0.0108: n 10 and m 0 give 0.108.
	/// </summary>
	internal static float ComputeRatioDeviation(int n, int m)
	{
		return (float)((float)(n - m) * 0.01080000028014183 / (float)(m + 1));
	}

	internal static int ComputeMaxChargeFromErrorX(float locationError)
	{
		return (int)((Math.Sqrt(4.0 / (double)locationError + 1.0) - 1.0) * 0.5);
	}

	/// <summary>
	/// Stores the absolute and percentage height-rejection settings in static fields shared by
	/// every caller.
	/// </summary>
	internal static void SetPeakFilterParms(double htFilterAbs, double htFilterPct)
	{
		m_HeightRejectAbs = htFilterAbs;
		m_HeightRejectPct = htFilterPct;
	}

	/// <summary>
	/// Stores the valley setting in a static field, so it holds for all callers until set again.
	/// </summary>
	internal static void SetPeakLocateParms(double valley)
	{
		m_dRequiredValley = valley;
	}

	/// <summary>
	/// Clamps negative counts to 0 before storing, so m_maxPkCount is not negative after this call.
	/// </summary>
	internal static void SetMaxPeakCount(int maxCount)
	{
		m_maxPkCount = maxCount;
		int maxPkCount;
		if (maxCount >= 0)
		{
			maxPkCount = m_maxPkCount;
		}
		else
		{
			maxPkCount = 0;
		}
		m_maxPkCount = maxPkCount;
	}

	internal unsafe static void InitCalibration([In][Out] TofCalibration* calibration)
	{
	}

	/// <summary>
	/// DestroyCalibration and ResetCalibration both just call gen.
	/// </summary>
	internal unsafe static void DestroyCalibration(TofCalibration* calibration)
	{
		gen(calibration);
	}

	/// <summary>
	/// Passes calibration and rhs to geo and returns calibration so calls can chain; unlike
	/// AssignCalibration it does not call gen first.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal unsafe static TofCalibration* CopyCalibration([In][Out] TofCalibration* calibration, [In][Out] TofCalibration* rhs)
	{
		geo(calibration, rhs);
		return calibration;
	}

	internal unsafe static TofCalibration* AssignCalibration([In][Out] TofCalibration* calibration, [In][Out] TofCalibration* rhs)
	{
		// When both pointers are the same object, this check keeps gen from running on rhs before
		// geo reads it.
		if (calibration != rhs)
		{
			gen(calibration);
			geo(calibration, rhs);
		}
		return calibration;
	}

	/// <summary>
	/// Reads the first int stored at the calibration address as the count.
	/// </summary>
	internal unsafe static int GetCalibrationCount(TofCalibration* calibration)
	{
		return *(int*)calibration;
	}

	internal unsafe static void ResetCalibration(TofCalibration* calibration)
	{
		gen(calibration);
	}

	/// <summary>
	/// Differs from FitCalibrationPoints in calling gfb instead of gfd, which takes an extra true
	/// argument.
	/// </summary>
	internal unsafe static void SetCalibrationPoints([In][Out] TofCalibration* calibration, int size, double* times, double* masses)
	{
		gfb(calibration, size, false, times, masses);
	}

	internal unsafe static void FitCalibrationPoints(TofCalibration* calibration, int size, double* times, double* masses)
	{
		gfd(calibration, size, false, times, masses, true);
	}

	/// <summary>
	/// Forwards to PowInt, so an integer exponent uses repeated squaring.
	/// </summary>
	internal static double pow(double _X, int _Y)
	{
		return PowInt(_X, _Y);
	}

	/// <summary>
	/// Supplies 5E-07 and 2000.0 as the first two arguments and passes mass for both array
	/// parameters of the wider overload.
	/// </summary>
	internal unsafe static int NonLinearMassCalib(double* time, double* mass, int numPoints, [In][Out] TAG_MAT_REGRESSION* fp)
	{
		return NonLinearMassCalib(5E-07, 2000.0, time, mass, mass, numPoints, fp);
	}

	/// <summary>
	/// Computes sqrt(a² + b²) as the larger magnitude times sqrt(1 + r²), with r the smaller over
	/// the larger, so large inputs are never squared: a 3 and b 4 give 4*sqrt(1.5625) = 5. When |a|
	/// does not exceed |b| and |b| is below 2.22e-16, the result is 0.
	/// </summary>
	internal static double Hypot(double a, double b)
	{
		double num = Math.Abs(a);
		double num2 = Math.Abs(b);
		double result;
		if (num > num2)
		{
			double num3 = num2 / num;
			result = Math.Sqrt(num3 * num3 + 1.0) * num;
		}
		else if (num2 < 2.220446049250313E-16)
		{
			result = 0.0;
		}
		else
		{
			double num4 = num / num2;
			double num5;
			if (num2 == 0.0)
			{
				num5 = 0.0;
			}
			else
			{
				num5 = Math.Sqrt(num4 * num4 + 1.0) * num2;
			}
			result = num5;
		}
		return result;
	}

	/// <summary>
	/// Binary exponentiation over the magnitude of _Y: each set bit multiplies the current square
	/// into the result, so 3 to the 5th (bits 101) gives 3, then 3*81 = 243. Negative exponents
	/// return the reciprocal, and _Y 0 returns 1.
	/// </summary>
	internal static double PowInt(double _X, int _Y)
	{
		uint num;
		if (_Y >= 0)
		{
			num = (uint)_Y;
		}
		else
		{
			num = (uint)(-_Y);
		}
		double num2 = 1.0;
		while (true)
		{
			if ((num & 1u) != 0u)
			{
				num2 *= _X;
			}
			num >>= 1;
			if (num == 0u)
			{
				break;
			}
			_X *= _X;
		}
		double result;
		if (_Y < 0)
		{
			result = 1.0 / num2;
		}
		else
		{
			result = num2;
		}
		return result;
	}

	internal unsafe static TofCalFormula GetPolynomialFormula(TofCalStepPolynomial* step)
	{
		return TofCalFormula.STTC_POLYNOMIAL;
	}

	/// <summary>
	/// Counts set bits among the low 16 bits only: flags 0x0105 gives 3, and higher bits are
	/// ignored.
	/// </summary>
	internal static int BitsSet(int flags)
	{
		int num2;
		int num = 0;
		int num3 = 1;
		uint num4 = 16u;
		do
		{
			if ((num3 & flags) > 0)
			{
				num++;
			}
			num3 <<= 1;
			// Adding uint.MaxValue wraps around and so decrements the 16-step counter.
			num4 += uint.MaxValue;
		}
		while (num4 > 0u);
		num2 = num;
		return num2;
	}

	internal unsafe static TofCalFormula GetTraditionalFormula(TofCalStepTraditional* step)
	{
		return TofCalFormula.STTC_TRADITIONAL;
	}

	internal unsafe static int GetTraditionalTermCount(TofCalStepTraditional* step)
	{
		return 2;
	}

	/// <summary>
	/// Uses mass = (A*(time - To))²: A 2, To 1 and time 6 give 100.
	/// </summary>
	internal unsafe static double TimeToMass([In][Out] mt* model, double time, double A, double To)
	{
		double result = A * (time - To);
		return result * result;
	}

	/// <summary>
	/// Inverts TimeToMass for the same A and To: mass 100 gives 1 + 10/2 = 6.
	/// </summary>
	internal unsafe static double MassToTime([In][Out] mt* model, double mass, double A, double To)
	{
		double result = To + Math.Sqrt(mass) / A;
		return result;
	}

	/// <summary>
	/// Compares the slope from the first point to the second with the slope from the first point to
	/// the third. It returns false when either run is zero, so a vertical segment never counts as
	/// steeper.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsFirstSlopeSteeper([In][Out] mt* model, double x1, double y1, double x2, double y2, double x3, double y3)
	{
		bool result = (x2 - x1 != 0.0 && x3 - x1 != 0.0) && (y2 - y1) / (x2 - x1) > (y3 - y1) / (x3 - x1);
		return result;
	}
}

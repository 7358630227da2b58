using System.Collections.Generic;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry 
{
	/// <summary>
	/// Specifies how to group multi-charged ions
	/// </summary>
	public enum DeisotopeOption
	{
		/// <summary>
		/// Multi-charged ions are not grouped together
		/// </summary>
		NoDeisotoping,
		/// <summary>
		/// For a group of multi-charged ions, intensities of higher m/z 
		/// ions are replaced by the intensity of the first ion (M0).
		/// </summary>
		RemoveHigherMzIons,
		/// <summary>
		/// Intensities of the ions are summed up together
		/// </summary>
		SumIonAbundance
	};
	/// <summary>
	/// Matching between two sets of ions
	/// </summary>
	public interface IAmrtMatch : IList<IIonMatch>
	{
		/// <summary>
		/// the AMRT match score of the overall quality of the matching
		/// </summary>
		double OverallScore { get;}
		/// <summary>
		/// ion pattern individual score (defined by compopund type settings)
		/// and it has been adjusted by the scaling factor caused by low confidence in low level signals
		/// </summary>
		double CombinedIonScore { get;}
		/// <summary>
		/// Mass-related score component of the overall match.
		/// </summary>
		double MassScore { get;}
		/// <summary>
		/// ion abudance related definitions
		/// </summary>
		double IonAbundanceScore { get;}
		/// <summary>
		/// ion sapacing related definitions
		/// </summary>
		double IonSpacingScore { get;}
		/// <summary>
		/// RT related difinitions
		/// </summary>
		double RtScore { get;}
		/// <summary>
		/// Tells whether RtScore holds a value.
		/// </summary>
		bool HasRtScore { get;}
		/// <summary>
		/// the reported scaling factor 
		/// </summary>
		double AbundanceScaleFactor { get;}
		/// <summary>
		/// m/z difference of the highest ions relative to the calculated = ((MzObs - MzCalc) / MzCalc * 1e6)
		/// </summary>
		double MassDiffFromCalcPpm { get;}
		/// <summary>
		/// m/z difference of the highest ions relative to the obsered = ((MzObs - MzCalc) / MzObs * 1e6)
		/// </summary>
		double MassDiffFromObsPpm { get;}
		/// <summary>
		/// = (MzObs - MzCalc) *1000
		/// </summary>
		double MassDiffFromCalcMDa { get;}
		/// <summary>
		/// = (MzObs - MzCalc) *1000
		/// </summary>
		double MassDiffFromObsMDa { get;}
		/// <summary>
		/// Returns an independent match that the caller may change without affecting this one.
		/// </summary>
		IAmrtMatch Clone();
	}

	/// <summary>
	/// expected deviation of a found ion (typically from its theoretical expected value)
	/// </summary>
	public interface IExpectedDeviationParameters
	{
		/// <summary>
		/// in mDa
		/// </summary>
		double MzDeviationMDa { get;set;}
		/// <summary>
		/// in ppm
		/// </summary>
		double MzDeviationPpm { get;set;}
		/// <summary>
		/// percentage
		/// </summary>
		double AbundanceDeviationPct { get;set;}
		/// <summary>
		/// in min
		/// </summary>
		double RtDeviationMin { get;set;}
		IExpectedDeviationParameters Clone();
	}

	/// <summary>
	/// settings for generating target ions by grouping peaks by isotope distribution pattern and ion spacing patter
	/// </summary>
	public interface IIonGroupingParameters
	{
		/// <summary>
		/// Absolute and relative tolerances for the m/z spacing between grouped ions.
		/// </summary>
		double MzSpacingToleranceMDa { get;set;}
		double MzSpacingTolerancePpm { get;set;}
		IsotopeModel IsotopeModel {get;set;}
		IIonGroupingParameters Clone();
	}
	public interface IIonGroupingParametersEx :IIonGroupingParameters
	{
		/// <summary>
		/// minimal charge for multi charged ions
		/// </summary>
		short MinZ {get;set;}
		/// <summary>
		/// maximal charge for multi charged ions
		/// </summary>
		short MaxZ { get;set;}
		DeisotopeOption DeisotopeOption {get;set;}
		/// <summary>
		/// Hides the base Clone so that callers keep the extended type.
		/// </summary>
		new IIonGroupingParametersEx Clone();
	}

	/// <summary>
	/// Uniquely describes an ion in terms of m/z and abundance
	/// </summary>
	public interface IIonMatch
	{
		/// <summary>
		/// Calculated (theoretical) m/z of the ion.
		/// </summary>
		double MzCalc { get;set;}
		/// <summary>
		/// m/z of the matched peak in the data
		/// </summary>
		double MzObs { get;set;}
		/// <summary>
		/// Calculated (theoretical) abundance of the ion.
		/// </summary>
		double AbundanceCalc { get;set;}
		/// <summary>
		/// abundance of the matched peak in the data
		/// </summary>
		double AbundanceObs { get;set;}
		/// <summary>
		/// m/z difference of the highest ions relative to the calculated = ((MzObs - MzCalc) / MzCalc * 1e6)
		/// </summary>
		double MzDiffFromCalcPpm { get;}
		/// <summary>
		/// m/z difference of the highest ions relative to the obsered = ((MzObs - MzCalc) / MzObs * 1e6)
		/// </summary>
		double MzDiffFromObsPpm { get;} 
		/// <summary>
		/// = (MzObs - MzCalc) *1000
		/// </summary>
		double MzDiffFromCalcMDa { get;}
		/// <summary>
		/// = (MzObs - MzCalc) *1000
		/// </summary>
		double MzDiffFromObsMDa { get;}
		IIonMatch Clone();
	}

	public interface IMsPeakExtractParamters
	{
		double MinProfilePeakValley { get; set; }
		double KeyPeakMzRangeExpansion { get; set; }
		double KeyPeakAbsMzTolerance { get; set; }
		double KeyPeakAbsThreshold { get; set; }
	}

	public interface IMsXyData
	{
		/// <summary>
		/// Attaches a TOF calibration to the data.
		/// </summary>
		void SetTofCalibration(ITofCal tofCal);
		bool IsProfileData
		{
			get; set;
		}
		/// <summary>
		/// MzArray and AbundArray are parallel arrays indexed by signal.
		/// </summary>
		double[] MzArray
		{
			set;
			get;
		}
		float[] AbundArray
		{
			get;
			set;
		}
		double CalA
		{
			get;
			set;
		}
		double CalTo
		{
			get;
			set;
		}
		double MinMz
		{
			get;
		}
		double MaxMz
		{
			get;
		}
		DataAnalysis.XSamplingType XSamplingType
		{
			get;
		}
	}
	/// <summary>
	/// Relative weights of the four score components in the overall score.
	/// </summary>
	public interface IScoreWeightingParameters
	{
		float MassScoreWeight { get;set;}
		float IonAbundanceScoreWeight { get;set;}
		float IonSpacingScoreWeight { get;set;}
		float RtScoreWeight { get;set;}
		IScoreWeightingParameters Clone();
	}

}

/*
 * Defines the option enumerations of the quantitation code. Every member has an explicit integer
 * value, so reordering members in source changes no value stored or compared as a number. Most
 * enums name a resources class through DisplayTextResourceAssembly and give each member a
 * DisplayTextResource key. BatchState, MethodState, MzCollisionResolutionStrategy and
 * SDKVisibility carry none of these attributes. MethodState is the only flags enum.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// None is 0, the value any field of this type holds before it is set.
	/// </summary>
	[DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
	public enum AlternativePeakCriteria
	{
		[DisplayTextResource("AlternativePeak_None")]
		None = 0,
		[DisplayTextResource("AlternativePeak_DeconvolutedLibraryMatchScore")]
		DeconvolutedLibraryMatchScore = 1,
	}

	/// <summary>
	/// Plain numbered states with no display text; Initial, at 0, is the default.
	/// </summary>
	public enum BatchState
	{
		Initial = 0,
		Processed = 1,
		ResultsCleaned = 2,
		ResultsDirty = 3,
	}

	[DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
	public enum BracketingType
	{
		[DisplayTextResource("BracketingType_None")]
		None = 0,
		[DisplayTextResource("BracketingType_Overlapped")]
		Overlapped = 1,
		[DisplayTextResource("BracketingType_SampleGroup")]
		SampleGroup = 2,
		[DisplayTextResource("BracketingType_StandardAddition")]
		StandardAddition = 3,
	}

	[DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
	public enum CalibrationMode
	{
		[DisplayTextResource("CalibrationMode_Average")]
		Average = 0,
		[DisplayTextResource("CalibrationMode_Replace")]
		Replace = 1,
		[DisplayTextResource("CalibrationMode_NoUpdate")]
		NoUpdate = 2,
	}

	/// <summary>
	/// This is not a flags enum, so HighLow is its own value 2. HighOnly | LowOnly evaluates to 1,
	/// which is LowOnly.
	/// </summary>
	[DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
	public enum CalibrationRangeFilter
	{
		[DisplayTextResource("CalibrationRangeFilter_HighOnly")]
		HighOnly = 0,
		[DisplayTextResource("CalibrationRangeFilter_LowOnly")]
		LowOnly = 1,
		[DisplayTextResource("CalibrationRangeFilter_HighLow")]
		HighLow = 2,
	}

	/// <summary>
	/// Method is 0 and so the default; ZeroStandard is the highest value at 4.
	/// </summary>
	[DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
	public enum CalibrationType
	{
		[DisplayTextResource("CalibrationType_Method")]
		Method = 0,
		[DisplayTextResource("CalibrationType_Calibration")]
		Calibration = 1,
		[DisplayTextResource("CalibrationType_QC")]
		QC = 2,
		[DisplayTextResource("CalibrationType_CC")]
		CC = 3,
		[DisplayTextResource("CalibrationType_ZeroStandard")]
		ZeroStandard = 4,
	}

	/// <summary>
	/// The first three members have the same names and values as in PlatesCalculationType and
	/// ResolutionCalculationType, so an integer cast between these enums keeps those three lined
	/// up.
	/// </summary>
	[DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
	public enum CapacityFactorCalculationType
	{
		[DisplayTextResource("CapacityFactorCalculationType_UnitedStatesPharmacopoeia")]
		UnitedStatesPharmacopoeia = 0,
		[DisplayTextResource("CapacityFactorCalculationType_JapanesePharmacopoeia")]
		JapanesePharmacopoeia = 1,
		[DisplayTextResource("CapacityFactorCalculationType_EuropeanPharmacopoeia")]
		EuropeanPharmacopoeia = 2,
	}

	[DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
	public enum ChromatographyType
	{
		[DisplayTextResource("ChromatographyType_None")]
		None = 0,
		[DisplayTextResource("ChromatographyType_LC")]
		LC = 1,
		[DisplayTextResource("ChromatographyType_GC")]
		GC = 2,
		[DisplayTextResource("ChromatographyType_CE")]
		CE = 3,
	}

	/// <summary>
	/// Values run from 0 to 6: the three Response members, then the three Concentration members,
	/// then TPHResponseSubtraction.
	/// </summary>
	[DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
	public enum CompoundMath
	{
		[DisplayTextResource("CompoundMath_ResponseSum")]
		ResponseSum = 0,
		[DisplayTextResource("CompoundMath_ResponseAverage")]
		ResponseAverage = 1,
		[DisplayTextResource("CompoundMath_ResponseRatio")]
		ResponseRatio = 2,
		[DisplayTextResource("CompoundMath_ConcentrationSum")]
		ConcentrationSum = 3,
		[DisplayTextResource("CompoundMath_ConcentrationAverage")]
		ConcentrationAverage = 4,
		[DisplayTextResource("CompoundMath_ConcentrationRatio")]
		ConcentrationRatio = 5,
		[DisplayTextResource("CompoundMath_TPHResponseSubtraction")]
		TPHResponseSubtraction = 6,
	}

	/// <summary>
	/// The resource key for MatrixSpike is CompoundType_Matrix_Spike, with an extra underscore, so
	/// searching by the member name will not find it.
	/// </summary>
	[DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
	public enum CompoundType
	{
		[DisplayTextResource("CompoundType_Target")]
		Target = 0,
		[DisplayTextResource("CompoundType_ISTD")]
		ISTD = 1,
		[DisplayTextResource("CompoundType_Surrogate")]
		Surrogate = 2,
		[DisplayTextResource("CompoundType_Matrix_Spike")]
		MatrixSpike = 3,
	}

	/// <summary>
	/// Eleven members numbered 0 to 10 in order. The LC and GC variants keep their member-name
	/// underscores in their resource keys.
	/// </summary>
	[DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
	public enum IntegratorType
	{
		[DisplayTextResource("IntegratorType_Agile")]
		Agile = 0,
		[DisplayTextResource("IntegratorType_Agile2")]
		Agile2 = 1,
		[DisplayTextResource("IntegratorType_RTE")]
		RTE = 2,
		[DisplayTextResource("IntegratorType_AutoMagic")]
		AutoMagic = 3,
		[DisplayTextResource("IntegratorType_AutoMagic_LC")]
		AutoMagic_LC = 4,
		[DisplayTextResource("IntegratorType_AutoMagic_GC")]
		AutoMagic_GC = 5,
		[DisplayTextResource("IntegratorType_FollowBaseline_LC")]
		FollowBaseline_LC = 6,
		[DisplayTextResource("IntegratorType_FollowBaseline_GC")]
		FollowBaseline_GC = 7,
		[DisplayTextResource("IntegratorType_Genie")]
		Genie = 8,
		[DisplayTextResource("IntegratorType_Claire")]
		Claire = 9,
		[DisplayTextResource("IntegratorType_SpectralSummer")]
		SpectralSummer = 10,
	}

	/// <summary>
	/// Thomsons is 0 and so the default.
	/// </summary>
	[DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
	public enum MZDeltaUnits
	{
		[DisplayTextResource("MZDeltaUnits_Thomsons")]
		Thomsons = 0,
		[DisplayTextResource("MZDeltaUnits_PPM")]
		PPM = 1,
		[DisplayTextResource("MZDeltaUnits_Percent")]
		Percent = 2,
	}

	/// <summary>
	/// Each defined state is its own bit of a uint, so states combine with |: CompoundsDefined |
	/// ISTDsDefined is 3, and all four together give 15. CreatedEmpty is 0 and means no bit is set,
	/// so test it with equality rather than HasFlag, which returns true for 0 on any value.
	/// </summary>
	[Flags]
	public enum MethodState : uint
	{
		CreatedEmpty = 0u,
		CompoundsDefined = 1u,
		ISTDsDefined = 2u,
		QualifiersDefined = 4u,
		CalibrationDefined = 8u,
	}

	/// <summary>
	/// No display text is attached; Sum, at 0, is the default.
	/// </summary>
	public enum MzCollisionResolutionStrategy
	{
		Sum = 0,
		Max = 1,
		Throw = 2,
	}

	/// <summary>
	/// Sample is 0 and so the default.
	/// </summary>
	[DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
	public enum NoiseReferenceSignal
	{
		[DisplayTextResource("NoiseReferenceSignal_Sample")]
		Sample = 0,
		[DisplayTextResource("NoiseReferenceSignal_Blank")]
		Blank = 1,
	}

	/// <summary>
	/// CloseRT is 0 and so the default; GreatestQValue is 3.
	/// </summary>
	[DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
	public enum PeakSelectionCriterion
	{
		[DisplayTextResource("PeakSelectionCriterion_CloseRT")]
		CloseRT = 0,
		[DisplayTextResource("PeakSelectionCriterion_CloseRTQual")]
		CloseRTQual = 1,
		[DisplayTextResource("PeakSelectionCriterion_GreatestResponse")]
		GreatestResponse = 2,
		[DisplayTextResource("PeakSelectionCriterion_GreatestQValue")]
		GreatestQValue = 3,
	}

	[DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
	public enum PlatesCalculationType
	{
		[DisplayTextResource("PlatesCalculationType_UnitedStatesPharmacopoeia")]
		UnitedStatesPharmacopoeia = 0,
		[DisplayTextResource("PlatesCalculationType_JapanesePharmacopoeia")]
		JapanesePharmacopoeia = 1,
		[DisplayTextResource("PlatesCalculationType_EuropeanPharmacopoeia")]
		EuropeanPharmacopoeia = 2,
	}

	/// <summary>
	/// Area is 0 and so the default; Height is 1.
	/// </summary>
	[DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
	public enum QuantitationMode
	{
		[DisplayTextResource("QuantitationMode_Area")]
		Area = 0,
		[DisplayTextResource("QuantitationMode_Height")]
		Height = 1,
	}

	/// <summary>
	/// Minutes is 0 and so the default.
	/// </summary>
	[DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
	public enum RTRecognitionWindowUnits
	{
		[DisplayTextResource("RTRecognitionWindowUnits_Minutes")]
		Minutes = 0,
		[DisplayTextResource("RTRecognitionWindowUnits_Percent")]
		Percent = 1,
	}

	/// <summary>
	/// Members 3 to 5 use resource keys that do not follow their member names:
	/// ValleyHeightPeakHeightRatio uses ResolutionCalculationType_DOE, and the average and sum
	/// ratios use the EPAPeakHeightAverage and EPAPeakHeightSum keys.
	/// </summary>
	[DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
	public enum ResolutionCalculationType
	{
		[DisplayTextResource("ResolutionCalculationType_UnitedStatesPharmacopoeia")]
		UnitedStatesPharmacopoeia = 0,
		[DisplayTextResource("ResolutionCalculationType_JapanesePharmacopoeia")]
		JapanesePharmacopoeia = 1,
		[DisplayTextResource("ResolutionCalculationType_EuropeanPharmacopoeia")]
		EuropeanPharmacopoeia = 2,
		[DisplayTextResource("ResolutionCalculationType_DOE")]
		ValleyHeightPeakHeightRatio = 3,
		[DisplayTextResource("ResolutionCalculationType_EPAPeakHeightAverage")]
		ValleyHeightToPeakHeightAverageRatio = 4,
		[DisplayTextResource("ResolutionCalculationType_EPAPeakHeightSum")]
		ValleyHeightToPeakHeightSumRatio = 5,
	}

	/// <summary>
	/// Read through the SDKVisible attribute, which marks the interfaces in NumericFormat.cs as
	/// InternalOnly. Public is 0 and so the default.
	/// </summary>
	public enum SDKVisibility
	{
		Public = 0,
		InternalOnly = 1,
		Hidden = 2,
	}

	/// <summary>
	/// Eleven members numbered 0 to 10. DoubleBlank, MatrixDup, MatrixBlank, TuneCheck and
	/// ResponseCheck put underscores between words in their keys, e.g. SampleType_Double_Blank.
	/// </summary>
	[DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
	public enum SampleType
	{
		[DisplayTextResource("SampleType_Sample")]
		Sample = 0,
		[DisplayTextResource("SampleType_Blank")]
		Blank = 1,
		[DisplayTextResource("SampleType_Calibration")]
		Calibration = 2,
		[DisplayTextResource("SampleType_QC")]
		QC = 3,
		[DisplayTextResource("SampleType_CC")]
		CC = 4,
		[DisplayTextResource("SampleType_Double_Blank")]
		DoubleBlank = 5,
		[DisplayTextResource("SampleType_Matrix")]
		Matrix = 6,
		[DisplayTextResource("SampleType_Matrix_Dup")]
		MatrixDup = 7,
		[DisplayTextResource("SampleType_Matrix_Blank")]
		MatrixBlank = 8,
		[DisplayTextResource("SampleType_Tune_Check")]
		TuneCheck = 9,
		[DisplayTextResource("SampleType_Response_Check")]
		ResponseCheck = 10,
	}

	/// <summary>
	/// MRM is 0 and so the default. This enum is separate from the string ScanType property of
	/// CefSpectrum, which the CEF reader fills with raw attribute text.
	/// </summary>
	[DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
	public enum ScanType
	{
		[DisplayTextResource("ScanType_MRM")]
		MRM = 0,
		[DisplayTextResource("ScanType_NeutralLoss")]
		NeutralLoss = 1,
		[DisplayTextResource("ScanType_NeutralGain")]
		NeutralGain = 2,
		[DisplayTextResource("ScanType_ProductIon")]
		ProductIon = 3,
		[DisplayTextResource("ScanType_PrecursorIon")]
		PrecursorIon = 4,
		[DisplayTextResource("ScanType_Ms1Scan")]
		Ms1Scan = 5,
		[DisplayTextResource("ScanType_Ms2Scan")]
		Ms2Scan = 6,
		[DisplayTextResource("ScanType_Ms1SIM")]
		Ms1SIM = 7,
		[DisplayTextResource("ScanType_Ms2SIM")]
		Ms2SIM = 8,
	}

	/// <summary>
	/// The two Savitzky-Golay members use the shortened keys SmoothingType_SG23 and
	/// SmoothingType_SG45.
	/// </summary>
	[DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
	public enum SmoothingType
	{
		[DisplayTextResource("SmoothingType_None")]
		None = 0,
		[DisplayTextResource("SmoothingType_Gaussian")]
		Gaussian = 1,
		[DisplayTextResource("SmoothingType_SG23")]
		SavitzkyGolay23 = 2,
		[DisplayTextResource("SmoothingType_SG45")]
		SavitzkyGolay45 = 3,
	}
}

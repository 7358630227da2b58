/*
 * Defines the named option sets used across the review code, such as analysis steps, chromatogram,
 * library and spectrum kinds, peak labels and report layout; Lanraren.Grid supplies the
 * GridEnumColor attribute that ties a color name to some values.
 */
using Lanraren.Grid;

namespace SearchReview
{
	public enum AnalysisAction
	{
		ExtractSignals = 0,
		FindPeaks = 1,
		ExtractSpectra = 2,
		SearchLibrary = 3,
		Correlate = 4,
	}

	public enum ChromatogramType
	{
		Unknown = 0,
		Fid = 1,
		Tic = 2,
	}

	public enum ColumnPhaseType
	{
		/// <summary>
		/// Unknown is the only phase value given a color name, so the three known phases carry
		/// none.
		/// </summary>
		[GridEnumColor("Red")]
		Unknown = 0,
		NonPolar = 1,
		SemiPolar = 2,
		Polar = 3,
	}

	public enum CombineMultiSampleReport
	{
		AllInOne = 0,
		OneByOne = 1,
	}

	public enum ContentAlignment
	{
		/// <summary>
		/// Every other value is a single bit, and each row repeats the row above shifted left by
		/// four, e.g. MiddleLeft 16 is TopLeft 1 shifted four.
		/// </summary>
		NotSet = 0,
		TopLeft = 1,
		TopCenter = 2,
		TopRight = 4,
		MiddleLeft = 16,
		MiddleCenter = 32,
		MiddleRight = 64,
		BottomLeft = 256,
		BottomCenter = 512,
		BottomRight = 1024,
	}

	public enum FidNormalizedAreaSource
	{
		Unknown = 0,
		FID = 1,
		Normalized = 2,
		Estimated = 3,
		TIC = 4,
	}

	public enum LibraryField
	{
		None = 0,
		BoilingPoint = 1,
		MeltingPoint = 2,
		RetentionTime = 3,
		RetentionIndex = 4,
		CompoundName = 5,
	}

	public enum LibraryFileType
	{
		None = 0,
		DotL = 1,
		Xml = 2,
		CasRi = 3,
	}

	public enum LibraryScreeningType
	{
		None = 0,
		Normal = 1,
		Fast = 2,
	}

	public enum LineupHeatMapField
	{
		None = 0,
		FidArea = 1,
		FidAmount = 2,
		Area = 3,
		Amount = 4,
		Match = 5,
		BatchMatch = 6,
	}

	public enum PeakLabels
	{
		Name = 0,
		RT = 1,
		RI = 2,
		Area = 3,
		Height = 4,
		AreaPercent = 5,
		Amount = 6,
		SamplePercent = 7,
	}

	public enum PeakSpectrum
	{
		Apex = 0,
		AverageUpper25Pct = 1,
	}

	public enum SampleTypes
	{
		[GridEnumColor("Yellow")]
		Undefined = 0,
		[GridEnumColor("White")]
		Blank = 1,
		[GridEnumColor("Lime")]
		Sample = 2,
		[GridEnumColor("Red")]
		Calibration = 3,
		[GridEnumColor("Blue")]
		QC = 4,
	}

	public enum SpectrumType
	{
		Peak = 0,
		BackGround = 1,
		Deconvoluted = 2,
		Result = 3,
	}
}

using System;

namespace Agilent.MassSpectrometry.DataAnalysis.MassHunter
{
	/// <summary>
	/// Data container for metadata
	/// </summary>
	public class SpectrumSetMetadata
	{
		/// <summary>
		/// Minimum time range in ns. This will be the time for m/z = 1.
		/// </summary>
		public double MinCalibratedTimeRangeInNS;

		/// <summary>
		/// Maximum time range in ns. This will be the time for maximum mz in the survey scan.
		/// </summary>
		public double MaxCalibratedTimeRangeInNS;

		/// <summary>
		/// Minimum acquisition mz indicated in the method that was used to acquire the datafile.
		/// this will be used for checking if the acquisition mz is "Auto" or "Sieve"
		/// </summary>
		public double MinAcqMZ;

		/// <summary>
		/// Maximum acquisition mz indicated in the method that was used to acquire the datafile.
		/// this will be used for checking if the acquisition mz is "Auto" or "Sieve"
		/// </summary>
		public double MaxAcqMZ;

		/// <summary>
		/// Defines the time precision of the raw data in nanoseconds for a TOF.
		/// </summary>
		public float MZBinWidthInNS;

		/// <summary>
		/// Instrument Type.
		/// </summary>
		public MSInstrumentType InstrumentType;

		/// <summary>
		/// Source Type.
		/// </summary>
		public MSSourceType SourceType;

		/// <summary>
		/// Source polarity.
		/// </summary>
		public MSPolarity Polarity;

		/// <summary>
		/// Instrument Version.
		/// </summary>
		public string InstrumentVersion;

		/// <summary>
		/// Calibration coeffecient count. Max is 5.
		/// </summary>
		public int CalibCoeffecientCount;

		/// <summary>
		/// Order sets the underlying values; Unknown is 0, the default.
		/// </summary>
		public enum MSInstrumentType
		{
			Unknown,
			TOF,
			QTOF,
			IonTrap,
			QUAD,
			QQQ
		}

		public enum MSSourceType
		{
			/// <summary>
			/// Unkonwn is the default member with value 0.
			/// </summary>
			Unkonwn,
			MALDI,
			ESI,
			EI
		}

		public enum MSPolarity
		{
			/// <summary>
			/// Unknown is 0, the value of an unset field.
			/// </summary>
			Unknown,
			Positive,
			Negative
		}
	}
}

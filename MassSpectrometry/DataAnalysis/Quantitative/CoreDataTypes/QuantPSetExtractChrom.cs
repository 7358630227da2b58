/*
 * Holds the settings for extracting a chromatogram from mass spectrometry data, with the defaults
 * set on the fields at the bottom of the class. Most settings are reached through the explicitly
 * implemented IPSetExtractChrom members, each of which reads and writes one private field; a few
 * extra settings are public properties on the class itself. Clone builds a fresh instance and
 * copies every field into it, casting to the class for settings the interface lacks, and Equals
 * compares those fields back one by one. CloneImpl routes the base QuantPSet cloning path into
 * that same Clone, so both paths give the same copy.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
	/// <summary>
	/// The IPSetExtractChrom members are explicit implementations, so code holding a
	/// QuantPSetExtractChrom reference sees only the public properties; reaching ChromatogramType,
	/// ScanRange and the rest needs a cast to IPSetExtractChrom.
	/// </summary>
	public class QuantPSetExtractChrom : QuantPSet, IPSetExtractChrom
	{
		#region Properties

		/// <summary>
		/// Like IntegratorName and NoiseType, this has no initializer, so a new instance returns
		/// null here until a value is assigned.
		/// </summary>
		public string CompoundName
		{
			get { return _compoundName; }
			set { _compoundName = value; }
		}

		public string IntegratorName
		{
			get { return _integratorName; }
			set { _integratorName = value; }
		}

		/// <summary>
		/// Gets or sets the noise threshold type used in the calculation of peak detection threshold.
		/// </summary>
		public string NoiseType
		{
			get { return _noiseType; }
			set { _noiseType = value; }
		}

		/// <summary>
		/// Gets or sets the noise multiplier used in the calculation of peak detection threshold.
		/// </summary>
		public double NoiseMultiplier
		{
			get { return _noiseMultiplier; }
			set { _noiseMultiplier = value; }
		}

		/// <summary>
		/// Gets or sets a flag that indicates whether we must first use an EIC instead if the FeatureChromatogram is empty for a given result.
		/// </summary>
		public Boolean UseEicIfEmptyFeatureChrom
		{
			get { return _useEicIfEmptyFeatureChrom; }
			set { _useEicIfEmptyFeatureChrom = value; }
		}

		/// <summary>
		/// Starts true through m_needTitle, while Smoothing starts false; Clone copies both.
		/// </summary>
		public Boolean NeedTitle
		{
			get
			{
				return m_needTitle;
			}
			set
			{
				m_needTitle = value;
			}
		}

		public Boolean Smoothing
		{
			get
			{
				return m_smoothing;
			}
			set
			{
				m_smoothing = value;
			}
		}

		#endregion

		#region IPSetExtractChrom members

		double IPSetExtractChrom.AsymmetricMzWidthHigh
		{
			get
			{
				return m_asymmetricMzWidthHigh;
			}
			set
			{
				m_asymmetricMzWidthHigh = value;
			}
		}

		double IPSetExtractChrom.AsymmetricMzWidthLow
		{
			get
			{
				return m_asymmetricMzWidthLow;
			}
			set
			{
				m_asymmetricMzWidthLow = value;
			}
		}

		IRange IPSetExtractChrom.ChargeStateLimits
		{
			get
			{
				return m_chargeStateLimits;
			}
			set
			{
				m_chargeStateLimits = value;
			}
		}

		ChromType IPSetExtractChrom.ChromatogramType
		{
			get
			{
				return m_chromatogramType;
			}
			set
			{
				m_chromatogramType = value;
			}
		}

		/// <summary>
		/// Starts from a new instance that has the field defaults, then overwrites each field from
		/// this one. Range members get their own Clone call instead of a shared reference. Enums,
		/// numbers and strings are assigned directly.
		/// </summary>
		IPSetExtractChrom IPSetExtractChrom.Clone()
		{
			// The clone is typed as the interface because the explicit members can only be set
			// through an IPSetExtractChrom reference; class-only settings need the casts below.
			IPSetExtractChrom clone = new QuantPSetExtractChrom();

			clone.AsymmetricMzWidthHigh = m_asymmetricMzWidthHigh;
			clone.AsymmetricMzWidthLow = m_asymmetricMzWidthLow;
			// The null check keeps a null range null instead of calling Clone on it; the same
			// guard repeats for every range and range collection below.
			clone.ChargeStateLimits = m_chargeStateLimits == null ? null : m_chargeStateLimits.Clone();
			clone.ChromatogramType = m_chromatogramType;
			clone.CollisionEnergy = m_collisionEnergy == null ? null : m_collisionEnergy.Clone();
			clone.DesiredMSStorage = m_desiredMSStorage;
			clone.DeviceName = m_deviceName;
			clone.DoCycleSum = m_doCycleSum;
			clone.ExtractOneChromatogramPerScanSegment = m_extractOneChromatogramPerScanSegment;
			clone.FragmentorVoltage = m_fragmentorVoltage == null ? null : m_fragmentorVoltage.Clone();
			clone.IncludeMassRanges = m_includeMassRanges == null ? null : m_includeMassRanges.Clone();
			clone.Integrate = m_integrate;
			clone.IonPolarityFilter = m_ionPolarityFilter;
			clone.IonizationMode = m_ionizationMode;
			clone.MSLevelFilter = m_msLevelFilter;
			clone.MSScanTypeFilter = m_msScanTypeFilter;
			((QuantPSetExtractChrom)clone).m_multipleDevicesPresent = m_multipleDevicesPresent;
			clone.MzOfInterestFilter = m_mzOfInterestFilter == null ? null : m_mzOfInterestFilter.Clone();
			// Compound name, integrator name, noise type, noise multiplier, empty-feature fallback
			// and smoothing are public only on this class, so they are set through the cast.
			((QuantPSetExtractChrom)clone).CompoundName = this.CompoundName;
			((QuantPSetExtractChrom)clone).IntegratorName = this.IntegratorName;
			((QuantPSetExtractChrom)clone).NoiseType = this.NoiseType;
			((QuantPSetExtractChrom)clone).NoiseMultiplier = this.NoiseMultiplier;
			((QuantPSetExtractChrom)clone).UseEicIfEmptyFeatureChrom = this.UseEicIfEmptyFeatureChrom;
			((QuantPSetExtractChrom)clone).Smoothing = this.Smoothing;
			clone.OrdinalNumber = m_ordinalNumber;
			clone.ReferenceWavelength = m_referenceWavelength == null ? null : m_referenceWavelength.Clone();
			clone.ScanRange = m_scanRange == null ? null : m_scanRange.Clone();
			clone.ScanSegmentNumber = m_scanSegmentNumber == null ? null : m_scanSegmentNumber.Clone();
			clone.SignalDescription = m_signalDescription;
			clone.SignalName = m_signalName;
			clone.SignalWavelength = m_signalWavelength == null ? null : m_signalWavelength.Clone();
			clone.SingleChromatogram = m_singleChromatogram;
			clone.SingleMzExpansionMode = m_singleMzExpansionMode;
			clone.SingleMzWidth = m_singleMzWidth;
			clone.SinglePpmWidth = m_singlePpmWidth;
			clone.UseReference = m_useReference;
			clone.YValueInCounts = m_yValueInCounts;

			((QuantPSetExtractChrom)clone).NeedTitle = this.NeedTitle;

			return clone;
		}

		IRange IPSetExtractChrom.CollisionEnergy
		{
			get
			{
				return m_collisionEnergy;
			}
			set
			{
				m_collisionEnergy = value;
			}
		}

		/// <summary>
		/// DeviceType, FileInformation, DispersionField and CompensationField throw
		/// NotImplementedException, so generic code that walks every IPSetExtractChrom member fails
		/// on this class.
		/// </summary>
		string IPSetExtractChrom.Description
		{
			// There is no setter, so the text is always derived from the chromatogram type:
			// TotalIon gives "TIC", and any other value gives its enum member name through
			// ToString. A new instance defaults to TotalIon and so describes itself as "TIC".
			get { return m_chromatogramType == ChromType.TotalIon ? "TIC" : m_chromatogramType.ToString(); }
		}

		DesiredMSStorageType IPSetExtractChrom.DesiredMSStorage
		{
			get
			{
				return m_desiredMSStorage;
			}
			set
			{
				m_desiredMSStorage = value;
			}
		}

		string IPSetExtractChrom.DeviceName
		{
			get
			{
				return m_deviceName;
			}
			set
			{
				m_deviceName = value;
			}
		}

		Int32 IPSetExtractChrom.DeviceType
		{
			get { throw new NotImplementedException(); }
		}

		Boolean IPSetExtractChrom.DoCycleSum
		{
			get
			{
				return m_doCycleSum;
			}
			set
			{
				m_doCycleSum = value;
			}
		}

		/// <summary>
		/// Field-by-field comparison matching what Clone copies, plus MultipleDevicesPresent. Range
		/// fields are compared with the static object.Equals, so a null range matches only a null
		/// range. The final cast means other must be a
		/// QuantPSetExtractChrom or an InvalidCastException is thrown. The public-only settings
		/// other than NeedTitle are not compared.
		/// </summary>
		Boolean IPSetExtractChrom.Equals(IPSetExtractChrom other)
		{
			// A null other throws NullReferenceException at the first member access. Doubles are
			// compared with ==, so widths must match exactly: 0.5 and 0.50000001 differ, and a NaN
			// width makes an instance unequal even to itself. Strings are compared by value.
			return other.AsymmetricMzWidthHigh == m_asymmetricMzWidthHigh &&
					other.AsymmetricMzWidthLow == m_asymmetricMzWidthLow &&
					object.Equals(other.ChargeStateLimits, m_chargeStateLimits) &&
					other.ChromatogramType == m_chromatogramType &&
					object.Equals(other.CollisionEnergy, m_collisionEnergy) &&
					other.DesiredMSStorage == m_desiredMSStorage &&
					other.DeviceName == m_deviceName &&
					other.DoCycleSum == m_doCycleSum &&
					other.ExtractOneChromatogramPerScanSegment == m_extractOneChromatogramPerScanSegment &&
					object.Equals(other.FragmentorVoltage, m_fragmentorVoltage) &&
					object.Equals(other.IncludeMassRanges, m_includeMassRanges) &&
					other.Integrate == m_integrate &&
					other.IonPolarityFilter == m_ionPolarityFilter &&
					other.IonizationMode == m_ionizationMode &&
					other.MSLevelFilter == m_msLevelFilter &&
					other.MSScanTypeFilter == m_msScanTypeFilter &&
					other.MultipleDevicesPresent == m_multipleDevicesPresent &&
					object.Equals(other.MzOfInterestFilter, m_mzOfInterestFilter) &&
					other.OrdinalNumber == m_ordinalNumber &&
					object.Equals(other.ReferenceWavelength, m_referenceWavelength) &&
					object.Equals(other.ScanRange, m_scanRange) &&
					object.Equals(other.ScanSegmentNumber, m_scanSegmentNumber) &&
					other.SignalDescription == m_signalDescription &&
					other.SignalName == m_signalName &&
					object.Equals(other.SignalWavelength, m_signalWavelength) &&
					other.SingleChromatogram == m_singleChromatogram &&
					other.SingleMzExpansionMode == m_singleMzExpansionMode &&
					other.SingleMzWidth == m_singleMzWidth &&
					other.SinglePpmWidth == m_singlePpmWidth &&
					other.UseReference == m_useReference &&
					other.YValueInCounts == m_yValueInCounts &&
					((QuantPSetExtractChrom)other).NeedTitle == this.NeedTitle;
		}

		Boolean IPSetExtractChrom.ExtractOneChromatogramPerScanSegment
		{
			get
			{
				return m_extractOneChromatogramPerScanSegment;
			}
			set
			{
				m_extractOneChromatogramPerScanSegment = value;
			}
		}

		IBDAFileInformation IPSetExtractChrom.FileInformation
		{
			get
			{
				throw new NotImplementedException();
			}
			set
			{
				throw new NotImplementedException();
			}
		}

		IRange IPSetExtractChrom.FragmentorVoltage
		{
			get
			{
				return m_fragmentorVoltage;
			}
			set
			{
				m_fragmentorVoltage = value;
			}
		}

		RangeCollection IPSetExtractChrom.IncludeMassRanges
		{
			get
			{
				return m_includeMassRanges;
			}
			set
			{
				m_includeMassRanges = value;
			}
		}

		Boolean IPSetExtractChrom.Integrate
		{
			get
			{
				return m_integrate;
			}
			set
			{
				m_integrate = value;
			}
		}

		IonPolarity IPSetExtractChrom.IonPolarityFilter
		{
			get
			{
				return m_ionPolarityFilter;
			}
			set
			{
				m_ionPolarityFilter = value;
			}
		}

		IonizationMode IPSetExtractChrom.IonizationMode
		{
			get
			{
				return m_ionizationMode;
			}
			set
			{
				m_ionizationMode = value;
			}
		}

		MSLevel IPSetExtractChrom.MSLevelFilter
		{
			get
			{
				return m_msLevelFilter;
			}
			set
			{
				m_msLevelFilter = value;
			}
		}

		MSScanType IPSetExtractChrom.MSScanTypeFilter
		{
			get
			{
				return m_msScanTypeFilter;
			}
			set
			{
				m_msScanTypeFilter = value;
			}
		}

		/// <summary>
		/// Read-only through the interface; within this class m_multipleDevicesPresent is written
		/// only inside Clone, which copies it from the source, so otherwise it keeps its false
		/// default.
		/// </summary>
		Boolean IPSetExtractChrom.MultipleDevicesPresent
		{
			get
			{
				return m_multipleDevicesPresent;
			}
		}

		RangeCollection IPSetExtractChrom.MzOfInterestFilter
		{
			get
			{
				return m_mzOfInterestFilter;
			}
			set
			{
				m_mzOfInterestFilter = value;
			}
		}

		Int64 IPSetExtractChrom.OrdinalNumber
		{
			get
			{
				return m_ordinalNumber;
			}
			set
			{
				m_ordinalNumber = value;
			}
		}

		IRange IPSetExtractChrom.ReferenceWavelength
		{
			get
			{
				return m_referenceWavelength;
			}
			set
			{
				m_referenceWavelength = value;
			}
		}

		IRange IPSetExtractChrom.ScanRange
		{
			get
			{
				return m_scanRange;
			}
			set
			{
				m_scanRange = value;
			}
		}

		IRange IPSetExtractChrom.ScanSegmentNumber
		{
			get
			{
				return m_scanSegmentNumber;
			}
			set
			{
				m_scanSegmentNumber = value;
			}
		}

		String IPSetExtractChrom.SignalDescription
		{
			get
			{
				return m_signalDescription;
			}
			set
			{
				m_signalDescription = value;
			}
		}

		String IPSetExtractChrom.SignalName
		{
			get
			{
				return m_signalName;
			}
			set
			{
				m_signalName = value;
			}
		}

		IRange IPSetExtractChrom.SignalWavelength
		{
			get
			{
				return m_signalWavelength;
			}
			set
			{
				m_signalWavelength = value;
			}
		}

		Boolean IPSetExtractChrom.SingleChromatogram
		{
			get
			{
				return m_singleChromatogram;
			}
			set
			{
				m_singleChromatogram = value;
			}
		}

		SingleMzExpansionMode IPSetExtractChrom.SingleMzExpansionMode
		{
			get
			{
				return m_singleMzExpansionMode;
			}
			set
			{
				m_singleMzExpansionMode = value;
			}
		}

		Double IPSetExtractChrom.SingleMzWidth
		{
			get
			{
				return m_singleMzWidth;
			}
			set
			{
				m_singleMzWidth = value;
			}
		}

		Double IPSetExtractChrom.SinglePpmWidth
		{
			get
			{
				return m_singlePpmWidth;
			}
			set
			{
				m_singlePpmWidth = value;
			}
		}

		Boolean IPSetExtractChrom.UseReference
		{
			get
			{
				return m_useReference;
			}
			set
			{
				m_useReference = value;
			}
		}

		Boolean IPSetExtractChrom.YValueInCounts
		{
			get
			{
				return m_yValueInCounts;
			}
			set
			{
				m_yValueInCounts = value;
			}
		}

		IRange IPSetExtractChrom.DispersionField
		{
			get
			{
				throw new NotImplementedException();
			}
			set
			{
				throw new NotImplementedException();
			}
		}

		IRange IPSetExtractChrom.CompensationField
		{
			get
			{
				throw new NotImplementedException();
			}
			set
			{
				throw new NotImplementedException();
			}
		}

		#endregion

		/// <summary>
		/// Overrides the QuantPSet cloning hook by delegating to the explicit
		/// IPSetExtractChrom.Clone, which cannot be called on this without first casting to the
		/// interface.
		/// </summary>
		protected override object CloneImpl()
		{
			return (this as IPSetExtractChrom).Clone();
		}

		/// <summary>
		/// The field initializers below are the defaults every new instance starts with, including
		/// the blank instance that Clone creates before it overwrites the fields.
		/// </summary>
		private Double m_asymmetricMzWidthHigh = 0.7;

		private Double m_asymmetricMzWidthLow = 0.3;

		private IRange m_chargeStateLimits = new MinMaxRange(1, 3);

		private ChromType m_chromatogramType = ChromType.TotalIon;

		/// <summary>
		/// Collision energy, fragmentor voltage, scan range and scan segment number all start as
		/// argument-free MinMaxRange objects, and the two RangeCollection fields start empty. None
		/// of the range fields is null unless a caller assigns null, so the null guards in Clone
		/// only matter after such an assignment.
		/// </summary>
		private IRange m_collisionEnergy = new MinMaxRange();

		private DesiredMSStorageType m_desiredMSStorage = DesiredMSStorageType.All;

		private String m_deviceName = String.Empty;

		private Boolean m_doCycleSum = true;

		private Boolean m_extractOneChromatogramPerScanSegment = false;

		private IRange m_fragmentorVoltage = new MinMaxRange();

		private RangeCollection m_includeMassRanges = new RangeCollection();

		private Boolean m_integrate = false;

		private IonPolarity m_ionPolarityFilter = IonPolarity.Both;

		private IonizationMode m_ionizationMode = IonizationMode.Unspecified;

		private MSLevel m_msLevelFilter = MSLevel.All;

		private MSScanType m_msScanTypeFilter = MSScanType.All;

		private Boolean m_multipleDevicesPresent = false;

		private RangeCollection m_mzOfInterestFilter = new RangeCollection();

		/// <summary>
		/// Ordinal number starts at 1 here.
		/// </summary>
		private Int64 m_ordinalNumber = 1;

		/// <summary>
		/// The reference and signal wavelengths are built from the same arguments but as two
		/// separate objects, so changing one range does not change the other.
		/// </summary>
		private IRange m_referenceWavelength = new CenterWidthRange(250.0, 40.0);

		private IRange m_scanRange = new MinMaxRange();

		private IRange m_scanSegmentNumber = new MinMaxRange();

		private String m_signalDescription = String.Empty;

		private String m_signalName = String.Empty;

		private IRange m_signalWavelength = new CenterWidthRange(250.0, 40.0);

		private Boolean m_singleChromatogram = false;

		private SingleMzExpansionMode m_singleMzExpansionMode = SingleMzExpansionMode.Manual;

		private Double m_singleMzWidth = 0.5;

		private Double m_singlePpmWidth = 100.0;

		private Boolean m_useReference = false;

		private Boolean m_yValueInCounts = true;

		/// <summary>
		/// The class-only settings below have no initializer and start as null, 0 or false;
		/// m_needTitle is the exception and starts true.
		/// </summary>
		private string _compoundName;

		private string _integratorName;

		private string _noiseType;

		private double _noiseMultiplier;

		private bool _useEicIfEmptyFeatureChrom;

		private Boolean m_needTitle = true;

		private Boolean m_smoothing;

	}
}

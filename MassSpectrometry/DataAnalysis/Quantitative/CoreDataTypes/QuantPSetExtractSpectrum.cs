/*
 * Holds the settings for extracting a spectrum, split between explicitly implemented
 * IPSetExtractSpectrum members and public properties that only this class exposes. Each property
 * reads and writes one private field. Most fields keep the language defaults, so many range
 * members start null. Clone and Equals work over the same set of members and reach the class-only
 * ones through a cast. CloneImpl sends the base QuantPSet cloning path into that Clone.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
	/// <summary>
	/// DeviceName, ReferenceWavelength, SignalName, SignalWavelength and UseReference are public
	/// properties on this class, so Clone and Equals read and write them through the class type
	/// rather than the interface.
	/// </summary>
	public class QuantPSetExtractSpectrum : QuantPSet, IPSetExtractSpectrum
	{
		#region Properties

		public string DeviceName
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

		public IRange ReferenceWavelength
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


		public String SignalName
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

		public IRange SignalWavelength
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

		public Boolean UseReference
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

		/// <summary>
		/// The setter stores the caller's list itself, so later changes to that list show through
		/// here. Clone and Equals both skip MzRanges, SaturationTrackingMzRanges,
		/// SaturationThreshold, NoiseThreshold and CompoundName, so a clone starts with null lists,
		/// zero thresholds and a null compound name.
		/// </summary>
		public List<DoubleRange> MzRanges
		{
			get
			{
				return m_mzRanges;
			}
			set
			{
				m_mzRanges = value;
			}
		}

		public List<DoubleRange> SaturationTrackingMzRanges
		{
			get
			{
				return m_saturationTrackingMzRanges;
			}
			set
			{
				m_saturationTrackingMzRanges = value;
			}

		}

		public float SaturationThreshold
		{
			get
			{
				return m_saturationThreshold;
			}
			set
			{
				m_saturationThreshold = value;
			}
		}

		public float NoiseThreshold
		{
			get
			{
				return m_noiseThreshold;
			}
			set
			{
				m_noiseThreshold = value;
			}
		}

		public string CompoundName
		{
			get { return _compoundName; }
			set { _compoundName = value; }
		}

		#endregion

		#region IPSetExtractSpectrum members

		Boolean IPSetExtractSpectrum.AverageSpectrum
		{
			get
			{
				return m_averageSpectrum;
			}
			set
			{
				m_averageSpectrum = value;
			}
		}

		/// <summary>
		/// Copies exactly the members Equals compares; AverageSpectrum, MSLevelFilter and
		/// UVDeviceName are not copied, so the clone keeps false, MSLevelFilter.All and null for
		/// them. Each range goes through its own Clone unless it is null.
		/// </summary>
		IPSetExtractSpectrum IPSetExtractSpectrum.Clone()
		{
			// The clone is typed as the interface because the explicit members can only be set
			// through an IPSetExtractSpectrum reference; class-only properties go through the
			// casts.
			IPSetExtractSpectrum clone = new QuantPSetExtractSpectrum();

			clone.SpectrumType = m_spectrumType;
			clone.CollisionEnergy = m_collisionEnergy == null ? null : m_collisionEnergy.Clone();
			clone.DesiredMSStorage = m_desiredMSStorage;

			((QuantPSetExtractSpectrum)clone).DeviceName = DeviceName;
			
			clone.FragmentorVoltage = m_fragmentorVoltage == null ? null : m_fragmentorVoltage.Clone();
			// MassRange is an IRange stored in m_includeMassRanges, so the copy goes through
			// IRange.Clone.
			clone.MassRange = m_includeMassRanges == null ? null : m_includeMassRanges.Clone();
			clone.IonPolarityFilter = m_ionPolarityFilter;
			
			clone.MSScanTypeFilter = m_msScanTypeFilter;
			clone.MzOfInterestFilter = m_mzOfInterestFilter == null ? null : m_mzOfInterestFilter.Clone();
			clone.OrdinalNumber = m_ordinalNumber;
			((QuantPSetExtractSpectrum)clone).ReferenceWavelength = ReferenceWavelength == null ? null : ReferenceWavelength.Clone();
			// ScanRange here is a RangeCollection, the one range member that starts as an empty
			// collection rather than null.
			clone.ScanRange = m_scanRange == null ? null : m_scanRange.Clone();

			((QuantPSetExtractSpectrum)clone).SignalName = SignalName;
			((QuantPSetExtractSpectrum)clone).SignalWavelength = SignalWavelength == null ? null : SignalWavelength.Clone();
			((QuantPSetExtractSpectrum)clone).UseReference = UseReference;

			((QuantPSetExtractSpectrum)clone).NeedTitle = NeedTitle;

			return clone;
		}

		IRange IPSetExtractSpectrum.CollisionEnergy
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

		DesiredMSStorageType IPSetExtractSpectrum.DesiredMSStorage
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

		/// <summary>
		/// other must be a QuantPSetExtractSpectrum: the as-cast gives null otherwise, and the
		/// first pSet access then throws NullReferenceException. Range fields are compared with
		/// the static object.Equals, so two null ranges are equal and a null range never equals
		/// a non-null one.
		/// </summary>
		Boolean IPSetExtractSpectrum.Equals(IPSetExtractSpectrum other)
		{
			QuantPSetExtractSpectrum pSet = other as QuantPSetExtractSpectrum;
			// Checks the same members Clone copies, in the same order, so settings that Clone
			// skips, such as AverageSpectrum or the thresholds, never affect the result.
			return other.SpectrumType == m_spectrumType &&
					object.Equals(other.CollisionEnergy, m_collisionEnergy) &&
					other.DesiredMSStorage == m_desiredMSStorage &&
					pSet.DeviceName == m_deviceName &&
					object.Equals(other.FragmentorVoltage, m_fragmentorVoltage) &&
					object.Equals(other.MassRange, m_includeMassRanges) &&
					other.IonPolarityFilter == m_ionPolarityFilter &&
					other.MSScanTypeFilter == m_msScanTypeFilter &&
					object.Equals(other.MzOfInterestFilter, m_mzOfInterestFilter) &&
					other.OrdinalNumber == m_ordinalNumber &&
					object.Equals(pSet.ReferenceWavelength, m_referenceWavelength) &&
					object.Equals(other.ScanRange, m_scanRange) &&
					pSet.SignalName == SignalName &&
					object.Equals(pSet.SignalWavelength, SignalWavelength) &&
					pSet.UseReference == UseReference &&
					pSet.NeedTitle == NeedTitle;
		}

		/// <summary>
		/// ExtractByCycle, IonizationMode, MassUnits, ScanIds, ScanMethodNumber,
		/// DispersionField and CompensationField all throw NotImplementedException on get and set.
		/// </summary>
		Boolean IPSetExtractSpectrum.ExtractByCycle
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

		IRange IPSetExtractSpectrum.FragmentorVoltage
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

		IonPolarity IPSetExtractSpectrum.IonPolarityFilter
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

		IonizationMode IPSetExtractSpectrum.IonizationMode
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

		MSLevel IPSetExtractSpectrum.MSLevelFilter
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

		MSScanType IPSetExtractSpectrum.MSScanTypeFilter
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

		IRange IPSetExtractSpectrum.MassRange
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

		Boolean IPSetExtractSpectrum.MassUnits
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

		RangeCollection IPSetExtractSpectrum.MzOfInterestFilter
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

		Int64 IPSetExtractSpectrum.OrdinalNumber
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

		List<Int32> IPSetExtractSpectrum.ScanIds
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

		Int64 IPSetExtractSpectrum.ScanMethodNumber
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

		RangeCollection IPSetExtractSpectrum.ScanRange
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

		SpecType IPSetExtractSpectrum.SpectrumType
		{
			get
			{
				return m_spectrumType;
			}
			set
			{
				m_spectrumType = value;
			}
		}

		String IPSetExtractSpectrum.UVDeviceName
		{
			get
			{
				return m_uvDeviceName;
			}
			set
			{
				m_uvDeviceName = value;
			}
		}

		/// <summary>
		/// Returns UVDeviceName whenever it has been set to a non-null value; a new instance leaves
		/// that field null.
		/// </summary>
		String IParameter.DisplayName
		{
			get
			{
				if (m_uvDeviceName != null)
				{
					return m_uvDeviceName;
				}
				throw new NotImplementedException();
			}
			set
			{
				throw new NotImplementedException();
			}
		}

		IRange IPSetExtractSpectrum.DispersionField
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

		IRange IPSetExtractSpectrum.CompensationField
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
		/// IPSetExtractSpectrum.Clone, which is reachable only through the interface cast.
		/// </summary>
		protected override object CloneImpl()
		{
			return (this as IPSetExtractSpectrum).Clone();
		}


		/// <summary>
		/// Only DesiredMSStorage, ScanRange and MSLevelFilter have initializers. A new instance
		/// therefore has null ranges, ordinal 0, NeedTitle false and the zero value of each other
		/// enum, which is why Clone guards every range with a null check.
		/// </summary>
		private SpecType m_spectrumType;

		private IRange m_collisionEnergy;

		private DesiredMSStorageType m_desiredMSStorage = DesiredMSStorageType.PeakElseProfile;

		private String m_deviceName;

		private IRange m_fragmentorVoltage;

		private IRange m_includeMassRanges;

		private IonPolarity m_ionPolarityFilter;

		private MSScanType m_msScanTypeFilter;

		private RangeCollection m_mzOfInterestFilter;

		private Int64 m_ordinalNumber;

		private IRange m_referenceWavelength;
		
		private RangeCollection m_scanRange = new RangeCollection();

		private MSLevel m_msLevelFilter = MSLevel.All;

		private String m_signalName;

		private IRange m_signalWavelength;

		private Boolean m_useReference;

		private Boolean m_averageSpectrum;

		private String m_uvDeviceName;

		private Boolean m_needTitle;

		private List<DoubleRange> m_mzRanges;

		private List<DoubleRange> m_saturationTrackingMzRanges;

		private float m_saturationThreshold;

		private float m_noiseThreshold;

		private string _compoundName;

	}
}

using System;
using System.Runtime.Serialization;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// A container class that holds parameter information that can be validated and serialized.
	/// </summary>
	[Serializable]
	public abstract class Parameter : IParameter, ICollectionElement, ICloneable
	{
		/// <summary>
		/// The version field is readonly and always 0; nothing in the shown methods reads or writes
		/// it.
		/// </summary>
		private readonly int m_version = 0;
		protected string m_displayName;
		protected string m_usageKey;
		protected string m_recommendedFormat;
		protected string m_validationMessage;
		protected LimitType m_minimumLimitType;
		protected LimitType m_maximumLimitType;
		private bool m_isValid;
		private bool m_isReportable;
		protected bool m_applicable;
		/// <summary>
		/// Marked NonSerialized, so binary deserialization leaves this tag to OnDeserializing,
		/// which resets it to 0.
		/// </summary>
		[NonSerialized]
		protected long m_featureConfigTag;
		protected ConversionSupport m_conversionSupport;

		/// <summary>
		/// Called when the limit type changed.
		/// </summary>
		protected LimitTypeChangedEvent LimitTypeChanged;

		/// <summary>
		/// A delegate to call when the limit type changed.
		/// </summary>
		protected delegate void LimitTypeChangedEvent();

		/// <summary>
		/// Subclass specific de-serialization method invoked by <see cref="ReadXml"/> method
		/// after the UsageKey has been read.
		/// </summary>
		/// <param name="reader">A <see cref="XmlReader"/> that is being used to read the data</param>
		protected abstract void ReadSubClassXml(XmlReader reader);

		/// <summary>
		/// Sub class specific method to clone the object.
		/// </summary>
		/// <returns></returns>
		protected abstract IParameter MakeClone();

		/// <summary>
		/// Gets the value of the parameter in string format.
		/// </summary>
		public virtual string ValueString
		{
			// By default the value string is whatever ToString returns, so a subclass that
			// overrides neither gets the type name.
			get { return ToString(); }
		}

		/// <summary>
		/// Gets an extended value of the parameter in string format.
		/// </summary>
		public virtual string ExtendedValueString
		{
			get { return ValueString; }
		}

		/// <summary>
		/// Gets the units of the value as text; a parameter without units has none.
		/// </summary>
		public virtual string GetUnitString(bool abbreviate)
		{
			return string.Empty;
		}

		/// <summary>
		/// Gets the default value of the parameter in string format.
		/// </summary>
		public virtual string DefaultValueString
		{
			get
			{
				// When there is no default object the result is the empty string, never null.
				if (DefaultValueObject != null)
					return DefaultValueObject.ToString();
				return string.Empty;
			}
		}

		protected abstract object ValueObject { get; }

		protected abstract object DefaultValueObject { get; }

		/// <summary>
		/// Validates the current parameter value.
		/// </summary>
		/// <returns>true if valid, false otherwise</returns>
		public abstract bool Validate();

		/// <summary>
		/// Sets the parameter value to the default value.
		/// </summary>
		public abstract void SetToDefault();

		/// <summary>
		/// Runs before fields are restored during deserialization; the tag is not serialized, so
		/// without this it would not be set to the value the constructors give it.
		/// </summary>
		[OnDeserializing]
		public void OnDeserializing(StreamingContext context)
		{
			// Set to the default value.
			m_featureConfigTag = 0;
		}

		/// <summary>
		/// Raises the ValueChangedEvent.
		/// </summary>
		protected void RaiseValueChangeEvent()
		{
			// Subscribers run synchronously on the caller's thread, and the event carries the
			// usage key at the moment of the change.
			EventHelper.FireEventSynchronously(ValueChangedEvent,
				new object[] { this, new ValueChangeEventArgs(m_usageKey) });
		}

		#region constructors

		/// <summary>
		/// Default constructor for Parameter.
		/// </summary>
		protected Parameter()
			: base()
		{
			Initialize();
		}

		/// <summary>
		/// Constructor for Parameter with a specified limit type.
		/// </summary>
		/// <param name="minimumLimitType">Minimum limit type for the parameter</param>
		/// <param name="maximumLimitType">Maximum limit type for the parameter</param>
		/// <param name="format">A recommended format for the parameter</param>
		protected Parameter(LimitType minimumLimitType, LimitType maximumLimitType,
			string format)
			: base()
		{
			// Initialize already sets these fields; the assignments below repeat them and then
			// apply the caller's format and limit types.
			Initialize();

			m_isValid = true;
			m_isReportable = true;
			m_displayName = string.Empty;
			m_usageKey = string.Empty;
			m_validationMessage = string.Empty;

			// A null format is stored as given, replacing the "{0}" that Initialize set.
			m_recommendedFormat = format;
			m_minimumLimitType = minimumLimitType;
			m_maximumLimitType = maximumLimitType;

            m_conversionSupport = DataAnalysis.ConversionSupport.None;
		}

		/// <summary>
		/// Constructor for Parameter with a specified limit type.
		/// </summary>
		/// <param name="minimumLimitType">Minimum limit type for the parameter</param>
		/// <param name="maximumLimitType">Maximum limit type for the parameter</param>
		protected Parameter(LimitType minimumLimitType, LimitType maximumLimitType)
			: base()
		{
			Initialize();

			m_isValid = true;
			m_isReportable = true;
			m_displayName = string.Empty;
			m_usageKey = string.Empty;
			m_validationMessage = string.Empty;

			m_minimumLimitType = minimumLimitType;
			m_maximumLimitType = maximumLimitType;

			m_conversionSupport = DataAnalysis.ConversionSupport.None;
		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="source">Parameter being used to make a copy</param>
		protected Parameter(Parameter source)
		{
			// Initialize is not called here, so every field the copy sets comes from the source; a
			// null source throws.
			CopyFrom(source);
		}

		private void Initialize()
		{
			m_isValid = true;
			m_isReportable = true;
			m_displayName = string.Empty;
			m_usageKey = string.Empty;
			m_validationMessage = string.Empty;
			// "{0}" is the default format, so a plain value formats to its own string.
			m_recommendedFormat = "{0}";

			m_minimumLimitType = LimitType.NoLimit;
			m_maximumLimitType = LimitType.NoLimit;
			m_applicable = true;
			m_conversionSupport = DataAnalysis.ConversionSupport.None;
			m_featureConfigTag = 0;
		}

		#endregion

		/// <summary>
		/// Writes the XML representation of this object.  Derived classes should
		/// override this and <see cref="ReadXml"/> to read/write their content after
		/// writing to the base then writing thier own members.
		/// </summary>
		/// <param name="writer">>A <see cref="System.Xml.XmlWriter"/> to use</param>
		protected virtual void WriteSubClassXml(XmlWriter writer)
		{
		}

		public virtual void WriteXml(XmlWriter writer)
		{
			// Derived XML goes inside the Parameter element; the id attribute must be written
			// before any child element, so WriteSubClassXml comes after it.
			writer.WriteStartElement("Parameter");
			if(m_usageKey != null && m_usageKey.Length > 0)
				writer.WriteAttributeString("id", m_usageKey);
			if(m_displayName != null && m_displayName.Length > 0)
				writer.WriteElementString("DisplayName", m_displayName);

			WriteSubClassXml(writer);

			writer.WriteEndElement();
		}

		public virtual void ReadXml(XmlReader reader)
		{
			// Reading always marks the parameter reportable, because that flag is never written to
			// XML.
			m_isReportable = true;
			// Reading works both from a fresh reader and from one already positioned on the
			// Parameter element.
			if(reader.ReadState == ReadState.Initial)	// we are at the start
				reader.Read();							// read in the <Parameter> tag

			string id = reader.GetAttribute("id");		// read id
			// A missing or empty id leaves the current usage key as it was rather than clearing
			// it.
			if(id != null && id.Length > 0)
				m_usageKey = id;

			// The display name is written by WriteXml but read here only if the subclass reads it.
			ReadSubClassXml(reader);
		}

		/// <summary>
		/// Returns a string representation of the value constraints.
		/// </summary>
		/// <param name="withType"><code>true</code> if the limit type is desired</param>
		/// <returns>A string</returns>
		public virtual string LimitString(bool withType)
		{
			return string.Empty;
		}

		public virtual bool Equals(IParameter other)
		{
			// Locks only this instance; the other parameter's properties are read without its
			// lock.
			lock (this)
			{
				if (other == null)
					return false;
				if (object.ReferenceEquals(this, other))
					return true;

				// Value, validity, reportable, applicable, validation message and feature tag are
				// not compared, so two parameters with different values can be equal here.
				if ((this.m_minimumLimitType != other.MinimumLimitType) ||
					(this.m_maximumLimitType != other.MaximumLimitType))
					return false;

				if ((this.m_displayName != other.DisplayName) ||
					(this.m_usageKey != other.UsageKey) ||
					(this.m_recommendedFormat != other.RecommendedFormat) ||
					(this.m_conversionSupport != other.ConversionSupport))
					return false;

				return true;
			}
		}

		public virtual void CopyFrom(IParameter source)
		{
			// Copies base metadata only; subclasses must copy their own value. A null source
			// throws.
			lock (this)
			{
				m_displayName = source.DisplayName;
				m_usageKey = source.UsageKey;
				m_recommendedFormat = source.RecommendedFormat;
				m_validationMessage = source.ValidationMessage;
				m_minimumLimitType = source.MinimumLimitType;
				m_maximumLimitType = source.MaximumLimitType;
				m_isValid = source.IsValid;
				m_isReportable = source.IsReportable;
				m_applicable = source.Applicable;
				m_conversionSupport = source.ConversionSupport;
				m_featureConfigTag = source.FeatureConfigTag;
			}
		}

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new copy of this object</returns>
		public IParameter Clone()
		{
			return MakeClone();
		}

		/// <summary>
		/// The field is excluded from serialization so subscribers are not carried into a
		/// deserialized copy.
		/// </summary>
		[field: NonSerialized]
		public event ValidationSetEventHandler ValidationSetEvent;
		[field: NonSerialized]
		public event ValueChangeEventHandler ValueChangedEvent;

		public string DisplayName
		{
			get { return m_displayName; }
			set { m_displayName = value; }
		}

		public string UsageKey
		{
			get { return m_usageKey; }
			set { m_usageKey = value; }
		}

		public LimitType MinimumLimitType
		{
			get { return m_minimumLimitType; }
			set
			{
				lock (this)
				{
					m_minimumLimitType = value;
					// The callback runs while this instance is locked, so a handler that takes
					// this lock on another thread can deadlock.
					if (LimitTypeChanged != null)
						LimitTypeChanged();
				}
			}
		}

		public ConversionSupport ConversionSupport
		{
			get { return m_conversionSupport; }
			set { m_conversionSupport = value; }
		}

		public LimitType MaximumLimitType
		{
			get { return m_maximumLimitType; }
			set
			{
				lock (this)
				{
					m_maximumLimitType = value;
					if (LimitTypeChanged != null)
						LimitTypeChanged();
				}
			}
		}

		public string RecommendedFormat
		{
			get { return m_recommendedFormat; }
			set { m_recommendedFormat = value; }
		}

		public bool IsValid
		{
			get { return m_isValid; }
			set
			{
				// The event fires on every set, even when the value does not change.
				m_isValid = value;
				EventHelper.FireEventSynchronously(ValidationSetEvent,
					new object[]{this, new ValidationSetEventArgs(m_usageKey)});
			}
		}

		public bool IsReportable
		{
			get { return m_isReportable; }
			set { m_isReportable = value; }
		}

		public string ValidationMessage
		{
			get { return m_validationMessage; }
			set { m_validationMessage = value; }
		}

		public bool Applicable
		{
			get { return m_applicable; }
			set { m_applicable = value; }
		}

		public long FeatureConfigTag
		{
			get { return m_featureConfigTag; }
			set { m_featureConfigTag = value; }
		}

		public override bool Equals(object other) {return Equals(other as IParameter);}
		/// <summary>
		/// Hashes only the display name, so a null display name throws here; equal parameters share
		/// a display name, which keeps Equals and the hash consistent.
		/// </summary>
		public override int GetHashCode() {return m_displayName.GetHashCode();}

		#region ICloneable

		object ICloneable.Clone()
		{
			return Clone();
		}

		#endregion

		#region ICollectionElement

		bool ICollectionElement.IsCollectionElementValid()
		{
			return IsValid;
		}

		void ICollectionElement.ReadXml(XmlReader reader)
		{
			ReadXml(reader);
		}

		void ICollectionElement.WriteXml(XmlWriter writer)
		{
			WriteXml(writer);
		}

		#endregion
	}
}

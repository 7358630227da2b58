using System;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Contains the limits for a long parameter
	/// </summary>
	/// <seealso cref="Agilent.MassSpectrometry.DataAnalysis.LimitType"/>
	[Serializable]
	public class LongParameterLimit : ICloneable
    {
		/// <summary>
		/// The version field is readonly and always 0, and is not written to XML.
		/// </summary>
		private readonly int m_version = 0;
        private long m_minimum;
        private long m_maximum;
        private LimitType m_minimumLimitType;
        private LimitType m_maximumLimitType;

		/// <summary>
		/// Constructs a LongParameterLimit instance.
		/// </summary>
        public LongParameterLimit()
        {
            // The defaults span the whole long range, and both types are NoLimit, so neither bound
            // is written to XML.
            m_minimum = long.MinValue;
            m_maximum = long.MaxValue;
            m_minimumLimitType = LimitType.NoLimit;
            m_maximumLimitType = LimitType.NoLimit;
       }

		/// <summary>
		/// Construct a LongParameterLimit with the specified limits and types.
		/// </summary>
        public LongParameterLimit(long minimum, long maximum, 
            LimitType minimumLimitType, LimitType maximumLimitType)
        {
            m_minimum = minimum;
            m_maximum = maximum;
            m_minimumLimitType = minimumLimitType;
            m_maximumLimitType = maximumLimitType;
        }

		/// <summary>
		/// Writes the limit details to the passed XmlWriter instance
		/// </summary>
		/// <param name="id"></param>
		/// <param name="writer">The Xml writer instance  to muse when serializing this instance</param>
        public void WriteXml(string id, XmlWriter writer)
        {
            writer.WriteStartElement("Limits");
            if (id != null && id.Length>0)
                writer.WriteAttributeString("id", id);
            // A bound is written only when its type is not NoLimit; its value is then stored in
            // the element text.
            if (m_minimumLimitType != LimitType.NoLimit)
            {
                writer.WriteStartElement("Minimum");
                writer.WriteAttributeString("type", m_minimumLimitType.ToString());
				// Uses the current UI culture, so the text can differ between machines; for
				// example, group separators are not added by the default format, but the minus
				// sign is culture-dependent.
				writer.WriteString(m_minimum.ToString(System.Globalization.CultureInfo.CurrentUICulture));
                writer.WriteEndElement();
            }

            if (m_maximumLimitType != LimitType.NoLimit)
            {
                writer.WriteStartElement("Maximum");
                writer.WriteAttributeString("type", m_maximumLimitType.ToString());
                writer.WriteString(m_maximum.ToString(System.Globalization.CultureInfo.CurrentUICulture));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

		/// <summary>
		/// Gets or sets the minimum allowable value limit
		/// </summary>
		public long Minimum
        {
            get{return m_minimum;}
            set{m_minimum = value;}
        }

		/// <summary>
		/// Gets or sets the maximum allowable value limit
		/// </summary>
        public long Maximum
        {
            get{return m_maximum;}
            set{m_maximum = value;}
        }

		/// <summary>
		/// Gets or sets the minimum allowable value limit type
		/// <seealso cref="LimitType"/>
		/// </summary>
        public LimitType MinimumLimitType
        {
            get{return m_minimumLimitType;}
            set{m_minimumLimitType = value;}
        }

		/// <summary>
		/// Gets or sets the maximum allowable value limit type
		/// <seealso cref="LimitType"/>
		/// </summary>
        public LimitType MaximumLimitType
        {
            get{return m_maximumLimitType;}
            set{m_maximumLimitType = value;}
        }

        #region ICloneable

        object ICloneable.Clone()
        {
            return Clone();
        }

		/// <summary>
		/// Creates a copy of the current instance.
		/// <seealso cref="ICloneable"/>
		/// </summary>
		/// <returns></returns>
        public LongParameterLimit Clone()
        {
            // MemberwiseClone is enough because every field is a value type.
            return MemberwiseClone() as LongParameterLimit;
        }

		#endregion

		#region 

		/// <summary>
		/// Compares the current instance with another object of the same typee and returns an indication
		/// whether the two are equal.
		/// </summary>
		/// <param name="other">An object to compare with this instance</param>
		/// <returns>true is the passed object is equal to this instance</returns>
		public override bool Equals(Object other)
		{
            if(other == null)
				return false;
			return Equals(other as LongParameterLimit);
		}

		/// <summary>
		/// Compares the current instance with another LongParameterLimit instance and returns an indication
		/// whether the two are equal.
		/// </summary>
		/// <param name="other">A <see cref="LongParameterLimit"/> instance to compare with this instance</param>
		/// <returns>true is the passed object is equal to this instance</returns>
		public bool Equals(LongParameterLimit other)
		{
			if(other == null)
				return false;

			// Bounds are compared even when their type is NoLimit, so two holders that write
			// identical XML can still be unequal.
			if (m_minimum != other.m_minimum ||
				m_maximum != other.m_maximum ||
				m_minimumLimitType != other.m_minimumLimitType ||
				m_maximumLimitType != other.m_maximumLimitType)
				return false;

            return true;
		}
		#endregion

		/// <summary>
		/// Serves as a hash function for a particular type, suitable for use in hashing algorithms 
		/// and data structures like a hash table.
		/// </summary>
		/// <returns>A hash code for the current object</returns>
		public override int GetHashCode()
		{
			// Uses the object hash, so two equal limit holders can have different hash codes and
			// may not match as dictionary keys.
			return base.GetHashCode();
		}
    }

	/// <summary>
	/// Contains the limits for a double parameter
	/// </summary>
	/// <seealso cref="Agilent.MassSpectrometry.DataAnalysis.LimitType"/>
	[Serializable]
	public class DoubleParameterLimit : ICloneable
	{
		private readonly int m_version = 0;
		private double m_minimum;
		private double m_maximum;
		private LimitType m_minimumLimitType;
		private LimitType m_maximumLimitType;

		/// <summary>
		/// Constructs a DoubleParameterLimit instance.
		/// </summary>
		public DoubleParameterLimit()
		{
			// double.MinValue is the most negative finite double, not the smallest positive one,
			// so these defaults span the whole finite range.
			m_minimum = double.MinValue;
			m_maximum = double.MaxValue;
			m_minimumLimitType = LimitType.NoLimit;
			m_maximumLimitType = LimitType.NoLimit;
		}

		/// <summary>
		/// Constructs a DoubleParameterLimit with the specified limits and types.
		/// </summary>
		public DoubleParameterLimit(double minimum, double maximum,
			LimitType minimumLimitType, LimitType maximumLimitType)
		{
			m_minimum = minimum;
			m_maximum = maximum;
			m_minimumLimitType = minimumLimitType;
			m_maximumLimitType = maximumLimitType;
		}

		/// <summary>
		/// Writes the limit details to the passed XmlWriter instance
		/// </summary>
		/// <param name="id"></param>
		/// <param name="writer">The Xml writer instance  to muse when serializing this instance</param>
		public void WriteXml(string id, XmlWriter writer)
		{
			writer.WriteStartElement("Limits");
			if (id != null && id.Length > 0)
				writer.WriteAttributeString("id", id);

			// Invariant formatting keeps the decimal point as "." for every culture, so 2.5 is
			// always written "2.5", unlike the long holder, which uses the UI culture.
			System.Globalization.NumberFormatInfo fmt = System.Globalization.NumberFormatInfo.InvariantInfo;
			if (m_minimumLimitType != LimitType.NoLimit)
			{
				writer.WriteStartElement("Minimum");
				writer.WriteAttributeString("type", m_minimumLimitType.ToString());
				writer.WriteString(m_minimum.ToString(fmt));
				writer.WriteEndElement();
			}

			if (m_maximumLimitType != LimitType.NoLimit)
			{
				writer.WriteStartElement("Maximum");
				writer.WriteAttributeString("type", m_maximumLimitType.ToString());
				writer.WriteString(m_maximum.ToString(fmt));
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Gets or sets the minimum allowable value limit
		/// </summary>
		public double Minimum
		{
			get { return m_minimum; }
			set { m_minimum = value; }
		}

		/// <summary>
		/// Gets or sets the maximum allowable value limit
		/// </summary>
		public double Maximum
		{
			get { return m_maximum; }
			set { m_maximum = value; }
		}

		/// <summary>
		/// Gets or sets the minimum allowable value limit type
		/// <seealso cref="LimitType"/>
		/// </summary>
		public LimitType MinimumLimitType
		{
			get { return m_minimumLimitType; }
			set { m_minimumLimitType = value; }
		}

		/// <summary>
		/// Gets or sets the maximum allowable value limit type
		/// <seealso cref="LimitType"/>
		/// </summary>
		public LimitType MaximumLimitType
		{
			get { return m_maximumLimitType; }
			set { m_maximumLimitType = value; }
		}

		#region ICloneable

		object ICloneable.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Creates a copy of the current instance.
		/// <seealso cref="ICloneable"/>
		/// </summary>
		/// <returns></returns>
		public DoubleParameterLimit Clone()
		{
			return MemberwiseClone() as DoubleParameterLimit;
		}

		#endregion

		#region

		/// <summary>
		/// Compares the current instance with another object of the same typee and returns an indication
		/// whether the two are equal.
		/// </summary>
		/// <param name="other">An object to compare with this instance</param>
		/// <returns>true is the passed object is equal to this instance</returns>
		public override bool Equals(Object other)
		{
			if(other == null)
				return false;
			return Equals(other as DoubleParameterLimit);
		}

		/// <summary>
		/// Compares the current instance with another DoubleParameterLimit instance and returns an indication
		/// whether the two are equal.
		/// </summary>
		/// <param name="other">A <see cref="DoubleParameterLimit"/> instance to compare with this instance</param>
		/// <returns>true is the passed object is equal to this instance</returns>
		public bool Equals(DoubleParameterLimit other)
		{
			if (other == null)
				return false;

			// Uses plain != on doubles, so a NaN bound makes a holder unequal even to itself.
			if (m_minimum != other.m_minimum ||
				m_maximum != other.m_maximum ||
				m_minimumLimitType != other.m_minimumLimitType ||
				m_maximumLimitType != other.m_maximumLimitType)
				return false;

			return true;
		}
		#endregion

		/// <summary>
		/// Serves as a hash function for a particular type, suitable for use in hashing algorithms 
		/// and data structures like a hash table.
		/// </summary>
		/// <returns>A hash code for the current object</returns>
		public override int GetHashCode()
		{
			// Uses the object hash, so equal holders can hash differently.
			return base.GetHashCode();
		}
	}

	/// <summary>
	/// This class define limits for a RangeParameter object.
	/// </summary>
	[Serializable]
	public class RangeParameterLimit : ICloneable
	{
		private readonly int m_version = 0;

		/// <summary>
		/// Field for a DoubleParameterLimit for the first element
		/// </summary>
		DoubleParameterLimit m_firstLimit;
	
		/// <summary>
		/// Field for a DoubleParameterLimit for the second element
		/// </summary>
		DoubleParameterLimit m_secondLimit;

		/// <summary>
		/// Constructs an instance.
		/// </summary>
		public RangeParameterLimit()
		{
			m_firstLimit			= new DoubleParameterLimit();
			m_secondLimit			= new DoubleParameterLimit();
		}
	
		/// <summary>
		/// Constructs an instance with the passed limits and types.
		/// </summary>
		public RangeParameterLimit(double minimum, double maximum,
			LimitType minimumLimitType, LimitType maximumLimitType)
		{
			// Both dimensions get the same limits but separate objects, so changing one later does
			// not change the other.
			m_firstLimit    = new DoubleParameterLimit(minimum, maximum, minimumLimitType, maximumLimitType);
			m_secondLimit	= new DoubleParameterLimit(minimum, maximum, minimumLimitType, maximumLimitType);
		}

		/// <summary>
		/// Constructs an instance with the passed DoubleParameterLimits as the first and second
		/// dimension.
		/// </summary>
		/// <param name="first"></param>
		/// <param name="second"></param>
		public RangeParameterLimit(DoubleParameterLimit first, DoubleParameterLimit second)
		{
            // The inputs are cloned, so the caller's objects are not shared; a null argument
            // throws.
            m_firstLimit = first.Clone();
            m_secondLimit = second.Clone();
		}

		/// <summary>
		/// Writes the limit details to the passed XmlWriter instance
		/// </summary>
		/// <param name="id"></param>
		/// <param name="writer">The Xml writer instance  to muse when serializing this instance</param>
		public void WriteXml(string id, XmlWriter writer)
		{
            writer.WriteStartElement("Limits");
            if (id != null && id.Length>0)
                writer.WriteAttributeString("id", id);
            // Each dimension nests its own Limits element inside this one, with the ids "first"
            // and "second".
            m_firstLimit.WriteXml("first", writer);
			m_secondLimit.WriteXml("second", writer);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Gets or sets the DoubleParameterLimit for the first element.
		/// </summary>
		public DoubleParameterLimit First
		{
            get { return m_firstLimit; }
            // The setter stores the reference without cloning, so a caller can share it; a null
            // set makes WriteXml, Clone and Equals throw.
            set { m_firstLimit = value; }
		}

		/// <summary>
		/// Gets or sets the DoubleParameterLimit for the second element.
		/// </summary>
        public DoubleParameterLimit Second
        {
            get { return m_secondLimit; }
            set { m_secondLimit = value; }
        }

        #region ICloneable

        object ICloneable.Clone()
        {
            return Clone();
        }

		/// <summary>
		/// Creates a copy of the current instance.
		/// <seealso cref="ICloneable"/>
		/// </summary>
		/// <returns></returns>
        public RangeParameterLimit Clone()
        {
            // Goes through the cloning constructor, so the copy owns its own dimension holders.
            return new RangeParameterLimit(m_firstLimit, m_secondLimit);
        }

		#endregion

		#region object methods

		/// <summary>
		/// Compares the current instance with another object of the same typee and returns an indication
		/// whether the two are equal.
		/// </summary>
		/// <param name="other">An object to compare with this instance</param>
		/// <returns>true is the passed object is equal to this instance</returns>
		public override bool Equals(Object other)
		{
			if(other == null)
				return false;
			return Equals(other as RangeParameterLimit);
		}

		/// <summary>
		/// Compares the current instance with another RangeParameterLimit instance and returns an indication
		/// whether the two are equal.
		/// </summary>
		/// <param name="other">A <see cref="DoubleParameterLimit"/> instance to compare with this instance</param>
		/// <returns>true is the passed object is equal to this instance</returns>
		public bool Equals(RangeParameterLimit other)
		{
			if (other == null)
				return false;
			// A null first limit in this instance throws; a null limit in the other instance gives
			// false.
			if (!m_firstLimit.Equals(other.m_firstLimit) || !m_secondLimit.Equals(other.m_secondLimit))
				return false;

			return true;
		}
		#endregion

		/// <summary>
		/// Serves as a hash function for a particular type, suitable for use in hashing algorithms 
		/// and data structures like a hash table.
		/// </summary>
		/// <returns>A hash code for the current object</returns>
		public override int GetHashCode()
		{
			// Uses the object hash, so equal holders can hash differently.
			return base.GetHashCode();
		}
	}

    /// <summary>
    /// This class define limits for a RangeCollectionParameter object.
    /// </summary>
    [Serializable]
    public class RangeCollectionParameterLimit : ICloneable
    {
		private readonly int m_version = 0;

		/// <summary>
		/// The size limit.
		/// </summary>
		DoubleParameterLimit m_overallLimit;
	
		/// <summary>
		/// The overlap limit.
		/// </summary>
		DoubleParameterLimit m_widthLimit;

		/// <summary>
		/// Constructs an instance.
		/// </summary>
		public RangeCollectionParameterLimit()
		{
			m_overallLimit			= new DoubleParameterLimit();
			m_widthLimit			= new DoubleParameterLimit();
		}
	
		/// <summary>
		/// Constructs an instance.
		/// </summary>
		/// <param name="first">The size limit</param>
		/// <param name="second">The overlap limit</param>
		public RangeCollectionParameterLimit(DoubleParameterLimit first, DoubleParameterLimit second)
		{
            // The inputs are cloned so the caller's objects are not shared; a null argument
            // throws.
            m_overallLimit = first.Clone();
            m_widthLimit = second.Clone();
		}

		/// <summary>
		/// Write itself to a xml stream.
		/// </summary>
		/// <param name="id">ID that identify itself</param>
		/// <param name="writer">The Xml writer</param>
		public void WriteXml(string id, XmlWriter writer)
		{
            writer.WriteStartElement("Limits");
            if (id != null && id.Length>0)
                writer.WriteAttributeString("id", id);
            // The nested elements use the ids "overall" and "width", matching the property names
            // rather than the size and overlap wording in the comments.
            m_overallLimit.WriteXml("overall", writer);
			m_widthLimit.WriteXml("width", writer);
			writer.WriteEndElement();
		}

		/// <summary>
		/// The size limit.
		/// </summary>
		public DoubleParameterLimit Overall
		{
            get { return m_overallLimit; }
            // The setter stores the reference without cloning, and a null value makes WriteXml,
            // Clone and Equals throw.
            set { m_overallLimit = value; }
		}

		/// <summary>
		/// The overlap limit.
		/// </summary>
        public DoubleParameterLimit Width
        {
            get { return m_widthLimit; }
            set { m_widthLimit = value; }
        }

        #region ICloneable

        object ICloneable.Clone()
        {
            return Clone();
        }

		/// <summary>
		/// Creates a copy of the current instance.
		/// <seealso cref="ICloneable"/>
		/// </summary>
		/// <returns></returns>
        public RangeCollectionParameterLimit Clone()
        {
            // The copy owns new clones of both holders.
            return new RangeCollectionParameterLimit(m_overallLimit, m_widthLimit);
        }

		#endregion

		#region object methods

		/// <summary>
		/// Compares the current instance with another object of the same typee and returns an indication
		/// whether the two are equal.
		/// </summary>
		/// <param name="other">An object to compare with this instance</param>
		/// <returns>true is the passed object is equal to this instance</returns>
		public override bool Equals(Object other)
		{
			if(other == null)
				return false;
			return Equals(other as RangeCollectionParameterLimit);
		}

        /// <summary>
        /// Compares the current instance with another RangeCollectionParameterLimit instance and returns an indication
        /// whether the two are equal.
        /// </summary>
        /// <param name="other">A <see cref="DoubleParameterLimit"/> instance to compare with this instance</param>
        /// <returns>true is the passed object is equal to this instance</returns>
		public bool Equals(RangeCollectionParameterLimit other)
		{
			if (other == null)
				return false;
			// Compares both holders by value; a null holder in this instance throws.
			if ( !m_overallLimit.Equals(other.m_overallLimit) ||
				!m_widthLimit.Equals(other.m_widthLimit))
				return false;

			return true;
		}
		#endregion

		/// <summary>
		/// Serves as a hash function for a particular type, suitable for use in hashing algorithms 
		/// and data structures like a hash table.
		/// </summary>
		/// <returns>A hash code for the current object</returns>
		public override int GetHashCode()
		{
			// Uses the object hash, so equal holders can hash differently.
			return base.GetHashCode();
		}
    }
}

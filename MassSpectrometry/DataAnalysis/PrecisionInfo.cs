namespace Agilent.MassSpectrometry.DataAnalysis
{
  using System;


  /// <summary>
  /// Precision info class.
  /// </summary>
  [Serializable]
  public class PrecisionInfo : IPrecisionInfo
  {
    private readonly int m_version;

    private DisplayPrecisionType m_type;
    private long m_digits;

    /// <summary>
    /// Constructs default object.
    /// </summary>
    public PrecisionInfo()
    {
      // The default is fixed notation with no digits after the decimal point.
      m_type = DisplayPrecisionType.Fixed;
      m_digits = 0;
    }


    /// <summary>
    /// Constructs an object from the passed values.
    /// </summary>
    public PrecisionInfo(DisplayPrecisionType pType, long pDigits)
    {
      m_type = pType;
      m_digits = pDigits;
    }

    /// <summary>
    /// Constructs a copy from another object.
    /// </summary>
    public PrecisionInfo(IPrecisionInfo source)
    {
      m_type = source.PrecisionType;
      // Both values are copied, so the copy shares no state with source.
      m_digits = source.Digits;
    }

    // IPrecisionInfo

    #region IPrecisionInfo Members

    IPrecisionInfo IPrecisionInfo.Clone()
    {
      return (new PrecisionInfo(this));
    }

    long IPrecisionInfo.Digits
    {
      get
      {
        return m_digits;
      }
      set
      {
        m_digits = value;
      }
    }

    bool IPrecisionInfo.Equals(IPrecisionInfo other)
    {
      // Any other IPrecisionInfo implementation is not a PrecisionInfo and always compares
      // unequal, even with the same type and digits.
      PrecisionInfo pother = other as PrecisionInfo;
      return (this.Equals(pother));
    }

    DisplayPrecisionType IPrecisionInfo.PrecisionType
    {
      get
      {
        return m_type;
      }
      set
      {
        m_type = value;
      }
    }

    #endregion

    object ICloneable.Clone()
    {
      return (new PrecisionInfo(this));
    }

    /// <summary>
    /// Equals override.
    /// </summary>
    public override bool Equals(object other)
    {
      return ((this as IPrecisionInfo).Equals(other as IPrecisionInfo));
    }


    /// <summary>
    /// Get hash code.
    /// </summary>
    /// <returns>Hash code</returns>
    public override int GetHashCode()
    {
      return (base.GetHashCode());
    }


    /// <summary>
    /// Equals.
    /// </summary>
    /// <returns>Whether equal</returns>
    public bool Equals(PrecisionInfo other)
    {
      if (ReferenceEquals(this, other))
        return true;

      if (other == null)
      {
        return false;
      }

      // Equality is by digits and precision type only.
      if (m_digits == other.m_digits &&
          m_type == other.m_type)
      {
        return true;
      }

      return false;
    }

  }
}

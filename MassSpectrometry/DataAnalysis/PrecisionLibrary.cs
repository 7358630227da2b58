namespace Agilent.MassSpectrometry.DataAnalysis
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.Text;

  /// <summary>
  /// Provides static methods for getting and setting precision information.
  /// </summary>
  public class PrecisionLibrary
  {
    /// <summary>
    /// LastChange.
    /// </summary>
    static public DateTime LastChange(DataValueType dvType, DataUnit units)
    {
      // Returns DateTime.MinValue for a pair that has never been set.
      return m_plib.LastChange(dvType, units);
    }

    /// <summary>
    /// LastChangeOfAny.
    /// </summary>
    static public DateTime LastChangeOfAny
    {
      get
      {
        return m_plib.LastChangeOfAny;
      }
    }

    /// <summary>
    /// Gets an instance of an IPrecisionInfo object for requested data value and
    /// units type, a copy of the IPrecisionInfo, not the actual object!
    /// </summary>
    static public IPrecisionInfo GetPrecision(DataValueType dvType, DataUnit units)
    {
      // Returns null for a pair that is not registered.
      return m_plib.GetPrecisionInfo(dvType, units);
    }

    /// <summary>
    /// Convenience method. Same as GetPrecision(type, units).Digits.
    /// </summary>
    static public int GetPrecisionDigits(DataValueType dvType, DataUnit units)
    {
      // Returns 1 for a pair that is not registered.
      return m_plib.GetPrecisionDigits(dvType, units);
    }

    /// <summary>
    /// Sets the precision for the requested data value and units type. This will
    /// be a copy operation. The actual object passed in will not be inserted
    /// in the library.
    /// </summary>
    static public void SetPrecision(DataValueType dvType, DataUnit units, IPrecisionInfo info)
    {
      m_plib.SetPrecisionInfo(dvType, units, info);
    }

    /// <summary>
    /// Sets the precision for the requested data value and units type given individual values.
    /// </summary>
    static public void SetPrecision(DataValueType dvType, DataUnit units,
                            DisplayPrecisionType precisionType, long digits)
    {
      m_plib.SetPrecisionValues(dvType, units, precisionType, digits);
    }

    /// <summary>
    /// Convenience method for copying precision info from a ParameterSet to the this
    /// library.
    /// </summary>
    static public void UpdatePrecisions(IPSetPrecision pset)
    {
      // The cast requires pset to also be an IParameterSet. The enumerator hands out clones, and
      // the library copies their values again.
      foreach (IParameter parameter in (IParameterSet)pset)
      {

        IPrecisionParameter prec = parameter as IPrecisionParameter;
        DataValueType dvType;
        DataUnit dUnit;
        // The set turns each parameter's UsageKey into the data value type and unit that key the
        // library.
        pset.ParseKey(parameter.UsageKey, out dvType, out dUnit);
        IPrecisionInfo info = prec.Value;
        m_plib.SetPrecisionInfo(dvType, dUnit, info);
      }
    }

    /// <summary>
    /// Formats a double echoing the per unit type configuration.
    /// </summary>
    static public string Format(double dValue, DataValueType dvType, DataUnit units)
    {
      IPrecisionInfo pi = m_plib.GetPrecisionInfo(dvType, units);
      // A pair that is not registered falls back to plain "{0}", the default double formatting.
      string formatString = "{0}";
      if (pi != null)
        formatString = CompositeFormatString(pi.PrecisionType, pi.Digits);

      StringBuilder stb = new StringBuilder();
      // Without a format provider, AppendFormat uses the current culture, so the decimal separator
      // follows it.
      stb.AppendFormat(formatString, dValue);

      return stb.ToString();
    }

    /// <summary>
    /// Formats a long echoing the per unit type configuration.
    /// </summary>
    static public string Format(long lValue, DataValueType dvType, DataUnit units)
    {
      // Values beyond 2^53 in magnitude may lose precision in the conversion to double.
      return Format((double)lValue, dvType, units);
    }

    /// <summary>
    /// Builds a composite format string. Fixed with 3 digits gives "{0:F3}", which formats
    /// 1234.5678 as 1234.568. Exponential with 2 gives "{0:E2}", which gives 1.23E+003. Any other
    /// type uses "G".
    /// </summary>
    static private string CompositeFormatString(DisplayPrecisionType precisionType, long numDigits)
    {
      StringBuilder sb = new StringBuilder();
      sb.Append("{0:");
      if (precisionType == DisplayPrecisionType.Fixed)
        sb.Append("F");
      else if (precisionType == DisplayPrecisionType.Exponential)
        sb.Append("E");
      else
        sb.Append("G");
      sb.Append(numDigits.ToString(CultureInfo.CurrentUICulture));
      sb.Append("}");
      return (sb.ToString());
    }

    #region data

    /// <summary>
    /// The singleton instance of a precision info library.
    /// Maps from enums to precision info locating info.
    /// </summary>
    static PLib m_plib = new PLib();


    /// <summary>
    /// PLib class. 
    /// </summary>
    class PLib
    {
      /// <summary>
      /// Nested entry represents one precision and units info.
      /// </summary>
      class PrecisionEntry
      {
        private DateTime m_lastChangeTime;

        private IPrecisionInfo m_precisionInfo;

        /// <summary>
        /// Constructor.
        /// </summary>
        public PrecisionEntry()
        {
          // SetPrecisionInfo overwrites this time when the entry is stored.
          m_lastChangeTime = System.DateTime.Now;
          m_precisionInfo = null;
        }

        /// <summary>
        /// gets LastChangeTime
        /// </summary>
        public System.DateTime LastChangeTime
        {
          get
          {
            return m_lastChangeTime;
          }
          set
          {
            m_lastChangeTime = value;
          }
        }

        /// <summary>
        /// gets IPrecisionInfo
        /// </summary>
        public IPrecisionInfo PrecisionInfo
        {
          get
          {
            return m_precisionInfo;
          }
          set
          {
            m_precisionInfo = value;
          }
        }

      }

      // private data for the singleton library, precision info library.

      private Dictionary<DataValueType, Dictionary<DataUnit, PrecisionEntry>> m_dict;
      /// <summary>
      /// Time of the most recent set on any entry, in local time from DateTime.Now.
      /// </summary>
      private DateTime m_lastChangeTime;

      /// <summary>
      /// Lock
      /// </summary>
      protected object m_myLock = new object();

      /// <summary>
      /// Constructor.
      /// </summary>
      public PLib()
      {
        // The outer map is keyed by value type and the inner one by unit.
        m_dict = new Dictionary<DataValueType, Dictionary<DataUnit, PrecisionEntry>>();

        m_lastChangeTime = System.DateTime.Now;

        // Defaults are seeded through SetPrecisionValues, so a pair listed twice keeps its last
        // values. All defaults use fixed notation.
        SetPrecisionValues(DataValueType.Mass, DataUnit.Daltons, DisplayPrecisionType.Fixed, 3);
        SetPrecisionValues(DataValueType.Mass, DataUnit.AMU, DisplayPrecisionType.Fixed, 1);
        SetPrecisionValues(DataValueType.Mass, DataUnit.Mass, DisplayPrecisionType.Fixed, 0);

        SetPrecisionValues(DataValueType.MSMSMass, DataUnit.Daltons, DisplayPrecisionType.Fixed, 3);
        SetPrecisionValues(DataValueType.MSMSMass, DataUnit.AMU, DisplayPrecisionType.Fixed, 1);

        SetPrecisionValues(DataValueType.AbundanceCounts, DataUnit.Unknown, DisplayPrecisionType.Fixed, 2);
        SetPrecisionValues(DataValueType.RetentionTimeMin, DataUnit.TimeMinutes, DisplayPrecisionType.Fixed, 2);
        SetPrecisionValues(DataValueType.DriftTimeMin, DataUnit.TimeMinutes, DisplayPrecisionType.Fixed, 2);
        SetPrecisionValues(DataValueType.DriftTimeMSec, DataUnit.TimeMinutes, DisplayPrecisionType.Fixed, 2);
        SetPrecisionValues(DataValueType.Area, DataUnit.Unknown, DisplayPrecisionType.Fixed, 2);

        SetPrecisionValues(DataValueType.MSMSMassError, DataUnit.AMU, DisplayPrecisionType.Fixed, 3);

        SetPrecisionValues(DataValueType.RetentionTime, DataUnit.AbsoluteMassErrorLabel, DisplayPrecisionType.Fixed, 1);

        // Relative PPM Error
        SetPrecisionValues(DataValueType.RelativePPMError, DataUnit.PartsPerMillion, DisplayPrecisionType.Fixed, 0);
        SetPrecisionValues(DataValueType.RelativePPMError, DataUnit.PartsPerBillion, DisplayPrecisionType.Fixed, 1);

        SetPrecisionValues(DataValueType.AbsoluteMassError, DataUnit.AbsoluteMassErrorLabel, DisplayPrecisionType.Fixed, 5);
        SetPrecisionValues(DataValueType.AbsoluteMassError, DataUnit.MillidaltonError, DisplayPrecisionType.Fixed, 5);

        SetPrecisionValues(DataValueType.MassDefect, DataUnit.MassDefectDaltons, DisplayPrecisionType.Fixed, 5);
        SetPrecisionValues(DataValueType.MassDefect, DataUnit.MassDefectMillidaltons, DisplayPrecisionType.Fixed, 2);

        SetPrecisionValues(DataValueType.ChemFormulaDBE, DataUnit.Unknown, DisplayPrecisionType.Fixed, 2);

        SetPrecisionValues(DataValueType.RelativeMassDefect, DataUnit.MassDefectDaltons, DisplayPrecisionType.Fixed, 5);
        SetPrecisionValues(DataValueType.RelativeMassDefect, DataUnit.MassDefectPercent, DisplayPrecisionType.Fixed, 2);

        SetPrecisionValues(DataValueType.IsotopeSpacing, DataUnit.MillidaltonError, DisplayPrecisionType.Fixed, 2);

        SetPrecisionValues(DataValueType.ChargeState, DataUnit.Unknown, DisplayPrecisionType.Fixed, 0);

        SetPrecisionValues(DataValueType.RetentionTimeMSec, DataUnit.TimeSeconds, DisplayPrecisionType.Fixed, 0);
        SetPrecisionValues(DataValueType.RetentionTimeMin, DataUnit.TimeSeconds, DisplayPrecisionType.Fixed, 0);
        SetPrecisionValues(DataValueType.DriftTimeMin, DataUnit.TimeSeconds, DisplayPrecisionType.Fixed, 2);
        SetPrecisionValues(DataValueType.DriftTimeMSec, DataUnit.TimeSeconds, DisplayPrecisionType.Fixed, 2);
        SetPrecisionValues(DataValueType.RetentionTimeMin, DataUnit.TimeMilliseconds, DisplayPrecisionType.Fixed, 3);
        SetPrecisionValues(DataValueType.DriftTimeMin, DataUnit.TimeMilliseconds, DisplayPrecisionType.Fixed, 2);
        SetPrecisionValues(DataValueType.DriftTimeMSec, DataUnit.TimeMilliseconds, DisplayPrecisionType.Fixed, 2);

        SetPrecisionValues(DataValueType.SpectrumScore, DataUnit.Relative100, DisplayPrecisionType.Fixed, 2);

        SetPrecisionValues(DataValueType.RetentionTimeMSec, DataUnit.TimeMilliseconds, DisplayPrecisionType.Fixed, 2);

        SetPrecisionValues(DataValueType.CollisionEnergy, DataUnit.ElectronVolts, DisplayPrecisionType.Fixed, 0);

        SetPrecisionValues(DataValueType.RetentionTimeMin, DataUnit.TimeHours, DisplayPrecisionType.Fixed, 2);
        SetPrecisionValues(DataValueType.DriftTimeMin, DataUnit.TimeHours, DisplayPrecisionType.Fixed, 2);
        SetPrecisionValues(DataValueType.DriftTimeMSec, DataUnit.TimeHours, DisplayPrecisionType.Fixed, 2);
        SetPrecisionValues(DataValueType.RetentionTimeMSec, DataUnit.TimeHours, DisplayPrecisionType.Fixed, 2);

        SetPrecisionValues(DataValueType.RelativeMassError, DataUnit.Unknown, DisplayPrecisionType.Fixed, 3);
        SetPrecisionValues(DataValueType.IonCount, DataUnit.Unknown, DisplayPrecisionType.Fixed, 1);
        SetPrecisionValues(DataValueType.RelativeIsotopeAbundance, DataUnit.Unknown, DisplayPrecisionType.Fixed, 2);

        SetPrecisionValues(DataValueType.RetentionTimeMSec, DataUnit.TimeMinutes, DisplayPrecisionType.Fixed, 2);

        SetPrecisionValues(DataValueType.ScanCount, DataUnit.Unknown, DisplayPrecisionType.Fixed, 0);
        SetPrecisionValues(DataValueType.Width, DataUnit.Unknown, DisplayPrecisionType.Fixed, 2);

        SetPrecisionValues(DataValueType.DriftTime, DataUnit.DriftTimeMsec, DisplayPrecisionType.Fixed, 2);

        SetPrecisionValues(DataValueType.SignalToNoise, DataUnit.Unknown, DisplayPrecisionType.Fixed, 1);

        SetPrecisionValues(DataValueType.IMDriftTime, DataUnit.DriftTimeMin, DisplayPrecisionType.Fixed, 2);

        SetPrecisionValues(DataValueType.DriftTime, DataUnit.DriftTimeSec, DisplayPrecisionType.Fixed, 2);

        SetPrecisionValues(DataValueType.IMFragVoltage, DataUnit.Volts, DisplayPrecisionType.Fixed, 2);
      }


      /// <summary>
      /// gets LastChanceOfAny
      /// </summary> 
      public DateTime LastChangeOfAny
      {
        get
        {
          return m_lastChangeTime;
        }
      }


      /// <summary>
      /// Returns the last change time for a specific usage.
      /// </summary> 
      public DateTime LastChange(DataValueType dvType, DataUnit units)
      {
        lock (m_myLock)
        {
          DateTime ret = DateTime.MinValue;

          if (m_dict.ContainsKey(dvType))
          {
            Dictionary<DataUnit, PrecisionEntry> units_dict = m_dict[dvType];
            if (units_dict.ContainsKey(units))
            {
              ret = units_dict[units].LastChangeTime;
            }
          }
          return (ret);
        }
      }

      /// <summary>
      /// Gets an instance of an IPrecisionInfo object for requested data value and
      /// units type, a copy of the IPrecisionInfo, not the actual object!
      /// </summary>
      public IPrecisionInfo GetPrecisionInfo(DataValueType dvType, DataUnit units)
      {
        lock (m_myLock)
        {
          IPrecisionInfo ret = null;

          if (m_dict.ContainsKey(dvType))
          {
            Dictionary<DataUnit, PrecisionEntry> units_dict = m_dict[dvType];
            if (units_dict.ContainsKey(units))
            {
              PrecisionEntry e = units_dict[units];
              // Returns a copy, so changing it does not affect the library.
              ret = new PrecisionInfo(e.PrecisionInfo);
            }
          }
          return (ret);
        }
      }


      /// <summary>
      /// Convenience method. Gets the digits from precision for memebers using this repository.
      /// </summary>
      public int GetPrecisionDigits(DataValueType dvType, DataUnit units)
      {
        int ret = 1;
        lock (m_myLock)
        {
          if (m_dict.ContainsKey(dvType))
          {
            Dictionary<DataUnit, PrecisionEntry> units_dict = m_dict[dvType];
            if (units_dict.ContainsKey(units))
            {
              PrecisionEntry e = units_dict[units];
              // Digits are narrowed from long to int here.
              ret = (int)e.PrecisionInfo.Digits;
            }
          }
          return (ret);
        }
      }



      /// <summary>
      /// Sets the precision for the requested data value and units type.
      /// </summary > 
      public void SetPrecisionInfo(DataValueType dvType, DataUnit units, IPrecisionInfo info)
      {
        // The lock is reentrant, so SetPrecisionValues can call this while already holding it.
        lock (m_myLock)
        {
          bool found = false;
          if (m_dict.ContainsKey(dvType))
          {
            Dictionary<DataUnit, PrecisionEntry> units_dict = m_dict[dvType];
            if (units_dict.ContainsKey(units))
            {
              found = true;
              // An existing entry is updated in place. info itself is never stored, only its
              // values.
              PrecisionEntry e = units_dict[units];
              IPrecisionInfo pci = e.PrecisionInfo;
              pci.Digits = info.Digits;
              pci.PrecisionType = info.PrecisionType;
              // Both times advance on every set, even when the values are unchanged.
              m_lastChangeTime = System.DateTime.Now;
              e.LastChangeTime = m_lastChangeTime;
            }
          }

          if (!found)
          {
            m_lastChangeTime = System.DateTime.Now;
            PrecisionEntry pe = new PrecisionEntry();
            // A new entry stores a copy of info.
            pe.PrecisionInfo = new PrecisionInfo(info);
            pe.LastChangeTime = m_lastChangeTime;
            Dictionary<DataUnit, PrecisionEntry> units_dict = null;
            // The inner dictionary for a value type is created together with its first unit.
            if (m_dict.ContainsKey(dvType))
            {
              units_dict = m_dict[dvType];
              units_dict.Add(units, pe);
            }
            else
            {
              units_dict = new Dictionary<DataUnit, PrecisionEntry>();
              units_dict.Add(units, pe);
              m_dict.Add(dvType, units_dict);
            }
          }
        }
      }


      /// <summary>
      /// given usage key sets precision with defaults type and time.
      /// </summary>
      public void SetPrecisionValues(DataValueType dvType, DataUnit units,
        DisplayPrecisionType precisionType, long digits)
      {
        lock (m_myLock)
        {
          // Built through the interface setters, then copied again by SetPrecisionInfo.
          IPrecisionInfo info = new PrecisionInfo();
          info.Digits = digits;
          info.PrecisionType = precisionType;
          SetPrecisionInfo(dvType, units, info);
        }
      }
    } // plib class

    #endregion

  } // end class 

} // end namespace

/*
 * Describes the units and value types of the X and Y axes of XY data, fixed when the instance is
 * built. The constructor is private, so instances come only from inside this class; the one shown
 * is QuantChromUnits. The four interface getters simply return the stored values.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
  public class QuantDataUnits : IDataUnits
  {
    private DataUnit m_xUnit;
    private DataValueType m_xType;
    private DataUnit m_yUnit;
    private DataValueType m_yType;

    #region constructor

    /// <summary>
    /// Private, so outside code cannot build other unit combinations. Another combination would
    /// need its own static field here.
    /// </summary>
    private QuantDataUnits(DataUnit xUnit, DataValueType xType,
      DataUnit yUnit, DataValueType yType)
    {
      m_xUnit = xUnit;
      m_xType = xType;
      m_yUnit = yUnit;
      m_yType = yType;
    }

    #endregion

    #region IDataUnits Members

    IDataUnits IDataUnits.Clone()
    {
      throw new NotImplementedException();
    }

    DataUnit IDataUnits.XUnit
    {
      get { return m_xUnit; }
      set { throw new NotImplementedException(); }
    }

    DataValueType IDataUnits.XValueType
    {
      get { return m_xType; }
      set { throw new NotImplementedException(); }
    }

    DataUnit IDataUnits.YUnit
    {
      get { return m_yUnit; }
      set { throw new NotImplementedException(); }
    }

    DataValueType IDataUnits.YValueType
    {
      get { return m_yType; }
      set { throw new NotImplementedException(); }
    }

    #endregion

    #region IConsistency members

    bool IConsistency.CheckingSuspended
    {
      get { throw new NotImplementedException(); }
      set { throw new NotImplementedException(); }
    }

    bool IConsistency.HasChanged
    {
      get { throw new NotImplementedException(); }
    }

    void IConsistency.MakeConsistent()
    {
      throw new NotImplementedException();
    }

    #endregion

    #region ICloneable Members

    object System.ICloneable.Clone()
    {
      throw new NotImplementedException();
    }

    #endregion

    /// <summary>
    /// Chromatogram units: X is time in minutes stored as Double, Y is absorbance units stored as
    /// SgFloat. Being a shared static, every reader gets the same instance.
    /// </summary>
    public static QuantDataUnits QuantChromUnits =
      new QuantDataUnits(DataUnit.TimeMinutes, DataValueType.Double,
      DataUnit.AbsorbanceUnits, DataValueType.SgFloat);

  }
}

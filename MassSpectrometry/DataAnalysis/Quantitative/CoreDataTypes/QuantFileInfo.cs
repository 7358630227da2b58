/*
 * Holds a fixed summary of one data file and returns it through IBDAFileInformation. The summary
 * covers the file name, MS scan information, separation technique, and whether MS and non-MS data
 * are present. Values come only from the constructors, and the getters return the fields unchanged
 * without reading the file. Every IBDAFileInformation member is an explicit implementation, so
 * callers must reference the object through that interface.
 */
using System;
using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
  public class QuantFileInfo : IBDAFileInformation
  {
    /// <summary>
    /// Stays null when the parameterless constructor is used.
    /// </summary>
    private string m_dataFileName;
    /// <summary>
    /// Returned by MSScanFileInformation as its IBDAMSScanFileInformation interface. The object
    /// reference is kept, so the caller and this instance share the same scan-info object.
    /// </summary>
    private QuantMSScanFileInfo m_scanFileInfo;
    private SeparationTechnique m_separationType;
    private bool m_msDataPresent;
    private bool m_nonMsDataPresent;

    #region constructors

    /// <summary>
    /// Defaults: a new QuantMSScanFileInfo so MSScanFileInformation is non-null, separation
    /// Undefined, no file name, and both presence flags false.
    /// </summary>
    public QuantFileInfo()
    {
      m_scanFileInfo = new QuantMSScanFileInfo();
      m_separationType = SeparationTechnique.Undefined;
    }

    /// <summary>
    /// Stores each argument exactly as given, with no null checks. A null scanFileInfo is therefore
    /// what MSScanFileInformation returns.
    /// </summary>
    public QuantFileInfo(string dataFileName, QuantMSScanFileInfo scanFileInfo,
      SeparationTechnique separationType, bool msDataPresent, bool nonMsDataPresent)
    {
      m_dataFileName = dataFileName;
      m_scanFileInfo = scanFileInfo;
      m_separationType = separationType;
      m_msDataPresent = msDataPresent;
      m_nonMsDataPresent = nonMsDataPresent;
    }

    #endregion

    #region IBDAFileInformation members

    DateTime IBDAFileInformation.AcquisitionTime
    {
      get { throw new NotImplementedException(); }
    }

    void IBDAFileInformation.Clear()
    {
      throw new NotImplementedException();
    }

    IBDAFileInformation IBDAFileInformation.Clone()
    {
      throw new NotImplementedException();
    }

    string IBDAFileInformation.DataFileName
    {
      get { return m_dataFileName; }
    }

    string IBDAFileInformation.GetDeviceName(DeviceType devType)
    {
      throw new NotImplementedException();
    }

    DataTable IBDAFileInformation.GetDeviceTable(StoredDataType desiredType)
    {
      throw new NotImplementedException();
    }

    DataTable IBDAFileInformation.GetSignalTable(string deviceNameOrdinalNumber, StoredDataType desiredType)
    {
      throw new NotImplementedException();
    }

    IRange IBDAFileInformation.GetSpectrumXAxisLimit(string deviceNameOrdinalNumber)
    {
      throw new NotImplementedException();
    }

    IRMStatus IBDAFileInformation.IRMStatus
    {
      get { throw new NotImplementedException(); }
    }

    /// <summary>
    /// Reports the flag passed at construction, or false from the parameterless constructor.
    /// </summary>
    bool IBDAFileInformation.IsMSDataPresent()
    {
      return m_msDataPresent;
    }

    bool IBDAFileInformation.IsNonMSDataPresent()
    {
      // Same as the MS flag: the constructor value, or false by default.
      return m_nonMsDataPresent;
    }

    bool IBDAFileInformation.IsStoredDataTypePresent(string deviceNameOrdinalNumber, StoredDataType desiredType)
    {
      throw new NotImplementedException();
    }

    bool IBDAFileInformation.IsUVSignalPresent(DeviceType devType, string signalName, ref string devName)
    {
      throw new NotImplementedException();
    }

    bool IBDAFileInformation.IsUVSpectralDataPresent()
    {
      throw new NotImplementedException();
    }

    IBDAMSScanFileInformation IBDAFileInformation.MSScanFileInformation
    {
      get { return m_scanFileInfo; }
    }

    MeasurementType IBDAFileInformation.MeasurementType
    {
      get { throw new NotImplementedException(); }
    }

    SeparationTechnique IBDAFileInformation.SeparationTechnique
    {
      get { return m_separationType; }
    }

    #endregion

    #region ICloneable Members

    object ICloneable.Clone()
    {
      throw new NotImplementedException();
    }

    #endregion
  }
}

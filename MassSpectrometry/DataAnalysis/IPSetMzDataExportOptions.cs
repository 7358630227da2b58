namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// This interface specifies the export options for mzData
  /// </summary>
  public interface IPSetMzDataExportOptions : IParameterSet
  {
    /// <summary>
    /// Specifies MsLevel type, attribute of cvParam. not included in psetScripts. 
    /// Enumeration: Survey, Consecutive.
    /// </summary>
    MSLevel MSLevelType { get; set; }
    /// <summary>
    /// Specifies mode of storage for MS spectrum. This chioce game choice used to decide 
    /// which spectra level will be encoded, attribute of dataList.
    /// Enumeration: all, peaks_only, barchart_only, interpolation_only
    /// </summary>
    MSStorageMode MSStorageModeToUse { get; set; }
    /// <summary>
    /// If selected, the export the SpecCenReport will perform the charge state 
    /// determination (deisotope).
    /// </summary>
    bool ComputeDeisotope { get; set; }

    /// <summary>
    /// MSLevelType is noted as not included in psetScripts, but it is still a member of this set.
    /// </summary>
    new IPSetMzDataExportOptions Clone();
    /// <summary>
    /// This Equals takes the typed interface, so it is an overload beside object.Equals.
    /// </summary>
    bool Equals(IPSetMzDataExportOptions other);
  }
}

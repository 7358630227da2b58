using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Configuration parameter interface for setting precision of mass and retention time.
  /// </summary>
  public interface IPSetPrecision : IParameterSet
  {
    /// <summary>
    /// Parse the key into datatype and unit.
    /// </summary>
    /// <param name="usageKey"></param>
    /// <param name="dvType"></param>
    /// <param name="units"></param>
    void ParseKey(string usageKey, out DataValueType dvType, out DataUnit units);
    /// <summary>
    /// get precision info for given usage key and type and unit.
    /// </summary>
    /// <param name="dvType"></param>
    /// <param name="unit"></param>
    /// <returns></returns>
    IPrecisionInfo GetPrecisionInfo(DataValueType dvType, DataUnit unit);
    /// <summary>
    /// set precision info for given usage key and type and unit.
    /// </summary>
    /// <param name="dvType"></param>
    /// <param name="unit"></param>
    /// <param name="info"></param>
    void SetPrecisionInfo(DataValueType dvType, DataUnit unit, IPrecisionInfo info);

    /// <summary>
    /// clone current parameters.
    /// </summary>
    /// <returns></returns>
    new IPSetPrecision Clone();
    /// <summary>
    /// TRUE if equal.
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    bool Equals(IPSetPrecision other);

    /// <summary>
    /// Gets or sets the xChromMinutesPrecisionType.
    /// </summary>
    DisplayPrecisionType XChromMinutesPrecisionType { get; set; }
    /// <summary>
    /// Gets or sets the xChromMinutesPrecisionDigits.
    /// </summary>
    long XChromMinutesPrecisionDigits { get; set; } //only avaliabe if not useAutoPrecision
    /// <summary>
    /// Gets or sets the xChromSecondsPrecisionType.
    /// </summary>
    DisplayPrecisionType XChromSecondsPrecisionType { get; set; }
    /// <summary>
    /// Gets or sets the xChromSecondsPrecisionDigits.
    /// </summary>
    long XChromSecondsPrecisionDigits { get; set; } //only avaliable if not useAutoPrecision
    /// <summary>
    /// Gets or sets the xChromScanNumbersPrecisionType.
    /// </summary>
    DisplayPrecisionType XChromScanNumbersPrecisionType { get; set; }
    /// <summary>
    /// Gets or sets the xChromScanNumbersPrecisionDigits.
    /// </summary>
    long XChromScanNumbersPrecisionDigits { get; set; } //only avaliable if not useAutoPrecision
    /// <summary>
    /// Gets or sets the xMsMzPrecisionType.
    /// </summary>
    DisplayPrecisionType XMsMzPrecisionType { get; set; }
    /// <summary>
    /// Gets or sets the xMsMzPrecisionDigits.
    /// </summary>
    long XMsMzPrecisionDigits { get; set; } //only avaliable if not useAutoPrecision
    /// <summary>
    /// Gets or sets the xMsMassPrecisionType.
    /// </summary>
    DisplayPrecisionType XMsMassPrecisionType { get; set; }
    /// <summary>
    /// Gets or sets the xMsMassPrecisionDigits.
    /// </summary>
    long XMsMassPrecisionDigits { get; set; } //only avaliable if not useAutoPrecision

    /// <summary>
    /// Returns the type and digit count for a value type and unit pair. The bool result reports
    /// whether the lookup succeeded, so read pType and pDigits only when it is true. The Digits
    /// members are noted as applying only when automatic precision is off.
    /// </summary>
    bool GetPrecision(DataValueType vType, DataUnit units, out DisplayPrecisionType pType, out int pDigits);

  }
}

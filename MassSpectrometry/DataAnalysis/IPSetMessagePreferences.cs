using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Interface for message box preferences.
  /// </summary>
  public interface IPSetMessagePreferences : IParameterSet
  {
    /// <summary>
    /// TRUE if disabling the confirmation message box for deleting a result row.
    /// </summary>
    bool DeleteSuppressMessage { get; set; }
    /// <summary>
    /// TRUE if disabling the confirmation of applying results to the parent results and WS.
    /// </summary>
    bool ResultsSuppressMessage { get; set; }
    /// <summary>
    /// TRUE if disabling the suggestion message box to save results.
    /// </summary>
    bool ResultsSaveAsNeeded { get; set; }
    /// <summary>
    /// TRUE if disabling the confirmation message box for applying method changes.
    /// </summary>
    bool MethodSuppressMessage { get; set; }
    /// <summary>
    /// TRUE if disabling the suggestion message box for saving method.
    /// </summary>
    bool MethodSaveAsNeeded { get; set; }

    /// <summary>
    /// clone current interface.
    /// </summary>
    /// <returns></returns>
    new IPSetMessagePreferences Clone();
    /// <summary>
    /// TRUE if two parameters are equal.
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    bool Equals(IPSetMessagePreferences other);

  }
}

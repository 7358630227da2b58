using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Parameters collection for multiple library search.
  /// </summary>
  public interface IPSetMultipleLibrarySearchParameters : IParameterSet
  {
    /// <summary>
    /// Appends a library parameter setting to current one.
    /// </summary>
    /// <param name="libSearchParamPSet"></param>
    /// <returns></returns>
    string Append(IPSetLibrarySearchParameters libSearchParamPSet);
    /// <summary>
    /// get parameter usage key for given order index.
    /// </summary>
    /// <param name="orderIndex"></param>
    string GetKeyForOrderIndex(int orderIndex);
    /// <summary>
    /// Removes parameter setting within the given order index.
    /// </summary>
    /// <param name="orderIndex"></param>
    void RemoveByIndex(int orderIndex);

    /// <summary> Moves the list item at <c>orderIndex</c> to the next-lower order</summary>
    /// <param name="orderIndex">The order index for the item to be moved.</param>
    /// <exception cref="ArgumentOutOfRangeException">
    /// Thrown if <c>orderIndex</c>
    ///   is outside the valid range (0 to <c>ListCount</c> -1 )
    /// </exception>
    void MoveUp(int orderIndex);

    /// <summary> Moves the list item at <c>orderIndex</c> to the next higher order</summary>
    /// <param name="orderIndex">The order index for the item to be moved. </param>
    /// <exception cref="ArgumentOutOfRangeException">Thrown if <c>orderIndex</c>
    ///   is outside the valid range (0 to <c>ListCount</c> -1 )
    /// </exception>
    void MoveDown(int orderIndex);

    /// <summary>
    /// Gets parameter setting for given order index.
    /// </summary>
    /// <param name="orderIndex"></param>
    /// <returns></returns>
    IPSetLibrarySearchParameters GetPSetLibrarySearchParameters(int orderIndex);
    /// <summary>
    /// sets parameter setting for given order index.
    /// </summary>
    /// <param name="orderIndex"></param>
    /// <param name="psetLibrarySearch"></param>
    void SetPSetLibrarySearchParameters(int orderIndex, IPSetLibrarySearchParameters psetLibrarySearch);

    /// <summary>
    /// Gets library search parameter setting for given user key.
    /// </summary>
    /// <param name="usageKey"></param>
    /// <returns></returns>
    IPSetLibrarySearchParameters this[string usageKey] { get; }

    /// <summary>
    /// Clones current interface.
    /// </summary>
    /// <returns></returns>
    new IPSetMultipleLibrarySearchParameters Clone();
    /// <summary>
    /// TRUE if equal.
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    bool Equals(IPSetMultipleLibrarySearchParameters other);

  } //end interface
} //end namespace

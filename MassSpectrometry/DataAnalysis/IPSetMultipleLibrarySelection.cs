using System;


namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Specifies library collection for library search.
  /// </summary>
  public interface IPSetMultipleLibrarySelection : IParameterSet
  {
    /// <summary>
    /// Append library selection parameter setting to current collection.
    /// </summary>
    /// <param name="libSelection"></param>
    /// <returns></returns>
    string Append(IPSetLibrarySelection libSelection);
    /// <summary>
    /// gets user key for a given order index.
    /// </summary>
    /// <param name="orderIndex"></param>
    string GetKeyForOrderIndex(int orderIndex);
    /// <summary>
    /// Removes library setting for given order index.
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
    /// gets library setting item within a given order index.
    /// </summary>
    /// <param name="orderIndex"></param>
    /// <returns></returns>
    IPSetLibrarySelection GetPSetLibrarySelection(int orderIndex);
    /// <summary>
    /// Sets library setting keyed by order index.
    /// </summary>
    /// <param name="orderIndex"></param>
    /// <param name="psetLibrarySearch"></param>
    void SetPSetLibrarySelection(int orderIndex, IPSetLibrarySelection psetLibrarySearch);

    /// <summary>
    /// Gets library setting item keyed by user key.
    /// </summary>
    /// <param name="usageKey"></param>
    /// <returns></returns>
    IPSetLibrarySelection this[string usageKey] { get; }

    /// <summary>
    /// Clones current interface.
    /// </summary>
    /// <returns></returns>
    new IPSetMultipleLibrarySelection Clone();
    /// <summary>
    /// TRUE if equal.
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    bool Equals(IPSetMultipleLibrarySelection other);
  }
}

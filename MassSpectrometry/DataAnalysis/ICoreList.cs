using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// A list of core data objects.
    /// </summary>
    public interface ICoreList<T> : IList<T>
    {
    }

    /// <summary>
    /// The plain list implementation of <see cref="ICoreList{T}"/>.
    /// </summary>
    public class CoreList<T> : List<T>, ICoreList<T>
    {
    }
}

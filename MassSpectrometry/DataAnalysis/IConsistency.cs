namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// An object that tracks whether it has changed since it was last made consistent.
    /// </summary>
    public interface IConsistency
    {
        /// <summary>True while consistency checking is suspended.</summary>
        bool CheckingSuspended { get; set; }

        /// <summary>True when the object has changed since the last <see cref="MakeConsistent"/>.</summary>
        bool HasChanged { get; }

        /// <summary>Clears the changed state.</summary>
        void MakeConsistent();
    }

    /// <summary>
    /// Marks an object that notifies its owner of changes.
    /// </summary>
    public interface IChangeNotify
    {
    }
}

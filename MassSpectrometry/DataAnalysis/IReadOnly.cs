namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Marks a CDL object as read only
    /// </summary>
    public interface IReadOnly
    {
        /// <summary>
        /// Once true, callers should treat the object as not changeable.
        /// </summary>
        bool IsReadOnly { get; }

        /// <summary>
        /// Returns a read only form; it may be a different object from this one.
        /// </summary>
        IReadOnly ReadOnly();
    }
}

/*
 * Adds a duplicate flag, retention time and mass to the LC add-to-library settings, with typed
 * Clone and Equals.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetAddToLibraryCompoundLC : IPSetAddToLibraryLC
    {
        bool FlagDuplicates { get; set; }
        double RetentionTime { get; set; }
        double Mass { get; set; }
        
        new IPSetAddToLibraryCompoundLC Clone();
        bool Equals(IPSetAddToLibraryCompoundLC other);
    }
}

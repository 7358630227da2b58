/*
 * Adds compound name, formula, CAS id, description, retention time and mass to the LC
 * add-to-library settings, with typed Clone and Equals.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetAddToLibraryUserSpectraLC : IPSetAddToLibraryLC
    {
        string CompoundName { get; set; }
        string Formula { get; set; }
        string CasId { get; set; }
        string Description { get; set; }
        double RetentionTime { get; set; }
        double Mass { get; set; }
      
        new IPSetAddToLibraryUserSpectraLC Clone();
        bool Equals(IPSetAddToLibraryUserSpectraLC other);
    }
}

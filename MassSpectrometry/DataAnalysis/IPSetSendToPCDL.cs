/*
 * Parameter set for sending results to a PCDL: annotation and m/z choices, target file, conflict
 * resolution, and an optional minimum base peak abundance filter.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetSendToPCDL : IParameterSet
    {
        bool FormulaAnnotationPeaks { get; set; }
        bool UseCalculatedMzIfPresent { get; set; }
        string CdbFilename { get; set; }
        SendToPCDLConflictResolution ConflictResolution { get; set; }

        bool UseBasePeakAbundanceFilter { get; set; }
        double MinimumBasePeakAbundance { get; set; }

        new IPSetSendToPCDL Clone();
        new bool Equals(IPSetSendToPCDL other);
    }
}

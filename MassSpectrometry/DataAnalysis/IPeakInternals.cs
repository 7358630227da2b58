/*
 * Supplies setters for the peak ID and Visible, which are read-only on IPeak, plus the peak list
 * and units.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPeakInternals
    {
        IPeakList PeakList { set; }
        IUnitDictionary UnitDictionary { get; set; }
        int ID { set; }
        bool Visible { set; }
    }
}

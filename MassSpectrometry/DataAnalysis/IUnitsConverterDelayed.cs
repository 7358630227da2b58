/*
 * A units converter that also carries a current delay time, which can be read and set.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IUnitsConverterDelayed : IUnitsConverter
    {
        double CurrentDelayTime { get; set; }
    }
}

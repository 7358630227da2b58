/*
 * A boolean parameter with current and default values, plus typed equality and a typed clone.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IBoolParameter : IParameter
    {
        bool Value { get; set; }
        bool DefaultValue { get; set; }
        bool Equals( IBoolParameter other );
        IBoolParameter Clone();
    }
}

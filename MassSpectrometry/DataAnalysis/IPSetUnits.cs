/*
 * Parameter set choosing the unit for chromatogram X, MS X, ion abundance, m/z difference and
 * acquisition time difference.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetUnits : IParameterSet
    {
        DataUnit ChromXValueUnitType { get; set; }
        DataUnit MsXValueUnitType { get; set; }
        DataUnit IonAbundanceUnitType { get; set; }
        DataUnit MzDifferenceUnitType { get; set; }
        DataUnit AcqTimeDifferenceUnitType { get; set; }

		new IPSetUnits Clone();
		new bool Equals(IPSetUnits other);
		/// <summary>
		/// Looks up the unit for a given value type.
		/// </summary>
		DataUnit GetUnits(DataValueType valueType);
    }
}

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes.Properties
{
    /// <summary>
    /// Axis and unit texts of the Quant spectrum objects' plot preferences.
    /// </summary>
    internal static class Resources
    {
        internal static string MassToChargeAxisLabel { get { return "Mass-to-Charge"; } }

        internal static string MassToChargeUnitsLabel { get { return "m/z"; } }

        internal static string MilliAbsorbanceUnits { get { return "mAU"; } }

        internal static string WavelengthAxisLabel { get { return "Wavelength"; } }

        internal static string WavelengthUnitsLabel { get { return "nm"; } }
    }
}

using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// This enumeration identifies whether or a feature is a fragment or molecular ion.
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum ObservedIonType
	{
		[DisplayTextResourceAttribute("ObservedIonType_FragmentIon")]
		FragmentIon,
		[DisplayTextResourceAttribute("ObservedIonType_MolecularIon")]
		MolecularIon,
		[DisplayTextResourceAttribute("ObservedIonType_Unknown")]
		Unknown,
        /// <summary>
        /// Members from here on follow Unknown, so the first three keep their values.
        /// </summary>
        [DisplayTextResourceAttribute("ObservedIonType_ConfirmedFragIon_AllIons")]
        ConfirmedFragIon_AllIons,
        [DisplayTextResourceAttribute("ObservedIonType_TargetedFragIon_AllIons")]
        TargetedFragIon_AllIons
	}

}

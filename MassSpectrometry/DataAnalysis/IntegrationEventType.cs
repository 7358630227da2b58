/*
 * Lists the kinds of integration event as an enum whose members each carry an explicit integer
 * value and a display-text resource key made of the type name, an underscore and the member name.
 * Because every value is written out, the set runs without gaps from AreaReject at 0 to
 * MaximumHeight at 27. Reordering the declarations would not change any member's number.
 */
using System.Resources;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Strings are defined for each IntegrationEventType enumeration value in the assembly string
	/// resource file under resource named IntegrationEventType_&lt;member_name&gt;
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum IntegrationEventType 
	{
		/// <summary>
		/// Numbering begins at zero, so default(IntegrationEventType) and any zero-initialized
		/// field read as AreaReject.
		/// </summary>
		[DisplayTextResourceAttribute("IntegrationEventType_AreaReject")]
		AreaReject = 0,
		[DisplayTextResourceAttribute("IntegrationEventType_AreaSum")]
		AreaSum = 1,
		[DisplayTextResourceAttribute("IntegrationEventType_AutoPeakWidth")]
		AutoPeakWidth = 2,
		[DisplayTextResourceAttribute("IntegrationEventType_BaselineAtValleys")]
		BaselineAtValleys = 3,
		[DisplayTextResourceAttribute("IntegrationEventType_BaselineBackwards")]
		BaselineBackwards = 4,
		[DisplayTextResourceAttribute("IntegrationEventType_BaselineHold")]
		BaselineHold = 5,
		[DisplayTextResourceAttribute("IntegrationEventType_BaselineNextValley")]
		BaselineNextValley = 6,
        [DisplayTextResourceAttribute("IntegrationEventType_BaselineNow")]
		BaselineNow = 7,
		[DisplayTextResourceAttribute("IntegrationEventType_DetectShoulders")]
		DetectShoulders = 8,
		[DisplayTextResourceAttribute("IntegrationEventType_FixedPeakWidth")]
		FixedPeakWidth = 9,
		[DisplayTextResourceAttribute("IntegrationEventType_HeightReject")]
		HeightReject = 10,
		[DisplayTextResourceAttribute("IntegrationEventType_Integration")]
		Integration = 11,
		[DisplayTextResourceAttribute("IntegrationEventType_NegativePeak")]
		NegativePeak = 12,
		[DisplayTextResourceAttribute("IntegrationEventType_PeakWidth")]
		PeakWidth = 13,
		[DisplayTextResourceAttribute("IntegrationEventType_ShouldersMode")]
		ShouldersMode = 14,
		[DisplayTextResourceAttribute("IntegrationEventType_SlopeSensitivity")]
		SlopeSensitivity = 15,
		[DisplayTextResourceAttribute("IntegrationEventType_SolventPeak")]
		SolventPeak = 16,
		[DisplayTextResourceAttribute("IntegrationEventType_SplitPeak")]
		SplitPeak = 17,
		[DisplayTextResourceAttribute("IntegrationEventType_TailTangentSkim")]
		TailTangentSkim = 18,
		[DisplayTextResourceAttribute("IntegrationEventType_TangentSkimMode")]
		TangentSkimMode = 19,
		[DisplayTextResourceAttribute("IntegrationEventType_UnassignedPeaks")]
		UnassignedPeaks = 20,
		/// <summary>
		/// Threshold at 21 ends the first block of members, and the members after it continue at 22
		/// rather than reusing an earlier number.
		/// </summary>
		[DisplayTextResourceAttribute("IntegrationEventType_Threshold")]
		Threshold = 21,
        /// <summary>
        /// A new member must take 28 or above to keep every value unique, because C# accepts two
        /// enum members that share a number.
        /// </summary>
        [DisplayTextResourceAttribute("IntegrationEventType_AreaSumSlice")]
        AreaSumSlice = 22,
        [DisplayTextResourceAttribute("IntegrationEventType_BLSetOfRange")]
        BLSetOfRange = 23,
        [DisplayTextResourceAttribute("IntegrationEventType_BLSetLowOfRange")]
        BLSetLowOfRange = 24,
        [DisplayTextResourceAttribute("IntegrationEventType_BLPickFromRange")]
        BLPickFromRange = 25,
        /// <summary>
        /// MaximumArea and MaximumHeight hold the two highest values, 26 and 27.
        /// </summary>
        [DisplayTextResourceAttribute("IntegrationEventType_MaximumArea")]
        MaximumArea = 26,
        [DisplayTextResourceAttribute("IntegrationEventType_MaximumHeight")]
        MaximumHeight = 27,
	}

}

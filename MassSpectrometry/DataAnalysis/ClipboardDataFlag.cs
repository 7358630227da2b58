namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Defines the cilpboardDataFlags.
    /// </summary>
    public enum ClipboardDataFlag
    {
        // The mh_spectra_xml data name put in system clipboard, in QualB.
        MH_QUAL_SPECTRA_XML,

        // The mh_chromatogram_xml data name put in system clipboard, in QualB.
        MH_QUAL_CHROMATOGRAM_XML
    }
}

/*
 * Names the image file kinds JPEG and MOL, each with a display text resource key.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum ImageFileType
    {
        [DisplayTextResource("ImageFileType_Jpeg")]
        JPEG = 0,
        [DisplayTextResource("ImageFileType_Mol")]
        MOL = 1
    }
}

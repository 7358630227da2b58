/*
 * Pairs an annotation's original state with its current one; both can be set.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IAnnotationSettings
    {
        IAnnotation OriginalAnnotation
        { set; get; }
        IAnnotation CurrentAnnotation
        { set; get; }
    }



}

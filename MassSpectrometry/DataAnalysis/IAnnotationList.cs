/*
 * Holds a cloneable list of annotations that can be created, added, deleted and looked up by Id.
 */
using System;
using System.Collections.Generic;
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IAnnotationList: ICloneable
    {
        List<IAnnotation> Annotations
        { get; }

        IAnnotation CreateAndInit(AnnotationCategory category, IAnnotation iAnnotation);
        void Add(IAnnotation annotation);
        void Delete(IAnnotation annotation);
        /// <summary>
        /// Looks up an annotation by the Id each one carries.
        /// </summary>
        IAnnotation GetAnnotationWithID(int id);
    }
}

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Plot annotation operations: create, select, delete, merge, and caliper settings.
    /// </summary>
    public interface IUIPlotAnnotations
    {
        // ********************************************************************************
        // ChangeAnnotationEvent
        // ********************************************************************************
        /// <summary>
        /// Event sent when an annotation is changed.
        /// </summary>
        event UIUpdateAnnotationEventHandler ChangeAnnotationEvent;

        // ********************************************************************************
        // CreateAndInit
        // ********************************************************************************
        /// <summary>
        /// Called to initiate an graphical create annotation workflows.
        /// </summary>
        IAnnotation CreateAndInit(AnnotationCategory category, IAnnotation iAnnotation);

        // ********************************************************************************
        // AnyAnnotationsExist
        // ********************************************************************************
        /// <summary>
        /// Returns true if any annotations are found on the selected data item.
        /// </summary>
        bool AnyAnnotationsExist
        {
            // Refers only to the selected data item.
            get;
        }

        // ********************************************************************************
        // AnyHighlightedAnnotationsExist
        // ********************************************************************************
        /// <summary>
        /// Returns true if any highlighted annotations are found on the selected data item.
        /// </summary>
        bool AnyHighlightedAnnotationsExist
        {
            // Refers only to the selected data item.
            get;
        }
        
        // ********************************************************************************
        // DeleteAllAnnotations
        // ********************************************************************************
        /// <summary>
        /// This method moves all annotations on the plot to the clipboard and marks the dataItem as dirty.
        /// </summary>
        void DeleteAllAnnotations();
        
        // ********************************************************************************
        // DeleteSelectedAnnotations
        // ********************************************************************************
        /// <summary>
        /// This method moves all selected annotations on the plot to the clipboard and marks the dataItem as dirty.
        /// </summary>
        void DeleteSelectedAnnotations();

        // ********************************************************************************
        // SelectAllAnnotations
        // ********************************************************************************
        /// <summary>
        /// This method selects all annotations on the plot.
        /// </summary>
        void SelectAllAnnotations();

        // ********************************************************************************
        // GetSelectedAnnotations
        // ********************************************************************************
        /// <summary>
        /// This method returns the descriptive information about highlighted annotation.
        /// </summary>
        IAnnotation[] GetSelectedAnnotations();

        // ********************************************************************************
        // MergeSelectedAnnotations
        // ********************************************************************************
        /// <summary>
        /// This method merges the selected annotations into one.
        /// </summary>
        IAnnotation MergeSelectedAnnotations();

        // ********************************************************************************
        // CancelAddAnnotation
        // ********************************************************************************
        /// <summary>
        /// Call to cancel any current ADD annotation operation.
        /// </summary>
        void CancelAddAnnotation();
        
        // ********************************************************************************
        // UpdateSelectedAnnotation
        // ********************************************************************************
        /// <summary>
        /// This method stores the modified annotation information of highlighted annotation.
        /// </summary>
        void UpdateSelectedAnnotation(IAnnotation annotation);

        // ********************************************************************************
        // GetUpdatedAnnotationList
        // ********************************************************************************
        /// <summary>
        /// This method returns the updated annotation list on the plot.
        /// </summary>
        IAnnotationList GetUpdatedAnnotationList();

        // ********************************************************************************
        // PlotCaliperType
        // ********************************************************************************

        /// <summary>
        /// Defines methodology to use for shape location
        /// </summary>
        CaliperType PlotCaliperType { get; set; }

        // ********************************************************************************
        // CaliperMassAssignment
        // ********************************************************************************
        /// <summary>
        /// Defines methodology for plot mass and mass peak height
        /// </summary>
        IsotopicMassAssignment CaliperMassAssignment { get; set; }

        // ********************************************************************************
        // PlotCaliperMeasureMode
        // ********************************************************************************
        /// <summary>
        /// Defines methodology for plot height (shape height)
        /// </summary>
        CaliperMeasureMode PlotCaliperMeasureMode { get; set; }

        // ********************************************************************************
        // CaliperMassTolerance
        // ********************************************************************************
        /// <summary>
        /// Defines amount of slop to accept when locating a FILTER or XIC mass
        /// </summary>
        double CaliperMassTolerance { get; set; }

        // ********************************************************************************
        // CaliperMassWindowType
        // ********************************************************************************
        /// <summary>
        /// Defines the type of mass window (ABS, PPM) for calcuating annotation mass points
        /// </summary>
        E_MASSWINDOWTYPE CaliperMassWindowType { get; set; }

        // ********************************************************************************
        // CachedTextAnnotation
        // ********************************************************************************
        /// <summary>
        /// Shortcut storage of last text annotation used (not rotated text variant)
        /// </summary>
        IAnnotation CachedTextAnnotation { get; set; }

        // ********************************************************************************
        // CachedImageAnnotation
        // ********************************************************************************
        /// <summary>
        /// Shortcut storage of last image annotation used
        /// </summary>
        IAnnotation CachedImageAnnotation { get; set; }

        // ********************************************************************************
        // CachedDeltaMassCaliper
        // ********************************************************************************
        /// <summary>
        /// Shortcut storage of last delta caliper used
        /// </summary>
        IAnnotation CachedDeltaMassCaliper { get; set; }
    }
}

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Annotation editor control: the host sets the original and reads back the edited result.
    /// </summary>
    public interface IUIParamAnnotationControl
    {
        // ********************************************************************************
        // OriginalAnnotation
        // ********************************************************************************
        /// <summary>
        /// Allows the initialization of the annotation shown in the editor control.
        /// </summary>
        IAnnotation OriginalAnnotation
        {
            // The annotation the editor starts from.
            set;
            get;
        }

        // ********************************************************************************
        // CurrentAnnotation
        // ********************************************************************************
        /// <summary>
        /// Allows the retrieval of an Annotation object representing the current text of the editor control.
        /// </summary>
        IAnnotation CurrentAnnotation
        {
            // Reflects the editor text; read it after editing completes.
            get;
            set;
        }

        // ********************************************************************************
        // ErrorMessage
        // ********************************************************************************
        /// <summary>
        /// gets the error message.
        /// </summary>
        /// <returns>string displaying reason editor action is not valid</returns>
        /// <remarks>used to display the reason a particular action is invalid</remarks>
        string ErrorMessage
        {
            // Explains why the current editor action is invalid, for showing to the user.
            get;
        }
        // ********************************************************************************
        // InitializeControl
        // ********************************************************************************
        /// <summary>
        /// initialize user interface control.
        /// </summary>
        void InitializeControl();

        // ********************************************************************************
        // XDataUnit
        // ********************************************************************************
        /// <summary>Gets or sets the scale for X Axis data</summary>
        /// <remarks>
        /// Note: unable to handle X2Y datatype
        /// </remarks>
        DataUnit XDataUnit
        {
            // X2Y data is not handled by this setting.
            get;
            set;
        }
    }
}


namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Defines the options for the type of adjustment to make when dragging
    ///  a range selected for a peak with the mouse.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum GrabHandleClickPosition
    {
        /// <summary>
        /// Adjust the XLow boundary of the range.
        /// </summary>
        [DisplayTextResource("GrabHandleClickPosition_TopLeft")]
        TopLeft = 0,

        /// <summary>
        /// Adjust the XHigh boundary of the range.
        /// </summary>
        [DisplayTextResource("GrabHandleClickPosition_BottomRight")]
        BottomRight = 1,

        /// <summary>
        /// Adjust the XLow boundary of the range.
        /// </summary>
        [DisplayTextResource("GrabHandleClickPosition_BottomLeft")]
        BottomLeft = 2,

        /// <summary>
        /// Adjust the XHigh boundary of the range.
        /// </summary>
        [DisplayTextResource("GrabHandleClickPosition_TopRight")]
        TopRight = 3,

        /// <summary>
        /// Adjust both the XLow boundary and XHigh boundary of the range at the same time,
        ///  while keeping the same range width.
        /// </summary>
        [DisplayTextResource("GrabHandleClickPosition_Top")]
        Top = 4,

        /// <summary>
        /// Adjust both the XLow boundary and XHigh boundary of the range at the same time, 
        ///  while keeping the same range width.
        /// </summary>
        [DisplayTextResource("GrabHandleClickPosition_Bottom")]
        Bottom = 5,

        /// <summary>
        /// Adjust the XLow (left) boundary of the range.
        /// </summary>
        [DisplayTextResource("GrabHandleClickPosition_Left")]
        Left = 6,

        /// <summary>
        /// Adjust the XHigh (right) boundary of the range.
        /// </summary>
        [DisplayTextResource("GrabHandleClickPosition_Right")]
        Right = 7,

        /// <summary>
        /// The pointer head of a marker was grabbed rather than a range boundary. These values are
        /// numbered explicitly, so reordering the members leaves stored values unchanged.
        /// </summary>
        [DisplayTextResource("GrabHandleClickPosition_PointerHead")]
        PointerHead = 8,
        /// <summary>
        /// No grab handle was hit. This is the last value rather than zero, so a
        /// default-initialized field holds TopLeft, not None; set None explicitly when nothing was
        /// clicked.
        /// </summary>
        [DisplayTextResource("GrabHandleClickPosition_None")]
        None = 9
    }
}

/*
 * A tool display that receives parameter set references and can calculate, refresh and reset. It
 * reports whether it has data and whether calculation is allowed, and raises a context-menu event.
 * CalcAllowed has only a getter, so callers read it and cannot force it.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    // ********************************************************************************
    // UIToolDisplay
    // ********************************************************************************
    /// <summary> 
    /// UIToolDisplay Class 
    /// </summary>

    public interface IUIToolDisplay
    {
        PSetReferences[] ParameterSets
        {
            set;
            get;
        }

        void Calculate();

        bool HasData();

        void Refresh();

        void Reset();
        #region Events
        event UIUpdateContextMenuEventHandler ShowContextMenuEvent;
        #endregion Events

        bool CalcAllowed
        {
            get;
        }
    }
}

/*
 * A parameter control that reports button presses, says which buttons are enabled, exposes
 * highlighted data and can refresh its UI.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface ICommonBaseParamControl
    {
        #region event
        event ParamControlButtonPressEventHandler ButtonPressEvent;
        #endregion

        #region method

        /// <summary>
        /// Returns whether an OK press should go ahead.
        /// </summary>
        bool ContinueOKButtonPress();
        bool HasHighlightedData();
        int[] HighlightedData();
        bool ButtonEnabled( ParamControlButtons button );
        /// <summary>
        /// Applies a button press that comes from outside the control.
        /// </summary>
        void ProcessExternalButtonPress( ParamControlButtons button );
        void RefreshUI();
        #endregion
    }
}

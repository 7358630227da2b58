using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// This publicly exposes the methods for adding an IIntegrationEventParameter to
    /// the PSet as well as setting and getting the appropriate table of events.
    /// In addition it exposes methods for getting information about the supported
    /// events.  Finally, a method is exposed that determines the next event for a given
    /// event, and the time of that event.
    /// </summary>
    public interface IPSetChemStationIntegratorSettings : IParameterSet, IParameter, ICollectionElement, ICloneable
    {
        #region public properties

        /// <summary>
        /// TangentSkimMode.
        /// </summary>
        TangentSkimModeType TangentSkimMode
        {
            // How tangent skimming is done.
            get;
            set;
        }//end of TangentSkimMode

        /// <summary>
        /// FrontSkimHeightRatio.
        /// </summary>
        double FrontSkimHeightRatio
        {
            // Height ratios and the valley ratio control tangent skimming.
            get;
            set;
        }//end of FrontSkimHeightRatio

        /// <summary>
        /// TailSkimHeightRatio.
        /// </summary>
        double TailSkimHeightRatio
        {
            get;
            set;
        }//end of property TailSkimHeightRatio

        /// <summary>
        /// SkimValleyRatio.
        /// </summary>
        double SkimValleyRatio
        {
            get;
            set;
        }//end of SkimValleyRatio

        /// <summary>
        /// BaselineCorrection.
        /// </summary>
        BaselineCorrectionType BaselineCorrection
        {
            // Baseline correction mode.
            get;
            set;
        }//end of BaselineCorrection

        /// <summary>
        /// PeakToValleyRatio.
        /// </summary>
        double PeakToValleyRatio
        {
            // Ratio used to decide where peaks are split.
            get;
            set;
        }//end of PeakToValleyRatio
        #endregion public properties

        #region public methods
        /// <summary>
        /// Get the event table (list of events) for the INITIAL_EVENT event type (fixed point events).
        /// Each row in the table is an
        /// element representing the parameters of same name in CatIntSettings.
        /// </summary>
        /// <typeparam name="T">Type of the event entries.</typeparam>
        /// <returns>The initial events table.</returns>
        ICoreList<T> GetInitialEventsTable<T>() where T : IPSetIntegrationEvent;

        /// <summary>
        /// Set the event table for the INITIAL_EVENT event type.
        /// </summary>
        /// <param name="eventTable">The initial events table.</param>
        void SetInitialEventsTable<T>(ICoreList<T> eventTable) where T : IPSetIntegrationEvent;

        /// <summary>
        /// Return the list of events for the TIMED_EVENT event type.
        /// Each event consists of two IIntegrationEventInfo objects, one containing the event information,
        /// and one containing the time at which the event will occur.
        /// </summary>
        /// <typeparam name="T">Type of the event entries.</typeparam>
        /// <returns>The timed events table.</returns>
        ICoreList<T> GetTimedEventsTable<T>() where T : IPSetIntegrationEvent;

        /// <summary>
        /// Set the event table for the TIMED_EVENT event type.
        /// </summary>
        /// <param name="eventTable">The timed events table.</param>
        void SetTimedEventsTable<T>(ICoreList<T> eventTable) where T : IPSetIntegrationEvent;

        /// <summary>
        /// Adds a new timed event.
        /// </summary>
        /// <param name="psetIntegrationEvent">The event to add.</param>
        ///<returns>Index of entry in table.</returns>
        int AddNewTimedEvent(IPSetIntegrationEvent psetIntegrationEvent);

        /// <summary>
        /// Method returns time of another defined event.
        /// </summary>
        /// <returns>Time in minutes of next defined Timed Event</returns>
        double GetNextEventTime();

        /// <summary>
        /// This method returns the supported timed events as an array of IntegrationEventType's. 
        /// </summary>
        /// <returns>An array of IntegrationEventType</returns>
        IntegrationEventType[] SupportedTimedEvents
        {
            // Limits which events may be added as timed events.
            get;
        }

        new IPSetChemStationIntegratorSettings Clone();
        bool Equals(IPSetChemStationIntegratorSettings other);
        #endregion public methods
    }
}

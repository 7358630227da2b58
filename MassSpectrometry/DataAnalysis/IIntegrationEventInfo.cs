using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Integration event wrapper.
    /// </summary>
    public interface IIntegrationEventInfo : ICloneable
    {
        #region Public interface

        /// <summary>
        /// Event property.
        /// </summary>
        IntegrationEventType Event
        {
            // The event kind decides the type EventValue must hold, reported by EventValueType.
            get;
            set;
        }//end of property Event

        /// <summary>
        /// Value property.
        /// </summary>
        object EventValue
        {
            // Typed as object because each event kind carries a different value type; check
            // EventValueType before casting.
            get;
            set;
        }//end of property EventValue

        /// <summary>
        /// Returns Type of event value.
        /// </summary>
        System.Type EventValueType
        {
            // Type that EventValue is expected to hold for the current Event.
            get;
        }//end of property EventValueType

        /// <summary>
        /// Returns supported values. Currently only event valley detection has supported values.
        /// </summary>
        Object[] SupportedValuesForEvent
        {
            // Only valley detection is documented as having a fixed set of values; other events
            // may return no choices.
            get;
        }//end of SupportedValuesForEvent

        /// <summary>
        /// This property indicates if there is a time value associated with the event.
        /// </summary>
        bool IsTimeEvent
        {
            // True when the event is tied to a time value.
            get;
            set;
        }//end of property IsTimeEvent

        /// <summary>
        /// True if event type is condition.
        /// </summary>
        bool IsUsed
        {
            // Read the documentation summary with care: it describes this flag as meaning the
            // event type is a condition.
            get;
            set;
        }//end of property IsUsed

        /// <summary>
        /// Clone.
        /// </summary>
        /// <returns>Clone of this object.</returns>
        new IIntegrationEventInfo Clone();

        /// <summary>
        /// This method compares two event wrapper objects. The value's are not necessarily equal.
        /// </summary>
        /// <param name="other">Object to compare to.</param>
        /// <returns>True if objects are equal, otherwise returns false.</returns>
        bool Equals(IIntegrationEventInfo other);
        #endregion Public interface
    }
}

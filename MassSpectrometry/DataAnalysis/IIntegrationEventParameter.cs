using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Integration event parameter.
    /// </summary>
    public interface IIntegrationEventParameter : IParameter, ICollectionElement, ICloneable
    {
        /// <summary>
        /// Default value.
        /// </summary>
        IIntegrationEventInfo DefaultValue
        {
            // Value to fall back on when the parameter is reset.
            get;
            set;
        }//end of DefaultValue property

        /// <summary>
        /// Value.
        /// </summary>
        IIntegrationEventInfo Value
        {
            // Current event setting; Equals on this interface does not require values to match.
            get;
            set;
        }//end of Value property

        /// <summary>
        /// ValueChoices.
        /// </summary>
        IntegrationEventType[] ValueChoices
        {
            // Event types offered to the user for this parameter.
            get;
            set;
        }//end of ValueChoices property       

        /// <summary>
        /// RestrictValueChoices.
        /// </summary>
        bool RestrictValueChoices
        {
            // When true, Value is expected to be limited to ValueChoices.
            get;
            set;
        }//end of RestrictValueChoices property

        /// <summary>
        /// Clone.
        /// </summary>
        /// <returns>Clone of this object.</returns>
        new IIntegrationEventParameter Clone();

        /// <summary>
        /// This method compares two event parameter objects. The value's are not necessarily equal.
        /// </summary>
        /// <param name="other">Object to compare to.</param>
        /// <returns>True if objects are equal, otherwise returns false.</returns>
        bool Equals(IIntegrationEventParameter other);
    }
}

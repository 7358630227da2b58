using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// One timed integration event.
    /// </summary>
    public interface IPSetIntegrationEvent : IParameterSet
    {
        /// <summary>
        /// The time at which the event takes effect.
        /// </summary>
        double Time { get; set; }

        IIntegrationEventInfo IntegrationEvent { get; set; }

        /// <summary>
        /// The event types offered for this entry.
        /// </summary>
        IntegrationEventType[] EventValueChoices { get; set; }

        /// <summary>
        /// Creates a new <see cref="IPSetIntegrationEvent"/> object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new <see cref="IPSetIntegrationEvent"/> object that is a copy of this instance.</returns>
        IPSetIntegrationEvent Clone();
        /// <summary>
        /// Compares two events by value.
        /// </summary>
        bool Equals(IPSetIntegrationEvent other);
    }
}

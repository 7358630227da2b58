/*
 * Declares integrator settings: a shoulder detection mode, threshold, area reject, peak width and
 * a data scale factor switch. It also holds a list of timed integration events that is read and
 * written through a pair of generic methods.
 */
using System;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetGenieIntegratorSettings : IParameterSet
    {
        ShoulderModeType ShoulderDetection { get; set; }

        double Threshold { get; set; }

        double AreaReject { get; set; }


        double PeakWidth { get; set; }

        bool UseDataScaleFactor { get; set; }

        #region ICloneable<IPSetGenieIntegratorSettings> Members
        /// <summary>
        /// The type parameter is constrained to IPSetIntegrationEvent, so callers choose the
        /// concrete event type of the list they get or set.
        /// </summary>
        ICoreList<T> GetIntegrationEvents<T>() where T : IPSetIntegrationEvent;
        void SetIntegrationEvents<T>(ICoreList<T> timedEventsList) where T : IPSetIntegrationEvent;


        IPSetGenieIntegratorSettings Clone();
        bool Equals(IPSetGenieIntegratorSettings other);

        #endregion



    }
}

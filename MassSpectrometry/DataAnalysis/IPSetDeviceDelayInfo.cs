/*
 * Declares a parameter set keyed by device type and ordinal number. Entries are added or removed
 * one at a time or from an array of file information, and CalculateDeviceDelay takes no arguments
 * and returns nothing.
 */
using System;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetDeviceDelayInfo : IParameterSet
    {
        /// <summary>
        /// Add and AddMissingDevices return a bool, while Remove returns void.
        /// </summary>
        bool Add(DeviceType devType, int ordinalNumber);
        void Remove(DeviceType devType, int ordinalNumber);
        bool AddMissingDevices(IBDAFileInformation[] fileInfoArray);
        void CalculateDeviceDelay();

        #region ICloneable<IPSetDeviceDelayInfo> Members


        IPSetDeviceDelayInfo Clone();
        bool Equals(IPSetDeviceDelayInfo other);
        #endregion
    }
}

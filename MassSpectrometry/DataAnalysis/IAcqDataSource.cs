using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Defines properties and methods for an aquired data file.
    /// </summary>
    public interface IAcqDataSource : IDataSource, IConsistency, ICloneable
    {
        /// <summary>
        /// Gets batch directory name. The name cannot be directly modified.
        /// </summary>
        string BatchDirName { get; }

        /// <summary>
        /// Gets data directory name. The name cannot be directly modified.
        /// </summary>
        string DataDirName { get; }

        /// <summary>
        /// Gets and sets analysis number.
        /// </summary>
        int AnalysisNumber { get; set; }

        /// <summary>
        /// Gets and sets device id number.
        /// </summary>
        int DeviceId { get; set; }

        /// <summary>
        /// Gets and sets device type of the acquired data file.
        /// </summary>
        DeviceType DeviceType { get; set; }

        /// <summary>
        /// Gets and sets device number of the acquired data file.
        /// </summary>
        int DeviceNumber { get; set; }

        /// <summary>
        /// Gets and sets device name of the acquired data file.
        /// </summary>
        string DeviceName { get; set; }
    }
}

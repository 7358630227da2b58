/*
 * Declares a parameter set that holds one compound database path string, plus a typed Clone and
 * Equals. The interface itself puts no check on the path.
 */
using System;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetCpdDatabase : IParameterSet
    {
        /// <summary>
        /// The path of the compound database.
        /// </summary>
        string DatabasePath { get; set; }

        #region ICloneable<IPSetCpdDatabase> Members

        IPSetCpdDatabase Clone();
        bool Equals(IPSetCpdDatabase other);
        #endregion
    }
}

using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Define the search fields required by a database.
    /// </summary>
    [Flags]
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum CpdDbSearchFields
    {
        /// <summary>
        /// No required properties for searching.
        /// </summary>
        [DisplayTextResource("CpdDbSearchFields_None")]
        None = 0x00,

        /// <summary>
        /// Molecular Formula is required for searching.
        /// </summary>
        [DisplayTextResource("CpdDbSearchFields_MolecularFormula")]
        MolecularFormula = 0x01,

        /// <summary>
        /// Mass is required for searching.
        /// </summary>
        [DisplayTextResource("CpdDbSearchFields_Mass")]
        Mass = 0x02,

        /// <summary>
        /// RetentionTime is required for searching.
        /// </summary>
        [DisplayTextResource("CpdDbSearchFields_RetentionTime")]
        RetentionTime = 0x04,

        /// <summary>
        /// OptionalRetentionTime Field. Property indicates retention time is an optional field
        /// when OptionalRetentionTime is set in this.
        /// </summary>
        [DisplayTextResource("CpdDbSearchFields_OptionalRetentionTime")]
        OptionalRetentionTime = 0x08,
    }
}

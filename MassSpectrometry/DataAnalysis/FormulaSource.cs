using System;
using System.Linq;


namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Defines formula source for MFG processing.
    /// </summary>
    [Flags]
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum FormulaSource
    {
        /// <summary>
        /// None.
        /// </summary>
        [DisplayTextResource("FormulaSource_None")]
        None = 0x0000,

        /// <summary>
        /// Use formulas stored in compound.
        /// </summary>
        [DisplayTextResource("FormulaSource_Formulas")]
        Formulas = 0x0001,

        /// <summary>
        /// Use Qual formula database.
        /// </summary>
        [DisplayTextResource("FormulaSource_Database")]
        Database = 0x0002,

        /// <summary>
        /// Use formula from MFG worklist file.
        /// </summary>
        [DisplayTextResource("FormulaSource_Worklist")]
        Worklist = 0x0004,

        /// <summary>
        /// Use formula from compound exchange format (cef) file.
        /// </summary>
        [DisplayTextResource("FormulaSource_CompoundExchangeFile")]
        CompoundExchangeFile = 0x0008,

        /// <summary>
        /// Use the formula from an existing compound. Not implemented for first release of B.03.01
        /// </summary>
        [DisplayTextResource("FormulaSource_ExistingCpd")]
        ExistingCpd = 0x0010,

        /// <summary>
        /// Use the formula from a compound group. Not implemented for first release of B.03.01
        /// </summary>
        [DisplayTextResource("FormulaSource_CompoundGroups")]
        CompoundGroups = 0x0020,
    }
}

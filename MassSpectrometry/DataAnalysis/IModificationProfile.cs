/*
 * Names a set of modifications as a profile with a Guid identifier and an item type.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IModificationProfile
    {
        /// <summary>
        /// For easy ref
        /// </summary>
        Guid ModificationProfileID { get; set; }

        string ModificationProfileName { get; set; }

        string[] ModificationNames { get; set; }

        E_ITEMTYPE ModificationProfileType { get; set; }

    }
}

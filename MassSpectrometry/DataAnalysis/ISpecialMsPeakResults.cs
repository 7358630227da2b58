/*
 * Holds a result that is a list of MS peak info entries, which can be read, replaced or cloned. As
 * an IResult it also syncs and clears attributes on a compound.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// The new Clone below hides ICloneable.Clone, so callers get this interface type back without
    /// a cast.
    /// </summary>
    public interface ISpecialMsPeakResults : IResult, ICloneable
    {
        // ********************************************************************************
        // PeakInfo
        // ********************************************************************************
        /// <summary>
        /// Gets/Sets the PeakInfo (Peak fitting results).
        /// if null set size =0
        /// </summary>
        ICoreList<IMsPeakInfo> PeakInfo
        {
            get;
            set;
        }
        // ********************************************************************************
        // Clone
        // ********************************************************************************
        new ISpecialMsPeakResults Clone();
    }
}

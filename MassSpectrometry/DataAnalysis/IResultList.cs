using System;
using System.Collections.Generic;
using System.Collections;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// List of results that also raises change notifications and forwards item changes to
    /// NotificationReference.
    /// </summary>
    public interface IResultList : ICoreList<IResult>, IList<IResult>, ICollection<IResult>, IEnumerable<IResult>, IEnumerable, ICloneable, IConsistency, IChangeNotify
    {
        // ********************************************************************************
        // ResultOfType
        // ********************************************************************************
        /// <summary>
        /// Determine of result is of specified type
        /// </summary>
        IResult ResultOfType(System.Type theType);

        // ********************************************************************************
        // ItemHasChanged
        // ********************************************************************************
        /// <summary>
        /// Notify the ResultList that the item has changed
        /// </summary>
        /// <remarks>
        /// Called by a contained result when it has changed/
        /// </remarks>
        void ItemHasChanged(IResult item);

        // ********************************************************************************
        // NotificationReference
        // ********************************************************************************
        /// <summary>
        /// The object that implements IResultChangeNotify interface.
        /// </summary>
        /// <remarks>
        ///  Unchecked as provided by our C++ wrapper.
        /// </remarks>

        IResultChangeNotify NotificationReference
        {
            // Not checked on assignment, so a null or stale reference surfaces only when a
            // notification is sent.
            get;
            set;
        }
        
        // ********************************************************************************
        // Clone
        // ********************************************************************************
        new IResultList Clone();
    }
}

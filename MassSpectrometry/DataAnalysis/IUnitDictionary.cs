/*
 * Maps each data value type to a data unit. It supports adding entries, checking keys and counting
 * entries, and can be enumerated as key-value pairs or read by position.
 */
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IUnitDictionary : IEnumerable<KeyValuePair<DataValueType, DataUnit>>
    {
        // ********************************************************************************
        // Count
        // ********************************************************************************
        int Count
        {
            get;
        }

        // ********************************************************************************
        // ContainsKey
        // ********************************************************************************
        bool ContainsKey(DataValueType dvType);

        // ********************************************************************************
        // Add
        // ********************************************************************************
        void Add(DataValueType dvType, DataUnit dvUnit);

        // ********************************************************************************
        // Item
        // ********************************************************************************
        DataUnit this[DataValueType dvType]
        {
            get;
            set;
        }

        // ********************************************************************************
        // ItemPosition
        // ********************************************************************************
        DataValueType this[int index]
        {
            // A positional lookup returns the key, not the unit. For example, this[0] gives the
            // first DataValueType, and passing that value to the other indexer gives its DataUnit.
            // An int argument binds to this indexer and a DataValueType argument binds to the unit
            // indexer, so cast deliberately when choosing between them.
            get;
        }
    }
}

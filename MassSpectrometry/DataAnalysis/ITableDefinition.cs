using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Nested table definition; each level joins to the next through KeyAttribute, and NextLevel
    /// ends the chain.
    /// </summary>
    public interface ITableDefinition
    {
        // ********************************************************************************
        // Table Name
        // ********************************************************************************
        /// <summary>
        /// Gets the name for the table defined by this class
        /// </summary>
        string TableName
        {
            // Name of the table at this level.
            get;
        }
        // ********************************************************************************
        // Column Definitions
        // ********************************************************************************
        /// <summary>
        /// Gets the ResultAttributeDefinitions for this table
        /// </summary>
        IResultAttributeDefinitions ColumnDefinitions
        {
            get;
        }
        // ********************************************************************************
        // Row Values
        // ********************************************************************************
        /// <summary>
        /// Gets the IResultAttributes for the table's rows
        /// </summary>
        List<IResultAttributes> RowValues
        {
            // One IResultAttributes entry per row.
            get;
        }
        // ********************************************************************************
        // Next Level
        // ********************************************************************************
        /// <summary>
        /// Gets ITableDefinition for the nested table
        /// </summary>
        ITableDefinition NextLevel
        {
            // The last level has no nested table.
            get;
        }
        // ********************************************************************************
        // Key Attribute
        // ********************************************************************************
        /// <summary>
        /// Gets the ResultAttribute for joining the tables
        /// </summary>
        ResultAttribute KeyAttribute
        {
            // The attribute whose values join rows at this level to rows at NextLevel.
            get;
        }
    }
}

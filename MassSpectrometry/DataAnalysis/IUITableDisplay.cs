using System;
using System.ComponentModel;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Table display contract; most column operations take a nesting level, where 0 is the top
    /// table.
    /// </summary>
    public interface IUITableDisplay
    {
        // ********************************************************************************
        // TableLayout
        // ********************************************************************************
        /// <summary>
        /// Get or Set the table layout to display
        /// </summary>
        /// <remarks>
        /// This are a map information about the current display.
        /// 
        /// This is a serialized form of the Agilent UI tables Full Format.
        /// This property contains the layout. See Table/Table.xsd for the Agilent UI 1.1 schema.
        /// </remarks>
        [Browsable(false)]
        MemoryStream TableLayout
        {
            // Layout serialized to a stream; the host keeps it and restores it with set.
            get;
            set;
        }
        // ********************************************************************************
        // ShowHiddenItems
        // ********************************************************************************
        /// <summary>
        /// Get or Set visibility of hidden items (Special caes for Compound Table)
        /// </summary>
        bool ShowHiddenItems
        {
            // Shows items that are normally hidden, which applies to the compound table.
            get;
            set;
       
        }
        // ********************************************************************************
        // AutoFitHeaders
        // ********************************************************************************
        /// <summary>
        /// Get or Set auto fit headers when the table is first created
        /// </summary>
        bool AutoFitHeaders
        {
            // Fits headers only when the table is first created.
            get;
            set;

        }
        // ********************************************************************************
        // AutoSizeColumns
        // ********************************************************************************
        /// <summary>
        /// Get or Set auto size columns to content
        /// </summary>
        bool AutoSizeColumns
        {
            // Sizes columns to their content.
            get;
            set;

        }
        // ********************************************************************************
        // ParameterSets
        // ********************************************************************************
        /// <summary>
        /// Get or Set the list of visible parameter sets for the context menu
        /// </summary>
        ParameterSet[] ParameterSets
        {
            // Parameter sets listed in the context menu.
            get;
            set;
        }

        // ********************************************************************************
        // AutoShowColumns
        // ********************************************************************************
        /// <summary>
        /// Get or Set auto show columns as new ones are added to the table
        /// </summary>
        bool AutoShowColumns 
        { 
            // Makes newly added columns visible automatically.
            get; 
            set; 
        }

        // ********************************************************************************
        // ShowCheckMarkStatusColumn
        // ********************************************************************************
        /// <summary>
        /// Get or Set whether the CheckMark status column will be shown
        /// </summary>
        bool ShowCheckMarkStatusColumn
        {
            // Shows or hides the check mark status column.
            get;
            set;
        }
        
        // ********************************************************************************
        // ShowColumns
        // ********************************************************************************
        /// <summary>
        /// Show one or more columns
        /// </summary>
        /// <param name="level">nested level</param>
        /// <param name="columns">document order</param>
        void ShowColumns(int level, string[] columns);
        // ********************************************************************************
        // ShowAllColumns
        // ********************************************************************************
        /// <summary>
        /// Show all columns
        /// </summary>
        /// <param name="level">nested level</param>
        void ShowAllColumns(int level);

        // ********************************************************************************
        // VisibleColumns
        // ********************************************************************************
        /// <summary>
        /// Get list of visible columns
        /// </summary>
        [Obsolete("Remove once Print and Export are implemented within DATable")]
        string[] VisibleColumns();

        // ********************************************************************************
        // SortedColumns
        // ********************************************************************************
        /// <summary>
        /// Show list of sorted columns
        /// </summary>
        /// <remarks>
        /// Items will return [Column Name][ASC or DESC][Sort Index]
        /// Items will be returned in order least important to most important
        /// </remarks>
        [Obsolete("Remove once Print and Export are implemented within DATable")]
        SortedTableColumns[] SortedColumns();

        // ********************************************************************************
        // SortAscending
        // ********************************************************************************
        /// <summary>
        /// Sort column in ascending order
        /// </summary>
        /// <param name="level">nested level</param>
        /// <param name="column">column name</param>
        void ColumnSortAscending(int level, string column);

        // ********************************************************************************
        // SortDescending
        // ********************************************************************************
        /// <summary>
        /// Sort column in decending order
        /// </summary>
        /// <param name="level">nested level</param>
        /// <param name="columns">column name</param>
        void ColumnSortDescending(int level, string columns);

        // ********************************************************************************
        // UnsortAllColumns
        // ********************************************************************************
        /// <summary>
        /// Remove all sorting
        /// </summary>
        /// <param name="level">nested level</param>
        void UnsortAllColumns(int level);

        // ********************************************************************************
        // HideColumns
        // ********************************************************************************
        /// <summary>
        /// Hides one or more columns
        /// </summary>
        /// <param name="level">nested level</param>
        /// <param name="columns">column name</param>

        void HideColumns(int level, string[] columns);

        /// <summary>
        /// hides or shows one or more columns
        /// </summary>
        /// <param name="category">category of the </param>
        /// <param name="isVisible">true to make visible, false to hide</param>
        void HideColumnsByCategory(string category, bool isVisible);

        // ********************************************************************************
        // HideEmptyColumns
        // ********************************************************************************
        /// <summary>
        /// Hides all empty columns 
        /// </summary>
        void HideEmptyColumns();

        // ********************************************************************************
        // HasEverHadData
        // ********************************************************************************
        /// <summary>
        /// Checks whether the table ever had any data
        /// </summary>
        bool HasEverHadData();

        // ********************************************************************************
        // CopySelectedToClipboard
        // ********************************************************************************
        /// <summary>
        /// Copies the selected rows to the clipboard
        /// </summary>
        void CopySelectedToClipboard();

        // ********************************************************************************
        // CopyColumnsToClipboard
        // ********************************************************************************
        /// <summary>
        /// Copies all cells in the columns for all visible items to the clipboard
        /// </summary>
        /// <param name="useNewlineSeparator">Whether to use Environment.NewLine or '\n' as a separator</param>
        void CopyColumnsToClipboard(int level, string[] columns, bool useNewlineSeparator);

        // ********************************************************************************
        // Print
        // ********************************************************************************
        /// <summary>
        /// Prints the table
        /// </summary>
        void Print(IPSetWindowReportOptions psetReportOptions, IPSetReportCommand psetReportCommand);

        // ********************************************************************************
        // Export
        // ********************************************************************************
        /// <summary>
        /// Exports the table
        /// </summary>
        void Export(IPSetReportCommand psetReportCommand);

        // ********************************************************************************
        // IsFilterApplied
        // ********************************************************************************
        /// <summary>
        /// Gets whether summary filter is applied on a table with recursion level equal to 0
        /// </summary>
        bool IsFilterApplied(int level);

        // ********************************************************************************
        // ClearAllFilters
        // ********************************************************************************
        /// <summary>
        /// Clears all columns summary filters
        /// </summary>
        void ClearAllFilters(int level);

    }
}

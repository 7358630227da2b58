/*
 * Tells whether a DataRow is non-null and still in use, meaning neither detached from a table nor
 * deleted.
 */
using System;
using System.Data;
using System.Linq;
using System.Xml.Linq;

namespace Lanraren.Extensions
{
    public static class DataRowExtensions
    {
        public static bool IsValid(this DataRow dataRow)
        {
            return dataRow != null && !new DataRowState[]{ DataRowState.Detached,DataRowState.Deleted}.Contains(dataRow.RowState);
        }
    }
}

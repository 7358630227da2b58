using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SearchReview
{
    /// <summary>
    /// Base of the hand-written typed DataSet tables: rows of type TRow, counted, indexed and
    /// enumerated like a generated typed table.
    /// </summary>
    public class TypedDataTable<TRow> : DataTable, IEnumerable<TRow> where TRow : DataRow
    {
        public TypedDataTable(string name, params string[] stringColumns) : base(name)
        {
            foreach (var c in stringColumns) Columns.Add(c, typeof(string));
        }

        public int Count => Rows.Count;
        public TRow this[int index] => (TRow)Rows[index];

        protected override Type GetRowType() => typeof(TRow);
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => (TRow)Activator.CreateInstance(typeof(TRow), builder);

        public TRow NewTypedRow() => (TRow)NewRow();

        public IEnumerator<TRow> GetEnumerator() => Rows.Cast<TRow>().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class TypedDataRow : DataRow
    {
        public TypedDataRow(DataRowBuilder builder) : base(builder) { }

        /// <summary>Value of a column, or default when it is null.</summary>
        protected T Get<T>(string column) => IsNull(column) ? default(T) : (T)this[column];
        protected void Set(string column, object value) => this[column] = value ?? DBNull.Value;
    }
}

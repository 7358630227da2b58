// Stand-in for the vendor quantitation results data set (QuantitationDataSet, BatchDataSet and
// AppCommandContext in Agilent.MassSpectrometry.DataAnalysis.Quantitative), which cannot be had
// here. A typed DataSet with only the tables, columns and members that SearchReview/QuantBatch.cs,
// Sample.cs, Peak.cs and SearchReview/ChromPane.cs use. A batch results file is this DataSet written as
// XML (DataSet.WriteXml); OpenBatchTable reads it from <batch folder>\QuantResults\<file>.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>The command context a quant data set works in; the stand-in needs no state.</summary>
    public class AppCommandContext
    {
    }

    public class QuantitationDataSet : DataSet
    {
        public QuantitationDataSet()
        {
            DataSetName = "QuantitationDataSet";
            Batch = new BatchDataTable();
            TargetCompound = new TargetCompoundDataTable();
            Peak = new PeakDataTable();
            Tables.Add(Batch);
            Tables.Add(TargetCompound);
            Tables.Add(Peak);
            Relations.Add("Batch_TargetCompound",
                new[] { Batch.Columns["BatchID"], Batch.Columns["SampleID"] },
                new[] { TargetCompound.Columns["BatchID"], TargetCompound.Columns["SampleID"] });
            Relations.Add("TargetCompound_Peak",
                new[] { TargetCompound.Columns["BatchID"], TargetCompound.Columns["SampleID"], TargetCompound.Columns["CompoundID"] },
                new[] { Peak.Columns["BatchID"], Peak.Columns["SampleID"], Peak.Columns["CompoundID"] });
        }

        public BatchDataTable Batch { get; }
        public TargetCompoundDataTable TargetCompound { get; }
        public PeakDataTable Peak { get; }

        public abstract class TypedTable<TRow> : DataTable, IEnumerable<TRow> where TRow : DataRow
        {
            protected TypedTable(string name, params (string name, Type type)[] columns) : base(name)
            {
                foreach (var c in columns)
                    Columns.Add(c.name, c.type);
            }

            public int Count => Rows.Count;
            protected override Type GetRowType() => typeof(TRow);
            public IEnumerator<TRow> GetEnumerator() => Rows.Cast<TRow>().GetEnumerator();
            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }

        public class BatchDataTable : TypedTable<BatchRow>
        {
            public BatchDataTable() : base("Batch", ("BatchID", typeof(int)), ("SampleID", typeof(int)),
                ("DataFileName", typeof(string)), ("SampleName", typeof(string))) { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new BatchRow(builder);
        }

        public class TargetCompoundDataTable : TypedTable<TargetCompoundRow>
        {
            public TargetCompoundDataTable() : base("TargetCompound", ("BatchID", typeof(int)), ("SampleID", typeof(int)),
                ("CompoundID", typeof(int)), ("CompoundName", typeof(string)), ("CASNumber", typeof(string)),
                ("PrimaryHitPeakID", typeof(int))) { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new TargetCompoundRow(builder);
        }

        public class PeakDataTable : TypedTable<PeakRow>
        {
            public PeakDataTable() : base("Peak", ("BatchID", typeof(int)), ("SampleID", typeof(int)),
                ("CompoundID", typeof(int)), ("PeakID", typeof(int)), ("RetentionTime", typeof(double)),
                ("TargetResponse", typeof(double)), ("FinalConcentration", typeof(double)),
                ("OutlierQValue", typeof(string)), ("OutlierBelowLimitOfDetection", typeof(string))) { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new PeakRow(builder);
        }

        public class BatchRow : DataRow
        {
            internal BatchRow(DataRowBuilder builder) : base(builder) { }
            public string DataFileName => (string)this["DataFileName"];
            public TargetCompoundRow[] GetCompoundRows() => GetChildRows("Batch_TargetCompound").Cast<TargetCompoundRow>().ToArray();
        }

        public class TargetCompoundRow : DataRow
        {
            internal TargetCompoundRow(DataRowBuilder builder) : base(builder) { }
            public string CompoundName => (string)this["CompoundName"];
            public string CASNumber => (string)this["CASNumber"];
            public bool IsCASNumberNull() => IsNull("CASNumber");

            /// <summary>The peak row whose PeakID is the compound's PrimaryHitPeakID, or null.</summary>
            public PeakRow GetPrimaryPeakRow() => IsNull("PrimaryHitPeakID") ? null :
                GetChildRows("TargetCompound_Peak").Cast<PeakRow>().FirstOrDefault(p => (int)p["PeakID"] == (int)this["PrimaryHitPeakID"]);
        }

        public class PeakRow : DataRow
        {
            internal PeakRow(DataRowBuilder builder) : base(builder) { }
            public double RetentionTime => (double)this["RetentionTime"];
            public double TargetResponse => (double)this["TargetResponse"];
            public double FinalConcentration => (double)this["FinalConcentration"];
            public bool IsTargetResponseNull() => IsNull("TargetResponse");
            public bool IsFinalConcentrationNull() => IsNull("FinalConcentration");
            public bool IsOutlierQValueNull() => IsNull("OutlierQValue");
            public bool IsOutlierBelowLimitOfDetectionNull() => IsNull("OutlierBelowLimitOfDetection");
            public TargetCompoundRow GetTargetCompoundRowParent() => (TargetCompoundRow)GetParentRow("TargetCompound_Peak");
        }
    }

    public class BatchDataSet : QuantitationDataSet
    {
        public BatchDataSet(AppCommandContext context)
        {
        }

        /// <summary>
        /// Replaces the contents with the batch results in batchFolder\QuantResults\batchFile. The
        /// stand-in only reads, so readOnly and auditTrailReason change nothing.
        /// </summary>
        public void OpenBatchTable(string batchFolder, string batchFile, bool readOnly, string auditTrailReason)
        {
            Clear();
            ReadXml(Path.Combine(batchFolder, "QuantResults", batchFile), XmlReadMode.IgnoreSchema);
        }
    }
}

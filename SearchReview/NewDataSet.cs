/*
 * Builds in code a DataSet with four tables for library XML: LibraryDataSet, Library, Compound and
 * Spectrum. Nest links each pair with a hidden integer key in the parent and a hidden link column
 * in the child, and marks the relation as nested, so child elements are written inside their
 * parent. The typed table and row classes read and write columns by name through TypedDataTable
 * and TypedDataRow. Rows are created with NewTypedRow and linked to their parent before they are
 * added.
 */
using System;
using System.Data;

namespace SearchReview
{
    /// <summary>
    /// Typed DataSet of a library XML file as AppendLibrary reads and writes it: LibraryDataSet
    /// (SchemaVersion attribute) &gt; Library &gt; Compound &gt; Spectrum, each nested in its parent.
    /// The parent links are hidden columns that are not written to the XML. CompoundID counts up.
    /// </summary>
    public class NewDataSet : DataSet
    {
        /// <summary>
        /// The tables are created by the property initializers, before the constructor body adds
        /// them to Tables.
        /// </summary>
        public LibraryDataSetDataTable LibraryDataSet { get; } = new LibraryDataSetDataTable();
        public LibraryDataTable Library { get; } = new LibraryDataTable();
        public CompoundDataTable Compound { get; } = new CompoundDataTable();
        public SpectrumDataTable Spectrum { get; } = new SpectrumDataTable();

        public NewDataSet() : base("NewDataSet")
        {
            Namespace = "Quantitation.LibraryDatabase";
            // The tables must be in the DataSet before Nest, because Relations.Add needs columns
            // of tables that belong to this DataSet.
            Tables.AddRange(new DataTable[] { LibraryDataSet, Library, Compound, Spectrum });
            // SchemaVersion is written as an attribute of the LibraryDataSet element instead of as
            // a child element.
            LibraryDataSet.Columns["SchemaVersion"].ColumnMapping = MappingType.Attribute;
            Nest(LibraryDataSet, Library);
            Nest(Library, Compound);
            Nest(Compound, Spectrum);
            // Added after Nest and left with the default Element mapping, so unlike the hidden
            // keys it is written to the XML; with seed 1 the first compound gets 1 and the next 2.
            Compound.Columns.Add("CompoundID", typeof(int)).AutoIncrement = true;
            Compound.Columns["CompoundID"].AutoIncrementSeed = 1;
        }

        private void Nest(DataTable parent, DataTable child)
        {
            // The key is named after the parent table, e.g. Library_Id; it counts up from the
            // default seed 0 and is hidden, so it never appears in the XML.
            var key = parent.Columns.Add(parent.TableName + "_Id", typeof(int));
            key.AutoIncrement = true;
            key.ColumnMapping = MappingType.Hidden;
            // The child column of the same name holds the parent's key and is filled when a row is
            // linked to its parent.
            var link = child.Columns.Add(parent.TableName + "_Id", typeof(int));
            link.ColumnMapping = MappingType.Hidden;
            // The relation is named parent_child, e.g. Library_Compound, and adds the usual unique
            // and foreign-key constraints for the key and the link.
            Relations.Add(parent.TableName + "_" + child.TableName, key, link).Nested = true;
        }

        private static DataTable Add(DataTable table, Type type, params string[] columns)
        {
            // Adds further columns of one type after those the base constructor creates from its
            // name list.
            foreach (var c in columns) table.Columns.Add(c, type);
            return table;
        }

        public class LibraryDataSetDataTable : TypedDataTable<LibraryDataSetRow>
        {
            public LibraryDataSetDataTable() : base("LibraryDataSet", "SchemaVersion") { }

            public LibraryDataSetRow AddLibraryDataSetRow(string schemaVersion)
            {
                var row = NewTypedRow();
                row["SchemaVersion"] = schemaVersion;
                Rows.Add(row);
                return row;
            }
        }

        public class LibraryDataSetRow : TypedDataRow
        {
            public LibraryDataSetRow(DataRowBuilder builder) : base(builder) { }
        }

        public class LibraryDataTable : TypedDataTable<LibraryRow>
        {
            public LibraryDataTable() : base("Library", "Description", "LibraryName", "LibrarySource")
            {
                Add(this, typeof(DateTime), "CreationDateTime", "LastEditDateTime");
                Add(this, typeof(bool), "AccurateMass");
            }

            public LibraryRow AddLibraryRow(LibraryDataSetRow parent, DateTime creationDateTime, string description, bool accurateMass, DateTime lastEditDateTime, string libraryName, string librarySource)
            {
                var row = NewTypedRow();
                // Linking before Rows.Add copies the parent's hidden key into this row's link
                // column.
                row.SetParentRow(parent);
                row["CreationDateTime"] = creationDateTime;
                row["Description"] = description;
                row["AccurateMass"] = accurateMass;
                row.LastEditDateTime = lastEditDateTime;
                row["LibraryName"] = libraryName;
                row["LibrarySource"] = librarySource;
                Rows.Add(row);
                return row;
            }
        }

        public class LibraryRow : TypedDataRow
        {
            public LibraryRow(DataRowBuilder builder) : base(builder) { }
            public DateTime LastEditDateTime { get => Get<DateTime>("LastEditDateTime"); set => Set("LastEditDateTime", value); }
        }

        public class CompoundDataTable : TypedDataTable<CompoundRow>
        {
            public CompoundDataTable() : base("Compound", "CompoundName", "CASNumber", "Formula", "Description")
            {
                Add(this, typeof(double), "BoilingPoint", "MeltingPoint", "MolecularWeight", "RetentionIndex");
                Add(this, typeof(DateTime), "LastEditDateTime");
            }

            /// <summary>
            /// The auto-increment values, CompoundID and the hidden key, are filled when the row is
            /// created; callers set its fields and parent and then call AddCompoundRow.
            /// </summary>
            public CompoundRow NewCompoundRow() => NewTypedRow();
            public void AddCompoundRow(CompoundRow row) => Rows.Add(row);
        }

        public class CompoundRow : TypedDataRow
        {
            public CompoundRow(DataRowBuilder builder) : base(builder) { }
            /// <summary>
            /// Compound has exactly one parent relation, Library_Compound, so index 0 is always
            /// that one.
            /// </summary>
            public LibraryRow LibraryRow { get => (LibraryRow)GetParentRow(Table.ParentRelations[0]); set => SetParentRow(value); }
            /// <summary>
            /// Read-only because the value comes from the auto-increment column.
            /// </summary>
            public int CompoundID => Get<int>("CompoundID");
            public string CompoundName { get => Get<string>("CompoundName"); set => Set("CompoundName", value); }
            public string CASNumber { get => Get<string>("CASNumber"); set => Set("CASNumber", value); }
            public string Formula { get => Get<string>("Formula"); set => Set("Formula", value); }
            public string Description { get => Get<string>("Description"); set => Set("Description", value); }
            public double BoilingPoint { get => Get<double>("BoilingPoint"); set => Set("BoilingPoint", value); }
            public double MolecularWeight { get => Get<double>("MolecularWeight"); set => Set("MolecularWeight", value); }
            public double RetentionIndex { get => Get<double>("RetentionIndex"); set => Set("RetentionIndex", value); }
            public DateTime LastEditDateTime { get => Get<DateTime>("LastEditDateTime"); set => Set("LastEditDateTime", value); }
            public void SetBoilingPointNull() => Set("BoilingPoint", null);
            public void SetMeltingPointNull() => Set("MeltingPoint", null);
            public void SetRetentionIndexNull() => Set("RetentionIndex", null);
        }

        public class SpectrumDataTable : TypedDataTable<SpectrumRow>
        {
            public SpectrumDataTable() : base("Spectrum", "Origin", "Owner", "ScanType", "InstrumentType", "SeparationType",
                "IonizationType", "UserDefined", "IonPolarity", "AbundanceValues", "MzValues")
            {
                Add(this, typeof(double), "IonizationEnergy", "AcqRetentionTime", "LowestMz", "HighestMz", "BasePeakAbundance", "BasePeakMZ");
                Add(this, typeof(int), "NumberOfPeaks");
                Add(this, typeof(DateTime), "LastEditDateTime");
            }

            public SpectrumRow NewSpectrumRow() => NewTypedRow();
            public void AddSpectrumRow(SpectrumRow row) => Rows.Add(row);
        }

        public class SpectrumRow : TypedDataRow
        {
            public SpectrumRow(DataRowBuilder builder) : base(builder) { }
            /// <summary>
            /// Spectrum's only parent relation is Compound_Spectrum, so index 0 is always the
            /// compound link.
            /// </summary>
            public CompoundRow CompoundRowParent { get => (CompoundRow)GetParentRow(Table.ParentRelations[0]); set => SetParentRow(value); }
            /// <summary>
            /// The spectrum properties only have setters, so a spectrum row is filled for writing
            /// and its values are read back by column name.
            /// </summary>
            public string Origin { set => Set("Origin", value); }
            public string Owner { set => Set("Owner", value); }
            public string ScanType { set => Set("ScanType", value); }
            public string InstrumentType { set => Set("InstrumentType", value); }
            public string SeparationType { set => Set("SeparationType", value); }
            public string IonizationType { set => Set("IonizationType", value); }
            public string UserDefined { set => Set("UserDefined", value); }
            public string IonPolarity { set => Set("IonPolarity", value); }
            public double IonizationEnergy { set => Set("IonizationEnergy", value); }
            public double AcqRetentionTime { set => Set("AcqRetentionTime", value); }
            public int NumberOfPeaks { set => Set("NumberOfPeaks", value); }
            public string AbundanceValues { set => Set("AbundanceValues", value); }
            public string MzValues { set => Set("MzValues", value); }
            public double LowestMz { set => Set("LowestMz", value); }
            public double HighestMz { set => Set("HighestMz", value); }
            public double BasePeakAbundance { set => Set("BasePeakAbundance", value); }
            public double BasePeakMZ { set => Set("BasePeakMZ", value); }
            public DateTime LastEditDateTime { set => Set("LastEditDateTime", value); }
        }
    }
}

using System;

namespace SearchReview
{
    /// <summary>Marks a property as a column of the peak table export (FormPeak.Export).</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ExportAttribute : Attribute
    {
        public string Name { get; }
        public ExportAttribute(string name = null) { Name = name; }
    }

    /// <summary>Marks a line-up property for export.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ExportLineupAttribute : Attribute
    {
    }

    /// <summary>Marks a property as a report value; Name overrides the property name (Reporter1, Reporter2).</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ReportAttribute : Attribute
    {
        public string Name { get; }
        public ReportAttribute(string name = null) { Name = name; }
    }
}

/*
 * Describes a cloneable data source, checked for consistency, that carries a full and a short
 * reference title.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IRefDataSource : IDataSource, IConsistency, ICloneable
    {
        string RefTitle { get; set; }
        string RefShortTitle { get; set;}
    }
}

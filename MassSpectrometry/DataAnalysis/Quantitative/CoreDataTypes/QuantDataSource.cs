/*
 * Data source whose only working state is its path. The explicit IDataSource.SourcePath accessors
 * read and write one field, with no validation or change tracking. Because the members are
 * explicit interface implementations, callers must hold the object as IDataSource to reach them.
 */
using System;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
  public class QuantDataSource : IDataSource
  {
    /// <summary>
    /// Null until SourcePath is assigned through the interface; no other code writes it.
    /// </summary>
    private string m_sourcePath;

    #region IDataSource members

    DataSourceType IDataSource.DataSourceType
    {
      get { throw new System.NotImplementedException(); }
      set { throw new System.NotImplementedException(); }
    }

    string IDataSource.SourceName
    {
      get { throw new System.NotImplementedException(); }
    }

    string IDataSource.SourcePath
    {
      get
      {
        return m_sourcePath;
      }
      set
      {
        m_sourcePath = value;
      }
    }

    string IDataSource.SourceTitle
    {
      get { throw new System.NotImplementedException(); }
    }

    void IDataSource.WriteXml(XmlWriter writer)
    {
      throw new System.NotImplementedException();
    }

    #endregion

    #region IConsistency members

    bool IConsistency.CheckingSuspended
    {
      get { throw new System.NotImplementedException(); }
      set { throw new System.NotImplementedException(); }
    }

    bool IConsistency.HasChanged
    {
      get { throw new System.NotImplementedException(); }
    }

    /// <summary>
    /// Does nothing and returns normally, so calling it has no effect on the path.
    /// </summary>
    void IConsistency.MakeConsistent()
    {
    }

    #endregion

    #region ICloneable Members

    object System.ICloneable.Clone()
    {
      throw new NotImplementedException();
    }

    #endregion
  }
}

/*
 * Processing-history node for XY data that reports itself as information-only. The parameterless
 * constructor creates a node with no stored state. InfoOnly returns true and ignores assignments.
 * The class is internal, so only its own assembly can create one. Its members are explicit
 * implementations, reached through IXYProcessingHistory, IConsistency or
 * IConvertibleValueContainer.
 */
using System;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
  /// <summary>
  /// Holds no fields; every answer comes directly from the member bodies.
  /// </summary>
  internal class QuantXYProcessingHistory : IXYProcessingHistory
  {

    public QuantXYProcessingHistory()
    {
    }

    #region IXYProcessingHistory Members

    IAlgorithmInfo IXYProcessingHistory.AlgorithmInfo
    {
      get { throw new NotImplementedException(); }
    }

    IDescription IXYProcessingHistory.Description
    {
      get { throw new NotImplementedException(); }
    }

    IXYProcessingHistory IXYProcessingHistory.FirstOperandProcessingHistory
    {
      get { throw new NotImplementedException(); }
    }

    /// <summary>
    /// Fixed true. A setter call is accepted and discarded, so code that sets it false will still
    /// read true afterwards.
    /// </summary>
    bool IXYProcessingHistory.InfoOnly
    {
      get { return true; }
      set { }
    }

    DateTime IXYProcessingHistory.OperationTime
    {
      get { throw new NotImplementedException(); }
    }

    IXYProcessingHistory IXYProcessingHistory.SecondOperandProcessingHistory
    {
      get { throw new NotImplementedException(); }
    }

    string IXYProcessingHistory.UserName
    {
      get { throw new NotImplementedException(); }
    }

    void IXYProcessingHistory.CopyInfoNode(IXYProcessingHistory infoNode, IXYProcessingHistory destinationNode)
    {
      throw new NotImplementedException();
    }

    void IXYProcessingHistory.GetHistorySummary(out string histSummary, out string shortHistSummary)
    {
      throw new NotImplementedException();
    }

    void IXYProcessingHistory.GetHistorySummary(ITitleElement procTitleElement, out string histSummary, out string shortHistSummary)
    {
      throw new NotImplementedException();
    }

    void IXYProcessingHistory.WriteXML(XmlWriter writer)
    {
      throw new NotImplementedException();
    }

    #endregion

    #region IConsistency Members

    bool IConsistency.CheckingSuspended
    {
      get
      {
        throw new NotImplementedException();
      }
      set
      {
        throw new NotImplementedException();
      }
    }

    bool IConsistency.HasChanged
    {
      get { throw new NotImplementedException(); }
    }

    void IConsistency.MakeConsistent()
    {
      throw new NotImplementedException();
    }

    #endregion

    #region IConvertibleValueContainer Members

    bool IConvertibleValueContainer.ConvertUnits(IPSetUnits units, IUnitsConverter converter)
    {
      throw new NotImplementedException();
    }

    bool IConvertibleValueContainer.UpdatePrecision()
    {
      throw new NotImplementedException();
    }

    #endregion
  }
}

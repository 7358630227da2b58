/*
 * Records one processing step on XY data: its description, algorithm, user and time. It links to
 * two operand histories of the same type, so steps on combined data form a tree that can be walked
 * back through these links.
 */
using System;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IXYProcessingHistory : IConsistency, IConvertibleValueContainer
    {
        IDescription Description { get; }
        IAlgorithmInfo AlgorithmInfo { get; }
        string UserName { get; }
        DateTime OperationTime { get; }
        IXYProcessingHistory FirstOperandProcessingHistory { get; }
        IXYProcessingHistory SecondOperandProcessingHistory { get; }

        void WriteXML(XmlWriter writer);
        /// <summary>
        /// Both the full and the short summary come back through out parameters, so both are
        /// assigned on return.
        /// </summary>
        void GetHistorySummary(out string histSummary, out string shortHistSummary);
        void GetHistorySummary(ITitleElement procTitleElement, out string histSummary, out string shortHistSummary);

        bool InfoOnly { get; set; }

        void CopyInfoNode(IXYProcessingHistory infoNode, IXYProcessingHistory destinationNode);
    }
}

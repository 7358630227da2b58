/*
 * Declares an ordered list of ResultAttribute labels handled by position: clear, append, read,
 * remove, and move up or down. It reports a long ListCount and holds switches for item IDs and for
 * using all labels.
 */
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetLabelConfiguration : IParameterSet
    {
        void ClearList();
        long ListCount { get; }
        void Append(ResultAttribute value);
        /// <summary>
        /// Index parameters are int while ListCount is long, so any position beyond the int range
        /// cannot be addressed by these methods.
        /// </summary>
        ResultAttribute GetResultAttribute(int orderIndex);
        bool RemoveByIndex(int orderIndex);
        void MoveUp(int orderIndex);
        void MoveDown(int orderIndex);

        bool IncludeItemID { get; set; }

        bool UseAllAvailableLabels { get; set; }

        ICoreList<ResultAttribute> SelectedLabels { get; set; }

        IPSetLabelConfiguration Clone();
        bool Equals(IPSetLabelConfiguration other);
    }
}

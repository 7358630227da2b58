using System;

/* 
/ This is a class which stores information about a chromatogram.  The variables
/ are filled by the ChromDataObject based on the selected peaks and chromatogram
/ type. 
/*/

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    ///  This interface provides methods to access a ChromDescription object.
    /// </summary>
    public interface IChromDescription : IDescription, IConsistency, ICloneable, IConvertibleValueContainer
    {
        /// <summary>
        /// Type and subtype together describe how the trace was extracted, for example TIC or EIC.
        /// </summary>
        ChromType ChromType { get; set; }
        ChromSubType ChromSubType { get; set; }
        /// <summary>
        /// The compounds this chromatogram was extracted for. It may hold several, or none.
        /// </summary>
        ICoreList<int> CompoundNumbers { get; set; }
        /// <summary>
        /// The description and name of the source signal, used for labels.
        /// </summary>
        string SignalDescription { get; set; }
        /// <summary>
        /// The description and name of the source signal, used for labels.
        /// </summary>
        string SignalName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this chromatogram has been cycle summed.
        /// </summary>
        /// <value>
        /// <c>true</c> if this chromatogram has been cycle summed; otherwise, <c>false</c>.
        /// </value>
        bool IsCycleSummed
        {
            // A cycle-summed trace has had its scans summed over each cycle, so point spacing and
            // intensity scale differ from an unsummed trace.
            get;
            set;
        }
    }
}

using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// An ordered stack of calculation sets that all share one result object.
    /// </summary>
    public interface IPsetStackAndResults : IParameterSet
    {
        /// <summary>
        /// Upper bound on how many sets the stack holds; it is settable like the other members.
        /// </summary>
        int MAX_PSET_COUNT { get; set; }

        /// <summary>
        /// Adds this parameterset, all with the exact same instance of result data
        /// </summary>
        /// <param name="paramSet">
        /// </param>
        int AddPset(IParameterSet paramSet);

        /// <summary>
        /// Remove a parameterset, and clears the values 
        /// </summary>
        /// <param name="orderIndex">Index of the item to remove</param>
        void RemoveByIndex(int orderIndex);

        /// <summary>
        /// Gets a copy of the order parameter set from the stack.
        /// </summary>
        /// <param name="orderIndex">Index in the stack</param>
        /// <returns>The parameter set</returns>
        IParameterSet this[int orderIndex] { get;}

        /// <summary>
        /// Remove all items from the stack and clears the value for result.
        /// </summary>
        void ClearAll();

        /// <summary>
        /// The usage key of the calc on the top of the calc order stack
        /// </summary>
        /// <param name="orderIndex">Index in the stack</param>
        /// <returns>The usage key</returns>
        string GetUsageKeyForOrderIndex(int orderIndex);

        /// <summary>
        /// Gets the usage keys
        /// </summary>
        /// <returns></returns>
        string[] GetAllUsageKeys();

        /// <summary>
        /// Move the selected Parameter Set to the top so it will be calculated first, using the results from the parameterset before it.
        /// </summary>
        /// <param name="orderIndex">Index in the stack</param>
        void MoveOnTop(int orderIndex);

        /// <summary>
        /// Typed Clone and Equals for the stack.
        /// </summary>
        new IPsetStackAndResults Clone();

        new bool Equals(IPsetStackAndResults other);

        /// <summary>
        /// Each parameterset has the same result
        /// </summary>
        ICalculatorResults Result { get; set; }
    }
}

/*
 * Extension methods that pick a parameter set by type, from a control's ParameterSets or from a
 * PSetReferences array. Each takes the first reference whose current or original set is a T and
 * returns that set cast to T. First throws InvalidOperationException when no reference matches.
 */
using System.Linq;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public static class PSetReferenceUtilities
    {
        /// <summary>
        /// Returns the first parameter set whose current object is a T. Throws
        /// InvalidOperationException if none matches.
        /// </summary>
        public static T CurrentPSet<T>(this IParamControl ctl) where T : class
        {
            return ctl.ParameterSets.First(psr => psr.CurrentPSet is T).CurrentPSet as T;
        }

        public static T CurrentPSet<T>(this PSetReferences[] pSetReferences) where T : class
        {
            return pSetReferences.First(psr => psr.CurrentPSet is T).CurrentPSet as T;
        }

        public static T OriginalPSet<T>(this IParamControl ctl) where T : class
        {
            return ctl.ParameterSets.First(psr => psr.OriginalPSet is T).OriginalPSet as T;
        }

        public static T OriginalPSet<T>(this PSetReferences[] pSetReferences) where T : class
        {
            return pSetReferences.First(psr => psr.OriginalPSet is T).OriginalPSet as T;
        }
    }
}

using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// IParameterSet is an IParameter whose value can be stored in Mass Hunter's XML paths.
    /// Usually IParameterSets contain other Parameters which are grouped at a high level
    ///  because they have a strong logical connection in their functionality.
    /// IParameterSets fundamental main responsibility is to take any IParameter passed to it,
    ///  determine - or not - that the parameter is valid, and then provide it back to the caller by its usageKey.
    ///  UsageKeys should be the same in on saveFile as well as between save files - even calibration tools save files these days.
    ///  As much as possible, IParameter should  be created within IParameterSets.  The regular constructor of the set should
    ///  always attempt to possible create future compatible default parameters - and put them in the set also!
    ///   Then validate.  Then store in an internal method.  This is necessary for future expandability of the IParameterSet,
    ///   and the IParameters as well.
    /// </summary>
    public interface IParameterSet : IParameter, System.Collections.IEnumerable
    {
        /// <summary>
        /// Tells the current number of parameters this IParameterSet contains.
        /// </summary>
        /// <returns>Integer value at least equal to 0.</returns>
        int Count { get; }

        /// <summary>
        /// Gets the first IParameter which has a match on its usageKey.
        /// This is by design.
        /// Usage keys are only required to be unique within a particular file.
        /// But this way is much easier.
        /// </summary>
        /// <param name="parameterUsageKey"></param>
        /// <returns>A clone of the IParameter in the collection which first matched.</returns>
        IParameter this[string parameterUsageKey] { get; }

        /// <summary>
        /// Raised when a parameter has been changed
        /// </summary>
        event ParameterChangedEventHandler ParameterChangedEvent;

        /// <summary>
        ///  Used for when we need to program a safety check by checking whether any parameters are added/removed to this set
        ///  because of potential new/removed features (new algorithms, etc).  If any are added/removed, we update it by
        ///  getting the value from the previously enabled features stored in the config.
        ///  Returns true if updates our set.
        ///  We recommend that unless there is some particular reason not to include it, setting the parameter as active as the last item added.
        /// </summary>
        /// <returns>Returns true if an updated Parameter is added.</returns>
        bool UpdateForAppFeatureConfigChanges();
    }
}

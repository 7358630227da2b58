using System.Windows.Forms;
namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// IParamControl is a User Control based UI that supports rapid development of interface code wherever a
    ///  Parameter Set needs to be edited.
    /// </summary>
    /// <remarks>
    /// <para>
    /// A <see cref="IParameterSet"/> is a collection of objects, some of which implement <see cref="IParameter"/> rather than <see cref="IParameterSet"/>.
    /// A UI Control that implements IParamControl uses <see cref="IParameterSet.UsageKey"/> to identify  the kind of IParameterSet they support, and
    ///  uses IParameter.DisplayName as a Label for the Parameters they edit.
    /// </para>
    /// <para>
    /// When a IParamControl is the active Tab or Control in a Parent window, it should be properly implemented
    ///  such that the parent window's IsDirty Bit can be set in response to a call to <see cref="IParamControl.AreParameterSetsEqual"/>.
    ///  This lets parents decentrally manage their tool presses, even host similair IParamSet functionalities from separate DLLs.
    /// </para>
    /// </remarks>
    public interface IParamControl
    {
        /// <summary>
        /// Raised for edits that change only part of the data, before the whole set is committed.
        /// </summary>
        event ParamControlPartialDataEventHandler PartialDataChangeEvent;

        /// <summary>
        /// The <see cref="IParameterSet "/> which this UIControl is currently editing.
        /// Used to set this IParameterSet on the setter.  Used to Get the current state of this parameter set on the GET.
        /// </summary>
        IParameterSet CurrentParameterSet { get; set; }

        /// <summary>
        /// The an individual or Default IParameter set containing the data as of the set() called on the parameter set.
        /// </summary>
        IParameterSet OriginalParameterSet { get; set; }

        /// <summary>
        /// The actual parameter set references
        /// If a Param Control is supposed to handle a single IParamSet, this should return a one element string,
        /// but may be more in the appropriat rare cases.
        /// </summary>
        PSetReferences[] ParameterSets { get; set; }
        /// <summary>
        /// After <see cref="IsCurrentSetValid"/> is called (which also sets it), this will contain any error messages
        ///  which occurred because of a failed validation method.
        /// </summary>
        string ErrorMessage { get; }

        /// <summary>
        /// If True, allows the the parameter set invalid flags, and setvalmethod flags to show a red X in an ErrorProvider.
        /// </summary>
        bool ShowErrorProviderIcons { get; set; }


        /// <summary>
        /// Checks if the current state of the UI differs from the <see cref="CurrentParameterSet"/>
        /// </summary>
        /// <returns></returns>
        bool AreParameterSetsEqual();

        /// <summary>
        /// Returns false if there is any problem with the user's current edits.
        /// <see cref="ErrorMessage"/>
        /// </summary>
        /// <returns></returns>
        bool IsCurrentSetValid();

        /// <summary>
        /// Resets the param set to its original state as originally passed via the <see cref="CurrentParameterSet"/> set call.
        /// </summary>
        void Reset();

        /// <summary>
        ///  Returns UI edits of the parameters to their defaults as found in the <see cref="OriginalParameterSet"/>
        /// </summary>
        void Default();

        /// <summary>
        /// After this method is called, <see cref="IParameterSet.Validate"/> should return true iff the properties in this parameter set are valid.
        /// </summary>
        void ForceValidation();
    }
}

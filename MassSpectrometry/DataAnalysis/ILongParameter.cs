using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Long value parameter value.
    /// </summary>
    public interface ILongParameter : IParameter, ICollectionElement, ICloneable, IConvertibleValueContainer
    {
        #region properties

        /// <summary>
        /// Value.
        /// </summary>
        long Value
        {
            // Current value; check it with IsValueValid before setting.
            get;
            set;
        }//end of Value property

        /// <summary>
        /// default value.
        /// </summary>
        long DefaultValue
        {
            // Value restored on reset.
            get;
            set;
        }//end of DefaultValue property

        /// <summary>
        /// This method compares two long parameter objects.
        /// </summary>
        /// <param name="other">Object to compare to.</param>
        /// <returns>True if objects are equal, otherwise returns false.</returns>
        bool Equals(ILongParameter other);


        /// <summary>
        /// Clone.
        /// </summary>
        /// <returns>Clone of this object.</returns>
        new ILongParameter Clone();

        #endregion properties

        #region public interface

        /// <summary>
        /// Checks a value to determine if it's valid for this parameter.
        /// </summary>
        /// <param name="value">value to check.</param>
        /// <returns>True iff value is valid.</returns>
        bool IsValueValid(long value);

        /// <summary>
        /// Return a new ILongParameterLimit object with the appropriate
        /// values for this parameter.
        /// </summary>
        LongParameterLimit Limits
        {
            // The documentation summary says a new object is returned, so changing it does not
            // change the parameter; call SetLimits for that.
            get;
        }

        /// <summary>
        /// Set limits.
        /// </summary>
        /// <param name="limits">Limits.</param>
        void SetLimits(LongParameterLimit limits);

        #endregion public interface
    }
}

/*
 * Gives quantitative parameter sets a common base that satisfies the IParameterSet and
 * IConvertibleValueContainer contracts while supporting almost none of them. Each member is
 * implemented explicitly, so it is reachable only through an interface reference. Nearly every
 * member throws NotSupportedException, and the events accept handlers and drop them. The one
 * working path is IParameter.Clone, which forwards to the CloneImpl each derived class must
 * provide. The IParameter, ICollectionElement, ICloneable and IEnumerable members are required
 * because those interfaces come in through the two declared ones.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
    /// <summary>
    /// Base class for all parameter sets in the quantitative domain.
    /// </summary>
    public abstract class QuantPSet : IParameterSet, IConvertibleValueContainer
    {
        /// <summary>
        /// Protected constructor for derived classes.
        /// </summary>
        protected QuantPSet()
        {
        }

        /// <summary>
        /// Cloning implementation that must be provided by derived classes.
        /// </summary>
        /// <returns>The cloned parameter set.</returns>
        protected abstract object CloneImpl();

        #region IParameterSet Members

        /// <summary>
        /// Count throws, so code that sizes or walks a parameter set generically can't be used on
        /// these classes.
        /// </summary>
        int IParameterSet.Count
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// The accessors store nothing, so subscribing and unsubscribing both succeed silently, and
        /// no handler can ever be invoked.
        /// </summary>
        event ParameterChangedEventHandler IParameterSet.ParameterChangedEvent
        {
            add { }
            remove { }
        }

        /// <summary>
        /// This throws rather than returning false, so callers can't treat it as a no-op.
        /// </summary>
        bool IParameterSet.UpdateForAppFeatureConfigChanges()
        {
            throw new NotSupportedException();
        }

        IParameter IParameterSet.this[string parameterUsageKey]
        {
            get { throw new NotSupportedException(); }
        }

        #endregion

        #region IParameter Members

        /// <summary>
        /// Setters throw as well as getters, so writes fail just like reads.
        /// </summary>
        bool IParameter.Applicable
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// <see cref="IParameter.Clone"/>
        /// </summary>
        /// <returns>null if the cloned object does not support the IParameter interface.</returns>
        IParameter IParameter.Clone()
        {
            // The as cast turns a clone that is not an IParameter into null rather than an
            // exception, so callers must check the result.
            return CloneImpl() as IParameter;
        }

        ConversionSupport IParameter.ConversionSupport
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        void IParameter.CopyFrom(IParameter source)
        {
            throw new NotSupportedException();
        }

        string IParameter.DefaultValueString
        {
            get { throw new NotSupportedException(); }
        }

        string IParameter.DisplayName
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// This overload throws, but it is separate from object.Equals, which this class does not
        /// override, so reference equality still works.
        /// </summary>
        bool IParameter.Equals(IParameter other)
        {
            throw new NotSupportedException();
        }

        string IParameter.ExtendedValueString
        {
            get { throw new NotSupportedException(); }
        }

        long IParameter.FeatureConfigTag
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        string IParameter.GetUnitString(bool abbreviate)
        {
            throw new NotSupportedException();
        }

        bool IParameter.IsReportable
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        bool IParameter.IsValid
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        string IParameter.LimitString(bool withType)
        {
            throw new NotSupportedException();
        }

        LimitType IParameter.MaximumLimitType
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        LimitType IParameter.MinimumLimitType
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        string IParameter.RecommendedFormat
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        void IParameter.SetToDefault()
        {
            throw new NotSupportedException();
        }

        string IParameter.UsageKey
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        bool IParameter.Validate()
        {
            throw new NotSupportedException();
        }

        string IParameter.ValidationMessage
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// As with ParameterChangedEvent, handlers are dropped and never raised.
        /// </summary>
        event ValidationSetEventHandler IParameter.ValidationSetEvent
        {
            add { }
            remove { }
        }

        event ValueChangeEventHandler IParameter.ValueChangedEvent
        {
            add { }
            remove { }
        }

        string IParameter.ValueString
        {
            get { throw new NotSupportedException(); }
        }

        #endregion

        #region ICollectionElement Members
        bool ICollectionElement.IsCollectionElementValid()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// XML reading and writing both throw, so these sets can't be persisted through
        /// ICollectionElement.
        /// </summary>
        void ICollectionElement.ReadXml(System.Xml.XmlReader reader)
        {
            throw new NotSupportedException();
        }

        void ICollectionElement.WriteXml(System.Xml.XmlWriter writer)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region ICloneable Members
        object ICloneable.Clone()
        {
            // Cloning through ICloneable throws even though CloneImpl exists; only the
            // IParameter.Clone path reaches it.
            throw new NotSupportedException();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Enumerating the set throws, so a foreach over it fails at its first step.
            throw new NotSupportedException();
        }

        #endregion

        #region IConvertibleValueContainer Members
        bool IConvertibleValueContainer.ConvertUnits(IPSetUnits units, IUnitsConverter converter)
        {
            // Unit conversion and precision updates are not supported and throw.
            throw new NotSupportedException();
        }

        bool IConvertibleValueContainer.UpdatePrecision()
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}

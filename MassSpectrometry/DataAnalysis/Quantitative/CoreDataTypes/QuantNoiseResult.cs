/*
 * Holds one noise measurement: a multiplier, the regions, the noise type and the value, all freely
 * settable through INoiseResult. Both Clone entry points go through CloneImpl, which copies the
 * four fields into a new instance. SignalType and WriteXML throw NotSupportedException. The
 * compound-attribute members do nothing, and ContainIDResult always returns false.
 */
using System;
using System.Xml;

using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
    public class QuantNoiseResult : INoiseResult
    {
        #region members
        private double _noiseMultiplier;
        private RangeCollection _noiseRegions;
        private NoiseType _noiseType;
        private double _noiseValue;
        #endregion //members

        #region INoiseResult Members

        public double NoiseMultiplier
        {
            get { return _noiseMultiplier; }
            set { _noiseMultiplier = value; }
        }

        public RangeCollection NoiseRegions
        {
            get { return _noiseRegions; }
            set { _noiseRegions = value; }
        }

        public NoiseType NoiseType
        {
            get { return _noiseType; }
            set { _noiseType = value; }
        }

        public double NoiseValue
        {
            get { return _noiseValue; }
            set { _noiseValue = value; }
        }

        /// <summary>
        /// Both accessors throw, so code that treats every INoiseResult alike must avoid this
        /// property for this type.
        /// </summary>
        public ResultAttribute SignalType
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        INoiseResult INoiseResult.Clone()
        {
            return this.CloneImpl();
        }
        /// <summary>
        /// Copies field by field. SignalType has no backing field, so nothing about it is carried
        /// over.
        /// </summary>
        private INoiseResult CloneImpl()
        {
            QuantNoiseResult clone = new QuantNoiseResult();
            clone._noiseMultiplier = _noiseMultiplier;
            clone._noiseRegions = _noiseRegions;
            clone._noiseType = _noiseType;
            clone._noiseValue = _noiseValue;
            return clone;
        }
        #endregion

        #region IResult Members

        /// <summary>
        /// Serialization is not supported: any caller that writes results to XML gets
        /// NotSupportedException from this type.
        /// </summary>
        public void WriteXML(XmlWriter writer)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region ICloneable Members

        object ICloneable.Clone()
        {
            return this.CloneImpl();
        }

        #endregion

        #region ICompoundResultAttribute Members

        /// <summary>
        /// No compound attributes are kept, so clearing and synchronizing do nothing and
        /// ContainIDResult reports false.
        /// </summary>
        public void ClearCompoundResultAttributes(ICompound cpd)
        {
        }

        public bool ContainIDResult()
        {
            return false;
        }

        public void SynchronizeCompoundResultAttributes(ICompound cpd)
        {
        }
        #endregion
    }
}

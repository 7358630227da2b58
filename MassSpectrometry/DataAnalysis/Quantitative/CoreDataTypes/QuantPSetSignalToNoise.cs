/*
 * Holds the noise type, noise multiplier and noise-region settings used for signal-to-noise,
 * reachable only through explicit IPSetSignalToNoise members. Only those three values are stored.
 * AutoNoiseRangeSelection always reads false and ignores writes, and all the other interface
 * properties throw NotSupportedException. Clone copies the three values into a new object, and
 * CloneImpl sends the base class's cloning through that same copy.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
	public class QuantPSetSignalToNoise : QuantPSet, IPSetSignalToNoise
	{
		RangeCollection m_noiseRegions;
		NoiseType m_noiseType;
		double m_noiseMultiplier;

        #region IPSetSignalToNoise Members

        /// <summary>
        /// Fixed at false: assigning true is dropped, so reading the property back after setting it
        /// still gives false.
        /// </summary>
        bool IPSetSignalToNoise.AutoNoiseRangeSelection
        {
            get
            {
                return false;
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// The region collection is cloned rather than shared, so later edits to one object's
        /// regions do not reach the other; a null collection stays null. The initializer sets only
        /// these three fields, so anything else the new object holds is whatever its parameterless
        /// constructor gives.
        /// </summary>
        IPSetSignalToNoise IPSetSignalToNoise.Clone()
        {
            return new QuantPSetSignalToNoise
            {
                m_noiseType = this.m_noiseType,
                m_noiseMultiplier = this.m_noiseMultiplier,
                m_noiseRegions = m_noiseRegions == null ? null : m_noiseRegions.Clone(),
            };
        }

        /// <summary>
        /// The multiplier is compared with exact ==, so 2.0 and 2.0000001 count as different.
        /// object.Equals gives true when both region collections are null and otherwise defers to
        /// the collection's own Equals. other must not be null, because its members are read
        /// straight away.
        /// </summary>
        bool IPSetSignalToNoise.Equals(IPSetSignalToNoise other)
        {
            return (other.NoiseTypeDefinition == this.m_noiseType)
                    && (other.NoiseMultiplier == this.m_noiseMultiplier)
                    && object.Equals(other.NoiseRegions, this.m_noiseRegions);
        }

        double IPSetSignalToNoise.NoiseMultiplier
        {
            get
            {
                return m_noiseMultiplier;
            }
            set
            {
                m_noiseMultiplier = value;
            }
        }

        /// <summary>
        /// Not stored here; only the explicit NoiseMultiplier value is kept.
        /// </summary>
        double IPSetSignalToNoise.NoiseMultiplierAutoRMS
        {
            get { throw new System.NotSupportedException(); }
        }

        /// <summary>
        /// Time windows and region widths are not stored; noise regions come only from
        /// NoiseRegions.
        /// </summary>
        double IPSetSignalToNoise.NoiseRegionWidthInMin
        {
            get
            {
                throw new System.NotSupportedException();
            }
            set
            {
                throw new System.NotSupportedException();
            }
        }

        double IPSetSignalToNoise.EndTimeInMin
        {
            get
            {
                throw new System.NotSupportedException();
            }
            set
            {
                throw new System.NotSupportedException();
            }
        }

        double IPSetSignalToNoise.StartTimeInMin
        {
            get
            {
                throw new System.NotSupportedException();
            }
            set
            {
                throw new System.NotSupportedException();
            }
        }

        RangeCollection IPSetSignalToNoise.NoiseRegions
        {
            get
            {
                return m_noiseRegions;
            }
            set
            {
                m_noiseRegions = value;
            }
        }

        NoiseType IPSetSignalToNoise.NoiseTypeDefinition
        {
            get
            {
                return m_noiseType;
            }
            set
            {
                m_noiseType = value;
            }
        }

        /// <summary>
        /// RunOnIntegration, SignalType and the noise-length settings below all throw in both
        /// directions.
        /// </summary>
        bool IPSetSignalToNoise.RunOnIntegration
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }

        ResultAttribute IPSetSignalToNoise.SignalType
        { 
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }

        double IPSetSignalToNoise.DesiredNoiseLengthInMin
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }

        double IPSetSignalToNoise.MinimumNoiseLengthInMin
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }
        #endregion

		#region QuantPSet Overrides
		/// <summary>
		/// Cloning through the base class returns the same copy as the interface Clone, so both
		/// paths give identical results.
		/// </summary>
		protected override object CloneImpl()
		{
			return (this as IPSetSignalToNoise).Clone();
		}
		#endregion
	}
}

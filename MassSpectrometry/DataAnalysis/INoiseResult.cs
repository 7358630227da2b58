using System;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Result of a noise calculation.
    /// </summary>
    public interface INoiseResult : ICloneable, IResult
    {
        /// <summary>
        /// Type of noise.
        /// </summary>
        NoiseType NoiseType
        {
            // Chooses how NoiseValue is found.
            get;
            set;
        }//end of property NoiseType

        /// <summary>
        /// Noise level multiplier.
        /// </summary>
        double NoiseMultiplier
        {
            // Multiplier applied to the noise level.
            get;
            set;
        }//end of property NoiseMultiplier

        /// <summary>
        /// Signal type.
        /// </summary>
        ResultAttribute SignalType
        {
            get;
            set;
        }//end of property SignalType

        /// <summary>
        /// Regions containing noise.
        /// </summary>
        RangeCollection NoiseRegions
        {
            // Ranges used to measure noise.
            get;
            set;
        }//end of property NoiseRegions

        /// <summary>
        /// Noise value.
        /// </summary>
        double NoiseValue
        {
            // Noise result that was found.
            get;
            set;
        }//end of property NoiseValue

        /// <summary>
        /// Create a deep copy of this object.
        /// </summary>
        /// <returns>Clone.</returns>
        new INoiseResult Clone();

        /// <summary>
        /// Writes this object as XML.
        /// </summary>
        /// <param name="writer">Xml writer.</param>
        void WriteXML(XmlWriter writer);
    }
}

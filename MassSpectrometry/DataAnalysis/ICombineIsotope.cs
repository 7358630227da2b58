using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// One isotope peak compared with its calculated value. The Percent and SumPercent fields are
    /// relative to the largest peak and to the sum of all peaks respectively.
    /// </summary>
    public interface ICombineIsotope : ICloneable
    {
        #region Instance Properties

        /// <summary>
        /// The predicted height, which is compared with the measured Height.
        /// </summary>
        double CalculatedHeight { get; set; }
        
        double CalculatedHeightPercent { get; set; }
        double CalculatedHeightSumPercent { get; set; }

        /// <summary>
        /// Gets/sets the calculated Mass/Charge value.
        /// </summary>
        /// <value>The calculated Mass/Charge value.</value>
        double CalculatedMz { get; set; }

        /// <summary>
        /// The difference between the measured Mz and CalculatedMz.
        /// </summary>
        double Difference { get; set; }

        /// <summary>
        /// Gets/sets the height.
        /// </summary>
        /// <value>The height.</value>
        double Height { get; set; }

        /// <summary>
        /// Gets/sets the height percent.
        /// </summary>
        /// <value>The height percent.</value>
        double HeightPercent { get; set; }

        /// <summary>
        /// Gets/sets the height sum percent.
        /// </summary>
        /// <value>The height sum percent.</value>
        double HeightSumPercent { get; set; }

        /// <summary>
        /// an ID to uniquely identify this ID Hit
        /// </summary>
        long ID { set; get; }

        /// <summary>
        /// Gets/sets the measured Mass/Charge value.
        /// </summary>
        /// <value>The measured Mass/Charge value.</value>
        double Mz { get; set; }

        /// <summary>
        /// Gets the relative difference.
        /// </summary>
        /// <value>The relative difference.</value>
        double RelativeDifference { get; set; }

        /// <summary>
        /// Describe the columns shown for a single row and for the list as a whole.
        /// </summary>
        IResultAttributeDefinitions ItemAttributeDefinitions
        { get;
        }
        IResultAttributeDefinitions ListAttributeDefinitions
        { get;
        }

        #endregion
    }
}

using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// This interface provides methods to access a IChromPeak object.
	/// </summary>
	public interface IChromPeak : IPeak, ICloneable
	{
        /// <summary>
        /// Adjusts the value of the PeakDelay variable.
        /// </summary>
        /// <param name="oldDelay">old peak delay time</param>
        /// <param name="newDelay">new peak delay time</param>
        void AdjustPeakDelay(double oldDelay, double newDelay);

		/// <summary>
		///  Gets/sets a value related to the chromatographic peak area.
		/// </summary>
		/// <value>
		///  A value that contains the absolute area value for a
		///  chromatographic peak.
		/// </value>
		double Area
		{
			// Area is absolute. AreaPercent is relative to the largest peak. AreaSumPercent is
			// relative to the sum of all peak areas.
			get;set;
		}

		/// <summary>
		///  Gets/sets a value related to the chromatographic peak area percent.
		/// </summary>
		/// <value>
		///  Percentage based value relative to the peak with the
		///  single largest integrated area.
		/// </value>
		double AreaPercent
		{
			// For example, with peak areas of 200, 100 and 100, the second peak is 50% of the
			// largest and 25% of the sum.
			get;set;
		}
		
        /// <summary>
        /// Gets/sets the sum of all the chromatographic peak areas in this chromatogram
        /// </summary>
        double AreaSumPercent
		{
			get;set;
		}

		/// <summary>
        ///  Returns the M/Z (Mass to Charge) ratio of the Base Peak.
		/// </summary>
		/// <value>
		///  The M/Z (Mass to Charge) ratio of the Base Peak.
		/// </value>
		double BasePeakMz
		{
			get;set;
		}

        /// <summary>
        /// Gets/sets the coefficients of the chromatographic peak baseline.
        /// </summary>
        double[] BaselineCoefficients
        {
            // The coefficients are those of the fitted baseline. When BaselineIsLinear is true,
            // this is a straight line from StartBaselineY to EndBaselineY.
            get; set;
        }
        /// <summary>
        /// Gets a flag indicating whether the baseline is linear.
        /// </summary>
        bool BaselineIsLinear
        {
            // Derived from the baseline type. It has no setter.
            get;
        }
        /// <summary>
        /// Gets the type of the baseline.
        /// </summary>
        string BaselineType
        {
            get;
        }

        /// <summary>
        /// Gets the baseline value at a specific X-axis value.
        /// </summary>
        /// <param name="x">x-axis value</param>
        /// <returns>the Y value at the given x value</returns>
        double BaselineYAtX(double x);

		/// <summary>
		///  Gets/sets a value related to the chromatographic peak capacity factor.
		/// </summary>
		/// <value>
		///   A value that contains the capacity factor for a
		///   chromatographic peak.
		/// </value>
		double CapacityFactor
		{
			get;set;
		}

		/// <summary>
		///  Gets/sets the name of the compound.
		/// </summary>
		/// <value>
		///  The name of the compound.
		/// </value>
		string CompoundName
		{
			get;set;
		}

		/// <summary>
		///  Gets/sets the number of the compound.
		/// </summary>
		/// <value>
		///  The number of the compound.
		/// </value>
		int CompoundNumber
		{
			get;set;
		}

        /// <summary>
        /// Gets the end baseline Y value.
        /// </summary>
        double EndBaselineY
        {
            get;
        }

		/// <summary>
		///  Gets/sets the x_value (time) for the chromatographic peak end.
		/// </summary>
		/// <value>
		///  The x_value of the chromatographic peak end in the units
		///  specified by the units variable of the Chromatogram.
		/// </value>
		double EndX
		{
			get;set;
		}

		/// <summary>
		///  Gets/sets the y_value (intensity) for the chromatographic peak end.
		/// </summary>
		/// <value>
		///  The y_value of the chromatographic peak at its end.
		/// </value>
		double EndY
		{
			get;set;
		}

		/// <summary>
		/// Peak height as a percentage of the tallest peak, in the same way that AreaPercent uses
		/// area.
		/// </summary>
		double NormalizedHeightPct
		{
			get;set;
		}

		/// <summary>
		/// Free text entered by the user.
		/// </summary>
		string Notes
		{
			get;set;
		}  
        
        /// <summary>
        /// Gets/sets a value indicating chromatographic pek type.
        /// </summary>
		PeakFlags PeakType 
		{
			// A flags value, so several peak type bits can be set at once.
			get;set;
		}  
        
        /// <summary>
        /// Gets/sets the chromatographic peak plate count.
        /// </summary>
		double Plates
		{
			get;set;
		}   
        
        /// <summary>
        ///  Gets/sets the chromatographic peak plate count per meter.
        /// </summary>
		double PlatesPerMeter
		{
			get;set;
		}   
        
        /// <summary>
        /// Gets/sets the chromatographic peak resolution.
        /// </summary>
		double Resolution
		{
			get;set;
		}
        
        /// <summary>
        /// Gets/sets the chromatographic peak signal to noise ratio.
        /// </summary>
		double SignalToNoise
		{
			get;set;
		}

        /// <summary>
        /// Gets the start baseline Y value.
        /// </summary>
        double StartBaselineY
        {
            get;
        }

		/// <summary>
		///  Gets/sets the x_value (time) for the chromatographic peak start.
		/// </summary>
		/// <value>
		///   The x_value of the chromatographic peak start in the units
		///  specified by the units variable of the Chromatogram.
		/// </value>
		double StartX
		{
			// StartX and EndX are in the chromatogram's x units. WidthInMinutes turns the width
			// into minutes whatever those units are.
			get;
			set;
		}
        
		/// <summary>
		///  Gets/sets the value (intensity) for the chromatographic peak start.      /// </summary>
		/// <value>
		///  The y_value of the chromatographic peak at its start.
		/// </value>
		double StartY
		{
			get;
			set;
		}

        /// <summary>
        /// Gets/sets the chromatographic peak symmetry.
        /// </summary>
		double Symmetry
		{
			get;
			set;
		}

        /// <summary>
        /// Gets/sets the chromatographic peak tailing factor.
        /// </summary>
		double TailingFactor
		{
			get;
			set;
		}

        /// <summary>
        /// Gets/sets the chromatographic peak width.
        /// </summary>
		double Width
		{
			get;
			set;
		}
        
        /// <summary>
        /// Gets the chromatographic peak width in minutes.
        /// </summary>
        double WidthInMinutes
        {
            // For example, a width of 6 seconds gives 0.1 minutes.
            get;
        }

        /// <summary>
        /// Gets/sets the chromatographic peak width 50% height.
        /// </summary>
        double FullWidthAtHalfMaximum
        {
            // The width measured at half of the peak height.
            get;set;
        }

	}
}

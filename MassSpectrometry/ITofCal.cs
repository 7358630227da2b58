using System;
using System.Diagnostics.CodeAnalysis;
using System.EnterpriseServices;
using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry
{
    #region ITofCal.cs
    /// <summary>
    /// Conversion between time of flight and mass using a polynomial fit.
    /// </summary>
    public interface ITofCal
    {
        /// <summary>
        /// Deep copies a TofCal object.
        /// </summary>
        /// <returns>The new TofCal object, which is an exact duplicate of this one.</returns>
        ITofCal Clone();

        /// <summary>
        /// Determines whether two TofCal objects are equal, comparing all their steps.
        /// </summary>
        /// <param name="other">The TofCal to compare with this one.</param>
        /// <returns>Whether the TofCal objectss have the same step graph.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        bool Equals(ITofCal other);
        /// <summary>
        /// Adds a traditional calibration step to a newly-created TofCal object.
        /// </summary>
        /// <returns>The empty traditional step object.</returns>
        ITofCalStepTrad NewTradStep();
        /// <summary>
        /// Adds a polynomial calibration step to a newly-created TofCal object.
        /// </summary>
        /// <returns>The empty polynomial step object.</returns>
        ITofCalStepPoly NewPolyStep();
        /// <summary>
        /// Returns how many steps are in this TofCal.
        /// </summary>
        /// <returns>The number of steps in this TofCal.</returns>
        int StepCount();
        /// <summary>
        /// Clears all steps from this calibration.
        /// </summary>
        void ClearSteps();
        /// <summary>
        /// Adds a step to an existing calibration.
        /// </summary>
        /// <param name="step">The step to add to the collection.</param>
        void AppendStep(ITofCalStep step);
        /// <summary>
        /// Returns a step by its index in the collection.
        /// </summary>
        /// <param name="index">The index at which the step is stored.</param>
        /// <returns>The step's current state.</returns>
        ITofCalStep GetStep(int index);
        /// <summary>
        /// Replaces a step in the collection with an duplicate of another.
        /// </summary>
        /// <param name="index">The index of the step to replace.</param>
        /// <param name="step">The step whose values the quasi-copy should have.</param>
        void UpdateStep(int index,
                        ITofCalStep step);
        /// <summary>
        /// Sets parameters that control when a full recalibration is used when an
        /// autonormal recalibration to a better state cannot be performed.
        /// </summary>
        /// <param name="minMass">Mass above which a full recalibration is required when recalibrating.</param>
        /// <param name="minMassRange">Difference between the first and last mass above which a full
        /// recalibration is required when recalibrating.</param>
        void SetFullRecalibrationLimits(double minMass, double minMassRange);
        /// <summary>
        /// Gets the minimum mass above which a full recalibration is required.
        /// </summary>
        /// <returns>The minimum mass above which a full recalibration is required.</returns>
        double FullRecalMinMass();
        /// <summary>
        /// Gets the minimum mass range above which a full recalibration is required.
        /// </summary>
        /// <returns>The minimum mass range above which a full recalibration
        ///          is required. </returns>
        double FullRecalMinMassRange();
        /// <summary>
        /// Performs an automatic full calibration of this object.
        /// </summary>
        /// <param name="times">Time of flight of the expected masses. Usually
        /// expressed in tenths of nanoseconds.</param>
        /// <param name="masses">Mass/charge ratios of the expected masses.</param>
        /// <param name="calOption">Option for calibrating. If 'None' is selected,
        /// any step-specific options are used.</param>
        /// <remarks>Spline steps are calibrated from the data as if they were
        /// polynomial steps with degree 1.</remarks>
        void Calibrate(double[] times,
                        double[] masses,
                        TofCalAutomation calOption);
        /// <summary>
        /// Performs an automatic full calibration of this object.
        /// </summary>
        /// <param name="times">Time of flight of the expected masses. Usually
        /// expressed in tenths of nanoseconds.</param>
        /// <param name="masses">Mass/charge ratios of the expected masses.</param>
        /// <remarks>Spline steps are calibrated from the data as if they were
        /// polynomial steps with degree 1.</remarks>
        void Calibrate(double[] times,
                        double[] masses);
        /// <summary>
        /// Performs an automatic recalibration to improve the resolution of the
        /// current region.
        /// </summary>
        /// <param name="times">Time of flight of the expected masses. Usually
        /// expressed in tenths of nanoseconds.</param>
        /// <param name="masses">Mass/charge ratios of the expected masses.</param>
        /// <remarks>Spline steps are calibrated from the data as if they were
        /// polynomial steps with degree 1.</remarks>
        void Recalibrate(double[] times,
                          double[] masses);
        /// <summary>
        /// Converts a time-of-flight to a mass in AMU.
        /// </summary>
        /// <param name="time">Time of flight.</param>
        /// <returns>Calculated mass.</returns>
        /// <remarks>It is usually more efficient to convert a vector of masses
        /// than to perform many conversions.</remarks>
        double TimeToMass(double time);
        /// <summary>
        /// Converts a mass in AMU to a time-of-flight.
        /// </summary>
        /// <param name="mass">Mass to convert.</param>
        /// <returns>Calculated time of flight.</returns>
        /// <remarks>It is usually more efficient to convert a vector of times
        /// than to perform many conversions.</remarks>
        double MassToTime(double mass);
        /// <summary>
        /// Converts times-of-flight to masses in AMU, when the region by which 
        /// to calibrate is not known ahead of time.
        /// </summary>
        /// <param name="times">Array of times-of-flight to convert. Length
        /// must correspond with <paramref name="masses"/></param>
        /// <param name="masses">Array in which to return masses. Length must
        /// correspond with <paramref name="times"/>.</param>
        void TimesToMasses(
            double[] times,
            double[] masses);
        /// <summary>
        /// Converts masses in AMU to times-of-flight, when the region by which 
        /// to calibrate is not known ahead of time.
        /// </summary>
        /// <param name="masses">Array of masses to convert. Length
        /// must correspond with <paramref name="times"/></param>
        /// <param name="times">Array in which to return times-of-flight. Length must
        /// correspond with <paramref name="masses"/>.</param>
        void MassesToTimes(
            double[] masses,
            double[] times);
    }
    #endregion
}

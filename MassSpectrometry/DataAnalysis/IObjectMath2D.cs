using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Contains functions for performing mathematical operations on data objects
    /// that implement IFXData.
    /// </summary>
    [CLSCompliant(false)]
    public interface IObjectMath2D
    {
        #region Public Interface

        /// <summary>
        /// Adds two IFXData objects together.
        /// </summary>
        /// <param name="operand1">IChromatogram1.</param>
        /// <param name="operand2">IChromatogram2.</param>
        /// <returns>Returns the sum of the two operand objects.</returns>
        IFXData Add(IFXData operand1, IFXData operand2);

        /// <summary>
        /// Subtract operand2 from operand1.
        /// </summary>
        /// <param name="operand1">IFXData.</param>
        /// <param name="operand2">IFXData.</param>
        /// <returns>Difference of operands.</returns>
        IFXData Subtract(IFXData operand1, IFXData operand2);

        /// <summary>
        /// Subtract operand2 from operand1.
        /// </summary>
        /// <param name="operand1">IFXData.</param>
        /// <param name="operand2">IFXData.</param>
        /// <param name="supressNegativeY">True if negative Y's are to be supressed.</param>
        /// <returns>Difference of operands.</returns>
        IFXData Subtract(IFXData operand1, IFXData operand2, bool supressNegativeY);

        /// <summary>
        /// Averages a bunch of chromatograms together.
        /// </summary>
        /// <param name="operand1">The chromatograms over which the operation will be performed.</param>
        /// <returns>The IChromatogram that results from averaging all the operand objects together.</returns>
        IFXData Average(params IFXData[] operand1);

        /// <summary>
        /// Adds the scalar to operand1; the passed object is modified.
        /// </summary>
        /// <param name="operand1">IFXData passed as a ref.</param>
        /// <param name="scalar">Scalar to add.</param>
        void Add(ref IFXData operand1, float scalar);

        /// <summary>
        /// Subtracts the scalar from operand1; the passed object is modified.
        /// </summary>
        /// <param name="operand1">IFXData passed as a ref.</param>
        /// <param name="scalar">Scalar to subtract.</param>
        void Subtract(ref IFXData operand1, float scalar);

        /// <summary>
        /// Subtract the scalar from the operand1.
        /// </summary>
        /// <param name="operand1">Chromatogram to operate on</param>
        /// <param name="scalar">Scalar to subtract from Chromatogram</param>
        /// <param name="suppressNegativeY">Suppress the Y values below zero</param>
        /// <returns>void</returns>
        void Subtract(ref IFXData operand1, float scalar, bool suppressNegativeY);

        /// <summary>
        /// Multiplies operand1 by the scalar; the passed object is modified.
        /// </summary>
        /// <param name="operand1">IFXData passed as a ref.</param>
        /// <param name="scalar">Multiplier.</param>
        void Multiply(ref IFXData operand1, float scalar);

        /// <summary>
        /// Divides operand1 by the scalar; the passed object is modified.
        /// </summary>
        /// <param name="operand1">IFXData passed as a ref.</param>
        /// <param name="scalar">Divisor.</param>
        void Divide(ref IFXData operand1, float scalar);

        /// <summary>
        /// Trims operand1 to the specified X range; the passed object is modified.
        /// </summary>
        /// <param name="operand1">IFXData passed as a ref.</param>
        /// <param name="xmin">Lower X limit.</param>
        /// <param name="xmax">Upper X limit.</param>
        void Trim(ref IFXData operand1, double xmin, double xmax);

        /// <summary>
        /// Applies a threshold to operand1; the passed object is modified.
        /// </summary>
        /// <param name="operand1">IFXData passed as a ref.</param>
        /// <param name="threshold">Threshold value.</param>
        void Threshold(ref IFXData operand1, float threshold);

        /// <summary>
        /// Smooth data using (A.D.Gorry, Anal. Chem., 1990, 62, 570) SG parameter generator.
        /// </summary>
        /// <param name="operand1">IFXData to be smoothed.</param>
        /// <param name="parameters">Filter parameters PSet.</param>
        [CLSCompliant(false)]
        void Smooth(IFXData operand1, IPSetSmoothing parameters);

        /// <summary>
        /// Adds points prior to and after valid data in the specified IFxData object. This process ensures that
        /// an OdometerSpectrum can be successfully integrated by ChemStation.
        /// </summary>
        /// <param name="dataObject">IFxData object.</param>
        [CLSCompliant(false)]
        void AddBoundingPoints(IFXData dataObject);

        /// <summary>
        /// Add noise to the specified data object over the noise regions contained in noiseRanges
        /// using the specified noise type and multiplier.
        /// </summary>
        /// <param name="operand">IFxData object contain noise.</param>
        /// <param name="noiseRanges">Range collection indicating the regions containing noise.</param>
        /// <param name="typeOfNoise">NoiseType where IntensityDependent or Constant</param>
        /// <param name="noiseMultiplier">Noise level multiplier</param>
        void Noise(IFXData operand, RangeCollection noiseRanges, NoiseType typeOfNoise, double noiseMultiplier);

        /// <summary>
        /// Clips an IFXData object over a set of ranges.
        /// </summary>
        /// <param name="operand">operand - the IFXData object to clip</param>
        /// <param name="clippingRanges">the set of ranges to clip over</param>
        void Clip(ref IFXData operand, IPSetRangeCollection clippingRanges);

        /// <summary>
        /// Wrapper for RangeCollection.
        /// </summary>
        /// <param name="clippingRanges">the set of ranges to clip over</param>
        /// <param name="operand">operand - the IFXData object to clip</param>
        void Clip(ref IFXData operand, RangeCollection clippingRanges);

        #endregion Public Interface
    }
}

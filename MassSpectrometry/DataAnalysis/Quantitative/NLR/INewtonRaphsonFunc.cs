namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.NLR
{
    /// <summary>
    /// Interface to use in NewtonRaphson solver
    /// </summary>
    public interface INewtonRaphsonFunc
    {
        /// <summary>
        /// Compute the value of the function.
        /// </summary>
        /// <param name="x">
        /// The x-coordinate.
        /// </param>
        /// <returns>
        /// The value of the function.
        /// </returns>
        double Value(double x);

        /// <summary>
        /// Compute the value of the function and its first derivative.
        /// </summary>
        /// <param name="x">
        /// The x-coordinate.
        /// </param>
        /// <param name="dfdx">
        /// Where to store the first derivative of the function.
        /// </param>
        /// <returns>
        /// The value of the function.
        /// </returns>
        double ValueDF(double x, out double dfdx);
    }
}

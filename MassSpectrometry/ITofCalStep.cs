using System.Diagnostics.CodeAnalysis;
using System.EnterpriseServices;

namespace Agilent.MassSpectrometry
{
    #region ITofCalStep.cs
    /// <summary>
    /// One step of a TOF calibration; the polynomial and traditional steps derive from it.
    /// </summary>
    public interface ITofCalStep
    {
        /// <summary>
        /// Deep copies the step.
        /// </summary>
        /// <returns>A duplicate of this step.</returns>
        ITofCalStep Clone();
    }

    /// <summary>
    /// A single-transform step with polynomial form of coefficients.
    /// </summary>
    /// <remarks>The coefficients are stored in increasing-power order.</remarks>
    public interface ITofCalStepPoly : ITofCalStep
    {
        /// <summary>
        /// Coefficients describing a polynomial relationship between time and mass.
        /// </summary>
        double[] Coefficients { get; set; }
        /// <summary>
        /// According weighting method, to provide extra precision for low or high fits.
        /// </summary>
        TofCalWtEnum Weighting { get; set; } // Weighting type
        /// <summary>
        /// Times above and below which this step does not apply.
        /// </summary>
        double TMin { get; set; }
        /// <summary>
        /// Times above and below which this step does not apply.
        /// </summary>
        double TMax { get; set; } // valid time 
        /// <summary>
        /// Describes which powers of time are nonzero. A 1 bit in position 1
        /// indicates that the order-1 term is 'on', for example. This allows
        /// the step to be fit to a special polynomial.
        /// </summary>
        long PowerFlags { get; set; }

        /// <summary>
        /// Deep copies a polynomial step.
        /// </summary>
        /// <returns>A duplicate of this step.</returns>
        new ITofCalStepPoly Clone();
    }

    /// <summary>
    /// One-parameter calibration step with traditional form.
    /// </summary>
    /// <remarks>
    /// The traditional calibration has form
    /// <pre>
    ///     mass = A * (time - To) ^ 2
    /// </pre>
    /// </remarks>
    public interface ITofCalStepTrad : ITofCalStep
    {
        /// <summary>
        /// Scale factor of mass = A * (time - To) ^ 2; because of the square, mass grows with the
        /// square of the time offset, so doubling (time - To) quadruples the mass.
        /// </summary>
        double A { get; set; } // Calibration parameter A                        
        /// <summary>
        /// Subtracted from time before squaring, so a time equal to To maps to mass zero; times on
        /// either side of To give the same mass.
        /// </summary>
        double To { get; set; } // Offset to apply to time before evaluating equation
        /// <summary>
        /// Chooses the least-squares weighting used when A and To are fitted, trading precision
        /// between low and high masses.
        /// </summary>
        TofCalWtEnum Weighting { get; set; } // What sort of least-squares weighting is desired. 
        /// <summary>
        /// Returns a deep copy typed as a traditional step, hiding the base step's Clone.
        /// </summary>
        new ITofCalStepTrad Clone();
    }
    #endregion
}

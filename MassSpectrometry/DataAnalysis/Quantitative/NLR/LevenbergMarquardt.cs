using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.NLR
{
    public class LevenbergMarquardt
    {
        // Fits data to a non-linear function, 
        // using nonlinear least squares (NLSQ)
        // References: 
        // 1. Press W et al. Numerical Recipes in C. Second Edition. Cambridge University Press, Cambridge, UK, 1992.
        // 2. Coleman T et al. MATLAB Optimization Toolbox User's Guide. Version 3.1. The MathWorks, Natick, MA, 2004.
        // 3. The Levenberg-Marquardt algorithm: Implementation and theory. J. J. More in 'Numerical Analysis, Lecture Notes in Math. 630', ed. G. A. Watson (Springer-Verlag), 105ff, 1978.
        private double[] x, y, sig2;
        private Funcs funcs; // The function that evaluates a model function and its derivatives with respect to the fitting parameters.
        private double tol;
        private int nPts;
        private int nParams;
        private int mfit;
        private double[] a;
        private double[][] covar;
        private double[][] alpha;
        private double chisq;
        private bool[] ia;
        private const int NDONE = 4;  // Number of iterations after the convergence criterion has been met.
        private const int MAX_ITER = 1000; // maximum number of iterations

        // CONSTRUCTOR:
        public LevenbergMarquardt(double[] xx, double[] yy, double[] ssig2, double[] aa, Funcs funks, double TOL)
        {
            // yy and ssig2 must have at least as many entries as xx; only xx sets the point count.
            nPts = xx.Length;
            x = xx;
            y = yy;
            tol = TOL;
            funcs = funks;
            nParams = aa.Length;
            // The caller's array is kept, not copied; Fit overwrites it with accepted parameters
            // and FitParams returns the same array.
            a = aa;

            // set all parameters to free fit
            ia = new bool[nParams];
            for (int i = 0; i < nParams; i++)
                ia[i] = true;

            // allocate memory for alpha and covariance matrices
            alpha = new double[nParams][];
            covar = new double[nParams][];
            for (int i = 0; i < nParams; i++)
            {
                alpha[i] = new double[nParams];
                covar[i] = new double[nParams];
            }

            // memory for sig2
            sig2 = ssig2;
            // A null ssig2 weights every point equally, giving ordinary least squares.
            if (sig2 == null)
            {
                sig2 = new double[nPts];
                // set all measurement errors to unity (do a regular least-squares fitting procedure)
                for (int i = 0; i < nPts; i++)
                    sig2[i] = 1.0;
            }
        }

        // PROPERTIES AND MEMBERS:
        public double[] FitParams
        {
            get { return a; }
        }
        public double ChiSquare
        {
            get { return chisq; }
        }
        public double[][] Covariance
        {
            get { return covar; }
        }

        // nonlinear least squares fitting procedure 
        public void Fit()
        {
            int done = 0;
            // Starts near Gauss-Newton; each accepted step divides lambda by 10, each rejected one
            // multiplies it by 10 toward small gradient steps.
            double lambda = 0.001;    // set initial lambda
            double ochisq;
            double[] atry = new double[nParams];
            double[] da = new double[nParams];
            double[] beta = new double[nParams];
            double[][] oneda, temp;

            // count the number of parameters to fit
            mfit = 0;
            for (int i = 0; i < nParams; i++)
                if (ia[i]) mfit++;

            // allocate memory for sets of temporary arrays
            oneda = new double[mfit][];
            temp = new double[mfit][];
            for (int i = 0; i < mfit; i++)
            {
                oneda[i] = new double[1];
                temp[i] = new double[mfit];
            }

            // evaluate alpha and beta matrices
            ComputeLocalGradientsAndCurvature(a, alpha, beta);

            for (int j = 0; j < nParams; j++)
                atry[j] = a[j];
            ochisq = chisq;

            for (int iter = 0; iter < MAX_ITER; iter++)
            {
                // After NDONE small-change steps lambda drops to zero, so this pass solves the
                // plain normal equations and the inverse left in covar is the covariance, not a
                // damped matrix.
                if (done == NDONE)
                    lambda = 0.0;                // converged

                for (int j = 0; j < mfit; j++)
                {
                    for (int k = 0; k < mfit; k++)
                        covar[j][k] = alpha[j][k];

                    // update alpha matrix by multiplying diagonal elements by 1+lambda
                    covar[j][j] = alpha[j][j] * (1.0 + lambda);

                    for (int k = 0; k < mfit; k++)
                        temp[j][k] = covar[j][k];
                    oneda[j][0] = beta[j];
                }

                // solve linear matrix equation using Gauss-Jordan elimination
                MatrixAlgorithms.GaussJordan(temp, oneda);

                for (int j = 0; j < mfit; j++)
                {
                    for (int k = 0; k < mfit; k++)
                        covar[j][k] = temp[j][k];
                    da[j] = oneda[j][0];
                }

                // converged, thus expand covariance matrices
                if (done == NDONE)
                {
                    // Returns before atry is rebuilt, so the final pass changes no parameter; it
                    // only turns alpha into the inverse for reporting.
                    ExpandCovarianceMatrix(covar);
                    ExpandCovarianceMatrix(alpha);
                    return;
                }

                // temporary a vector expanded from the da list of corrections
                int l = 0;
                // da is packed over free parameters only, so l walks it while j walks the full
                // parameter list.
                for (int j = 0; j < nParams; j++)
                    if (ia[j])
                        atry[j] = a[j] + da[l++];

                // compute covariance matrix and the weighted sum of squares of the residuals associated
                // with the current set of parameter values
                ComputeLocalGradientsAndCurvature(atry, covar, da);

                // convergence criterion is met
                if (Math.Abs(chisq - ochisq) < Math.Max(tol, tol * chisq))
                    done++;

                // A rejected step keeps a, alpha and beta from the last better point; restoring
                // chisq keeps the next comparison against that point.
                if (chisq < ochisq)
                {
                    lambda *= 0.1;
                    ochisq = chisq;

                    for (int j = 0; j < mfit; j++)
                    {
                        for (int k = 0; k < mfit; k++)
                            alpha[j][k] = covar[j][k];
                        beta[j] = da[j];
                    }

                    for (int j = 0; j < nParams; j++)
                        a[j] = atry[j];
                }
                else
                {
                    lambda *= 10.0;
                    chisq = ochisq;
                }
            }

            // Reached only when MAX_ITER passes end without NDONE small-change steps; a, alpha and
            // beta then hold the last accepted step.
            throw new LevenbergMarquartdConvergenceException(string.Format("LevenbergMarquardtFit failed: no convergence after {0} iterations", MAX_ITER));
        }

        /// <summary>
        /// Builds the curvature matrix (sum of dY/da_j * dY/da_k / sig2) and gradient vector (sum
        /// of dy * dY/da / sig2) over free parameters only, and sets chisq as a side effect.
        /// Shadows the fields a, alpha and beta.
        /// </summary>
        private void ComputeLocalGradientsAndCurvature(double[] a, double[][] alpha, double[] beta)
        {
            double ymod, sig2i, dy;
            double[] dYda = new double[nParams];

            // initialize (symmetric) alpha and beta matrices, which are used to compute the local gradients and curvature
            for (int j = 0; j < mfit; j++)
            {
                for (int k = 0; k <= j; k++)
                    alpha[j][k] = 0.0;
                beta[j] = 0.0;
            }

            // reset ChiSq
            chisq = 0.0;

            for (int i = 0; i < nPts; i++)
            {
                // evaluate the model functions and their partial derivatives for a given set of parameters
                ymod = funcs(x[i], a, dYda);
                // sig2 holds variances, so a zero entry gives infinite weight.
                sig2i = 1.0 / sig2[i];
                dy = y[i] - ymod;

                // matrix calculations
                for (int j = 0, l = 0; l < nParams; l++)
                {
                    if (ia[l])
                    {
                        double wt = dYda[l] * sig2i;
                        // Fills only the lower triangle (m <= l); the loop at the end mirrors it.
                        for (int k = 0, m = 0; m < l + 1; m++)
                            if (ia[m])
                                alpha[j][k++] += wt * dYda[m];
                        beta[j++] += dy * wt;
                    }
                }

                // sum weighted squared residuals 
                chisq += dy * dy * sig2i;
            }

            // fill in the symmetric side
            for (int j = 1; j < mfit; j++)
                for (int k = 0; k < j; k++)
                    alpha[k][j] = alpha[j][k];
        }

        // expanding the covariance matrix to full size
        private void ExpandCovarianceMatrix(double[][] covar)
        {
            // zero the covariances in rows/columns which were not fit
            for (int i = mfit; i < nParams; i++)
                for (int j = 0; j < i + 1; j++)
                    covar[i][j] = covar[j][i] = 0.0;
            // Walks backward so each packed free-parameter entry k moves to its real slot j
            // without overwriting entries not yet moved.
            int k = mfit - 1;
            for (int j = nParams - 1; j >= 0; j--)
            {
                if (ia[j])
                {
                    for (int i = 0; i < nParams; i++)
                    {
                        double temp = covar[i][k];
                        covar[i][k] = covar[i][j];
                        covar[i][j] = temp;
                    }
                    for (int i = 0; i < nParams; i++)
                    {
                        double temp = covar[k][i];
                        covar[k][i] = covar[j][i];
                        covar[j][i] = temp;
                    }
                    k--;
                }
            }
        }
    }

    // This is thrown in the Fit() method of the LevenbergMarquardt class
    public class LevenbergMarquartdConvergenceException : ApplicationException
    {
        public LevenbergMarquartdConvergenceException() { }
        public LevenbergMarquartdConvergenceException(string msg) : base(msg) { }
    }
}

/*
 * Precomputes a linear-kernel Gram matrix for a training set and rescales it so the average
 * squared vector norm becomes 1. K reads entries of that matrix, and NormalizationFactor is the
 * scale that callers apply to raw vectors to match it. Because of the early return, a given
 * instance only initializes once.
 */
using System;

namespace Mathematics
{
	class SVMInnerProductKernel : ISVMKernelProvider
	{
        private MatrixSymmetric m_matrix;
        private double m_normalizationFactor;
		public SVMInnerProductKernel()
		{
		}
		#region ISVMKernelProvider Members
        public void Initialize(Vector[] aVectors)
        {
            // stop allow change the kernel dynamically
            if (m_matrix != null)
                return;
            int trainingNumber = aVectors.Length;
            m_matrix = new MatrixSymmetric(trainingNumber);
            for (int i = 0; i < trainingNumber; ++i)
                for (int j = 0; j <= i; ++j)
                    m_matrix[i, j] = aVectors[i] * aVectors[j];
            double sum = 0.0;
            for (int i = 0; i < trainingNumber; ++i)
                sum += m_matrix[i, i];
            // For example, squared norms 1 and 9 give a mean of 5 and a factor of 1/√5, so the
            // diagonal becomes 0.2 and 1.8, averaging 1. Entries scale by the factor squared
            // because each one is a product of two vectors.
            m_normalizationFactor = 1.0 / Math.Sqrt(sum / trainingNumber);
            double s = m_normalizationFactor * m_normalizationFactor;
            m_matrix = (MatrixSymmetric)(s * m_matrix);
        }
        public double NormalizationFactor
        {
            get { return m_normalizationFactor; }
        }
        public double K(int i, int j)
        {
            return m_matrix[i, j];
        }
		#endregion
	}
}

using System;

namespace Mathematics
{
    /// <summary>
    /// The spectrum holds n/2+1 complex bins as interleaved re/im pairs in n+2 doubles, where n is
    /// the padded power-of-2 length.
    /// </summary>
    public class FFTSpectrum
    {
        private const double TWO_PI = 2 * Math.PI;
        private const double HALF_PI = 0.5 * Math.PI;

        //spectrum[k] = (Xre,Xim)
        //spectrum[k+1] = (Xdcre,Xnyquist)
        private double[] _spectrum;

        // 
        // Original time series is padded to next power of 2
        // Then later transfoamtions are applied
        // When _spectrum is read out, we neen to drop some extra points
        // in time series
        // m_iTimeSeriesLength is length of actual time serie
        // 
        private int m_iTimeSeriesLength;

        private FFTSpectrum()
        {
        }

        public FFTSpectrum(double[] aTimeSeries)
        {
            m_iTimeSeriesLength = aTimeSeries.Length;

            // Padding starts at 2, so even an empty or one-point series gets n = 2. Padded samples
            // stay zero because new arrays are zero-filled.
            int nsize = 2;
            while (nsize < m_iTimeSeriesLength)
            {
                nsize *= 2;
            }
            // The two extra slots hold the Nyquist bin produced by ReorderingForward.
            _spectrum = new double[nsize + 2];
            for (int i = 0; i < m_iTimeSeriesLength; i++)
            {
                _spectrum[i] = aTimeSeries[i];
            }
            // 
            // Actual FFT
            // 
            this.FFTTransform(1);
            // 
            // Set up legit spectrum
            // 
            this.ReorderingForward();
        }

        /// <summary>
        /// Wraps an existing spectrum. Its length minus 2 must be a power of 2.
        /// </summary>
        public FFTSpectrum(double[] spectrum, int timeSeriesLength)
        {
            // 
            // Here the length of spectrum series is totalLength - 2
            // 
            int length = spectrum.Length - 2;

            // 
            // Assert a fact that it must the power of 2
            // 
            if (! IsPowerOf2(length))
            {
                // Lengths that are not a power of 2, or less than 2, are rejected. The FFT
                // recursion assumes halving down to 2.
                throw new Exception();
            }
            if (timeSeriesLength > length)
            {
                throw new Exception();
            }
            _spectrum = spectrum;
            m_iTimeSeriesLength = timeSeriesLength;
        }

        public void BandPass(double dT1, double dT2, double dT3, double dT4)
        {
            // The corner periods must be positive and non-decreasing. A cosine taper is applied
            // between T1 and T2, and between T3 and T4.
            if (!(dT1 > 0 && dT1 <= dT2 && dT2 <= dT3 && dT3 <= dT4))
            {
                throw new Exception("FFTSpectrum.BandPass: illegal argument");
            }
            int nsize = _spectrum.Length;
            // Corner periods under 2 samples lie above Nyquist, so the high-frequency cutoff is
            // skipped.
            if (dT2 >= 2)
            {
                // Bin index k = n / T. With n = 64 and T1 = 4, k1 = 16. The integer division
                // (nsize - 2) / 2 * 2 rounds only odd values, and nsize - 2 is always even.
                double k1 = (nsize - 2) / 2 * 2 / dT1;
                double k2 = (nsize - 2) / 2 * 2 / dT2;
                int m1 = (int)(k1);
                // Clamping keeps the taper loop from running past the last bin before Nyquist.
                if (m1 > nsize / 2 - 1)
                {
                    m1 = nsize / 2 - 1;
                }
                int m2 = (int)(k2);
                double dK;
                double dW;
                for (int i = m2; i <= m1; i++)
                {
                    dK = (double)i;
                    // The weight runs from 1 at k2 to 0 at k1. If T1 equals T2, then k1 equals k2
                    // and the cutoff is sharp.
                    dW = (k1 == k2) ? 1 : Math.Cos(HALF_PI * (dK - k2) / (k1 - k2));
                    _spectrum[2 * i] *= dW;
                    _spectrum[2 * i + 1] *= dW;
                }
                // The Nyquist pair is never touched here, because the loop stops below nsize / 2.
                for (int i = m1 + 1; i < nsize / 2; i++)
                {
                    _spectrum[2 * i] = 0;
                    _spectrum[2 * i + 1] = 0;
                }
            }
            // This only applies when T3 is shorter than the array. LowPass passes 2 * length,
            // which is usually at least nsize, so this branch is disabled.
            if (dT3 < nsize)
            {
                double k3 = (nsize - 2) / 2 * 2 / dT3;
                double k4 = (nsize - 2) / 2 * 2 / dT4;
                int m3 = (int)(k3);
                int m4 = (int)(k4);
                double dK;
                double dW;
                for (int i = 0; i < m4; i++)
                {
                    _spectrum[2 * i] = 0;
                    _spectrum[2 * i + 1] = 0;
                }
                // The weight rises from 0 at k4 to 1 at k3, so low frequencies are faded rather
                // than cut sharply.
                for (int i = m4; i <= m3; i++)
                {
                    dK = (double)i;
                    dW = (k4 == k3) ? (dK < k3 ? 0 : 1) : Math.Cos(HALF_PI * (dK - k3) / (k4 - k3));
                    _spectrum[2 * i] *= dW;
                    _spectrum[2 * i + 1] *= dW;
                }
            }
        }

        public void LowPass(double dT1, double dT2)
        {
            // Twice the series length is used as a period longer than any representable one, to
            // leave the low end intact.
            double nsize = 2 * m_iTimeSeriesLength;
            BandPass(dT1, dT2, nsize, nsize);
        }

        public static FFTSpectrum operator *(FFTSpectrum f1, FFTSpectrum f2)
        {
            // assert f1._spectrum.Length == f2._spectrum.Length
            int nsize = f1._spectrum.Length;
            if (nsize != f2._spectrum.Length)
            {
                throw new Exception();
            }
            if (!IsPowerOf2(nsize - 2))
            {
                throw new Exception();
            }
            FFTSpectrum f = new FFTSpectrum();
            f._spectrum = new double[nsize];
            int n1 = (nsize - 2) / 2;
            // Bins run from 0 up to and including Nyquist. Each pair is multiplied as a complex
            // number, so the product corresponds to circular convolution in time.
            for (int i = 0; i <= n1; i++)
            {
                double a = f1._spectrum[2 * i];
                double b = f1._spectrum[2 * i + 1];
                double c = f2._spectrum[2 * i];
                double d = f2._spectrum[2 * i + 1];
                f._spectrum[2 * i] = a * c - b * d;
                f._spectrum[2 * i + 1] = a * d + c * b;
            }
            // The shorter series length is kept, so GetTimeSeries returns only samples both inputs
            // had.
            f.m_iTimeSeriesLength = (f1.m_iTimeSeriesLength < f2.m_iTimeSeriesLength) ? f1.m_iTimeSeriesLength : f2.m_iTimeSeriesLength;
            return f;
        }

        // Utilities -----------------------------------------------------

        private static bool IsPowerOf2(int i)
        {
            // One is rejected, so the smallest accepted size is 2.
            if (i < 2)
            {
                return false;
            }
            bool b = true;
            while (i > 2)
            {
                if (i % 2 > 0)
                {
                    b = false;
                    break;
                }
                i /= 2;
            }
            return b;
        }

        /// <summary>
        /// This method should be invoked only once.
        /// </summary>
        public double[] GetTimeSeries()
        {
            this.ReorderingInverse();
            this.FFTTransform(-1);
            int n1 = _spectrum.Length - 2;
            double[] a = new double[m_iTimeSeriesLength];
            // The inverse transform is unnormalized, so samples are scaled by 2/n to recover the
            // input amplitude.
            double n2 = (double)2 / n1;
            for (int i = 0; i < this.m_iTimeSeriesLength; i++)
            {
                a[i] = n2 * _spectrum[i];
            }
            // The spectrum is consumed in place, and a second call fails with a null reference.
            this._spectrum = null;
            return a;
        }

        private void ReorderingForward()
        {
            int n = _spectrum.Length - 2;
            int n2 = n / 2;
            // Intermediate amplitudes at nyquist frequency compromised.
            // These amplitudes are recovered in the end of this method
            // when first and second harmonics are unraveled.
            double a = _spectrum[0];
            // Bins 0 and n/2 come out packed into slots 0 and 1. They are unpacked here into the
            // DC pair and the Nyquist pair, with imaginary parts of zero.
            _spectrum[0] += _spectrum[1];
            _spectrum[n] = a - _spectrum[1];
            _spectrum[1] = 0;
            _spectrum[n + 1] = 0;
            // Negating the imaginary part of the middle bin matches the sign convention of the
            // loop below.
            _spectrum[n2 + 1] = -_spectrum[n2 + 1];
            // 
            // Do recursions required to unbraid frequency harmonics
            // n_1 -> n/2
            // 
            double n1 = TWO_PI / n;
            int k1 = n2;
            double m1 = 1;
            double m2 = 0;
            double m3 = Math.Cos(n1);
            // The twiddle factor is advanced by complex multiplication with e^(-2*pi*i/n) on each
            // step instead of calling sin and cos each time.
            double m4 = -Math.Sin(n1);

            // Each step pairs bin j with its mirror bin k1 and untangles the two real-signal
            // halves that were packed into one complex FFT.
            for (int i = n / 4, j = 2; j <= i; j++)
            {
                // 
                // calculate sin and cos coefficients
                // 
                double dSave = m1 * m3 - m2 * m4;
                m2 = m1 * m4 + m2 * m3;
                m1 = dSave;
                int k2 = 2 * k1 - 1;
                int i2 = 2 * j - 1;
                int nn2 = 2 * k1;
                int i1 = 2 * j;
                double dReA = 0.5 * (_spectrum[i2 - 1] + _spectrum[k2 - 1]);
                double dReB = 0.5 * (_spectrum[i1 - 1] - _spectrum[nn2 - 1]);
                double dImA = 0.5 * (-_spectrum[i2 - 1] + _spectrum[k2 - 1]);
                double dImB = 0.5 * (-_spectrum[i1 - 1] - _spectrum[nn2 - 1]);
                a = dImA;
                dImA = dImA * m1 + dImB * m2;
                dImB = dImB * m1 - a * m2;
                _spectrum[i2 - 1] = dReA - dImB;
                _spectrum[i1 - 1] = -dReB - dImA;
                _spectrum[k2 - 1] = dReA + dImB;
                _spectrum[nn2 - 1] = dReB - dImA;
                k1--;
            }
        }

        private void ReorderingInverse()
        {
            int n = _spectrum.Length - 2;
            int n2 = n / 2;
            // The two Hartley harmonics at nyquist are saved and converted so they can be inserted
            // into FFT table beyond the nyquist value, n/2, FFT size.
            double a = _spectrum[0];
            // This reverses the DC/Nyquist packing of ReorderingForward, so the inverse FFT sees
            // the same packed layout.
            _spectrum[0] = 0.5 * (_spectrum[0] + _spectrum[n]);
            _spectrum[1] = 0.5 * (a - _spectrum[n]);
            _spectrum[n2 + 1] = -_spectrum[n2 + 1];
            // 
            // Do recursion to convert FFT into array of cosine and sine harmonics 
            // n/2+1 -> n
            // 
            double n1 = TWO_PI / n;
            int k1 = n2;
            double m1 = 1;
            double m2 = 0;
            double m3 = Math.Cos(n1);
            double m4 = -Math.Sin(n1);

            // Uses the same twiddle sign as the forward pass; ReorderingForward and
            // ReorderingInverse are currently identical apart from the DC/Nyquist handling.
            for (int i = n / 4, j = 2; j <= i; j++)
            {
                // 
                // calculate sin and cos coefficients
                // 
                double dSave = m1 * m3 - m2 * m4;
                m2 = m1 * m4 + m2 * m3;
                m1 = dSave;
                int k2 = 2 * k1 - 1;
                int i2 = 2 * j - 1;
                int nn2 = 2 * k1;
                int i1 = 2 * j;
                double dReA = 0.5 * (_spectrum[i2 - 1] + _spectrum[k2 - 1]);
                double dReB = 0.5 * (_spectrum[i1 - 1] - _spectrum[nn2 - 1]);
                double dImA = 0.5 * (-_spectrum[i2 - 1] + _spectrum[k2 - 1]);
                double dImB = 0.5 * (-_spectrum[i1 - 1] - _spectrum[nn2 - 1]);
                a = dImA;
                dImA = dImA * m1 + dImB * m2;
                dImB = dImB * m1 - a * m2;
                _spectrum[i2 - 1] = dReA - dImB;
                _spectrum[i1 - 1] = -dReB - dImA;
                _spectrum[k2 - 1] = dReA + dImB;
                _spectrum[nn2 - 1] = dReB - dImA;
                k1--;
            }
        }

        // Often called Danielson and Lanczos algorithm
        // 
        private void FFTTransform(int iFlag)
        {
            if (iFlag != 1 && iFlag != -1)
            {
                throw new Exception("FFTSpectrum.FFT: illegal argument");
            }
            int n = _spectrum.Length - 2;
            // 
            // Section below does reordering of the array used for doing the splitting of the FFT
            // This piece can be conidered preprocessing for recursion
            // 
            int nj = 1;
            // Bit-reversal permutation on complex pairs. The array is treated as n/2 complex
            // values in slots 0 to n-1.
            for (int i = 1; i <= n; i += 2)
            {
                if (i < nj)
                {
                    double dSaveRe = _spectrum[i - 1];
                    double dSaveIm = _spectrum[i];
                    _spectrum[i - 1] = _spectrum[nj - 1];
                    _spectrum[i] = _spectrum[nj];
                    _spectrum[nj - 1] = dSaveRe;
                    _spectrum[nj] = dSaveIm;
                }
                int m = n / 2;
                while (nj > m && m >= 2)
                {
                    nj -= m;
                    m /= 2;
                }
                nj += m;
            }
            // 
            // The algorithm is recursive. On a pass for each section of array being split.
            // Successive FFT's are done by doubling the n on a pass through for every iteration.
            // This is called the Danielson-Lanczos lemma
            // 


            int nsize2 = 2;
            while (nsize2 < n)
            {
                int nsize3 = 2 * nsize2;
                // iFlag sets the sign of the angle, so 1 gives the forward transform and -1 the
                // inverse.
                double theta = TWO_PI / (iFlag * nsize3 / 2);
                double temp = Math.Sin(theta / 2);
                // Using -2*sin^2(theta/2) instead of cos(theta) - 1 avoids cancellation for small
                // angles.
                double wStpRe = -2.0 * temp * temp;
                double wStpIm = Math.Sin(theta);
                double wRe = 1;
                double wIm = 0;
                for (int m = 1; m <= nsize2; m += 2)
                {
                    for (int i = m; i <= n - 1; i += nsize3)
                    {
                        int k = i + nsize2;
                        double dSaveRe = wRe * _spectrum[k - 1] - wIm * _spectrum[k];
                        double dSaveIm = wRe * _spectrum[k] + wIm * _spectrum[k - 1];
                        _spectrum[k - 1] = _spectrum[i - 1] - dSaveRe;
                        _spectrum[k] = _spectrum[i] - dSaveIm;
                        _spectrum[i - 1] += dSaveRe;
                        _spectrum[i] += dSaveIm;
                    }
                    //this is scheme given in the Press
                    //w += wStp * w;  where both are complex number
                    //adapted to this scheme
                    double temp1 = wRe;
                    wRe += wRe * wStpRe - wIm * wStpIm;
                    wIm += wIm * wStpRe + temp1 * wStpIm;
                }
                nsize2 = nsize3;
            }
        }

    }
}

//matrix class is used here primarily for singular decomposition of matrix X, where X'X = U'sU
//there are other linear algebra routines, such as matrix inverse and resultant vector of matrix multifying a vector, which do not use the address indexing
//rare cases of abuse of matrix should be found in future and leave to users to decide which to use.
using System;
namespace Mathematics
{
	/// <summary>
	/// Rows are stored as separate arrays in m_data, and every indexed access subtracts the row and
	/// column start offsets, so with RowStart 1 and ColStart 1 the element [1,1] lives in
	/// m_data[0][0]. Clone, + and scalar * create their results through Activator with a runtime
	/// type, so a MatrixSquare stays a MatrixSquare after Clone or scaling.
	/// </summary>
	public class Matrix
	{
		/// <summary>Matrix data</summary>
		protected double[][] m_data;
		/// <summary>
		/// Offsets subtracted from every caller index; both default to zero, giving zero-based
		/// indexing.
		/// </summary>
		private int _rowStart = 0;
		private int _colStart = 0;

		/// <summary>Empty Matrix constructor</summary>
		protected Matrix(){}

		/// <summary>Standardard constructor</summary>
		/// <param name="rowSize">Row size</param>
		/// <param name="colSize">Column size</param>	
		public Matrix(int rowSize, int colSize)
		{
			MemAlloc(rowSize, colSize);
		}

		/// <summary>New starting-index constructor</summary>
		/// <param name="rowSize">Row size</param>
		/// <param name="colSize">Column size</param>	
		/// <param name="rowStart">Row starting index (inclusive)</param>
		/// <param name="colStart">Column starting index (inclusive)</param>
		public Matrix(int rowSize, int colSize, int rowStart, int colStart)
		{
			MemAlloc(rowSize, colSize);
			_rowStart = rowStart;
			_colStart = colStart;
		}

		public int RowStart { get { return _rowStart; } }
		public int ColStart { get { return _colStart; } }

		public int RowSize { get { return m_data.Length; } }

		public int ColSize
		{
			get
			{
				// Only the first and last rows are examined, and the longer one wins: row lengths
				// 3 and 5 give ColSize 5.
				int m = m_data[0].Length;
				int n = m_data[m_data.Length - 1].Length;
				return (m > n) ? m : n;
			}
		}

		/// <summary>
		/// Indices are caller-facing: with RowStart 2, row 2 reads m_data[0]. An index outside the
		/// shifted range surfaces as the array's IndexOutOfRangeException.
		/// </summary>
		public virtual double this [int row, int col]
		{
			get { return m_data[row - _rowStart][col - _colStart]; }
			set { m_data[row - _rowStart][col - _colStart] = value; }
		}

		public bool IsInSameSpace(Matrix m)
		{
			return RowSize == m.RowSize && RowStart == m.RowStart && ColSize == m.ColSize && ColStart == m.ColStart;
		}
		
		//by definition, Matrix is rectangular
		//but we intentionally provide as many functions as possible for users to shoot their leg

		public void SwapRow(int row1, int row2)
		{
			// The test compares the exact runtime type, so it only matches an object whose type is
			// MatrixSymmetric itself.
			if (GetType() == typeof(MatrixSymmetric))
				throw (new Exception("Cannot swap rows of symmetric matrix"));

			// Swaps the row array references rather than their elements, so the cost does not
			// depend on the column count.
			double[] tmp = m_data[row1 - _rowStart];
			m_data[row1 - _rowStart] = m_data[row2 - _rowStart];
			m_data[row2 - _rowStart] = tmp;
		}

		public void SwapCol(int col1, int col2)
		{
			if (GetType() == typeof(MatrixSymmetric))
				throw (new Exception("Cannot swap columns of symmetric matrix"));

			double tmp;
			foreach (double[] row in m_data)
			{
				tmp = row[col1 - _colStart];
				row[col1 - _colStart] = row[col2 - _colStart];
				row[col2 - _colStart] = tmp;
			}
		}

		public Matrix Clone()
		{
			// Passing true lets Activator use a non-public parameterless constructor; MemAlloc
			// then sizes the storage through the runtime type's override.
			Matrix result = (Matrix)Activator.CreateInstance(GetType(), true);
			result.MemAlloc(RowSize, ColSize);
			result._rowStart = RowStart;
			result._colStart = ColStart;

			// Upper bounds are inclusive: RowSize 3 with RowStart 1 visits rows 1, 2 and 3.
			int mRowUpperBound = RowSize - 1 + RowStart;
			int mColUpperBound = ColSize - 1 + ColStart;
			for (int iRow = RowStart; iRow <= mRowUpperBound; ++iRow)
			{
				for (int iCol = ColStart; iCol <= mColUpperBound; ++iCol)
				{
					result[iRow, iCol] = this[iRow, iCol];
				}
			}
			return result;
		}

		public static Matrix operator + (Matrix m1, Matrix m2)
		{
			if (! m1.IsInSameSpace(m2))
				throw (new ApplicationException("incompatible matrices can not be added"));

			Matrix result;
			Type t1 = m1.GetType();
			Type t2 = m2.GetType();
			// When one operand's type derives from the other's, the base type is used, so
			// MatrixSquare + Matrix yields a Matrix either way round; unrelated types fall back to
			// m1's type.
			if (t1 == t2)
			{
				result = (Matrix)Activator.CreateInstance(t1, true);
			}
			else if (t1.IsSubclassOf(t2))
			{
				result = (Matrix)Activator.CreateInstance(t2, true);
			}
			else
			{
				result = (Matrix)Activator.CreateInstance(t1, true);
			}

			result.MemAlloc(m1.RowSize, m1.ColSize);
			result._rowStart = m1.RowStart;
			result._colStart = m1.ColStart;

			int mRowUpperBound = m1.RowSize - 1 + m1.RowStart;
			int mColUpperBound = m1.ColSize - 1 + m1.ColStart;
			for (int iRow = m1.RowStart; iRow <= mRowUpperBound; ++iRow)
			{
				for (int iCol = m1.ColStart; iCol <= mColUpperBound; ++iCol)
				{
					result[iRow, iCol] = m1[iRow, iCol] + m2[iRow, iCol];
				}
			}
			return result;
		}

		public static Vector operator * (Matrix m, Vector v)
		{
			int nColStart = m.ColStart;
			int nColUpperBound = nColStart + m.ColSize - 1;
			// The vector must span exactly the matrix's column index range; the result is indexed
			// by the matrix's row range, starting at RowStart.
			if (v.IndexStart != nColStart || v.Size != m.ColSize)
				throw (new Exception("Matrix *: m and v are not compatible"));

			int nRowStart = m.RowStart;
			int nRowUpperBound = nRowStart + m.RowSize - 1;
			Vector vector = new Vector(m.RowSize, nRowStart);
			for (int i = nRowStart; i <= nRowUpperBound; ++i)
			{
				double total = 0;
				for (int j = nColStart; j <= nColUpperBound; ++j)
				{
					total += m[i, j] * v[j];
				}
				vector[i] = total;
			}
			return vector;
		}

		public static Matrix operator * (double scalor, Matrix m)
		{
			Matrix result = (Matrix)Activator.CreateInstance(m.GetType(), true);
			result.MemAlloc(m.RowSize, m.ColSize);
			result._rowStart = m.RowStart;
			result._colStart = m.ColStart;

			// Reads and writes storage directly, skipping the offsets, because the result shares
			// m's offsets and its rows come from the same MemAlloc sizes.
			int nCount = m.m_data.Length;
			for (int i = 0; i < nCount; ++i)
			{
				int nCount2 = m.m_data[i].Length;
				for (int j = 0; j < nCount2; ++j)
				{
					result.m_data[i][j] = scalor * m.m_data[i][j];
				}
			}
			return result;
		}

		/// <summary>
		/// Copies this matrix into zero-based arrays because SVdecomposition works in place and
		/// overwrites u with the left singular vectors. The results are rewrapped: U keeps both
		/// original offsets, while V and w use the column start on every axis. RowSize must be at
		/// least ColSize.
		/// </summary>
		public void SingularValueDecomposition(out Matrix U, out MatrixSquare V, out Vector w)
		{
			int size_i = RowSize;
			int size_j = ColSize;
			//copied code with messy index conventions
			//This makes life hard for Matrix class encapsulation, ideally constructor should resolve this trouble
			double[][] u = new double[size_i][];
			for (int ii = 0; ii < size_i; ++ii)
			{
				u[ii] = new double[size_j];
				for (int jj = 0; jj < size_j; ++jj)
				{
					u[ii][jj] = this[ii + RowStart, jj + ColStart];
				}
			}
			// w1 receives one singular value per column; v1 is the ColSize-by-ColSize right
			// singular matrix.
			double[] w1 = new double[size_j];//should be a single dimension array
			double[][] v1 = new double[size_j][];
			for (int ii = 0; ii < size_j; ++ii)
			{
				v1[ii] = new double[size_j];
			}
			SVdecomposition(u,w1,v1);
			
			int row_start = RowStart;
			int col_start = ColStart;

			// The parameterless constructor allocates nothing, so m_data is assigned the computed
			// arrays directly instead of copying them.
			U = new Matrix();
			U.m_data = u;
			U._rowStart = row_start;
			U._colStart = col_start;

			V = new MatrixSquare();
			V.m_data = v1;
			V._colStart = V._rowStart = col_start;

			// The first singular value lands at index col_start, so ColStart 1 puts it in w[1].
			w = new Vector(size_j, col_start);
			for (int j = 0; j < size_j; ++j)
			{
				w[j + col_start] = w1[j];
			}
		}

		/// <summary>
		/// Clone, + and scalar * allocate storage through this method after creating the result
		/// instance.
		/// </summary>
		protected virtual void MemAlloc(int rowSize, int colSize)
		{
			m_data = new double[rowSize][];
			for (int i = 0; i < rowSize; ++i)
			{
				m_data[i] = new double[colSize];
			}
		}

		/// <summary>
		/// On return A holds the left singular vectors, W the singular values and V the right
		/// singular vectors, untransposed, so the input equals A·diag(W)·Vᵀ. The work runs in three
		/// passes: Householder reduction to bidiagonal form with the superdiagonal kept in rv1,
		/// accumulation of both transforms, then iterative QR sweeps on the bidiagonal.
		/// </summary>
		private static void SVdecomposition(double[][] A, double[] W, double[][] V)
		{
			int M = A.Length;
			int N = A[0].Length;
			if (M < N) throw (new Exception("SVD: matrix row count cannot be smaller than column count"));

			int i, j, k, l, jj;
			double anorm, c, e, f, g, h, s, scale, x, y, z;
			double[] rv1 = new double[N];
			g = scale = anorm = 0.0;
			// Placeholders; the loops assign l and nm before they read them.
			l = int.MinValue;
			int nm = int.MinValue;
			for (i = 0; i < N; i++)//Householder reduction to bid-iagonal
			{
				l = i + 1;
				rv1[i] = scale*g;
				g = h = scale = 0.0;
				if (i <= M-1)
				{
					for (k = i; k < M; k++) 
					{
						// Dividing the column by its absolute sum keeps the squared sum h from
						// overflowing or underflowing; the column is multiplied back by scale
						// afterwards.
						scale += Math.Abs(A[k][i]);
					}
					if (scale != 0.0)
					{
						for (k = i; k < M; k++)
						{
							A[k][i] /= scale;
							h += A[k][i] * A[k][i];
						}
						f = A[i][i];
						// g takes the sign opposite to f so f - g adds magnitudes instead of
						// cancelling: f = 3 and h = 25 give g = -5 and A[i][i] = 8.
						g = - SIGN(Math.Sqrt(h),f);
						e = f*g-h;
						A[i][i] = f-g;
						for (j = l; j < N; j++) 
						{
							h = 0.0;
							for (k = i; k < M; k++)
							{
								h += A[k][i]*A[k][j];
							}
							f = h/e;
							for (k = i; k < M; k++)
							{
								A[k][j] += f*A[k][i];
							}
						}
						for (k = i; k < M; k++)
						{
							A[k][i] *= scale;
						}
					}
				}
				W[i] = scale*g;
				g = h = scale = 0.0;
				if (i <= M - 1 && i != N - 1)
				{
					for (k = l; k < N; k++)
					{
						scale += Math.Abs(A[i][k]);
					}
					if (scale != 0.0)
					{
						for (k = l; k < N; k++)
						{
							A[i][k] /= scale;
							h += A[i][k]*A[i][k];
						}
						f = A[i][l];
						g = -SIGN(Math.Sqrt(h),f);
						e = f*g - h;
						A[i][l] = f - g;
						for (k = l; k < N; k++)
						{
							rv1[k] = A[i][k]/e;
						}
						for (j=l;j<M;j++) {
							h=0.0;
							for (k=l;k<N;k++)
							{
								h += A[j][k] * A[i][k];
							}
							for (k=l;k<N;k++)
							{
								A[j][k] += h*rv1[k];
							}
						}
						for (k=l;k<N;k++)
						{
							A[i][k] *= scale;
						}
					}
				}
				// anorm is the largest diagonal-plus-superdiagonal magnitude and later acts as the
				// yardstick for deciding that a value is negligible.
				anorm = FMAX(anorm,(Math.Abs(W[i]) + Math.Abs(rv1[i])));
			}

			//Accumulation of right-hand transformation
			for (i = N - 1; i >= 0; i--)
			{
				if (i < N-1)
				{
					if (g != 0.0)
					{
						for (j=l;j<N;j++)
						{//Double division to avoid possible underflow
							// Because this loop runs backwards, g holds rv1 of the previously
							// visited row, set at the bottom of the loop.
							V[j][i] = (A[i][j]/A[i][l])/g;
						}
						for (j=l;j<N;j++)
						{
							h=0.0;
							for (k=l;k<N;k++)
							{
								h += A[i][k]*V[k][j];
							}
							for (k=l;k<N;k++)
							{
								V[k][j] += h*V[k][i];
							}
						}
					}
					for (j=l;j<N;j++)
					{
						V[i][j]=V[j][i]=0.0;
					}
				}
				V[i][i]=1.0;
				g = rv1[i];
				l = i;
			}

			//Accumulation of left-hand transformation

			for (i = IMIN(M,N)-1; i >= 0; i--)
			{
				// Columns are processed from last to first so each stored Householder vector is
				// used before its column is overwritten.
				l=i+1;
				g=W[i];
				for (j=l;j<N;j++)
				{
					A[i][j]=0.0;
				}
				if (g != 0.0)
				{
					g=1.0/g;
					for (j=l;j<N;j++) 
					{
						h=0.0;
						for (k=l;k<M;k++) 
						{
							h += A[k][i]*A[k][j];
						}
						f=(h/A[i][i])*g;
						for (k=i;k<M;k++) 
						{
							A[k][j] += f*A[k][i];
						}
					}
					for (j=i;j<M;j++)
					{
						A[j][i] *= g;
					}
				} 
				else
				{
					for (j=i;j<M;j++)
					{
						A[j][i]=0.0;
					}
				}
				++A[i][i];
			}

			//Diagonalization of the bidiagonal form

			for (k=N-1;k>=0;k--) {//Loop over singular values
				// Each singular value gets at most 30 QR sweeps; failing to converge on the 30th
				// throws.
				for (int its=0;its<30;its++) {//Loop over allowed iterations
					bool flag=true;
					for (l=k;l>=0;l--) {//Test for splitting
						nm=l-1;//Note that rv1[0] is always zero
						// A value counts as zero when adding it to anorm leaves anorm unchanged in
						// double precision. A negligible rv1[l] splits the matrix at l and clears
						// flag, skipping the cancellation step.
						if (Math.Abs(rv1[l])+anorm == anorm) {
							flag=false;
							break;
						}
						if (Math.Abs(W[nm])+anorm == anorm) break;
					}
					if (flag) {
						c=0.0;// Cancellation of rv1[l], if l>0
						s=1.0;
						// Reached when W[nm] is negligible: rotations zero rv1 from l to k, mixing
						// columns nm and i of A.
						for (i=l;i<=k;i++) {
							f=s*rv1[i];
							rv1[i]=c*rv1[i];
							if (Math.Abs(f)+anorm == anorm) break;
							g=W[i];
							h=pythag(f,g);
							W[i]=h;
							h=1.0/h;
							c=g*h;
							s = -f*h;
							for (j=0;j<M;j++) {
								y=A[j][nm];
								z=A[j][i];
								A[j][nm]=y*c+z*s;
								A[j][i]=z*c-y*s;
							}
						}
					}
					z=W[k];
					if (l == k) {//Convergence
						if (z < 0.0) {//Singular value is made nonnegative
							W[k] = -z;
							for (j=0;j<N;j++) V[j][k] = -V[j][k];
						}
						break;
					}
					if (its == 29) throw (new Exception("no convergence in "+30+"svdcmp iterations"));
					x=W[l];
					nm=k-1;//Shift from bottom 2-by-2 minor
					y=W[nm];
					g=rv1[nm];
					h=rv1[k];
					// f and the shift g derived from the trailing 2x2 block start the sweep, which
					// chases the nonzero bulge from l down to k.
					f=((y-z)*(y+z)+(g-h)*(g+h))/(2.0*h*y);
					g=pythag(f,1.0);
					f=((x-z)*(x+z)+h*((y/(f+SIGN(g,f)))-h))/x;
					c=s=1.0; //Next QR transformation:
					for (j=l;j<=nm;j++) {
						i=j+1;
						g=rv1[i];
						y=W[i];
						h=s*g;
						g=c*g;
						z=pythag(f,h);
						rv1[j]=z;
						c=f/z;
						s=h/z;
						f=x*c+g*s;
						g=g*c-x*s;
						h=y*s;
						y=y*c;
						// Each rotation is applied to V on the right and to A on the left, keeping
						// the product of the three factors equal to the input.
						for (jj=0;jj<N;jj++) {
							x=V[jj][j];
							z=V[jj][i];
							V[jj][j]=x*c+z*s;
							V[jj][i]=z*c-x*s;
						}
						z=pythag(f,h);
						W[j]=z;//Rotation can be arbitrary if z=0
						if (z != 0.0) {
							z=1.0/z;
							c=f*z;
							s=h*z;
						}
						f=c*g+s*y;
						x=c*y-s*g;
						for (jj=0;jj<M;jj++) {
							y=A[jj][j];
							z=A[jj][i];
							A[jj][j]=y*c+z*s;
							A[jj][i]=z*c-y*s;
						}
					}
					rv1[l]=0.0;
					rv1[k]=f;
					W[k]=x;
				}
			}
		}

		/// <summary>
		/// Returns |a| with the sign of b, treating zero b as positive: SIGN(2, -0.5) is -2.
		/// </summary>
		private static double SIGN(double a, double b) { return b >= 0.0 ? Math.Abs(a) : -Math.Abs(a); }

		private static double FMAX(double a, double b) { return a > b? a : b;}

		private static int IMIN(int a, int b) { return a < b ? a : b;}

		/// <summary>
		/// Computes sqrt(a² + b²) by factoring out the larger magnitude: a = 3, b = 4 gives
		/// 4·sqrt(1 + 0.5625) = 5. Both zero returns 0, avoiding 0/0.
		/// </summary>
		private static double pythag(double a, double b)
		{
			double absa = Math.Abs(a);
			double absb = Math.Abs(b);
			double ct;

			if (absa > absb) {
				ct = absb/absa;
				return absa*Math.Sqrt(1.0+ct*ct);
			}
			else {
				double fabb = absa/absb;
				return (absb == 0.0) ? 0.0 : absb*Math.Sqrt(1.0+fabb*fabb);
			}
		}
	}
}

/*
 * Stores a symmetric matrix as a jagged lower triangle and mirrors every upper-triangle index onto
 * its lower cell, so [j,k] and [k,j] always read and write the same value. NormMatrix builds the
 * normal matrix AᵀA of a matrix, or vvᵀ of a vector, writing only cells with k <= j since the
 * mirroring fills the rest. InverseDot solves N·x = b for a positive definite N: a Cholesky
 * factorization N = RᵀR, then a forward solve and a back solve. It returns null when a pivot is
 * not positive.
 */
using System;

namespace Mathematics
{
	public class MatrixSymmetric : MatrixSquare
	{
		#region ctors

		protected MatrixSymmetric()
		{
		}

		public MatrixSymmetric(int size) : base (size) {}

		public MatrixSymmetric(int size, int rowStart) : base(size,rowStart,rowStart){}

		#endregion // ctors


		#region normal equation's normal matrix

		public static MatrixSymmetric NormMatrix(Matrix A)
		{
			int colStart = A.ColStart;
			int colEnd = A.ColSize - 1 + A.ColStart;

			MatrixSymmetric N = new MatrixSymmetric(A.ColSize, colStart);

			for(int j = colStart; j <= colEnd; j ++)
			for(int k = colStart; k <= j; k ++)
			{
				double v = 0;
				for(int i = A.RowStart; i < A.RowStart + A.RowSize; i ++)
				{
					// Each cell is the dot product of columns j and k over all rows; columns (1,2)
					// and (3,4) give 1·3 + 2·4 = 11.
					v += A[i,j] * A[i,k];
				}
				N[j,k] = v;
			}

			return N;
		}

		public static MatrixSymmetric NormMatrix(Vector v)
		{
			int colStart = v.IndexStart;
			int colEnd = v.Size - 1 + v.IndexStart;

			MatrixSymmetric N = new MatrixSymmetric(v.Size, v.IndexStart);

			for(int j = colStart; j <= colEnd; j ++)
			for(int k = colStart; k <= j; k ++)
			{
				// Outer product of the vector with itself; v = (2,3) gives cells 4, 6 and 9.
				N[j,k] = v[j] * v[k];
			}

			return N;
		}

		#endregion // normal equation's normal matrix



		protected override void MemAlloc(int rowSize, int colSize)
		{
			m_data = new double[rowSize][];
			for(int i = 0; i < rowSize; i ++)
			{
				// Row i holds only i+1 values, so a size 3 matrix stores 6 doubles instead of 9.
				m_data[i] = new double[i + 1];
			}
		}



		#region public member functions overriding

		public override double this[int row, int col]
		{
			get
			{
				// An upper-triangle request is redirected to the mirrored lower cell, the only one
				// that is stored.
				if(	col > row )
				{
					return base[col, row];
				}
				else
				{
					return base[row,col];
				}
			}
			set
			{
				if(	col <= row)
				{
					base[row,col] = value;
				}
				else
				{
					base[col,row] = value;
				}
			}
		}

		public override Vector InverseDot(Vector b)	// for symmetric, positive definite matrix
		{
			Matrix A = this;

			// The size is taken from the stored row count, and indices run from RowStart to
			// RowStart + size - 1.
			int size = m_data.Length;
			int start = A.RowStart;
			int end = start + size - 1;

			double sum;

			// R holds the upper factor with A = RᵀR. Because R is itself symmetric storage, each
			// R[k,i] with k < i shares its cell with R[i,k]; that works here only because the code
			// reads the upper entries alone. Example: A = [[4,2],[2,3]] gives R00 = 2, R01 = 2/2 =
			// 1 and R11 = √(3 − 1) = √2.
			MatrixSymmetric R = new MatrixSymmetric(size,start);
			{
				for(int i = start; i <= end; i ++)
				{
					for(int k = start; k < i; k ++)
					{
						sum = 0;
						for(int j = start; j < k; j ++)
						{ sum += R[j,i] * R[j,k]; }
						// Off-diagonal entry of column i, computed from the rows above k, which
						// are already final.
						R[k,i] = (A[k,i] - sum) / R[k,k];
					}

					sum = 0;
					for (int j = start; j < i; j ++)
					{ sum += R[j,i] * R[j,i]; }
					double test = A[i,i] - sum;

					// A non-positive pivot means A is not positive definite, and the caller
					// receives null instead of a solution.
					if( test <= 0 )
					{ return null;	}
					else
					{ R[i,i] = Math.Sqrt(test); }
				}
			}

			// Forward substitution solves RᵀW = b, reading column i of R as row i of Rᵀ.
			Vector W = new Vector(size, start);
			{
				for(int i = start; i <= end; i ++)
				{
					sum = 0;
					for(int j = start; j < i; j ++) {sum += R[j,i] * W[j];}
					W[i] = (b[i] - sum) / R[i,i];
				}
			}

			// Back substitution solves R·x = W from the last index upward, using the entries to
			// the right of the diagonal already solved.
			Vector result = new Vector(size, start);
			{
				for(int i = end; i >= start; i --)
				{
					sum = 0;
					for(int j = i + 1; j <= end; j ++){sum += R[i,j] * result[j];}
					result[i] = ( W[i] - sum ) / R[i,i];
				}
			}

			return result;
		}

		#endregion // public member functions overriding
	}
}

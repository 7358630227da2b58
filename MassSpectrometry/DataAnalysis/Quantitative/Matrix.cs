using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// The <c>Matrix</c> class represents a rectangular matrix of floating-point
	/// numbers with attendant algebraic operations.
	/// </summary>
	public class Matrix
	{
		/************************************ constructor(s) **************************************/

		/// <summary>
		/// Creates a matrix of a given size, with all elements initially set to 0.0.
		/// </summary>
		public Matrix(int nRows, int nCols)
		{
			m_nCols = nCols;
			m_nRows = nRows;

			m_elements = new double[m_nRows][];

			for(int i=0;i<m_nRows;i++)
			{
				m_elements[i]=new double[m_nCols];				// each element is a row
			}
		}

        /// <summary>
        /// Creates a matrix of the size and with initial elements set to those in a given 2D array.
        /// </summary>
        /// 
        public Matrix(double[,] a)
        {
            m_nRows = a.GetLength(0);
            m_nCols = a.GetLength(1);
            m_elements = new double[m_nRows][];
            for (int i = 0; i < m_nRows; i++)
            {
                double[] row = new double[m_nCols];
                for (int j = 0; j < m_nCols; j++)
                {
                    row[j] = a[i,j];
                }
                m_elements[i] = row;
            }
        }

		/// <summary>
		/// Creates a matrix of the size and with initial elements set to those in a given 2D array.
		/// </summary>
		/// <param name="a">array which should be absolutely rectangular</param>
		public Matrix(double[][] a)
		{
			m_nRows = a.Length;
			// For an empty outer array, m_elements stays null and the column count stays 0.
			if(m_nRows>0)
			{
				m_nCols = a[0].Length;
				m_elements = new double[m_nRows][];
				for(int i=0;i<m_nRows;i++)
				{
					m_elements[i] = new double[m_nCols];
					// Shorter source rows are zero-padded to the width of row 0, and longer ones
					// are truncated to it.
					int nCols = Math.Min(m_nCols,a[i].Length);
					Array.Copy(a[i],m_elements[i],nCols);
				}
			}
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public Matrix(Matrix a)
		{
			m_nCols = a.NColumns;
			m_nRows = a.NRows;

			m_elements = new double[m_nRows][];
			for(int i=0;i<m_nRows;i++)
			{
				m_elements[i] = new double[m_nCols];
				Array.Copy(a[i],m_elements[i],m_nCols);
			}
		}

		/***************************************** properties *********************************************/

		/// <summary>
		/// Number of rows
		/// </summary>
		public int NRows
		{
			get
			{
				return m_nRows;
			}
		}

		/// <summary>
		/// Number of columns
		/// </summary>
		public int NColumns
		{
			get
			{
				return m_nCols;
			}
		}

        /// <summary>
        /// Elements -- defined as internal to allow to pass it to native code gateway
        /// </summary>
        internal double[][] Elements
        {
            get
            {
                // Returns a deep copy, so native code or GaussJordan can overwrite it without
                // changing this matrix.
                double[][] e = new double[NRows][];
                for (int row = 0; row < NRows; row++)
                {
                    e[row] = new double[NColumns];
                    Array.Copy(m_elements[row], e[row], NColumns);
                }
                return e;
            }
        }

		/// <summary>
		/// Single row indexer
		/// </summary>
		public double[] this[int row]
		{
			get
			{
				// Returns the live row array, not a copy; writes through it change the matrix.
				return m_elements[row];
			}
			set
			{
				// Replaces the row without checking its length, which can break the rectangular
				// shape the other methods rely on.
				m_elements[row] = value;
			}
		}

		/// <summary>
		/// Single cell indexer
		/// </summary>
		public double this[int row,int col]
		{
			get
			{
				return m_elements[row][col];
			}
			set
			{
				m_elements[row][col] = value;
			}
		}

		/******************************************* Static methods *********************************************/

		/// <summary>
		/// Returns the unit matrix of a given rank
		/// </summary>
		public static Matrix UnitMatrix(int rank)
		{
			Matrix o = new Matrix(rank,rank);
			for(int i=0;i<rank;i++)
			{
				o[i][i]=1.0;
			}
			return o;
		}

		/// <summary>
		/// Determines whether this matrix represents a unit matrix
		/// given precision
		/// </summary>
		/// <param name="maxDelta">
		/// Max deviation for each diagonal element from 1.0 and each off-diagonal element from 0.0
		/// </param>
		/// <returns>true, if this matrix satisfies precision requirements</returns>
		public bool IsUnitMatrix(double maxDelta)
		{
			bool ret = true;
			for(int row=0;row<m_nRows && ret;row++)
			{
				double[] rowData=m_elements[row];
				for(int col=0;col<m_nCols && ret;col++)
				{
					if (row==col)
					{
						// Diagonal entries must lie within maxDelta of 1 and off-diagonal entries
						// within maxDelta of 0. A non-square matrix is checked only over its
						// actual cells.
						if (Math.Abs(rowData[row]-1.0)>maxDelta) ret=false;
					}
					else
					{
						if (Math.Abs(rowData[col])>maxDelta) ret=false;
					}
				}
			}
			return ret;
		}

		/****************************************** operators ********************************************/

		/// <summary>
		/// Matrix sum
		/// </summary>
        public static Matrix operator +(Matrix a, Matrix b)
		{
			Matrix.ValidateEqualSize(a,b);
			Matrix res = new Matrix(a.NRows,a.NColumns);
			for(int row=0;row<a.NRows;row++)
			{
				for (int col=0;col<a.NColumns;col++)
				{
					res[row][col]=a[row][col]+b[row][col];
				}
			}
			return res;
		}

		/// <summary>
		/// Matrix difference
		/// </summary>
        public static Matrix operator -(Matrix a, Matrix b)
		{
			Matrix.ValidateEqualSize(a,b);
			Matrix res = new Matrix(a.NRows,a.NColumns);
			for(int row=0;row<a.NRows;row++)
			{
				for (int col=0;col<a.NColumns;col++)
				{
					res[row][col]=a[row][col]-b[row][col];
				}
			}
			return res;
		}

		/// <summary>
		/// Matrix product
		/// </summary>
        public static Matrix operator *(Matrix a, Matrix b)
		{
			Matrix.ValidateForProduct(a,b);

			Matrix res = new Matrix(a.NRows,b.NColumns);
			for(int row=0;row<a.NRows;row++)
			{
				double[] aRow=a[row];

				for (int col=0;col<b.NColumns;col++)
				{
					double val=0;
					// The inner dimension is a.NColumns, which equals b.NRows because of the
					// validation above.
					for (int i=0;i<a.NColumns;i++)
					{
						val+=aRow[i]*b[i][col];
					}
					res[row][col]=val;
				}
			}
			return res;
		}

		/// <summary>
		/// Matrix vector product
		/// </summary>
        public static Vector operator *(Matrix a, Vector b)
		{
			Matrix.ValidateForProduct(a,b);

			Vector res = new Vector(a.NRows);
			for(int row=0;row<a.NRows;row++)
			{
				double[] aRow=a[row];
				double val = 0;
				for (int i=0;i<a.NColumns;i++)
				{
					val+=aRow[i]*b[i];
				}
				res[row]=val;
			}
			return res;
		}

		/// <summary>
		/// Matrix vector product
		/// </summary>
        public static Vector operator *(Vector a, Matrix b)
		{
			Matrix.ValidateForProduct(a,b);

			Vector res = new Vector(b.NColumns);
			for (int col=0;col<b.NColumns;col++)
			{
				double val=0;
				for (int i=0;i<b.NRows;i++)
				{
					val+=a[i]*b[i][col];
				}
				res[col]=val;
			}
			return res;
		}

		/// <summary>
		/// Multiply matrix by a constant
		/// </summary>
        public static Matrix operator *(double f, Matrix a)
		{
			Matrix res = new Matrix(a);
			for(int row=0;row<a.NRows;row++)
			{
				double[] resRow=res[row];
				for(int col=0;col<a.NColumns;col++)
				{
					resRow[col]*=f;
				}
			}
			return res;
		}

		/// <summary>
		/// Multiply matrix by a constant
		/// </summary>
        public static Matrix operator *(Matrix a, double f)
		{
			return f * a;
		}

		/// <summary>
		/// Divide matrix by a constant
		/// </summary>
        public static Matrix operator /(Matrix a, double f)
		{
			Matrix res = new Matrix(a);
			for(int row=0;row<a.NRows;row++)
			{
				double[] resRow=res[row];
				for(int col=0;col<a.NColumns;col++)
				{
					resRow[col]/=f;
				}
			}
			return res;
		}

		/******************************************** other methods ***********************************************/

		/// <summary>
		/// Returns the transposed matrix
		/// </summary>
		/// <returns></returns>
		public Matrix Transpose()
		{
			Matrix ret = new Matrix(this.NColumns,this.NRows);
			for(int row=0;row<this.NRows;row++)
			{
				double[] thisRow=this[row];
				for(int col=0;col<this.NColumns;col++)
				{
					ret[col][row]=thisRow[col];
				}
			}
			return ret;
		}

		/// <summary>
		/// Returns the solution of the equation this*X=unitMatrix(NColumns)
		/// </summary>
		/// <returns>If this is a square matrix, returns its inverted copy.
		/// Throws an exception if this is not a square matrix or is it is singular.</returns>
		public Matrix Inverse()
		{
			// Works on copies, so this matrix is left unchanged. The result is read from a,
			// because GaussJordan leaves the inverse in a.
			double[][] a = Elements;
			double[][] b = UnitMatrix(NColumns).Elements;
			// Throws ArgumentException when the matrix is singular.
			MatrixAlgorithms.GaussJordan(a,b);
			Matrix res = new Matrix(a);
			return res;
		}

		/*************************************** private validation methods ****************************************/

		/// <summary>
		/// Validates that two matrices are of the same size
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		private static void ValidateEqualSize(Matrix a, Matrix b)
		{
			if((a.NRows!=b.NRows)||(a.NColumns!=b.NColumns))
				throw new ArgumentException();
		}
		
		/// <summary>
		/// Validates that two matrices can be matrix-multiplied
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		private static void ValidateForProduct(Matrix a, Matrix b)
		{
			if(a.NColumns!=b.NRows)
			{
				throw new ArgumentException();
			}
		}

		/// <summary>
		/// Validates that a multiplication mattix-vector can be performed on the given data
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		private static void ValidateForProduct(Matrix a, Vector b)
		{
			if(a.NColumns!=b.Length)
			{
				throw new ArgumentException();
			}
		}

		/// <summary>
		/// Validates that a multiplication vector-matrix can be performed on the given data
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		private static void ValidateForProduct(Vector a, Matrix b)
		{
			if(a.Length!=b.NRows)
			{
				throw new ArgumentException();
			}
		}


		/***************************************** data members *************************************************/

		private readonly int m_nCols;
		private readonly int m_nRows;
		private double[][] m_elements;

	}


	/// <summary>
	/// The <c>MatrixAlgorithms</c> class contains performance-critical algorithms
	/// and is not meant to expose an OOP-compliant API.
	/// </summary>
	public class MatrixAlgorithms
	{

		/// <summary>
		/// Solves a matrix equation A*X=B, if B is square. Modifies arguments!
		/// On exit, if inversion is successful, 
		/// contains the solution is X and A contains indentity matrix. 
		/// </summary>
		/// <param name="a">LHS of the matrix equation A*X=B, MODIFIED!</param>
		/// <param name="b">RHS (NOT modified, NOT copied). Could be just a copy of A to caclulate the inverted matrix.</param>
		/// <exception cref="System.ArgumentException">
		///		Thrown if arguments are wrong (not rectangular, or A or B having zero size or different number of rows,
		///		if A is singlular, within rank )
		///	</exception>
		/// <exception cref="System.OverflowException">
		/// Thrown if any calculation errors occur like zero divide, overflow etc.</exception>
		public static void GaussJordan(double[][] a, double[][] b)
		{
			// n comes from the row count of a, and m from the width of b's first row. A square a
			// and a b with n rows are assumed.
			int n=a.Length;
			int m=b[0].Length;

			int[] ipiv=new int[n];	// pivot row for each step
			int[] indxr=new int[n];	// pivot column for each step
			// Counts how many times each column has been used as a pivot: 0 means free, 1 means
			// done, and more than 1 signals a singular matrix.
			int[] indxc=new int[n];	// pivot column for each step, sorted per rows, used for NOT swapping columns
			
			// reset the status, set 0 to unpivoted columns
			for(int i=0;i<n;i++)
			{
				indxc[i]=0;
			}	


			for(int i=0;i<n;i++)	// iterate through each column
			{
				// Search pivoting element as an element with greatest
				// absolute value in the remaining submatrix (excluding all pivoted rows and columns)
				double big=0.0;
				int pivotRow=0, pivotCol=0;
				for(int j=0;j<n;j++)	// search among unpivoted columns
				{
					if(indxc[j]!=1)
					{
						for(int k=0;k<n;k++)	// search in all rows
						{
							if(indxc[k]==0)	// unpivoted column
							{
								double temp=Math.Abs(a[j][k]);
								// Uses >= so that an all-zero remaining submatrix still selects a
								// pivot; the zero-pivot check below then rejects it.
								if(temp>=big)	// unpivoted element
								{
									big=temp;
									pivotRow=j;		// move the pivot point here
									pivotCol=k;
								}
							}
							else if(indxc[k]>1)	// too many pivot elements in a column mean singular matrix
							{
								throw new ArgumentException("Input matrix is singular");
							}

						}
					}
				}

				++(indxc[pivotCol]);

				// Found the pivot element. Interchange rows, if needed to put 
				// the pivot element on the diagonal. The columns are NOT really 
				// interchanged, we keep track of the column indexes permutation
				// and correct the structure of X at the end

				if(pivotRow!=pivotCol)
				{
					for(int k=0;k<n;k++)
					{
						double temp = a[pivotRow][k];
						a[pivotRow][k]=a[pivotCol][k];
						a[pivotCol][k]=temp;
					}
					for(int k=0;k<m;k++)
					{
						double temp=b[pivotRow][k];
						b[pivotRow][k]=b[pivotCol][k];
						b[pivotCol][k]=temp;
					}
				}

				// We are now ready to divide the pivot row by the pivot
				// element, located at pivotRow and pivotCol.

				indxr[i]=pivotRow;
				ipiv[i]=pivotCol;	// the actual pivot column to be zeroed

				// Some mathematicians scare people by reminding them that there
				// is always a small, but  finite probability that any given large
				// array of numbers is singular after all. This fear did not yet
				// prove to be substantiated in practice. The code below allows
				// the algorithm to bail out instead of dividing by a pure 0.
				if(a[pivotCol][pivotCol]==0.0)
				{
					throw new ArgumentException("Input matrix is singular");
				}

				// Diavide the pivot row by the pivot element; affected element on the diagonal becomes 1
				double oneOverPivot = 1.0/(a[pivotCol][pivotCol]);
				// The diagonal is set to 1 before scaling, so the row ends up holding the inverse
				// entries in place.
				a[pivotCol][pivotCol]=1.0;

				for(int k=0;k<n;k++)
				{
					a[pivotCol][k]*=oneOverPivot;
				}

				for(int k=0;k<m;k++)
				{
					b[pivotCol][k]*=oneOverPivot;
				}


				// Reduce the rows.
				for(int k=0;k<n;k++)	// k is the row number
				{
					if(k!=pivotCol)	// skip the pivot row
					{
						double oneOver=a[k][pivotCol];	// element in another row in the pivot column
						// Zeroing before the loop means this column receives -pivotRow*oneOver,
						// which builds the inverse in place inside a.
						a[k][pivotCol]=0.0;	// zero the pivot column

						for(int i1=0;i1<n;i1++)
						{
							a[k][i1]-=a[pivotCol][i1]*oneOver; // subtract the pivot row from all cells
							// in another row, so that all other element of the pivot column will be zeroed
						}
						for(int i1=0;i1<m;i1++)
						{
							b[k][i1]-=b[pivotCol][i1]*oneOver; // same operation with RHS matrix
						}
					}
				}

			}

			// Some arrays come out transposed and we fix this by interchanging colums here
			// (or we could do it at every step).
			for(int i=n-1;i>=0;i--)
			{
				if(indxr[i]!=ipiv[i])
				{
					for(int k=0;k<n;k++)
					{
						{
							// interchange the elements of these columns in X (we don't touch A anymore, it is all zeroes)
							double temp=a[k][indxr[i]];
							a[k][indxr[i]]=a[k][ipiv[i]];
							a[k][ipiv[i]]=temp;
						}
					}
				}
			}	// end of column interchange
		}		// end of matrix inversion
	}		// end class
}		// end namespace

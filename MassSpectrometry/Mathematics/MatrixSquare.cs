using System;

namespace Mathematics
{
	//rare cases of abuse of matrix should be found in future and leave to users to decide which to use.
	/// <summary>Square Matrix class</summary>
	public class MatrixSquare : Matrix
	{
		/// <summary>Empty constructor</summary>
		/// <remarks>You must remember to bountry indices when you manipulate with matrix!</remarks>
		public MatrixSquare(){}

		/// <summary>New Matrix constructor</summary>
		/// <param name="size">Size of the matrix</param>
		public MatrixSquare(int size) : base(size, size){}

		/// <summary>New starting-index constructor</summary>
		/// <param name="size">Size of the matrix</param>
		/// <param name="rowStart">Row starting index (inclusive)</param>
		/// <param name="colStart">Column starting index (inclusive)</param>
		public MatrixSquare(int size, int rowStart, int colStart) : base(size, size, rowStart, colStart){}

		public int Size
		{
			get { return m_data.Length; }
		}
		
		//only square matrix has inverse matrix
		public static MatrixSquare operator ! (MatrixSquare input)
		{
			//In home made matrix class is index starts from 0
			int nRowStart = input.RowStart;
			int nColStart = input.ColStart;
			int nSize = input.Size;
			MatrixSquare d = new MatrixSquare(nSize);

			for (int i = 0; i < nSize; ++i)
			{
				for (int j = 0; j < nSize; ++j)
				{
					d[i, j] = input[i + nRowStart, j + nColStart];
				}
			}

			//uninitialized array values are initialized by system
			int[] ipividx = new int[nSize];
			int[] iColIdx = new int[nSize];
			// scores counts pivots per column; a column used twice means the matrix is singular,
			// and that throws.
			int[] scores = new int[nSize];

			int iPivRow = -1, iPivCol = -1;
			for (int i = 0; i < nSize; ++i)
			{
				double dLargestVal = 0;
				//find the largest value as pivot
				for (int iRow = 0; iRow < nSize; ++iRow)
				{
					if (scores[iRow] != 1)
					{
						for (int iCol = 0; iCol < nSize; ++iCol)
						{
							if (scores[iCol] == 0)
							{
								if (Math.Abs(d[iRow, iCol]) >= dLargestVal)
								{
									dLargestVal = Math.Abs(d[iRow, iCol]);
									iPivRow = iRow;
									iPivCol = iCol;
								}
							}
							else if (scores[iCol] > 1)
								throw (new Exception());
						}
					}
				}

				scores[iPivCol]++;

				//push a nonsingular row into row-iPivRow
				if (iPivRow != iPivCol)
				{
					d.SwapRow(iPivRow, iPivCol);
				}

				ipividx[i] = iPivRow;
				iColIdx[i] = iPivCol;

				// A zero pivot means the matrix is singular.
				if (d[iPivCol, iPivCol] == 0)
					throw new Exception();

				//divide the row array by the pivot value
				double dinv = 1 / d[iPivCol, iPivCol];
				d[iPivCol, iPivCol] = 1;

				for (int iCol2 = 0; iCol2 < nSize; ++iCol2)
				{
					d[iPivCol, iCol2] *= dinv;
				}

				//Every row will subracted the pivot by the pivot value 
				for (int iRow2 = 0; iRow2 < nSize; ++iRow2)
				{
					if (iRow2 != iPivCol)
					{
						double dpivval = d[iRow2, iPivCol];
						d[iRow2, iPivCol] = 0;
						for (int iCol2 = 0; iCol2 < nSize; ++iCol2)
						{
							d[iRow2, iCol2] -= (d[iPivCol, iCol2] * dpivval);
						}
					}
				}
			}

			// Column swaps are undone in reverse order to reverse the row interchanges made during
			// elimination.
			for (int i = nSize - 1; i >= 0; --i)
			{
				if (ipividx[i] != iColIdx[i])
				{
					d.SwapCol(ipividx[i], iColIdx[i]);
				}
			}

			// Clone keeps the MatrixSquare type and start indices; every value is then
			// overwritten.
			MatrixSquare result = (MatrixSquare)input.Clone();
			for (int i = 0; i < nSize; ++i)
			{
				for (int j = 0; j < nSize; ++j)
				{
					result[i + nRowStart, j + nColStart] = d[i, j];
				}
			}
			return result;
		}

		public virtual Vector InverseDot(Vector b)
		{
			// This builds the full inverse on every call.
			return (!this) * b;
		}

		public double DiagonalRMS//RMS = root mean square
		{
			get
			{
				double rms = 0;
				int n = m_data.Length;
				for (int i = 0; i < n; i++)
				{
					rms += m_data[i][i] * m_data[i][i];
				}
				// An empty matrix gives 0/0, which is NaN.
				return Math.Sqrt(rms / n);
			}
		}
		
		public MatrixSquare IdentifyMatrix
		{
			get
			{
				// The new matrix has the same size and start indices as this one.
				MatrixSquare m = new MatrixSquare(m_data.Length, RowStart, ColStart);
				for (int i = 0; i < m_data.Length; i++)
				{
					m[i + RowStart, i + ColStart] = 1;
				}
				return m;
			}
		}
	}
}

/*
 * Principal component analysis through a singular value decomposition. Run packs the vectors into
 * a matrix whose larger dimension is the rows: variables become rows when there are at least as
 * many variables as observations, and observations become rows otherwise. It then decomposes the
 * matrix into U, V and d. The singular values are sorted in descending order, and m_sortingMap
 * keeps the original column of each sorted position. The getters choose U or V according to the
 * packing orientation and read columns through that map. Run must be called first, and only once
 * per instance, because it clears the input.
 */
using System;
using System.Collections.Generic;

namespace Mathematics
{
	public class PrincipalComponentAnalysis
	{
		public PrincipalComponentAnalysis(IList<Vector> vectors)
		{
			m_input = vectors;
		}

		IList<Vector> m_input;
		double [] m_singularValues;
		int [] m_sortingMap;	// singular values sorted

		/// <summary>
		/// True when each observation is a column of X; scores then come from V and loadings from
		/// U.
		/// </summary>
		bool m_dataVectorAsColomnVector;

		Matrix U;
		MatrixSquare V;

		public void Run()
		{
			int iObservationCount = m_input.Count;
			int iVariableCount = m_input[0].Size;

			Matrix X = null;

			// Example: 100 variables and 10 observations give a 100×10 X with one observation per
			// column.
			if(iVariableCount >= iObservationCount)
			{
				m_dataVectorAsColomnVector = true;
				X = new Matrix(iVariableCount, iObservationCount);

				for(int iVectorID = 0;  iVectorID < iObservationCount; iVectorID ++)
				{
					Vector vector = m_input[iVectorID];

					for(int iElementId = 0; iElementId < iVariableCount; iElementId ++)
						X[iElementId,iVectorID] = vector[iElementId];
				}
			}
			else
			{
				m_dataVectorAsColomnVector = false;
				X = new Matrix(iObservationCount, iVariableCount);

				for(int iVectorID = 0;  iVectorID < iObservationCount; iVectorID ++)
				{
					Vector vector = m_input[iVectorID];

					for(int iElementId = 0; iElementId < iVariableCount; iElementId ++)
						X[iVectorID, iElementId] = vector[iElementId];
				}
			}


			m_input = null;	// release memory


			Vector d;
			X.SingularValueDecomposition(out U, out V, out d);

			int iSingSize = Math.Min(iVariableCount, iObservationCount);
			m_singularValues = new double[iSingSize];
			m_sortingMap = new int[iSingSize];

			// sort singular values
			m_singularValues = new double[iSingSize];
			for(int iSingID = 0; iSingID < iSingSize; iSingID ++)
			{
				m_sortingMap[iSingID] = iSingID;
				// Negating lets the ascending Array.Sort produce descending values while permuting
				// the map alongside. d = (1,5,3) sorts to (−5,−3,−1) with map (1,2,0), and
				// restoring the sign gives (5,3,1).
				m_singularValues[iSingID] = - d[iSingID];
			}

			Array.Sort(m_singularValues, m_sortingMap);

			for(int iSingID = 0; iSingID < iSingSize; iSingID ++)
			{ m_singularValues[iSingID] = -m_singularValues[iSingID]; }
		}

		public double [] SingularValues{get{return m_singularValues;}}

		public double [] GetScores(int observationIndex)
		{
			double [] s = null;
			if(m_dataVectorAsColomnVector)
			{
				s = GetRowVector(V, observationIndex);
			}
			else
			{
				s = GetRowVector(U, observationIndex);
			}

			int iEigenvalueCount = m_singularValues.Length;
			for(int i = 0; i < iEigenvalueCount; i ++)
			{
				// For X = U·diag(d)·Vᵀ, an observation's coordinates on the components are its row
				// of the observation-side matrix scaled by each singular value.
				s[i] *= m_singularValues[i];
			}

			return s;
		}

		public double [] GetVariableLoadings(int variableIndex)
		{
			if(m_dataVectorAsColomnVector)
				return GetRowVector(U, variableIndex);
			else
				return GetRowVector(V, variableIndex);
		}

		public double [] GetLoadingVector(int componentIndex)
		{
			if(m_dataVectorAsColomnVector)
				return GetColumnVector(U, componentIndex);
			else
				return GetColumnVector(V, componentIndex);
		}

		double [] GetRowVector(Matrix M, int index)
		{
			int iEigenvalueCount = m_singularValues.Length;
			double [] v = new double[iEigenvalueCount];

			for(int i = 0; i < iEigenvalueCount; i ++)
			{
				// Element i comes from the column of the i-th largest singular value.
				v[i] = M[index, m_sortingMap[i]];
			}

			return v;
		}

		double [] GetColumnVector(Matrix M, int index)
		{
			// The result length is M's row count: the variable count for the loading matrix.
			int iVariableCount = M.RowSize;
			double [] v = new double[iVariableCount];

			for(int i = 0; i < iVariableCount; i ++)
			{
				v[i] = M[i, m_sortingMap[index]];
			}

			return v;
		}
	}
}

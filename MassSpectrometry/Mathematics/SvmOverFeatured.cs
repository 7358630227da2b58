/*
 * Trains a multi-class linear SVM, prunes weak features, then retrains on the reduced set. The
 * constructor flattens the per-class arrays into labelled training vectors. Train runs two rounds
 * through ClassifierM with an SMO solver: the first round's per-class hyperplanes are used to
 * score features, and the vectors and an index map are then trimmed and rescaled to preserve
 * signal energy. Test sends new vectors through the same map and scale. After training, the
 * sensitivity table and the w vectors report per-class weights in the original feature positions.
 */
using System;
using System.Collections.Generic;

namespace Mathematics
{
	/// <summary>
	/// A multi-class SVM over-featured method
	/// </summary>
    public class SvmOverFeatured
	{
		#region Member Variables
		private ClassifierM.TrainingVector[] m_aTrainingVectors0;
		private int[] m_vFeatureMap;
        private ClassifierM m_classifier;
		private int m_classCount;
		private float[,] m_aNormalizedSensitivity;
		private Vector[] m_wVectors;
		private double m_dScale = 1.0;
		#endregion

		#region Constructors
		public SvmOverFeatured(Vector[][] trainingData)
		{
			m_classCount = trainingData.Length;
			int vectorCount = 0;
			foreach (Vector[] ar in trainingData)
				vectorCount += ar.Length;
			m_aTrainingVectors0 = new ClassifierM.TrainingVector[vectorCount];
			
			int index=0;
			for (uint i=0; i<m_classCount; i++)
				foreach (Vector v in trainingData[i])
					m_aTrainingVectors0[index++] = new ClassifierM.TrainingVector(v, i);
					
			trainingData = null;

			// The class ID is the index of each class's array in trainingData. The sensitivity
			// table takes its width from the first vector, so at least one vector must exist and
			// all vectors should share that size.
			m_aNormalizedSensitivity = new float[m_classCount, m_aTrainingVectors0[0].m_vector.Size];
			m_wVectors = new Vector[m_classCount];
		}
		#endregion

        #region Public Properties
		#endregion
        
        #region Member Functions

		#region Train
		/// <param name="fFittingDegree"> degree of fitting of training data and traing vectors [0,..]</param>
        public bool Train(float fFittingDegree)
		{
			ClassifierM.TrainingVector[] curTrainingVectors = m_aTrainingVectors0;

			int featureSize = m_aTrainingVectors0[0].m_vector.Size;
			m_vFeatureMap = new int[featureSize];
			for (int i=0; i<featureSize; i++)
				m_vFeatureMap[i] = i;
			m_dScale = 1.0;
			
			double[] aRatioScale = {1.0, 1.0, 1.0, 1.0, 1.0};
			SvmSmo smo = new SvmSmo(new SVMInnerProductKernel(), 0.002);

			// Round 0 trains on all features. Round 1 keeps only the features that
			// CalculateSurviver accepts on round 0's hyperplanes, then retrains. aRatioScale is
			// 1.0 in both slots used, so the fitting degree is the same in both rounds.
			for (int iRepeat=0; iRepeat<2; iRepeat++)
			{
				if (iRepeat>0)
				{
					bool[] aSurvivers = ReduceFeatureUsingHyperplane(curTrainingVectors);
					int iNewFeatureSize = CalNumNewFeatures(aSurvivers);
					m_vFeatureMap = TrimFeatureMap(m_vFeatureMap, aSurvivers, iNewFeatureSize);
					curTrainingVectors = TrimFeature(curTrainingVectors, aSurvivers, iNewFeatureSize);
					double dOldPower = 0.0;
					double dNewPower = 0.0;
					foreach (ClassifierM.TrainingVector tv in m_aTrainingVectors0)
					{
						for (int i=0; i<featureSize; i++)
						{
							double d = tv.m_vector[i];
							dOldPower += d * d;
						}
						foreach (int i in m_vFeatureMap)
						{
							double d = tv.m_vector[i];
							dNewPower += d * d;
						}
					}
					// This is the energy ratio, over all original vectors, of every feature to the
					// kept features. It matches the scale TrimFeature applies to those same
					// vectors, so Test can use it to give trimmed inputs the energy the training
					// vectors had.
					m_dScale = Math.Sqrt(dOldPower / dNewPower);
				}
				List<double> userParameter = new List<double>(1);
				userParameter.Add(fFittingDegree * aRatioScale[iRepeat]);
				m_classifier = new ClassifierM(smo, curTrainingVectors, (uint)m_classCount);
				if (!m_classifier.Train(userParameter))
					return false;
			}
			
			CalculateSensitivity();
			return true;
		}
        #endregion

        #region Test and its support methods
		public int Test(Vector v, out float fScore)
		{
            // Selects the surviving features through the map and applies the training scale. Train
            // must have run first, because the map and the classifier are set there.
            Vector x = new Vector(m_vFeatureMap.Length);
            for (int j=0; j<m_vFeatureMap.Length; j++)
                x[j] = v[m_vFeatureMap[j]];
            return m_classifier.Test(m_dScale * x, out fScore);
		}
        
        public float GetTrainScore(int vectorIndex, int targetClassIndex)
        {
            return m_classifier.GetTrainScore(vectorIndex, (uint)targetClassIndex);
        }
		#endregion
		
		public float Sensitivity(int targetClassIndex, int dimentionIndex)
		{
			return m_aNormalizedSensitivity[targetClassIndex, dimentionIndex];
		}
		public Vector GetWVector(int targetClassIndex)
		{
			return m_wVectors[targetClassIndex];
		}
		
		#region support "Train"
		private bool[] ReduceFeatureUsingHyperplane(ClassifierM.TrainingVector[] aVectors)
		{

			// With two classes, only class 0's hyperplane is scored. With more classes, a feature
			// survives if any class keeps it.
			bool[] aSurvivers = CalculateSurviver(0, aVectors);
			if (m_classCount > 2)
			{
				int iSurviverSize = aSurvivers.Length;
				for (int i=1; i<m_classCount; i++)
				{
					bool[] ar = CalculateSurviver((uint)i, aVectors);
					for (int j=0; j<iSurviverSize; j++)
						aSurvivers[j] = aSurvivers[j] || ar[j];
				}
			}

			return aSurvivers;
		}
		private bool[] CalculateSurviver(uint uTargetClass, ClassifierM.TrainingVector[] aVectors)
		{
			SVM.Hyperplane hp = (SVM.Hyperplane)(m_classifier.GetDiscrimativeRule(uTargetClass));
			int w_size = hp.w.Size;
			int vectorCount = aVectors.Length;

			// mean[0] collects the target class and mean[1] every other class. Each entry averages
			// x_j·w_j, the feature's contribution to the hyperplane score; stdErr below pools the
			// squared deviations of both groups.
			double[][] mean = new double[2][];
			for (int i=0; i<2; i++)
			{
				mean[i] = new double[w_size];
				for (int j = 0; j<w_size; j++)
					mean[i][j] = 0.0;
				int count = 0;
				foreach (ClassifierM.TrainingVector tv in aVectors)
				{
					if ((tv.m_uClassID == uTargetClass && i == 1) ||
						(tv.m_uClassID != uTargetClass &&i == 0))
							continue;
					count++;
					for (int j=0; j<w_size; j++)
						mean[i][j] += tv.m_vector[j] * hp.w[j];
				}
				for (int j=0; j<w_size; j++)
					mean[i][j] /= count;
			}

			double[] stdErr = new double[w_size];
			for (int j=0; j<w_size; j++)
				stdErr[j] = 0.0;
			for (int i=0; i<2; i++)
			{
				foreach (ClassifierM.TrainingVector tv in aVectors)
				{
					if ((tv.m_uClassID == uTargetClass && i == 1) ||
						(tv.m_uClassID != uTargetClass &&i == 0))
						continue;
					for (int j=0; j<w_size; j++)
					{
						double diff = mean[i][j] - tv.m_vector[j] * hp.w[j];
						stdErr[j] += diff * diff;
					}
				}
			}

			double[] probForNegativeNull = new double[w_size];
			double[] factors = new double[w_size];					
			{

				double maxDist = 0.0;
				for (int j=0; j<w_size; j++)
				{
					double diff = Math.Abs(mean[0][j]-mean[1][j]);
					factors[j] = diff;
					// This is a t-like score: the gap between group means divided by the pooled
					// deviation sqrt(stdErr/(n−1)). Zero spread or overflow sets it to
					// float.MaxValue, so such features rank highest.
					probForNegativeNull[j] = diff / Math.Sqrt(stdErr[j]/(vectorCount-1));
					if (stdErr[j] == 0.0 || probForNegativeNull[j] > float.MaxValue)
						probForNegativeNull[j] = float.MaxValue;
					if (maxDist < diff)
						maxDist = diff;
				}
				
				double maxDistTolerance = 0.005 * maxDist;
				int iNumber=0;
				
				for (int j=0; j<w_size; j++)
				{
					// Features whose mean gap is below 0.5% of the largest gap score 0 and are
					// left out of iNumber.
					if (factors[j] < maxDistTolerance)
						probForNegativeNull[j] = 0.0;
					else
						iNumber++;
				}
				
				double[] tmp = new double[w_size];
				probForNegativeNull.CopyTo(tmp, 0);
				Array.Sort(tmp);

				// The fraction of counted features to keep shrinks with the number of training
				// vectors and is floored at 0.7. For example, 10 vectors give 0.84 − 0.04 = 0.80,
				// and 35 or more give 0.7. So 10 counted features and 10 vectors pick 8, which
				// puts pickPos at 2 in the ascending copy.
				float fDecrease = vectorCount * (-0.004f) + 0.84f;
				if (fDecrease < 0.7f)
					fDecrease = 0.7f;
				int iPickNumber = (int)(iNumber * fDecrease + 0.5f);
				int pickPos = w_size - iPickNumber;
				// Stepping left past equal scores keeps ties together, so every feature tied with
				// the cut-off survives and the kept count may grow.
				while (pickPos > 0 && tmp[pickPos] == tmp[pickPos-1])
					pickPos--;
				
				
				iPickNumber = w_size - pickPos;
				// The threshold sits halfway between the lowest kept score and the next lower one.
				// With pickPos 0 it equals the smallest score, so every feature survives.
				maxDistTolerance = tmp[pickPos];
				if (pickPos>0)
					maxDistTolerance -= 0.5 * (maxDistTolerance - tmp[pickPos-1]);
				
				bool[] survivers = new bool[w_size];
				for (int j=0; j<w_size; j++)
				{
					survivers[j] = probForNegativeNull[j] >= maxDistTolerance;
				}
				return survivers;
			}
			
		}
		private static int CalNumNewFeatures(bool[] aSurvivers)
		{
			int iNewFeatureSize = 0;
			foreach (bool b in aSurvivers)
				if (b)
					iNewFeatureSize++;
			return iNewFeatureSize;
		}
		private static int[] TrimFeatureMap(int[] aOldIndices, bool[] aSurvivers, int iNumNewFeature)
		{
			int[] aNewIndices = new int[iNumNewFeature];
			int iSize = aSurvivers.Length;
			// If every feature survives, the old map is returned unchanged.
			if (iNumNewFeature == iSize)
				return aOldIndices;
			int count = 0;
			for (int i = 0; i<iSize; i++)
				if (aSurvivers[i])
					aNewIndices[count++] = aOldIndices[i];
			return aNewIndices;
		}
		private static ClassifierM.TrainingVector[]  TrimFeature(
			ClassifierM.TrainingVector[] aTrainingVectors, bool[] aSurvivers, int iNumNewFeature)
		{
			int iSize = aSurvivers.Length;
			// If every feature survives, the original vectors are returned without rescaling.
			if (iNumNewFeature == iSize)
				return aTrainingVectors;
			int vectorCount = aTrainingVectors.Length;
			
			ClassifierM.TrainingVector[] aTrimedVectors = new ClassifierM.TrainingVector[vectorCount];
			
			Vector[] aVectors = new Vector[vectorCount];
			double oldPowerOfVectors = 0.0;
			double newPowerOfVectors = 0.0;
			for (int j=0; j<vectorCount; j++)
			{
				aVectors[j] = new Vector(iNumNewFeature);
				int count=0;
				for (int i = 0; i<iSize; i++)
				{
					double v = aTrainingVectors[j].m_vector[i];
					oldPowerOfVectors += v * v;
					if (aSurvivers[i])
					{
						aVectors[j][count++] = v;
						newPowerOfVectors += v * v;
					}
				}
			}
			// Restores the total energy the vectors had before trimming; Train's m_dScale repeats
			// this ratio so that Test matches it.
			double dScale = Math.Sqrt(oldPowerOfVectors / newPowerOfVectors);
			for (int i=0; i<vectorCount; i++)
				aTrimedVectors[i] = new ClassifierM.TrainingVector(dScale * aVectors[i], aTrainingVectors[i].m_uClassID);
			return aTrimedVectors;
		}
		
		private void CalculateSensitivity()
		{
			int iLength = m_aNormalizedSensitivity.GetLength(1);
			int iSize = m_vFeatureMap.Length;
			for (uint uClassID=0; uClassID<m_classCount; uClassID++)
			{
				Vector v = ((SVM.Hyperplane)m_classifier.GetDiscrimativeRule(uClassID)).w;

				// Weights are divided by the largest absolute weight, so sensitivities lie in [−1,
				// 1]. Features dropped by the map stay 0 in both the sensitivity row and the
				// full-length w vector, which is written back at the original indices.
				float fMax = 0f;
				for (int j=0; j<iSize; j++)
				{
					float f = (float)v[j];
					if (f<0f)
						f = -f;
					fMax = fMax >= f ? fMax : f;
				}
				
				for (int i=0; i<iLength; i++)
					m_aNormalizedSensitivity[uClassID, i] = 0.0f;
				m_wVectors[uClassID] = new Vector(iLength);
				
				for (int j=0; j<iSize; j++)
				{
					int i = m_vFeatureMap[j];
					m_wVectors[uClassID][i] = v[j];
					m_aNormalizedSensitivity[uClassID, i] = (float)v[j] / fMax;
				}
			}
		}
		#endregion
        #endregion
    }
}

/*
 * Merges two vector sets into one labelled training array, with class1 as ID 0 and class2 as ID 1.
 * Train then fits a two-class ClassifierM backed by an SMO linear SVM that uses the inner-product
 * kernel. Train must succeed before Test, which forwards to the trained classifier.
 */
using System.Collections.Generic;

namespace Mathematics
{
	/// <summary>
	/// A two class SVM
	/// </summary>
    public class SVMTwoClass
	{
		#region Member Variables
		private ClassifierM.TrainingVector[] m_trainingVectors;
		private ClassifierM m_classifier;
		#endregion

		#region Construction
		public SVMTwoClass(Vector[] class1, Vector[] class2)
		{
			int n = class1.Length + class2.Length;
			m_trainingVectors = new ClassifierM.TrainingVector[n];

			int count = 0;
			foreach (Vector v in class1)
				m_trainingVectors[count++] = new ClassifierM.TrainingVector(v, 0); 
			foreach (Vector v in class2)
				m_trainingVectors[count++] = new ClassifierM.TrainingVector(v, 1);


		}
		#endregion

		#region Train and test
		public bool Train(float fittingDegree)
		{
			SvmSmo smo = new SvmSmo(new SVMInnerProductKernel(), 0.002);
			List<double> userParameter = new List<double>(1);
			userParameter.Add(fittingDegree);
            // A new classifier is built on every call, so retraining replaces the previous model;
            // the return value mirrors ClassifierM.Train.
            m_classifier = new ClassifierM(smo, m_trainingVectors, 2);
			if (!m_classifier.Train(userParameter))
				return false;
			return true;
		}
		/// <param name="fScore">a larger score indicate the v is more similar to class1</param>
		public int Test(Vector v, out float fScore)
		{
            return m_classifier.Test(v, out fScore);
		}
		#endregion
	}
}

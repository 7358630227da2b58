/*
 * Builds a multi-class classifier out of one binary engine per class, each trained to score its
 * own class as positive and every other class as negative. The constructor clones a template
 * engine per class and sizes a score table for the training vectors. Train counts the vectors in
 * each class before training, then stores every engine's training scores. With exactly two
 * classes, only engine 0 is trained, and class 1 scores are negated copies of its scores. Classify
 * turns a set of per-class scores into a class index or -1, both for training results and for Test
 * on new vectors.
 */
namespace Mathematics
{
    internal class ClassifierM
    {
        public class TrainingVector
        {
            public Vector m_vector;
            public uint m_uClassID;

            public TrainingVector(Vector v, uint uClassID)
            {
                m_vector = v;
                m_uClassID = uClassID;
            }
        }

        private readonly Classifier2[] m_engines;
        private readonly TrainingVector[] m_aTrainingVectors;
        /// <summary>
        /// Rows are training vectors and columns are classes; a positive value means that class's
        /// engine placed the vector in its class.
        /// </summary>
        private readonly float[,] m_aScors;
        private readonly int m_iNumVectors;
        private readonly int m_iFeatureDimension;
        private readonly uint m_byNumClasses;
        /// <summary>
        /// Set once CheckIntegrity succeeds, so later Train calls skip the recount.
        /// </summary>
        private bool m_bIntegrityChecked;

        public ClassifierM(Classifier2 engines, TrainingVector[] aTrainningVectors, uint uNumClasses)
        {
            m_aTrainingVectors = aTrainningVectors;
            m_byNumClasses = uNumClasses;
            m_iNumVectors = aTrainningVectors.Length;
            // Reads element 0, so the array must hold at least one vector; the feature size of all
            // vectors is taken from the first.
            m_iFeatureDimension = aTrainningVectors[0].m_vector.Size;
            m_engines = new Classifier2[m_byNumClasses];
            for (uint i = 0; i < m_byNumClasses; i++)
            {
                // Each class gets its own clone, so the engines hold separate training state; the
                // passed engine is only used as a template here.
                m_engines[i] = engines.Clone();
                m_engines[i].Initialize(m_iFeatureDimension, m_iNumVectors);
            }
            // 讯练样例得分
            m_aScors = new float[m_iNumVectors, m_byNumClasses];
        }

        public bool Train(System.Collections.Generic.List<double> lstUserParameters)
        {
            if (!CheckIntegrity())
                return false;
            if (!TrainOneClass(0, lstUserParameters))
                return false;
            // Two classes are mirror images, so engine 0's scores decide both columns and engine 1
            // is left untrained.
            if (m_byNumClasses == 2)
            {
                //----Train(class 0) 时讯练样例的结果,
                //----已经得到证实,那么就无需再对 class 1, 进行训练了.
                for (int i = 0; i < m_iNumVectors; i++)
                    m_aScors[i, 1] = -m_aScors[i, 0];
            }
            else
            {
                // Classes train in order; the first failure stops, leaving later score columns at
                // zero.
                for (uint i = 1; i < m_byNumClasses; i++)
                    if (!TrainOneClass(i, lstUserParameters))
                        return false;
            }
            return true;
        }

        public float GetTrainScore(int iVector, uint uTargetClass)
        {
            return m_aScors[iVector, uTargetClass];
        }

        public object GetDiscrimativeRule(uint uTargetClass)
        {
            if ((m_byNumClasses == 2) && (uTargetClass == 1))
            {
                // Engine 1 is never trained in the two-class case, so class 1's rule comes from
                // reversing engine 0's rule.
                return m_engines[0].DiscrimativeRule.Reversed;
            }
            return m_engines[uTargetClass].DiscrimativeRule;
        }

        public int TrainingResult(int iTrace, out float fScore)
        {
            float[] aScores = new float[m_byNumClasses];
            for (uint i = 0; i < m_byNumClasses; i++)
            {
                aScores[i] = m_aScors[iTrace, i];
            }
            return Classify(aScores, out fScore);
        }

        public float TrainAccuracy
        {
            get
            {
                int iNumVectors = m_aScors.GetLength(0);
                int iCorrect = 0;
                for (int i = 0; i < iNumVectors; i++)
                {
                    float fScore;
                    // A rejected vector gets -1, which never equals a class ID, so it counts as
                    // wrong.
                    if (m_aTrainingVectors[i].m_uClassID == TrainingResult(i, out fScore))
                        iCorrect++;
                }
                return (float)iCorrect / iNumVectors;
            }
        }

        public float GetTrainAccuracy(uint uTargetClass)
        {
            int iNumVectors = m_aScors.GetLength(0);
            int iCorrect = 0;
            for (int i = 0; i < iNumVectors; i++)
            {
                uint uTrace = m_aTrainingVectors[i].m_uClassID;
                float f = m_aScors[i, uTargetClass];
                // A score of exactly zero counts as correct for neither the target class nor the
                // other classes.
                if (uTrace == uTargetClass && f > 0) iCorrect++;
                if (uTrace != uTargetClass && f < 0) iCorrect++;
            }
            return (float)iCorrect / iNumVectors;
        }

        public int Test(Vector v, out float fScore)
        {
            // In the two-class case only engine 0 is queried, since Classify then reads only the
            // first score.
            uint uTestClass = m_byNumClasses == 2 ? 1u : m_byNumClasses;

            float[] aScores = new float[uTestClass];
            for (uint i = 0; i < uTestClass; i++)
            {
                aScores[i] = m_engines[i].Test(v);
            }
            return Classify(aScores, out fScore);
        }

        private int Classify(float[] aScores, out float fScore)
        {
            if (m_byNumClasses == 2)
            {
                int test = 0;
                fScore = aScores[0];
                // For example, a score of -2.5 gives class 1 with fScore 2.5, and a score of 0
                // gives class 0 with fScore 0.
                if (aScores[0] < 0)
                {
                    test = 1;
                    fScore = -fScore;
                }
                return test;
            }
            else
            {
                float fMax1 = aScores[0];
                int id = 0;
                for (uint i = 1; i < m_byNumClasses; i++)
                {
                    float f = aScores[i];
                    if (fMax1 < f)
                    {
                        fMax1 = f;
                        id = (int)i;
                    }
                }

                // Seeds the runner-up with a score other than the winner's, so the loop cannot
                // pick the maximum twice.
                float fMax2 = (id == 0) ? aScores[1] : aScores[0];
                for (uint i = 1; i < m_byNumClasses; i++)
                {
                    if (i != id && fMax2 < aScores[i])
                        fMax2 = aScores[i];
                }

                // If no engine scored above zero, the vector fits no class and is rejected.
                if (fMax1 <= 0)
                {
                    fScore = 0;
                    return -1;
                }
                else
                {
                    fScore = fMax1;
                    // Scores {3.0, 2.5, -1} leave a margin of 0.5, which is under 1, so the result
                    // is -1; {3.0, 1.5, -1} gives class 0 with fScore 1.5. If the runner-up is not
                    // positive, fScore stays at the best score.
                    if (fMax2 > 0)
                    {
                        //----应当直属于某一组, 但是,同时又有可能接近于次大的.
                        if (fMax1 - fMax2 < 1)
                        {
                            id = -1;
                            fScore = 0;
                        }
                        else
                        {
                            fScore = fMax1 - fMax2;
                        }
                    }
                }
                return id;
            }
        }

        private bool TrainOneClass(uint targetClass, System.Collections.Generic.List<double> lstUserParameters)
        {
            for (int i = 0; i < m_iNumVectors; i++)
            {
                TrainingVector vector = m_aTrainingVectors[i];
                // The index i is passed with each vector so that TrainingScore(i) later maps back
                // to the same score row.
                sbyte sID = 1;
                if (vector.m_uClassID != targetClass)
                    sID = -1;
                m_engines[targetClass].AddVector(vector.m_vector, i, sID);
            }

            if (!m_engines[targetClass].Train(lstUserParameters))
            {
                return false;
            }

            for (int i = 0; i < m_iNumVectors; i++)
            {
                m_aScors[i, targetClass] = m_engines[targetClass].TrainingScore(i);
            }

            return true;
        }

        private bool CheckIntegrity()
        {
            if (m_bIntegrityChecked)
                return true;

            int[] arrCount = new int[m_byNumClasses];
            {
                //----先做清零的操作.
                for (int i = 0; i < m_byNumClasses; i++)
                    arrCount[i] = 0;
            }

            //----对押给自己的数据组进行统计.
            foreach (TrainingVector vWork in m_aTrainingVectors)
            {
                // A class ID of m_byNumClasses or more falls outside the counts array and throws.
                arrCount[vWork.m_uClassID]++;
            }

            {
                bool bLackOf = false;
                for (uint i = 0; i < m_byNumClasses; i++)
                {
                    if (arrCount[i] == 0)
                    {
                        bLackOf = true;
                        break;
                    }
                }

                // Any class without vectors fails the check, because its engine would have no
                // positive examples.
                if (bLackOf)
                    return false;

                m_bIntegrityChecked = true;
                return true;
            }
        }
    }
}

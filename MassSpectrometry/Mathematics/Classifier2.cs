/*
 * Base for two-class classifiers. Initialize sizes the per-vector arrays and must run before
 * AddVector, which fills a slot by ID with a label of +1 or −1. Subclasses supply training,
 * testing, cloning and the discriminative rule, and fill the training scores.
 */
using System;
using System.Collections.Generic;

namespace Mathematics
{
    /// <summary>
    /// Represents a general 2-class classifier.
    /// </summary>
    internal abstract class Classifier2
    {
        protected Vector[] m_aTrainingVectors;
        protected sbyte[] m_aVectorClassID;
        /// <summary>
        /// Nothing here writes these scores, so TrainingScore returns 0 until a subclass fills
        /// them.
        /// </summary>
        protected float[] m_aTrainingScores;
        protected int m_iDimension;
        protected int m_iNumVectors;

        /// <summary>
        /// pass some user-specified training parameters, such as kernel type and related parameters in case of SVC2.
        /// </summary>
        /// <param name="lstUserParameter"></param>
        public abstract bool Train(List<double> lstUserParameter);

        public abstract float Test(Vector v);

        public Classifier2()
        { 
        }
        /// <summary>
        /// Needs a positive dimension and at least two vectors. Calling it again replaces all
        /// arrays and discards every vector already added.
        /// </summary>
        public virtual void Initialize(int iDimension, int iNumVectors)
        {
            if (iDimension <= 0 || iNumVectors < 2)
                throw new Exception("Classifier2.Classifier2: Illegal argument");

            m_iDimension = iDimension;
            m_iNumVectors = iNumVectors;

            m_aVectorClassID = new sbyte[m_iNumVectors];
            m_aTrainingScores = new float[m_iNumVectors];
            m_aTrainingVectors = new Vector[m_iNumVectors];
        }
        public float TrainingScore(int iVector)
        {
            return m_aTrainingScores[iVector];
        }
        /// <summary>
        /// Stores the given vector reference in its slot, and reusing an ID overwrites that slot.
        /// Example: after Initialize(3, 10), ID 9 is valid and ID 10 throws.
        /// </summary>
        public void AddVector(Vector v, int iVectorID, sbyte sbClass)
        {
            if (iVectorID < 0 || iVectorID >= m_iNumVectors)
                throw new Exception("Classifier2.AddVector: Illegal argument");
            if (sbClass != 1 && sbClass != -1)
                throw new Exception("Classifier2.AddVector: sbClass must be 1 or -1");
            // The vector's Size must equal the dimension given to Initialize.
            if (v.Size != m_iDimension)
                throw new Exception("Classifier2.AddVector: wrong vector length");

            m_aTrainingVectors[iVectorID] = v;
            m_aVectorClassID[iVectorID] = sbClass;
        }

        public abstract Classifier2 Clone();
        
        public abstract IClassifierDiscrimativeRule DiscrimativeRule { get; }
    }
}

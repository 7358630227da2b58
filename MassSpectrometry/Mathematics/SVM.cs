/*
 * Defines the abstract base for linear SVM classifiers built on Classifier2. A nested Hyperplane
 * holds a weight vector w and an offset b, and scores a vector u as u·w − b. Each instance owns
 * one hyperplane, created in Initialize, which subclasses fill during training in a normalized
 * space. The subclass supplies NormalizationFactor, which converts raw vectors into that space.
 * Initialize must run before Test or TheHyperplane, because both read m_hyperplane.
 */
namespace Mathematics
{
    abstract class SVM : Classifier2
    {
        #region Member Variables
        protected ISVMKernelProvider m_kernel;
        protected SVM.Hyperplane m_hyperplane;
        #endregion

        #region Construction and Initialization
        public SVM(ISVMKernelProvider kernel)
        {
            m_kernel = kernel;
        }
        public override void Initialize(int iDimension, int iNumVectors)
        {
            base.Initialize(iDimension, iNumVectors);
            // Replaces any previous hyperplane, so calling Initialize again discards trained
            // weights; w is sized to iDimension.
            m_hyperplane = new Hyperplane(iDimension);
        }
        #endregion

        #region Public Properties
        public Hyperplane TheHyperplane
        {
            get
            {
                // Returns a copy whose w is pre-multiplied by NormalizationFactor, so the copy
                // scores raw vectors directly: (f·w)·v − b equals w·(f·v) − b, which is what Test
                // computes, and b is left unscaled. For example, f = 0.5, w = (2, 0), b = 1 and v
                // = (4, 0) give 3 either way.
                Hyperplane hyper = new Hyperplane(m_hyperplane.w.Size);
                hyper.b = m_hyperplane.b;
                hyper.w = NormalizationFactor * m_hyperplane.w.Clone();
                return hyper;
            }
        }
        #endregion

        #region super class methods
        public override float Test(Vector v)
        {
            // Moves the input into the scaled space that the stored, unscaled hyperplane was
            // trained in.
            Vector vector = NormalizationFactor * v;
            return m_hyperplane.Test(vector);
        }
        public override IClassifierDiscrimativeRule DiscrimativeRule
        {
            get { return TheHyperplane; }
        }
        #endregion
        
        #region Protected Instance Properties
        protected abstract double NormalizationFactor { get; }
        #endregion

        #region Types -- definition inside a class

        #region Hyperplane
        public class Hyperplane : IClassifierDiscrimativeRule
        {
            #region Member Variables
            public Vector w;
            public double b;
            #endregion

            #region Construction and Initialization
            public Hyperplane(int iDimension)
            {
                w = new Vector(iDimension);
            }
            public void Initialize()
            {
                b = 0.0;
                w.AllElements = 0.0;
            }
            #endregion

            #region IClassifierDiscrimativeRule Members
            /// <summary>
            /// hyperlane with a flipped w and -b
            /// </summary>
            public IClassifierDiscrimativeRule Reversed
            {
                // Negating both w and b flips the sign of every score: (−w)·u − (−b) = −(u·w − b).
                get 
                {
                    Hyperplane hp = new Hyperplane(w.Size);
                    hp.b = -b;
                    hp.w = (-1.0) * w;
                    return hp;
                }
            }
            /// <summary>
            /// test a normlized vector U with this hyperplane
            /// </summary>
            /// <param name="unknown">The normalized testing vector </param>
            /// <returns>test score</returns>
            public float Test(Vector unknown)
            {
                return (float)(unknown * w - b);
            }
            #endregion
        }
        #endregion

        #endregion
    }
}

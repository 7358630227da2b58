using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// user defined fragment ion
    /// </summary>
    [Serializable]
    public class CpdFragmentDetails : Agilent.MassSpectrometry.DataAnalysis.ICpdFragmentDetails
    {
        /// <summary>
        /// array storing fragment voltages (FV)
        /// </summary>
        private double[] m_FVHighE; // small f voltage at high energy (high performance fragmenter)

        /// <summary>
        ///  small c voltage at high energy (high performance fragmenter)
        /// </summary>
        private double[] m_CEHighE; // small c voltage at high energy (high performance fragmenter)
        

        /// <summary>
        /// array storing fragment masses
        /// </summary>
        private double[] m_xArrayMaster; 

        /// <summary>
        /// array of fragment process info
        /// </summary>
        private FragIonProcessInfo[] m_fragProcessInfoList;


        #region ICpdFragmentDetails 
        /// <summary>
        /// The collections below are explicit interface members, so they can only be reached
        /// through an ICpdFragmentDetails reference. The arrays are stored and returned as given,
        /// with no copy, so callers share them.
        /// </summary>
        FragIonProcessInfo[] ICpdFragmentDetails.FragIonProcessInfo
        {
            get
            {
                return m_fragProcessInfoList;
            }
            set
            {
                m_fragProcessInfoList = value;
            }
        }

        /// <summary>
        /// The shown code does not check that this array has the same length as the FV, CE or
        /// process-info arrays; callers that index them in parallel must keep the lengths equal.
        /// </summary>
        double[] ICpdFragmentDetails.XArrayMaster
        {
            get
            {
                return m_xArrayMaster;
            }
            set
            {
                m_xArrayMaster = value;
            }
        }

        double[] ICpdFragmentDetails.FVHighE
        {
            get
            {
                return m_FVHighE;
            }
            set
            {
                m_FVHighE = value;
            }
        }
        double[] ICpdFragmentDetails.CEHighE
        {
            get
            {
                return m_CEHighE;
            }
            set
            {
                m_CEHighE = value;
            }
        }

        /// <summary>
        /// Device type
        /// </summary>
        DeviceType m_DevType;
        /// <summary>
        /// None of the settings below are checked when they are set; any range rules belong to the
        /// code that reads them.
        /// </summary>
        DeviceType ICpdFragmentDetails.DevType
        {
            get { return m_DevType; }
            set { m_DevType = value; }
        }

        /// <summary>
        /// does this compound have multiple collision energies
        /// </summary>
        bool m_bMutlipleCEs;
        bool ICpdFragmentDetails.bMultipleCEs
        {
            get
            {
                return m_bMutlipleCEs;
            }
            set
            {
                m_bMutlipleCEs = value;
            }
        }

        /// <summary>
        /// Data storage type
        /// </summary>
        DesiredMSStorageType m_msStorageType;
        DesiredMSStorageType ICpdFragmentDetails.MSStorageType
        {
            get
            {
                return m_msStorageType;
            }
            set
            {
                m_msStorageType = value;
            }
        }
        /// <summary>
        /// Judging by its name, this selects confirmation by an absolute count of fragments (see
        /// NumOfConfFragRequired) rather than by a percentage (see ConfirmPercentThreshold); this
        /// class itself does not apply either rule.
        /// </summary>
        bool m_bConfirmBasedOnAbsNum;
        bool ICpdFragmentDetails.BConfirmBasedOnAbsNum
        {
            get
            {
                return m_bConfirmBasedOnAbsNum;
            }
            set
            {
                m_bConfirmBasedOnAbsNum = value;
            }
        }

        /// <summary>
        /// A stored flag only; this class does not read it.
        /// </summary>
        bool m_bMolecularIonOptional;
        bool ICpdFragmentDetails.bMolecularIonOptional
        {
            get
            {
                return m_bMolecularIonOptional;
            }
            set
            {
                m_bMolecularIonOptional = value;
            }
        }

        /// <summary>
        /// Pairs with FragIonProcessInfo.referenceIon, the ion used for autoscale; a stored flag
        /// only.
        /// </summary>
        bool m_bUseRefIon;
        bool ICpdFragmentDetails.bUseRefIon
        {
            get
            {
                return m_bUseRefIon;
            }
            set
            {
                m_bUseRefIon = value;
            }
        }

        /// <summary>
        /// gets and sets the number of confirming fragments required
        /// </summary>
        int m_numOfConfFragRequired;
        /// <summary>
        /// Not checked when set; a value of zero or less, or one above the number of fragment ions,
        /// is stored as given.
        /// </summary>
        int ICpdFragmentDetails.NumOfConfFragRequired
        {
            get
            {
                return m_numOfConfFragRequired;
            }
            set
            {
                m_numOfConfFragRequired = value;
            }
        }

        /// <summary>
        /// number of ions used for consolidation
        /// </summary>
        int m_totalConsolidatedFragIons;
        int ICpdFragmentDetails.TotalConsolidatedFragIons
        {
            get
            {
                return m_totalConsolidatedFragIons;
            }
            set
            {
                m_totalConsolidatedFragIons = value;
            }
        }

        /// <summary>
        /// percent threshold required
        /// </summary>
        double m_confirmPercentThreshold;
        /// <summary>
        /// Stored as given; this class does not fix whether it is read as 0 to 100 or 0 to 1.
        /// </summary>
        double ICpdFragmentDetails.ConfirmPercentThreshold
        {
            get
            {
                return m_confirmPercentThreshold;
            }
            set
            {
                m_confirmPercentThreshold = value;
            }
        }
        #endregion
    }
}

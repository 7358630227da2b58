/*
 * Presents a fixed description of an MS scan file to code that expects IBDAMSScanFileInformation.
 * The scan type, ion polarity and list of per-scan-type entries are handed to the constructor and
 * returned as they are. MS level is derived from the stored scan type. The MRM transitions are
 * built once, on first request, from the first multiple-reaction entry in the list, and are then
 * cached. Most other interface members throw NotSupportedException, so callers must stick to the
 * supported ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
    public class QuantMSScanFileInfo : IBDAMSScanFileInformation, ICloneable, IEnumerable
    {
        /// <summary>
        /// Empty description with an unspecified scan type, both polarities and no entries, so
        /// MRMTransitions yields an empty array.
        /// </summary>
        public QuantMSScanFileInfo() :
            this(MSScanType.Unspecified, IonPolarity.Both, new List<QuantMSScanTypeInfo>())
        {
        }

        public QuantMSScanFileInfo(MSScanType scanType, IonPolarity polarity, List<QuantMSScanTypeInfo> scanTypeInfo)
        {
            m_scanType = scanType;
            m_polarity = polarity;
            // The caller's list is kept by reference, not copied, so later changes to it show up
            // in lookups. Cached MRM transitions, once built, do not follow those changes.
            m_scanTypeInfo = scanTypeInfo;
            // Null marks the transitions as not yet built; MRMTransitions fills this field on
            // first read.
            m_mrmTransitions = null;
        }

        #region IBDAMSScanFileInformation Members

        IBDAMSScanFileInformation IBDAMSScanFileInformation.Clone()
        {
            throw new NotSupportedException();
        }

        ICoreList<double> IBDAMSScanFileInformation.CollisionEnergies
        {
            get { throw new NotSupportedException(); }
        }

        double[] IBDAMSScanFileInformation.CollisionEnergy
        {
            get { throw new NotSupportedException(); }
        }

        bool IBDAMSScanFileInformation.Contains(MSScanType key)
        {
            throw new NotSupportedException();
        }

        DeviceType IBDAMSScanFileInformation.DeviceType
        {
            get { throw new NotSupportedException(); }
        }

        bool IBDAMSScanFileInformation.FileHasMassSpectralData
        {
            get { throw new NotSupportedException(); }
        }

        double[] IBDAMSScanFileInformation.FragmentorVoltage
        {
            get { throw new NotSupportedException(); }
        }

        ICoreList<double> IBDAMSScanFileInformation.FragmentorVoltages
        {
            get { throw new NotSupportedException(); }
        }

        IBDAMSScanTypeInformation[] IBDAMSScanFileInformation.GetMSScanTypeInformation()
        {
          IBDAMSScanTypeInformation[] scanTypeInfo = m_scanTypeInfo.ToArray();
          return scanTypeInfo;
        }

        IBDAMSScanTypeInformation IBDAMSScanFileInformation.GetMSScanTypeInformation(MSScanType scanType)
        {
          // Scan types are compared for exact equality, unlike the flag test in GetMRMTransitions,
          // so a combined flag value matches only an entry stored with that same combination. The
          // first match wins, and null means none matched.
          foreach (IBDAMSScanTypeInformation pair in m_scanTypeInfo)
            if (pair.MSScanType == scanType)
              return pair;
            
          return null;

        }

        IonizationMode IBDAMSScanFileInformation.IonModes
        {
            get { throw new NotSupportedException(); }
        }

        IonPolarity IBDAMSScanFileInformation.IonPolarity
        {
          get { return m_polarity; }
        }

        bool IBDAMSScanFileInformation.IsFixedCycleLengthDataPresent()
        {
            throw new NotSupportedException();
        }

        bool IBDAMSScanFileInformation.IsMultipleSpectraPerScanPresent()
        {
            throw new NotSupportedException();
        }

        IRange[] IBDAMSScanFileInformation.MRMTransitions
        {
            get 
            {             
                // The transitions are built only once. An empty array from a file without MRM data
                // is cached too, so the list is never scanned again.
                if (m_mrmTransitions == null)
                    m_mrmTransitions = GetMRMTransitions();

                return m_mrmTransitions;
            }
        }

        MSLevel IBDAMSScanFileInformation.MSLevel
        {
          // The MS level comes from converting the stored scan type twice through Enums, so it
          // changes only with the scan type given to the constructor.
          get { return Enums.ToMSLevel(Enums.ToScanType(m_scanType)); }            
        }

        IRange IBDAMSScanFileInformation.MassRange
        {
            get { throw new NotSupportedException(); }
        }

        double IBDAMSScanFileInformation.MzScanRangeMaximum
        {
            get { throw new NotSupportedException(); }
        }

        double IBDAMSScanFileInformation.MzScanRangeMinimum
        {
            get { throw new NotSupportedException(); }
        }

        double[] IBDAMSScanFileInformation.SIMIons
        {
            get { throw new NotSupportedException(); }
        }

        int[] IBDAMSScanFileInformation.ScanMethodNumbers
        {
            get { throw new NotSupportedException(); }
        }

        MSScanType IBDAMSScanFileInformation.ScanTypes
        {
          get { return m_scanType; }
        }

        int IBDAMSScanFileInformation.ScanTypesInformationCount
        {
            get { throw new NotSupportedException(); }
        }

        MSStorageMode IBDAMSScanFileInformation.SpectraFormat
        {
            get { throw new NotSupportedException(); }
        }

        long IBDAMSScanFileInformation.TotalScansPresent
        {
            get { throw new NotSupportedException(); }
        }

        List<float> IBDAMSScanFileInformation.DispersionFieldValues
        {
            get { throw new NotSupportedException(); }
        }

        List<float> IBDAMSScanFileInformation.CompensationFieldValues
        {
            get { throw new NotSupportedException(); }
        }

        #endregion

        #region ICloneable Members

        object ICloneable.Clone()
        {
            throw new NotSupportedException();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            throw new NotSupportedException();
        }

        #endregion

        #region Accessors

        IRange[] GetMRMTransitions()
        {
          List<IRange> trans = new List<IRange>();

          // Only the first entry whose scan type includes the MultipleReaction flag is used; the
          // break stops the loop, so later MRM entries are ignored.
          foreach (IBDAMSScanTypeInformation scan in m_scanTypeInfo)
            if ((scan.MSScanType & MSScanType.MultipleReaction) > 0)
            {
              // Copying the entry's transition map into a SortedDictionary orders the groups by
              // key, ascending. With keys 2.5 and 1.0, the transitions under 1.0 come first, and
              // each group keeps its own list order.
              SortedDictionary<double, List<Transition>> orderedDict = 
                new SortedDictionary<double, List<Transition>>((scan as QuantMSScanTypeInfo).QuantScanInfo.GetMRMTransitions());
              List<Transition> tList = new List<Transition>();

              foreach (double key in orderedDict.Keys)
                tList.AddRange(orderedDict[key]);

              // Each transition becomes one range, built from precursor then product m/z;
              // precursor 300.1 and product 150.2 give MinMaxRange(300.1, 150.2).
              foreach (Transition tr in tList)
                trans.Add(new MinMaxRange(tr.PrecursorMz, tr.ProductMz));

              break;
            }

          return trans.ToArray();
        }

        #endregion

        #region Memebers

        private MSScanType m_scanType;
        private IonPolarity m_polarity;
        private List<QuantMSScanTypeInfo> m_scanTypeInfo;
        private IRange[] m_mrmTransitions;

        #endregion
    }
}

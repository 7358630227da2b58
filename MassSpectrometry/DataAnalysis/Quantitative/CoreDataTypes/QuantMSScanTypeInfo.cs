/*
 * Describes one scan type of a file for IBDAMSScanTypeInformation callers, drawing its polarity
 * and m/z values of interest from a shared IQuantMSScanInfo. Both values are fetched on first use
 * and cached in fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
    public class QuantMSScanTypeInfo : IBDAMSScanTypeInformation, ICloneable
    {
      #region Ctor

      public QuantMSScanTypeInfo(MSScanType scanType, IQuantMSScanInfo scanInfo)
      {
        m_scanType = scanType;
        m_scanInfo = scanInfo;
        m_polarities = IonPolarity.Both;
        m_selectedMZs = null;
      }

      public IQuantMSScanInfo QuantScanInfo
      {
        get { return m_scanInfo; }
      }

      #endregion

      #region IBDAMSScanTypeInformation Members

      IonPolarity IBDAMSScanTypeInformation.IonPolarities
      {
        get 
        {
          // Both also serves as the not-yet-fetched marker, so if GetPolarity itself returns Both,
          // the query is repeated on every read.
          if (m_polarities == IonPolarity.Both)
            m_polarities = m_scanInfo.GetPolarity(m_scanType);

          return m_polarities; 
        }
      }

      MSScanType IBDAMSScanTypeInformation.MSScanType
      {
        get { return m_scanType; }
      }

      double[] IBDAMSScanTypeInformation.MzOfInterest
      {
        // ToArray returns a new copy on each call, so callers can't change the cached list.
        get { return SelectedMZs.ToArray(); }
      }

      #endregion

      #region ICloneable Members

      public object Clone()
      {
        // The copy shares the same scan info object but starts with empty caches, so it fetches
        // polarity and m/z values again.
        return new QuantMSScanTypeInfo(m_scanType, m_scanInfo);
      }

      #endregion

      #region IBDAMSScanTypeInformation Members

      IBDAMSScanTypeInformation IBDAMSScanTypeInformation.Clone()
      {
        return new QuantMSScanTypeInfo(m_scanType, m_scanInfo);
      }

      bool IBDAMSScanTypeInformation.Contains(double mzOfInterest)
      {
        // This uses exact double equality, so 500.1 will not match a stored 500.10000001.
        return SelectedMZs.Contains(mzOfInterest);
      }

      #endregion

      #region Accessors
      private List<double> SelectedMZs
      {
        get
        {
          if (m_selectedMZs == null)
            m_selectedMZs = m_scanInfo.GetSelectedMZs(m_scanType);

          return m_selectedMZs;
        }
      }
      #endregion

      #region Members

      private IQuantMSScanInfo m_scanInfo;      
      private MSScanType m_scanType;
      private IonPolarity m_polarities;
      private List<double> m_selectedMZs;

      #endregion
    }
}

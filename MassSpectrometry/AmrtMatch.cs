/*
 * AmrtMatch holds a list of ion matches and a set of scores that callers fill in through its
 * setters. The scores and derived values are readable only through the explicit IAmrtMatch
 * implementation. The mass-difference properties compute ppm and mDa values from the shift data
 * passed to SetMzShiftData. They return NaN while the lowest calculated m/z is still zero. The
 * copy constructor clones each ion match and copies the shift data only when the source is itself
 * an AmrtMatch.
 */
using System;
using System.Collections.Generic;
using Biochemistry;

namespace Agilent.MassSpectrometry
{
  /// <summary>
  /// Scored overlap between an observed spectrum and a subset of a library
  /// spectrum, which may span all of it.  Also stacks up scores for
  /// abundance, spacing, mass, and overall considerations.
  /// </summary>
  public class AmrtMatch : List<IIonMatch>, IAmrtMatch
  {
    private double m_scoreOverall;
    private double m_scoreCombinedIon;
    private double m_scoreMass;
    private double m_scoreAbund;
    private double m_scoreSpacing;
    private double m_scoreRt;
    /// <summary>
    /// Guards m_scoreRt: the RtScore getter throws while this is false.
    /// </summary>
    private bool m_hasRtScore;
    private double m_scaleFactor;
    private double m_lowestCalcMz;
    private double m_mzShiftFromCalc;
    private double m_ionNeutralMassDifference;
    private int m_signedZ;
    //---------------------------------------------------------------
    //
    // Construction
    //
    //---------------------------------------------------------------
    public AmrtMatch()
    {
      m_scaleFactor = 1.0;
      m_scoreAbund = 0.0;
      m_scoreMass = 0.0;
      m_scoreCombinedIon = 0.0;
      m_scoreOverall = 0.0;
      m_scoreRt = 0.0;
      m_scoreSpacing = 0.0;
      m_hasRtScore = false;
      m_signedZ = 0;
      m_lowestCalcMz = 0.0;
      m_mzShiftFromCalc = 0.0;
      m_ionNeutralMassDifference = 0.0;

      // Empties the inherited list, so a new match starts with no ion matches.
      Clear();
    }

    public AmrtMatch( IAmrtMatch src )
    {
      m_scaleFactor = src.AbundanceScaleFactor;
      m_scoreAbund = src.IonAbundanceScore;
      m_scoreMass = src.MassScore;
      m_scoreCombinedIon = src.CombinedIonScore;
      m_scoreOverall = src.OverallScore;
      m_hasRtScore = src.HasRtScore;
      // RtScore is read only when HasRtScore is true, because its getter throws otherwise.
      if (m_hasRtScore)
      {
        m_scoreRt = src.RtScore;
      }
      else
      {
        m_scoreRt = 0.0;
      }
      m_scoreSpacing = src.IonSpacingScore;
      m_signedZ = 0;
      m_lowestCalcMz = 0.0;
      m_mzShiftFromCalc = 0.0;
      m_ionNeutralMassDifference = 0.0;

      // Shift data is not part of IAmrtMatch, so copies of other implementations keep zero here
      // and their mass-difference properties return NaN.
      AmrtMatch srcAmrtMatch = src as AmrtMatch;
      if (srcAmrtMatch != null)
      {
        m_signedZ = srcAmrtMatch.m_signedZ;
        m_lowestCalcMz = srcAmrtMatch.m_lowestCalcMz;
        m_mzShiftFromCalc = srcAmrtMatch.m_mzShiftFromCalc;
        m_ionNeutralMassDifference = srcAmrtMatch.m_ionNeutralMassDifference;
      }

      // The inherited list is cleared, then filled with the result of Clone() for each source ion
      // match instead of the original reference.
      List<IIonMatch> matches = this;
      matches.Clear();
      foreach (IIonMatch ionMatch in src)
      {
        matches.Add( ionMatch.Clone() );
      }
    }

    public void SetMzShiftData(
      int signedZ, double lowestCalcMz, double mzShiftFromCalc,
      double ionShiftFromNeutral )
    {
      m_signedZ = signedZ;
      m_lowestCalcMz = lowestCalcMz;
      m_mzShiftFromCalc = mzShiftFromCalc;
      m_ionNeutralMassDifference = ionShiftFromNeutral;
    }

    public void SetIonScores(
      double mass, double abund, double spacing, double combinedIon )
    {
      m_scoreMass = mass;
      m_scoreAbund = abund;
      m_scoreSpacing = spacing;
      m_scoreCombinedIon = combinedIon;
    }

    public void SetOverallScore( double score )
    {
      m_scoreOverall = score;
    }

    public void SetRtScore( double rtScore )
    {
      // NaN means there is no RT score, so the flag is cleared and the stored score is zeroed.
      if (double.IsNaN( rtScore ))
      {
        m_hasRtScore = false;
        m_scoreRt = 0.0;
        return;
      }
      m_scoreRt = rtScore;
      m_hasRtScore = true;
    }

    public void SetScaleFactor( double scaleFactor )
    {
      m_scaleFactor = scaleFactor;
    }

    /// <summary>
    /// These getters are explicit implementations, so callers must go through an IAmrtMatch
    /// reference to read scores.
    /// </summary>
    double IAmrtMatch.OverallScore
    {
      get { return m_scoreOverall; }
    }

    double IAmrtMatch.CombinedIonScore
    {
      get { return m_scoreCombinedIon; }
    }

    double IAmrtMatch.MassScore
    {
      get { return m_scoreMass; }
    }

    double IAmrtMatch.IonAbundanceScore
    {
      get { return m_scoreAbund; }
    }

    double IAmrtMatch.IonSpacingScore
    {
      get { return m_scoreSpacing; }
    }

    double IAmrtMatch.RtScore
    {
      get
      {
        if (!m_hasRtScore)
        {
          throw new InvalidOperationException(
            "Cannot return an RT score when none has been set" );
        }
        return m_scoreRt;
      }
    }

    bool IAmrtMatch.HasRtScore
    {
      get { return m_hasRtScore; }
    }

    double IAmrtMatch.AbundanceScaleFactor
    {
      get { return m_scaleFactor; }
    }

    double IAmrtMatch.MassDiffFromCalcPpm
    {
      get
      {
        if (0.0 == m_lowestCalcMz)
        {
          // No data available
          return double.NaN;
        }

        // Example: signedZ 2, lowestCalcMz 500.0 and ion-neutral difference 2.0 give a calcMass of
        // about 998.0. With an m/z shift of 0.001, the mass shift is 0.002, which is about 2.0
        // ppm.
        double absZ = Math.Abs( m_signedZ );
        double calcMass =
          m_lowestCalcMz * absZ + m_signedZ * Constants.ElectronMass;
        // The ion-neutral difference passed to SetMzShiftData is subtracted before dividing, so
        // ppm is relative to that adjusted mass.
        calcMass -= m_ionNeutralMassDifference;
        double massDiffFromCalc = absZ * m_mzShiftFromCalc;
        return 1e6 * massDiffFromCalc / calcMass;
      }
    }

    double IAmrtMatch.MassDiffFromObsPpm
    {
      get
      {
        if (0.0 == m_lowestCalcMz)
        {
          // No data available
          return double.NaN;
        }

        double absZ = Math.Abs(m_signedZ);
        double calcMass =
          m_lowestCalcMz * absZ + m_signedZ * Constants.ElectronMass;
        calcMass -= m_ionNeutralMassDifference;
        double massDiffFromCalc = absZ * m_mzShiftFromCalc;
        double obsMass = calcMass + massDiffFromCalc;
        // Divides by the observed mass (calcMass plus the shift) and flips the sign. With the
        // numbers above, this gives about -2.0 ppm.
        return -1e6 * massDiffFromCalc / obsMass;
      }
    }

    double IAmrtMatch.MassDiffFromCalcMDa
    {
      get
      {
        if (0.0 == m_lowestCalcMz)
        {
          // No data available
          return double.NaN;
        }

        double absZ = Math.Abs( m_signedZ );
        // Ignores the electron mass and the ion-neutral difference: |z| times the m/z shift,
        // scaled to mDa. For example, 2 × 0.001 × 1000 gives 2.0.
        double massDiffFromCalcMDa = absZ * m_mzShiftFromCalc;
        return 1000.0 * massDiffFromCalcMDa;
      }
    }

    double IAmrtMatch.MassDiffFromObsMDa
    {
      get
      {
        if (0.0 == m_lowestCalcMz)
        {
          // No data available
          return double.NaN;
        }

        // Negates the calculated-mass value, so the observed-side mDa difference always has the
        // opposite sign.
        return -1.0 * ((IAmrtMatch) this).MassDiffFromCalcMDa;
      }
    }

    IAmrtMatch IAmrtMatch.Clone()
    {
      // Goes through the copy constructor, so shift data and cloned ion matches carry over.
      return new AmrtMatch( this );
    }
  }
}

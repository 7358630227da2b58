/*
 * Converts between the quantitative-analysis enumerations and their string names, between the two
 * scan-type enumerations and MS level, and from raw integer codes to peak status and peak error
 * values. All members are static, and no field can change after initialization. The Get...String
 * methods mostly return names cached in static readonly fields, which are built from each member's
 * ToString(). The Parse... methods go the other way with Enum.Parse or a cast: when parsing fails
 * they return a fixed default and may write a warning trace. The Is... predicates classify sample
 * and integrator types by enum value, or by case-sensitive comparison against the same names.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;



namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Static class, so every member is reached as Enums.X. Its readonly name fields are set by the
    /// type initializer before any of them is first read, so a Get...String call never returns one
    /// of them unset.
    /// </summary>
    public static class Enums
    {
        #region enumeration ToString() helpers and strings

        /// <summary>
        /// Trace category texts. CatWarning, which works out to "[WARNING] Enums", is the category
        /// passed with every parse-failure warning in this class.
        /// </summary>
        private const string CatBase = "Enums";
        private const string CatInfo = "[INFO] " + CatBase;
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatWarning = "[WARNING] " + CatBase;

        /// <summary>
        /// Returns the cached member name for a SampleType, which matches sampleType.ToString() for
        /// each of the eleven listed members. Any other value, such as (SampleType)99, throws an
        /// ArgumentException with no message instead of falling back to ToString().
        /// </summary>
        public static string GetSampleTypeString(SampleType sampleType)
        {
            string s;
            switch (sampleType)
            {
                case SampleType.Blank:
                    s = SampleType_Blank;
                    break;

                case SampleType.Calibration:
                    s = SampleType_Calibration;
                    break;

                case SampleType.CC:
                    s = SampleType_CC;
                    break;

                case SampleType.DoubleBlank:
                    s = SampleType_DoubleBlank;
                    break;

                case SampleType.Matrix:
                    s = SampleType_Matrix;
                    break;

                case SampleType.MatrixBlank:
                    s = SampleType_MatrixBlank;
                    break;

                case SampleType.MatrixDup:
                    s = SampleType_MatrixDup;
                    break;

                case SampleType.QC:
                    s = SampleType_QC;
                    break;

                case SampleType.ResponseCheck:
                    s = SampleType_ResponseCheck;
                    break;

                case SampleType.Sample:
                    s = SampleType_Sample;
                    break;

                case SampleType.TuneCheck:
                    s = SampleType_TuneCheck;
                    break;

                default:
                    throw new ArgumentException();
            }

            return s;
        }

        /// <summary>
        /// Returns the cached name for one of the four listed CompoundType members. Any other value
        /// throws ArgumentException, following the same pattern as GetSampleTypeString.
        /// </summary>
        public static string GetCompoundTypeString(CompoundType compoundType)
        {
            string s;
            switch (compoundType)
            {
                case CompoundType.ISTD:
                    s = CompoundType_ISTD;
                    break;

                case CompoundType.MatrixSpike:
                    s = CompoundType_MatrixSpike;
                    break;

                case CompoundType.Surrogate:
                    s = CompoundType_Surrogate;
                    break;

                case CompoundType.Target:
                    s = CompoundType_Target;
                    break;

                default:
                    throw new ArgumentException();
            }

            return s;
        }

        /// <summary>
        /// Returns the cached name for one of the nine listed ScanType kinds. Any other value
        /// throws ArgumentException, so an unchecked value coming from a cast should not reach
        /// here.
        /// </summary>
        public static string GetScanTypeString(ScanType scanType)
        {
            string s;
            switch (scanType)
            {
                case ScanType.MRM:
                    s = ScanType_MRM;
                    break;

                case ScanType.Ms1Scan:
                    s = ScanType_Ms1Scan;
                    break;

                case ScanType.Ms1SIM:
                    s = ScanType_Ms1SIM;
                    break;

                case ScanType.Ms2Scan:
                    s = ScanType_Ms2Scan;
                    break;

                case ScanType.Ms2SIM:
                    s = ScanType_Ms2SIM;
                    break;

                case ScanType.NeutralGain:
                    s = ScanType_NeutralGain;
                    break;

                case ScanType.NeutralLoss:
                    s = ScanType_NeutralLoss;
                    break;

                case ScanType.PrecursorIon:
                    s = ScanType_PrecursorIon;
                    break;

                case ScanType.ProductIon:
                    s = ScanType_ProductIon;
                    break;

                default:
                    throw new ArgumentException();
            }

            return s;
        }

        /// <summary>
        /// Returns the cached name for any of the seven listed MSScanType members. Unlike most
        /// getters here, any other value does not throw. This includes Unspecified and any bitwise
        /// combination, and for these the method returns the enum's own ToString() text.
        /// </summary>
        public static string GetMSScanTypeString(MSScanType msScanType)
        {
            string s;
            switch (msScanType)
            {
                case MSScanType.MultipleReaction:
                    s = MSScanType_MultipleReaction;
                    break;

                case MSScanType.NeutralGain:
                    s = MSScanType_NeutralGain;
                    break;

                case MSScanType.NeutralLoss:
                    s = MSScanType_NeutralLoss;
                    break;

                case MSScanType.PrecursorIon:
                    s = MSScanType_PrecursorIon;
                    break;

                case MSScanType.ProductIon:
                    s = MSScanType_ProductIon;
                    break;

                case MSScanType.Scan:
                    s = MSScanType_Scan;
                    break;

                case MSScanType.SelectedIon:
                    s = MSScanType_SelectedIon;
                    break;

                default:
                    s = msScanType.ToString();
                    break;
            }

            return s;
        }

        /// <summary>
        /// Returns Polarity_Positive or Polarity_Negative for the two listed members. Any other
        /// IonPolarity value falls back to its own ToString() text instead of throwing.
        /// </summary>
        public static string GetIonPolarityString(IonPolarity polarity)
        {
            string s;
            switch (polarity)
            {
                case IonPolarity.Positive:
                    s = Polarity_Positive;
                    break;

                case IonPolarity.Negative:
                    s = Polarity_Negative;
                    break;

                default:
                    s = polarity.ToString();
                    break;
            }

            return s;
        }

        /// <summary>
        /// Returns the cached name for Percent, PPM or Thomsons. Any other MZDeltaUnits value
        /// throws ArgumentException.
        /// </summary>
        public static string GetMZDeltaUnitsString(MZDeltaUnits mzDeltaUnits)
        {
            string s;
            switch (mzDeltaUnits)
            {
                case MZDeltaUnits.Percent:
                    s = MZDeltaUnits_Percent;
                    break;

                case MZDeltaUnits.PPM:
                    s = MZDeltaUnits_PPM;
                    break;

                case MZDeltaUnits.Thomsons:
                    s = MZDeltaUnits_Thomsons;
                    break;

                default:
                    throw new ArgumentException();
            }

            return s;
        }

        /// <summary>
        /// Returns the cached name for each of the eleven listed integrator kinds. Any other
        /// IntegratorType value throws ArgumentException, so an unchecked cast from an integer can
        /// make this call fail.
        /// </summary>
        public static string GetIntegratorTypeString(IntegratorType integratorType)
        {
            string s;
            switch (integratorType)
            {
                case IntegratorType.Agile:
                    s = IntegratorType_Agile;
                    break;

                case IntegratorType.Agile2:
                    s = IntegratorType_Agile2;
                    break;

                case IntegratorType.AutoMagic:
                    s = IntegratorType_AutoMagic;
                    break;

                case IntegratorType.AutoMagic_GC:
                    s = IntegratorType_AutoMagic_GC;
                    break;

                case IntegratorType.AutoMagic_LC:
                    s = IntegratorType_AutoMagic_LC;
                    break;

                case IntegratorType.Claire:
                    s = IntegratorType_Claire;
                    break;

                case IntegratorType.FollowBaseline_GC:
                    s = IntegratorType_FollowBaseline_GC;
                    break;

                case IntegratorType.FollowBaseline_LC:
                    s = IntegratorType_FollowBaseline_LC;
                    break;

                case IntegratorType.Genie:
                    s = IntegratorType_Genie;
                    break;

                case IntegratorType.RTE:
                    s = IntegratorType_RTE;
                    break;

                case IntegratorType.SpectralSummer:
                    s = IntegratorType_SpectralSummer;
                    break;

                default:
                    throw new ArgumentException();
            }

            return s;
        }

        /// <summary>
        /// Returns the cached name for one of the four PeakStatus members. Any other value throws,
        /// which matches ParsePeakStatus: that method also accepts only the four single codes.
        /// </summary>
        public static string GetPeakStatusString(PeakStatus peakStatus)
        {
            string s;
            switch (peakStatus)
            {
                case PeakStatus.Accepted:
                    s = PeakStatus_Accepted;
                    break;

                case PeakStatus.Inspect:
                    s = PeakStatus_Inspect;
                    break;

                case PeakStatus.Rejected:
                    s = PeakStatus_Rejected;
                    break;

                case PeakStatus.Unspecified:
                    s = PeakStatus_Unspecified;
                    break;

                default:
                    throw new ArgumentException();
            }

            return s;
        }

        /// <summary>
        /// Only an exact single-flag value matches a case. A combined value such as AreaProblem |
        /// WidthProblem matches none of them and goes to the default, which returns the enum's own
        /// ToString() text instead of throwing.
        /// </summary>
        public static string GetPeakErrorFlagsString(PeakErrorFlags peakErrorFlags)
        {
            string s;
            switch (peakErrorFlags)
            {
                case PeakErrorFlags.AreaProblem:
                    s = PeakErrorFlags_AreaProblem;
                    break;

                case PeakErrorFlags.HeightProblem:
                    s = PeakErrorFlags_HeightProblem;
                    break;

                case PeakErrorFlags.InterferenceProblem:
                    s = PeakErrorFlags_InterferenceProblem;
                    break;

                case PeakErrorFlags.MergeProblem:
                    s = PeakErrorFlags_MergeProblem;
                    break;

                case PeakErrorFlags.NoProblem:
                    s = PeakErrorFlags_NoProblem;
                    break;

                case PeakErrorFlags.SeriousProblem:
                    s = PeakErrorFlags_SeriousProblem;
                    break;

                case PeakErrorFlags.Spiky:
                    s = PeakErrorFlags_Spiky;
                    break;

                case PeakErrorFlags.SymmetryProblem:
                    s = PeakErrorFlags_SymmetryProblem;
                    break;

                case PeakErrorFlags.ThresholdedDataProblem:
                   s = PeakErrorFlags_ThresholdedDataProblem;
                    break;

                case PeakErrorFlags.WidthProblem:
                    s = PeakErrorFlags_WidthProblem;
                    break;

                default:
                    s = peakErrorFlags.ToString();
                    break;
            }

            return s;
        }

        /// <summary>
        /// Returns the cached name for one of the four selection criteria. Any other
        /// PeakSelectionCriterion value throws ArgumentException.
        /// </summary>
        public static string GetPeakSelectionCriterionString(PeakSelectionCriterion peakSelectionCriterion)
        {
            string s;
            switch (peakSelectionCriterion)
            {
                case PeakSelectionCriterion.CloseRT:
                    s = PeakSelectionCriterion_CloseRT;
                    break;

                case PeakSelectionCriterion.CloseRTQual:
                    s = PeakSelectionCriterion_CloseRTQual;
                    break;

                case PeakSelectionCriterion.GreatestQValue:
                    s = PeakSelectionCriterion_GreatestQValue;
                    break;

                case PeakSelectionCriterion.GreatestResponse:
                    s = PeakSelectionCriterion_GreatestResponse;
                    break;

                default:
                    throw new ArgumentException();
            }

            return s;
        }

        /// <summary>
        /// Returns the cached name for one of the five noise kinds. Any other NoiseType value
        /// throws ArgumentException.
        /// </summary>
        public static string GetNoiseTypeString(NoiseType noiseType)
        {
            string s;
            switch (noiseType)
            {
                case NoiseType.ASTM:
                    s = NoiseType_ASTM;
                    break;

                case NoiseType.AutoRMS:
                    s = NoiseType_AutoRMS;
                    break;

                case NoiseType.PeakToPeak:
                    s = NoiseType_PeakToPeak;
                    break;

                case NoiseType.PeakToPeakDrift:
                    s = NoiseType_PeakToPeakDrift;
                    break;

                case NoiseType.RMS:
                    s = NoiseType_RMS;
                    break;

                default:
                    throw new ArgumentException();
            }

            return s;
        }

        /// <summary>
        /// Returns directly from each case instead of going through a local. Any value other than
        /// Relative or Absolute throws, and that includes an undefined number passed through the
        /// int overload of ParseUncertaintyMode.
        /// </summary>
        public static string GetUncertaintyModeString(UncertaintyMode uncertaintyMode)
        {
            switch (uncertaintyMode)
            {
                case UncertaintyMode.Relative:
                    return UncertaintyMode_Relative;

                case UncertaintyMode.Absolute:
                    return UncertaintyMode_Absolute;

                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Returns the cached name for one of the five calibration kinds. Any other CalibrationType
        /// value throws ArgumentException.
        /// </summary>
        public static string GetCalibrationTypeString(CalibrationType calibrationType)
        {
            string s;
            switch (calibrationType)
            {
                case CalibrationType.Calibration:
                    s = CalibrationType_Calibration;
                    break;

                case CalibrationType.CC:
                    s = CalibrationType_CC;
                    break;

                case CalibrationType.Method:
                    s = CalibrationType_Method;
                    break;

                case CalibrationType.QC:
                    s = CalibrationType_QC;
                    break;

                case CalibrationType.ZeroStandard:
                    s = CalibrationType_ZeroStandard;
                    break;

                default:
                    throw new ArgumentException();
            }

            return s;
        }

        #endregion

        #region enumeration conversions

        /// <summary>
        /// Enum.Parse is case-sensitive here, so "mrm" fails if the member is spelled MRM. It also
        /// accepts a numeric string such as "42" and returns that value even if no member has it. A
        /// null, empty or unknown name makes Enum.Parse throw. The catch then keeps the preset MRM
        /// and traces a warning, so callers never see an exception from this method.
        /// </summary>
        public static ScanType ParseScanType(string str)
        {
            ScanType result = ScanType.MRM;
            try
            {
                // Enum.Parse returns an object, and the cast unboxes it. A comma-separated list of
                // names is also accepted, and the named values are OR-ed together.
                result = (ScanType)Enum.Parse(typeof(ScanType), str);
            }
            catch (Exception)
            {
                // Whether the warning is written depends on ts.TraceWarning. The returned default
                // is the same either way.
                Trace.WriteLineIf(ts.TraceWarning,
                                  "Unknown ScanType = " + str + ", defaulting to " + result.ToString(),
                                  CatWarning);
            }
            return result;
        }

        /// <summary>
        /// Maps an MSScanType kind back to a ScanType. MSScanType has no MS1/MS2 split, so Scan and
        /// SelectedIon resolve to the Ms2 variants, never to Ms1Scan or Ms1SIM.
        /// </summary>
        public static ScanType ToScanType(MSScanType msScanType)
        {
            ScanType st;
            switch (msScanType)
            {
                case MSScanType.MultipleReaction:
                    st = ScanType.MRM;
                    break;

                case MSScanType.NeutralGain:
                    st = ScanType.NeutralGain;
                    break;

                case MSScanType.NeutralLoss:
                    st = ScanType.NeutralLoss;
                    break;

                case MSScanType.PrecursorIon:
                    st = ScanType.PrecursorIon;
                    break;

                case MSScanType.ProductIon:
                    st = ScanType.ProductIon;
                    break;

                case MSScanType.SelectedIon:
                    st = ScanType.Ms2SIM;
                    break;

                case MSScanType.Scan:
                    st = ScanType.Ms2Scan;
                    break;

                default:
                    // The default branch handles values that are not exactly one listed member,
                    // such as a bitwise combination. The Scan bit is tested before the
                    // MultipleReaction bit, so MSScanType.Scan | MSScanType.MultipleReaction
                    // returns Ms2Scan. A value with neither bit set throws ArgumentException.
                    if ((MSScanType.Scan & msScanType) != 0)
                        st = ScanType.Ms2Scan;
                    else
                    {
                        if ((MSScanType.MultipleReaction & msScanType) != 0)
                            st = ScanType.MRM;
                        else
                            throw new ArgumentException();
                    }
                    break;
            }
            return st;
        }

        /// <summary>
        /// Ms1 and Ms2 kinds collapse onto the same MSScanType. An unlisted scan kind returns
        /// MSScanType.Unspecified instead of throwing.
        /// </summary>
        public static MSScanType ToMSScanType(ScanType scanType)
        {
            MSScanType ms;
            switch (scanType)
            {
                case ScanType.MRM:
                    ms = MSScanType.MultipleReaction;
                    break;

                // A round trip is not the identity. Ms1Scan becomes Scan here, and
                // ToScanType(Scan) returns Ms2Scan. Likewise Ms1SIM becomes SelectedIon and then
                // Ms2SIM.
                case ScanType.Ms1Scan:
                case ScanType.Ms2Scan:
                    ms = MSScanType.Scan;
                    break;

                case ScanType.Ms1SIM:
                case ScanType.Ms2SIM:
                    ms = MSScanType.SelectedIon;
                    break;

                case ScanType.NeutralGain:
                    ms = MSScanType.NeutralGain;
                    break;

                case ScanType.NeutralLoss:
                    ms = MSScanType.NeutralLoss;
                    break;

                case ScanType.PrecursorIon:
                    ms = MSScanType.PrecursorIon;
                    break;

                case ScanType.ProductIon:
                    ms = MSScanType.ProductIon;
                    break;

                default:
                    ms = MSScanType.Unspecified;
                    break;
            }

            return ms;
        }

        /// <summary>
        /// Groups scan kinds by MS level. MRM, PrecursorIon, ProductIon, Ms2Scan and Ms2SIM give
        /// MS2. Ms1Scan, Ms1SIM, NeutralGain and NeutralLoss give MS. Any other value gives Unknown
        /// instead of throwing, so this method accepts the same inputs as ToMSScanType.
        /// </summary>
        public static Agilent.MassSpectrometry.DataAnalysis.MSLevel ToMSLevel(ScanType scanType)
        {
            Agilent.MassSpectrometry.DataAnalysis.MSLevel msLevel;
            switch (scanType)
            {
                case ScanType.MRM:
                    msLevel = Agilent.MassSpectrometry.DataAnalysis.MSLevel.MS2;
                    break;

                case ScanType.Ms1Scan:
                case ScanType.Ms1SIM:
                case ScanType.NeutralGain:
                case ScanType.NeutralLoss:
                    msLevel = Agilent.MassSpectrometry.DataAnalysis.MSLevel.MS;
                    break;

                case ScanType.PrecursorIon:
                case ScanType.ProductIon:
                case ScanType.Ms2Scan:
                case ScanType.Ms2SIM:
                    msLevel = Agilent.MassSpectrometry.DataAnalysis.MSLevel.MS2;
                    break;

                default:
                    msLevel = Agilent.MassSpectrometry.DataAnalysis.MSLevel.Unknown;
                    break;
            }

            return msLevel;
        }

        /// <summary>
        /// Splits a combined MSScanType value into the defined members it contains. They come out
        /// in the order Enum.GetValues returns them, which is ascending by unsigned value. A member
        /// is kept when it shares at least one bit with scanTypes, not only when all of its bits
        /// are present. An input that shares no bit with any kept member returns an empty array,
        /// not null.
        /// </summary>
        public static MSScanType[] ParseScanTypes(MSScanType scanTypes)
        {
            // GetValues lists every defined member. Only the four values tested below are
            // excluded, so any other composite member of MSScanType would be returned as if it
            // were a single kind.
            MSScanType[] definedMSScanTypes = (MSScanType[])Enum.GetValues(typeof(MSScanType));
            // The capacity is the number of defined members. That is the most this list can hold,
            // since each defined value is added at most once, so the list never regrows.
            List<MSScanType> scanTypeList = new List<MSScanType>(definedMSScanTypes.Length);

            foreach (MSScanType mst in definedMSScanTypes)
            {
                // These values are compositions, defined in terms of MSScanType enums already.
                // Therefore, discard.
                //
                if (mst != MSScanType.All_MS1 &&
                    mst != MSScanType.All_MS2 &&
                    mst != MSScanType.Unspecified &&
                    mst != (MSScanType.All_MS1 | MSScanType.All_MS2)) {
                    // The test is done on the int values and uses > 0. For input MSScanType.Scan |
                    // MSScanType.SelectedIon, both of those members are added, along with any
                    // other kept member that shares a bit with them.
                    if (((int)scanTypes & (int)mst) > 0)
                        scanTypeList.Add(mst);
                }
            }

            return scanTypeList.ToArray();
        }

        /// <summary>
        /// Follows the same rules as ParseScanType: case-sensitive names, numeric strings accepted,
        /// and on any failure Relative is returned and a warning traced.
        /// </summary>
        public static UncertaintyMode ParseUncertaintyMode(string str)
        {
            UncertaintyMode result = UncertaintyMode.Relative;
            try
            {
                result = (UncertaintyMode)Enum.Parse(typeof(UncertaintyMode), str);
            }
            catch (Exception)
            {
                Trace.WriteLineIf(ts.TraceWarning,
                                  "Unknown UncertaintyMode = " + str + ", defaulting to " + result.ToString(),
                                  CatWarning);
            }
            return result;
        }

        /// <summary>
        /// The cast from int to an enum does not check the value. Any integer, such as 99, comes
        /// back as (UncertaintyMode)99 rather than Relative, and no warning is written. Such a
        /// value later makes GetUncertaintyModeString throw.
        /// </summary>
        public static UncertaintyMode ParseUncertaintyMode(int intValue)
        {
            UncertaintyMode result = UncertaintyMode.Relative;
            try
            {
                result = (UncertaintyMode)intValue;
            }
            catch (Exception)
            {
                Trace.WriteLineIf(ts.TraceWarning,
                                  "Unknown UncertaintyMode value = " + intValue + ", defaulting to " + result.ToString(),
                                  CatWarning);
            }
            return result;
        }

        /// <summary>
        /// Forwards to the two-argument overload, using Percent as the fallback when the text does
        /// not parse.
        /// </summary>
        public static RTRecognitionWindowUnits ParseRTRecognitionWindowUnits(string str)
        {
            return ParseRTRecognitionWindowUnits(str, RTRecognitionWindowUnits.Percent);
        }
        /// <summary>
        /// Works like ParseScanType, except that the caller chooses the fallback. The warning text
        /// names the fallback that is actually returned.
        /// </summary>
        public static RTRecognitionWindowUnits ParseRTRecognitionWindowUnits(string str, RTRecognitionWindowUnits defaultValue)
        {
            RTRecognitionWindowUnits result = defaultValue;
            try
            {
                result = (RTRecognitionWindowUnits)Enum.Parse(typeof(RTRecognitionWindowUnits), str);
            }
            catch (Exception)
            {
                Trace.WriteLineIf(ts.TraceWarning,
                                  "Unknown RTRecognitionWindowUnits = " + str + ", defaulting to " + result.ToString(),
                                  CatWarning);
            }
            return result;
        }

        /// <summary>
        /// Forwards to the two-argument int overload, using Percent as the fallback.
        /// </summary>
        public static RTRecognitionWindowUnits ParseRTRecognitionWindowUnits(int intValue)
        {
            return ParseRTRecognitionWindowUnits(intValue, RTRecognitionWindowUnits.Percent);
        }
        /// <summary>
        /// As with the int overload of ParseUncertaintyMode, the unchecked cast passes any integer
        /// through. An undefined number such as -1 therefore comes back cast as it is, and
        /// defaultValue is not substituted for it.
        /// </summary>
        public static RTRecognitionWindowUnits ParseRTRecognitionWindowUnits(int intValue, RTRecognitionWindowUnits defaultValue)
        {
            RTRecognitionWindowUnits result = defaultValue;
            try
            {
                result = (RTRecognitionWindowUnits)intValue;
            }
            catch (Exception)
            {
                Trace.WriteLineIf(ts.TraceWarning,
                                  "Unknown RTRecognitionWindowUnits value = " + intValue + ", defaulting to " + result.ToString(),
                                  CatWarning);
            }
            return result;
        }

        /// <summary>
        /// On a null, empty or unknown name, returns GreatestResponse and traces a warning. Valid
        /// names must match the member spelling exactly.
        /// </summary>
        public static PeakSelectionCriterion ParsePeakSelectionCriterion(string str)
        {
            PeakSelectionCriterion result = PeakSelectionCriterion.GreatestResponse;
            try
            {
                result = (PeakSelectionCriterion)Enum.Parse(typeof(PeakSelectionCriterion), str);
            }
            catch (Exception)
            {
                Trace.WriteLineIf(ts.TraceWarning,
                                  "Unknown PeakSelectionCriterion value = " + str + ", defaulting to " + result.ToString(),
                                  CatWarning);
            }
            return result;
        }

        /// <summary>
        /// On a null, empty or unknown name, returns ASTM and traces a warning.
        /// </summary>
        public static NoiseType ParseNoiseType(string str)
        {
            NoiseType result = NoiseType.ASTM;
            try
            {
                result = (NoiseType)Enum.Parse(typeof(NoiseType), str);
            }
            catch (Exception)
            {
                Trace.WriteLineIf(ts.TraceWarning,
                                "Unknown NoiseType value = " + str + ", defaulting to " + result.ToString(),
                                CatWarning);
            }
            return result;
        }

        /// <summary>
        /// On failure, returns the UnitedStatesPharmacopoeia member of SymmetryCalculationType and
        /// traces a warning.
        /// </summary>
        public static SymmetryCalculationType ParseSymmetryCalculationType(string str)
        {
            SymmetryCalculationType result = SymmetryCalculationType.UnitedStatesPharmacopoeia;
            try
            {
                result = (SymmetryCalculationType)Enum.Parse(typeof(SymmetryCalculationType), str);
            }
            catch (Exception)
            {
                Trace.WriteLineIf(ts.TraceWarning,
                                  "Unknown SymmetryCalculationType value = " + str + ", defaulting to " + result.ToString(),
                                  CatWarning);
            }
            return result;
        }

        /// <summary>
        /// On failure, returns the UnitedStatesPharmacopoeia member of PlatesCalculationType, which
        /// is a separate enum from the symmetry and resolution types.
        /// </summary>
        public static PlatesCalculationType ParsePlatesCalculationType(string str)
        {
            PlatesCalculationType result = PlatesCalculationType.UnitedStatesPharmacopoeia;
            try
            {
                result = (PlatesCalculationType)Enum.Parse(typeof(PlatesCalculationType), str);
            }
            catch (Exception)
            {
                Trace.WriteLineIf(ts.TraceWarning,
                                  "Unknown PlatesCalculationType value = " + str + ", defaulting to " + result.ToString(),
                                  CatWarning);
            }
            return result;
        }

        /// <summary>
        /// On failure, returns ResolutionCalculationType.UnitedStatesPharmacopoeia. The
        /// valley-height ratio kinds are only returned when their exact names are given.
        /// </summary>
        public static ResolutionCalculationType ParseResolutionCalculationType(string str)
        {
            ResolutionCalculationType result = ResolutionCalculationType.UnitedStatesPharmacopoeia;
            try
            {
                result = (ResolutionCalculationType)Enum.Parse(typeof(ResolutionCalculationType), str);
            }
            catch (Exception)
            {
                Trace.WriteLineIf(ts.TraceWarning,
                                  "Unknown ResolutionCalculationType value = " + str + ", defaulting to " + result.ToString(),
                                  CatWarning);
            }
            return result;
        }

        /// <summary>
        /// On failure, returns SmoothingType.None, so bad text turns smoothing off instead of
        /// raising an error.
        /// </summary>
        public static SmoothingType ParseSmoothingType(string str)
        {
            SmoothingType result = SmoothingType.None;
            try
            {
                result = (SmoothingType)Enum.Parse(typeof(SmoothingType), str);
            }
            catch (Exception)
            {
                Trace.WriteLineIf(ts.TraceWarning,
                                  "Unknown SmoothingType value = " + str + ", defaulting to " + result.ToString(),
                                  CatWarning);
            }
            return result;
        }

        /// <summary>
        /// Only the two Savitzky-Golay kinds have a counterpart here. None, Gaussian and any other
        /// SmoothingType give SmoothingFunctionType.None, so a Gaussian setting is not carried
        /// through this conversion.
        /// </summary>
        public static SmoothingFunctionType ToSmoothingFunctionType(SmoothingType smoothType)
        {
            SmoothingFunctionType smoothFunctionType;
            switch (smoothType)
            {
                case SmoothingType.SavitzkyGolay23:
                    smoothFunctionType = SmoothingFunctionType.SavitzkyGolay23;
                    break;

                case SmoothingType.SavitzkyGolay45:
                    smoothFunctionType = SmoothingFunctionType.SavitzkyGolay45;
                    break;

                default:
                    smoothFunctionType = SmoothingFunctionType.None;
                    break;
            }

            return smoothFunctionType;
        }

        /// <summary>
        /// On failure, returns Agile2 and traces a warning. Agile2 is not counted by
        /// IsParameterFreeIntegrator, so a name that fails to parse yields an integrator that the
        /// predicates treat as taking parameters.
        /// </summary>
        public static IntegratorType ParseIntegratorType(string intTypeName)
        {
            IntegratorType result = IntegratorType.Agile2;
            try
            {
                result = (IntegratorType)Enum.Parse(typeof(IntegratorType), intTypeName);
            }
            catch (Exception)
            {
                Trace.WriteLineIf(ts.TraceWarning,
                                  "Unknown IntegratorType value = " + intTypeName + ", defaulting to " + result.ToString(),
                                  CatWarning);
            }
            return result;
        }

        /// <summary>
        /// Compares against the cached names with string ==, which is ordinal and case-sensitive,
        /// so "matrix" gives false. A null name returns false instead of throwing.
        /// </summary>
        public static bool IsMatrixSample(string sampleTypeName)
        {
            return (SampleType_Matrix == sampleTypeName
                || SampleType_MatrixDup == sampleTypeName
                || SampleType_MatrixBlank == sampleTypeName);
        }

        /// <summary>
        /// Indicates if the given sample value is C or Q
        /// </summary>
        /// <param name="sampleTypeName">Value of sample</param>
        /// <returns>True if sample value is C or Q; False otherwise</returns>
        public static bool IsCalibrationOrQCSample(string sampleTypeName)
        {
            // Uses the same exact comparison as IsMatrixSample. CC is not included here;
            // IsCalibrationOrQCOrCCSample adds it.
            return (SampleType_Calibration == sampleTypeName || SampleType_QC == sampleTypeName);
        }

        /// <summary>
        /// Indicates if the given sample type is C or Q
        /// </summary>
        /// <param name="sampleType">Value of sample type</param>
        /// <returns>True if sample value is Calibration or QC; False otherwise</returns>
        public static bool IsCalibrationOrQCSample(SampleType sampleType)
        {
            return ((SampleType.Calibration == sampleType) || (SampleType.QC == sampleType));
        }

        /// <summary>
        /// Indicates if the given sample value is CC
        /// </summary>
        /// <param name="sampleTypeName">Value of sample</param>
        /// <returns>True if sample value is CC; False otherwise</returns>
        public static bool IsCCSample(string sampleTypeName)
        {
            // Exact, case-sensitive match against the cached CC name. A null name gives false.
            return SampleType_CC == sampleTypeName;
        }

        /// <summary>
        /// Indicates if the given sample value is C, Q or CC
        /// </summary>
        /// <param name="sampleTypeName">Value of sample</param>
        /// <returns>True if sample value is C, or Q or CC; False otherwise</returns>
        public static bool IsCalibrationOrQCOrCCSample(string sampleTypeName)
        {
            // This is the string form of the enum overload below, and for a valid name the two
            // agree.
            return (SampleType_Calibration == sampleTypeName ||
                    SampleType_QC == sampleTypeName          ||
                    SampleType_CC == sampleTypeName);
        }

        /// <summary>
        /// Indicates if the given sample type is Calibration,QC or CC
        /// </summary>
        /// <param name="sampleType">Value of sample type</param>
        /// <returns>True if sample value is Calibration, QC or CC; False otherwise</returns>
        public static bool IsCalibrationOrQCOrCCSample(SampleType sampleType)
        {
            return ( (SampleType.Calibration == sampleType)
                  || (SampleType.QC == sampleType)
                  || (SampleType.CC == sampleType) );
        }

        /// <summary>
        /// Indicates if the given sample value is Blank or DoubleBlank
        /// </summary>
        /// <param name="sampleTypeName">Value of sample</param>
        /// <returns>True if sample value is Blank or DoubleBlank</returns>
        public static bool IsBlankSample(string sampleTypeName)
        {
            // DoubleBlank counts as a blank, but MatrixBlank does not; MatrixBlank is classified
            // by IsMatrixSample instead.
            return (SampleType_Blank == sampleTypeName || SampleType_DoubleBlank == sampleTypeName);
        }

        /// <summary>
        /// Indicates if the given sample value is Blank or DoubleBlank
        /// </summary>
        /// <param name="sampleType">Value of sample</param>
        /// <returns>True if sample value is Blank or DoubleBlank</returns>
        public static bool IsBlankSample(SampleType sampleType)
        {
            return (SampleType.Blank == sampleType || SampleType.DoubleBlank == sampleType);
        }

        /// <summary>
        /// Indicates if specified Integrator type is a parameter-free integrator.
        /// </summary>
        /// <param name="integratorType">Type of integrator.</param>
        /// <returns>True if integrator does not support parameters, otherwise false.</returns>
        public static bool IsParameterFreeIntegrator(IntegratorType integratorType)
        {
            // Agile2 is in none of the three groups, so it returns false, as do Claire, Genie, RTE
            // and SpectralSummer.
            return IsMsIntegrator(integratorType) || IsMsMsIntegrator(integratorType) || IsAgileIntegrator(integratorType);
        }

        /// <summary>
        /// Indicates if specified Integrator type is an MS auto-integrator.
        /// </summary>
        /// <param name="integratorType">Type of integrator.</param>
        /// <returns>True if integrator is an MS auto-integrator, otherwise false.</returns>
        public static bool IsMsIntegrator(IntegratorType integratorType)
        {
            return (integratorType == IntegratorType.FollowBaseline_GC 
                || integratorType == IntegratorType.FollowBaseline_LC);
        }

        /// <summary>
        /// Indicates if specified Integrator type is an MS/MS auto-integrator.
        /// </summary>
        /// <param name="integratorType">Type of integrator.</param>
        /// <returns>True if integrator is an MS/MS auto-integrator, otherwise false.</returns>
        public static bool IsMsMsIntegrator(IntegratorType integratorType)
        {
            // There is no default case, so any value outside the three AutoMagic kinds drops out
            // of the switch and returns false.
            switch (integratorType)
            {
                case IntegratorType.AutoMagic:
                case IntegratorType.AutoMagic_GC:
                case IntegratorType.AutoMagic_LC:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Indicates if specified Integrator type is an Agile auto-integrator.
        /// </summary>
        /// <param name="integratorType">Type of integrator.</param>
        /// <returns>True if integrator is an Agile auto-integrator, otherwise false.</returns>
        public static bool IsAgileIntegrator(IntegratorType integratorType)
        {
            return (integratorType == IntegratorType.Agile);
        }

        /// <summary>
        /// Indicates if specified Integrator type is a parameter-free integrator.
        /// </summary>
        /// <param name="integratorType">Type of integrator.</param>
        /// <returns>True if integrator does not support parameters, otherwise false.</returns>
        public static bool IsParameterFreeIntegrator(string integratorType)
        {
            // Calls the string overloads, which compare the text with member names
            // case-sensitively. An unknown or null name gives false, not the exception that
            // Enum.Parse would raise.
            return IsMsIntegrator(integratorType) || IsMsMsIntegrator(integratorType) || IsAgileIntegrator(integratorType);
        }

        /// <summary>
        /// Indicates if specified Integrator type is an MS/MS auto-integrator.
        /// </summary>
        /// <param name="integratorType">Type of integrator.</param>
        /// <returns>True if integrator is an MS/MS auto-integrator, otherwise false.</returns>
        public static bool IsMsMsIntegrator(string integratorType)
        {
            // Builds the names with ToString() on each call instead of using the cached
            // IntegratorType_ fields. The text compared is the same, so the result matches
            // IsMsMsIntegrator(IntegratorType) for each valid name.
            if (integratorType == IntegratorType.AutoMagic.ToString() || 
                integratorType == IntegratorType.AutoMagic_GC.ToString() ||
                integratorType == IntegratorType.AutoMagic_LC.ToString())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Indicates if specified Integrator type is an MS auto-integrator.
        /// </summary>
        /// <param name="integratorType">Type of integrator.</param>
        /// <returns>True if integrator is an MS auto-integrator, otherwise false.</returns>
        public static bool IsMsIntegrator(string integratorType)
        {
            // Same approach as the MS/MS check: the two FollowBaseline names are rebuilt from the
            // enum on each call.
            if (integratorType == IntegratorType.FollowBaseline_GC.ToString()
                || integratorType == IntegratorType.FollowBaseline_LC.ToString())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Indicates if specified Integrator type is an Agile auto-integrator.
        /// </summary>
        /// <param name="integratorType">Type of integrator.</param>
        /// <returns>True if integrator is an Agile auto-integrator, otherwise false.</returns>
        public static bool IsAgileIntegrator(string integratorType)
        {
            // Uses the cached field, so "Agile2" does not match; only the exact text of
            // IntegratorType.Agile does.
            return (integratorType == IntegratorType_Agile);
        }

        /// <summary>
        /// Translates an integer peak-status code using the PEAK_STATUS_ constants declared at the
        /// end of this class. Only the four exact codes 0, 1, 2 and 4 are accepted. A combined code
        /// such as 3, or any other number, throws ArgumentException, unlike ParsePeakErrorFlags,
        /// which accepts combinations.
        /// </summary>
        public static PeakStatus ParsePeakStatus(int peakStatus)
        {
            switch (peakStatus)
            {
                case PEAK_STATUS_UNSPECIFIED:
                    return PeakStatus.Unspecified;

                case PEAK_STATUS_ACCEPTED:
                    return PeakStatus.Accepted;

                case PEAK_STATUS_INSPECT:
                    return PeakStatus.Inspect;

                case PEAK_STATUS_REJECTED:
                    return PeakStatus.Rejected;

                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Translates an integer error code into PeakErrorFlags. A code equal to a single
        /// PEAK_ERROR_ constant maps straight to its member, and any other code is treated as a set
        /// of bits. The mapping goes through names, so the enum's own numeric values need not equal
        /// these constants.
        /// </summary>
        public static PeakErrorFlags ParsePeakErrorFlags(int peakErrorFlags)
        {
            switch (peakErrorFlags)
            {
                case PEAK_ERROR_AREA_PROBLEM:
                    return PeakErrorFlags.AreaProblem;

                case PEAK_ERROR_HEIGHT_PROBLEM:
                    return PeakErrorFlags.HeightProblem;

                case PEAK_ERROR_INTERFERENCE_PROBLEM:
                    return PeakErrorFlags.InterferenceProblem;

                case PEAK_ERROR_MERGE_PROBLEM:
                    return PeakErrorFlags.MergeProblem;

                case PEAK_ERROR_NO_PROBLEM:
                    return PeakErrorFlags.NoProblem;

                case PEAK_ERROR_SERIOUS_PROBLEM:
                    return PeakErrorFlags.SeriousProblem;

                case PEAK_ERROR_SPIKY:
                    return PeakErrorFlags.Spiky;

                case PEAK_ERROR_SYMMETRY_PROBLEM:
                    return PeakErrorFlags.SymmetryProblem;

                case PEAK_ERROR_THRESHOLDED_DATA_PROBLEM:
                    return PeakErrorFlags.ThresholdedDataProblem;

                case PEAK_ERROR_WIDTH_PROBLEM:
                    return PeakErrorFlags.WidthProblem;

                default:
                {
                    // Must be a compound status
                    //
                    PeakErrorFlags peakErrorFlag = PeakErrorFlags.NoProblem;
                    // Each known bit is tested on its own and OR-ed into the result, starting from
                    // NoProblem. For example, 0x6 matches no case, so AreaProblem (0x2) and
                    // WidthProblem (0x4) are combined. Bits that no constant defines, such as
                    // 0x100, are dropped, so 0x100 alone returns NoProblem. -1 has every bit set
                    // and yields all nine flags.
                    if ((peakErrorFlags & PEAK_ERROR_AREA_PROBLEM) != 0)
                        peakErrorFlag |= PeakErrorFlags.AreaProblem;
                    if ((peakErrorFlags & PEAK_ERROR_HEIGHT_PROBLEM) != 0)
                        peakErrorFlag |= PeakErrorFlags.HeightProblem;
                    if ((peakErrorFlags & PEAK_ERROR_WIDTH_PROBLEM) != 0)
                        peakErrorFlag |= PeakErrorFlags.WidthProblem;
                    if ((peakErrorFlags & PEAK_ERROR_SYMMETRY_PROBLEM) != 0)
                        peakErrorFlag |= PeakErrorFlags.SymmetryProblem;
                    if ((peakErrorFlags & PEAK_ERROR_INTERFERENCE_PROBLEM) != 0)
                        peakErrorFlag |= PeakErrorFlags.InterferenceProblem;
                    if ((peakErrorFlags & PEAK_ERROR_MERGE_PROBLEM) != 0)
                        peakErrorFlag |= PeakErrorFlags.MergeProblem;
                    if ((peakErrorFlags & PEAK_ERROR_SPIKY) != 0)
                        peakErrorFlag |= PeakErrorFlags.Spiky;
                    if ((peakErrorFlags & PEAK_ERROR_THRESHOLDED_DATA_PROBLEM) != 0)
                        peakErrorFlag |= PeakErrorFlags.ThresholdedDataProblem;
                    if ((peakErrorFlags & PEAK_ERROR_SERIOUS_PROBLEM) != 0)
                        peakErrorFlag |= PeakErrorFlags.SeriousProblem;

                    return peakErrorFlag;
                }
            }
        }

        #endregion

        #region enumeration string names

        /// <summary>
        /// Each name is computed once, when the type initializes, from the member's ToString().
        /// These are the texts the Get...String methods return and the string predicates compare
        /// against, so renaming an enum member changes them as well.
        /// </summary>
        public static readonly string SampleType_Blank = SampleType.Blank.ToString();
        public static readonly string SampleType_Calibration = SampleType.Calibration.ToString();
        public static readonly string SampleType_CC = SampleType.CC.ToString();
        public static readonly string SampleType_DoubleBlank = SampleType.DoubleBlank.ToString();

        public static readonly string SampleType_Matrix = SampleType.Matrix.ToString();
        public static readonly string SampleType_MatrixBlank = SampleType.MatrixBlank.ToString();
        public static readonly string SampleType_MatrixDup = SampleType.MatrixDup.ToString();

        public static readonly string SampleType_QC = SampleType.QC.ToString();
        public static readonly string SampleType_ResponseCheck = SampleType.ResponseCheck.ToString();

        public static readonly string SampleType_Sample = SampleType.Sample.ToString();

        public static readonly string SampleType_TuneCheck = SampleType.TuneCheck.ToString();

        /// <summary>
        /// GetCompoundTypeString returns these four names.
        /// </summary>
        public static readonly string CompoundType_ISTD = CompoundType.ISTD.ToString();
        public static readonly string CompoundType_MatrixSpike = CompoundType.MatrixSpike.ToString();
        public static readonly string CompoundType_Surrogate = CompoundType.Surrogate.ToString();
        public static readonly string CompoundType_Target = CompoundType.Target.ToString();

        /// <summary>
        /// GetScanTypeString returns these names. ParseScanType accepts the same texts, because
        /// both come from the member names.
        /// </summary>
        public static readonly string ScanType_MRM = ScanType.MRM.ToString();
        public static readonly string ScanType_Ms1Scan = ScanType.Ms1Scan.ToString();
        public static readonly string ScanType_Ms1SIM = ScanType.Ms1SIM.ToString();
        public static readonly string ScanType_Ms2Scan = ScanType.Ms2Scan.ToString();
        public static readonly string ScanType_Ms2SIM = ScanType.Ms2SIM.ToString();
        public static readonly string ScanType_NeutralGain = ScanType.NeutralGain.ToString();
        public static readonly string ScanType_NeutralLoss = ScanType.NeutralLoss.ToString();
        public static readonly string ScanType_PrecursorIon = ScanType.PrecursorIon.ToString();
        public static readonly string ScanType_ProductIon = ScanType.ProductIon.ToString();

        /// <summary>
        /// GetMSScanTypeString returns one of these only for an exact single member. Other
        /// MSScanType values get their own ToString() text.
        /// </summary>
        public static readonly string MSScanType_MultipleReaction = MSScanType.MultipleReaction.ToString();
        public static readonly string MSScanType_NeutralGain = MSScanType.NeutralGain.ToString();
        public static readonly string MSScanType_NeutralLoss = MSScanType.NeutralLoss.ToString();
        public static readonly string MSScanType_PrecursorIon = MSScanType.PrecursorIon.ToString();
        public static readonly string MSScanType_ProductIon = MSScanType.ProductIon.ToString();
        public static readonly string MSScanType_Scan = MSScanType.Scan.ToString();
        public static readonly string MSScanType_SelectedIon = MSScanType.SelectedIon.ToString();

        /// <summary>
        /// GetIonPolarityString returns these two names.
        /// </summary>
        public static readonly string Polarity_Positive = IonPolarity.Positive.ToString();
        public static readonly string Polarity_Negative = IonPolarity.Negative.ToString();

        public static readonly string RTRecognitionWindowUnits_Minutes = RTRecognitionWindowUnits.Minutes.ToString();
        public static readonly string RTRecognitionWindowUnits_Percent = RTRecognitionWindowUnits.Percent.ToString();

        /// <summary>
        /// GetMZDeltaUnitsString returns these three names.
        /// </summary>
        public static readonly string MZDeltaUnits_Percent = MZDeltaUnits.Percent.ToString();
        public static readonly string MZDeltaUnits_PPM = MZDeltaUnits.PPM.ToString();
        public static readonly string MZDeltaUnits_Thomsons = MZDeltaUnits.Thomsons.ToString();

        /// <summary>
        /// GetPeakSelectionCriterionString returns these names, and ParsePeakSelectionCriterion
        /// parses the same texts.
        /// </summary>
        public static readonly string PeakSelectionCriterion_CloseRT = PeakSelectionCriterion.CloseRT.ToString();
        public static readonly string PeakSelectionCriterion_CloseRTQual = PeakSelectionCriterion.CloseRTQual.ToString();
        public static readonly string PeakSelectionCriterion_GreatestQValue = PeakSelectionCriterion.GreatestQValue.ToString();
        public static readonly string PeakSelectionCriterion_GreatestResponse = PeakSelectionCriterion.GreatestResponse.ToString();

        /// <summary>
        /// GetUncertaintyModeString returns these two names.
        /// </summary>
        public static readonly string UncertaintyMode_Absolute = UncertaintyMode.Absolute.ToString();
        public static readonly string UncertaintyMode_Relative = UncertaintyMode.Relative.ToString();
        
        /// <summary>
        /// GetCalibrationTypeString returns these five names.
        /// </summary>
        public static readonly string CalibrationType_Calibration = CalibrationType.Calibration.ToString();
        public static readonly string CalibrationType_CC = CalibrationType.CC.ToString();
        public static readonly string CalibrationType_Method = CalibrationType.Method.ToString();
        public static readonly string CalibrationType_QC = CalibrationType.QC.ToString();
        public static readonly string CalibrationType_ZeroStandard = CalibrationType.ZeroStandard.ToString();

        /// <summary>
        /// IsAgileIntegrator(string) compares against IntegratorType_Agile. The other string
        /// predicates rebuild their names from the enum instead.
        /// </summary>
        public static readonly string IntegratorType_Agile = IntegratorType.Agile.ToString();
        public static readonly string IntegratorType_Agile2 = IntegratorType.Agile2.ToString();
        public static readonly string IntegratorType_AutoMagic = IntegratorType.AutoMagic.ToString();
        public static readonly string IntegratorType_AutoMagic_GC = IntegratorType.AutoMagic_GC.ToString();
        public static readonly string IntegratorType_AutoMagic_LC = IntegratorType.AutoMagic_LC.ToString();
        public static readonly string IntegratorType_Claire = IntegratorType.Claire.ToString();
        public static readonly string IntegratorType_FollowBaseline_GC = IntegratorType.FollowBaseline_GC.ToString();
        public static readonly string IntegratorType_FollowBaseline_LC = IntegratorType.FollowBaseline_LC.ToString();
        public static readonly string IntegratorType_Genie = IntegratorType.Genie.ToString();
        public static readonly string IntegratorType_RTE = IntegratorType.RTE.ToString();
        public static readonly string IntegratorType_SpectralSummer = IntegratorType.SpectralSummer.ToString();

        /// <summary>
        /// GetPeakStatusString returns these four names, one for each code ParsePeakStatus accepts.
        /// </summary>
        public static readonly string PeakStatus_Accepted = PeakStatus.Accepted.ToString();
        public static readonly string PeakStatus_Inspect = PeakStatus.Inspect.ToString();
        public static readonly string PeakStatus_Rejected = PeakStatus.Rejected.ToString();
        public static readonly string PeakStatus_Unspecified = PeakStatus.Unspecified.ToString();

        /// <summary>
        /// These are the names of single flags. GetPeakErrorFlagsString returns one of them only
        /// for an exact single-flag value.
        /// </summary>
        public static readonly string PeakErrorFlags_AreaProblem = PeakErrorFlags.AreaProblem.ToString();
        public static readonly string PeakErrorFlags_HeightProblem = PeakErrorFlags.HeightProblem.ToString();
        public static readonly string PeakErrorFlags_InterferenceProblem = PeakErrorFlags.InterferenceProblem.ToString();
        public static readonly string PeakErrorFlags_MergeProblem = PeakErrorFlags.MergeProblem.ToString();
        public static readonly string PeakErrorFlags_NoProblem = PeakErrorFlags.NoProblem.ToString();
        public static readonly string PeakErrorFlags_SeriousProblem = PeakErrorFlags.SeriousProblem.ToString();
        public static readonly string PeakErrorFlags_Spiky = PeakErrorFlags.Spiky.ToString();
        public static readonly string PeakErrorFlags_SymmetryProblem = PeakErrorFlags.SymmetryProblem.ToString();
        public static readonly string PeakErrorFlags_ThresholdedDataProblem = PeakErrorFlags.ThresholdedDataProblem.ToString();
        public static readonly string PeakErrorFlags_WidthProblem = PeakErrorFlags.WidthProblem.ToString();

        public static readonly string SmoothingType_Gaussian = SmoothingType.Gaussian.ToString();
        public static readonly string SmoothingType_None = SmoothingType.None.ToString();
        public static readonly string SmoothingType_SG23 = SmoothingType.SavitzkyGolay23.ToString();
        public static readonly string SmoothingType_SG45 = SmoothingType.SavitzkyGolay45.ToString();

        /// <summary>
        /// GetNoiseTypeString returns these five names, and ParseNoiseType parses the same texts.
        /// </summary>
        public static readonly string NoiseType_ASTM = NoiseType.ASTM.ToString();
        public static readonly string NoiseType_AutoRMS = NoiseType.AutoRMS.ToString();
        public static readonly string NoiseType_PeakToPeak = NoiseType.PeakToPeak.ToString();
        public static readonly string NoiseType_PeakToPeakDrift = NoiseType.PeakToPeakDrift.ToString();
        public static readonly string NoiseType_RMS = NoiseType.RMS.ToString();

        public static readonly string SpectrumScanInclusion_Apex = SpectrumScanInclusion.Apex.ToString();
        public static readonly string SpectrumScanInclusion_Average = SpectrumScanInclusion.Average.ToString();

        public static readonly string SpectrumExtractionOverride_AverageScan = SpectrumExtractionOverride.AverageScan.ToString();
        public static readonly string SpectrumExtractionOverride_DeconvolutedScan = SpectrumExtractionOverride.DeconvolutedScan.ToString();
        public static readonly string SpectrumExtractionOverride_Default = SpectrumExtractionOverride.Default.ToString();
        public static readonly string SpectrumExtractionOverride_TargetedMSMS = SpectrumExtractionOverride.TargetedMSMS.ToString();

        public static readonly string ResolutionCalculationType_EuropeanPharmacopoeia = ResolutionCalculationType.EuropeanPharmacopoeia.ToString();
        public static readonly string ResolutionCalculationType_JapanesePharmacopoeia = ResolutionCalculationType.JapanesePharmacopoeia.ToString();
        public static readonly string ResolutionCalculationType_UnitedStatesPharmacopoeia = ResolutionCalculationType.UnitedStatesPharmacopoeia.ToString();
        public static readonly string ResolutionCalculationType_ValleyHeightPeakHeightRatio = ResolutionCalculationType.ValleyHeightPeakHeightRatio.ToString();
        public static readonly string ResolutionCalculationType_ValleyHeightToPeakHeightAverageRatio = ResolutionCalculationType.ValleyHeightToPeakHeightAverageRatio.ToString();
        public static readonly string ResolutionCalculationType_ValleyHeightToPeakHeightSumRatio = ResolutionCalculationType.ValleyHeightToPeakHeightSumRatio.ToString();

        public static readonly string PlatesCalculationType_EuropeanPharmacopoeia = PlatesCalculationType.EuropeanPharmacopoeia.ToString();
        public static readonly string PlatesCalculationType_JapanesePharmacopoeia = PlatesCalculationType.JapanesePharmacopoeia.ToString();
        public static readonly string PlatesCalculationType_UnitedStatesPharmacopoeia = PlatesCalculationType.UnitedStatesPharmacopoeia.ToString();

        public static readonly string CompoundMath_ConcentrationAverage = CompoundMath.ConcentrationAverage.ToString();
        public static readonly string CompoundMath_ConcentrationSum = CompoundMath.ConcentrationSum.ToString();
        public static readonly string CompoundMath_ConcentrationRatio = CompoundMath.ConcentrationRatio.ToString();
        public static readonly string CompoundMath_ResponseAverage = CompoundMath.ResponseAverage.ToString();
        public static readonly string CompoundMath_ResponseRatio = CompoundMath.ResponseRatio.ToString();
        public static readonly string CompoundMath_ResponseSum = CompoundMath.ResponseSum.ToString();
        public static readonly string CompoundMath_TPHResponseSubtraction = CompoundMath.TPHResponseSubtraction.ToString();

        public static readonly string AlternativePeakCriteria_DeconvolutedLibraryMatchScore = AlternativePeakCriteria.DeconvolutedLibraryMatchScore.ToString();
        public static readonly string AlternativePeakCriteria_None = AlternativePeakCriteria.None.ToString();
        #endregion

        #region enumeration integer constants
        /// <summary>
        /// Integer peak-status codes read by ParsePeakStatus. They must stay distinct, because they
        /// are case labels in one switch; changing one changes which integer maps to which status.
        /// </summary>
        public const int PEAK_STATUS_ACCEPTED = 0x1;
        public const int PEAK_STATUS_INSPECT = 0x2;
        public const int PEAK_STATUS_REJECTED = 0x4;
        public const int PEAK_STATUS_UNSPECIFIED = 0x0;
        /// <summary>
        /// Error codes read by ParsePeakErrorFlags. Apart from NO_PROBLEM, each is a single
        /// distinct bit, which lets its default branch test them independently. A new code needs
        /// both a case and a bit test there.
        /// </summary>
        public const int PEAK_ERROR_AREA_PROBLEM = 0x2;
        public const int PEAK_ERROR_HEIGHT_PROBLEM = 0x1;
        public const int PEAK_ERROR_INTERFERENCE_PROBLEM = 0x20;
        public const int PEAK_ERROR_MERGE_PROBLEM = 0x10;
        /// <summary>
        /// Zero has no bits, so it is matched only by its exact case and never by the bit tests.
        /// </summary>
        public const int PEAK_ERROR_NO_PROBLEM = 0x00;
        public const int PEAK_ERROR_SERIOUS_PROBLEM = 0x400;
        public const int PEAK_ERROR_SPIKY = 0x40;
        public const int PEAK_ERROR_SYMMETRY_PROBLEM = 0x8;
        public const int PEAK_ERROR_THRESHOLDED_DATA_PROBLEM = 0x80;
        public const int PEAK_ERROR_WIDTH_PROBLEM = 0x4;
        #endregion
    }
}

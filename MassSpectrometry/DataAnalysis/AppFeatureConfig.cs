using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Declaration of features which are added to the collection maintained by a specific application on its startup
  /// </summary>
  public static class AppFeatureConfig
  {
    #region Private data members

   static private AppFeatureConfig.ConfigKeyRegistry m_registry = null;
   static private AppFeatureConfigInitializeDelegate m_initDelegate = null;
   static private AppFeatureConfigChangeDelegate m_changeDelegate = null;
   private const string m_lcKeyNull = "null";
    #endregion

    #region Public Properties

    /// <summary>
    /// Get lazy-created instance of IAppFeatureConfig interface
    /// </summary>
    public static IAppFeatureConfig Configuration {
      get {
        if (m_registry == null) {
          m_registry = new ConfigKeyRegistry();
        }
        return m_registry;
      }
    }
    #endregion

    #region Public Fields
    /// <summary>
    /// Common application key that selects features for use with profile (pre-"incomplete") data.
    /// </summary>
    public static readonly string Key_Incomplete = "Incomplete";

    /// <summary>
    /// Common application key that selects features for use with centroid MS1 data.
    /// </summary>
    public static readonly string Key_MsLevel1 = "MsLevel1";

    /// <summary>
    /// Common application key that selects features for use with centroid MS2 data.
    /// </summary>
    public static readonly string Key_MsLevel2 = "MsLevel2";

    /// <summary>
    /// Common application key that selects features for use with centroid MS3 data.
    /// </summary>
    public static readonly string Key_MsLevel3 = "MsLevel3";

    /// <summary>
    /// Common application key that selects features for use with Unit Mass data.
    /// </summary>
    public static readonly string Key_UnitMass = "UnitMass";

    /// <summary>
    /// Common application key that selects features for use with Accurate Mass data.
    /// </summary>
    public static readonly string Key_AccurateMass = "AccurateMass";

    /// <summary>
    /// Common application key that selects features for use with Accurate Mass data that needs LcMsMassCalRules.xml.
    /// </summary>
    public static readonly string Key_LcMsMassCalRules = "LcMsMassCalRules";

    /// <summary>
    /// Common application key that selects features for use with data from "soft" ion sources (ESI, APCI, etc).
    /// </summary>
    public static readonly string Key_SoftIonization = "SoftIonize";

    /// <summary>
    /// Common application key that selects features for use with data from "hard" ion sources (GC/MSD EI etc).
    /// </summary>
    public static readonly string Key_HardIonization = "HardIonize";

    /// <summary>
    /// Common application key that selects features for use with data which has abundance above 16-bit max for its acquisition instrument
    /// </summary>
    public static readonly string Key_AbundanceSaturates = "AbundanceSaturates";

    /// <summary>
    /// Common application key that selects features for use with data from GC separation
    /// </summary>
    public static readonly string Key_GcSep = "GcSep";

    /// <summary>
    /// Common application key that selects features for use with data from LC separation 
    /// </summary>
    public static readonly string Key_LcSep = "LcSep";

    /// <summary>
    /// Common application key that selects features for use with data from a separation which is neither GC nor LC
    /// </summary>
    public static readonly string Key_OtherSep = "OtherSep";

    /// <summary>
    /// Common application key that selects features for use with data which has no chromatographic separation (ion chromatogram data, infusion experiments)
    /// </summary>
    public static readonly string Key_NoSep = "NoSep";

    /// <summary>
    /// Common application key that selects features for use with UV (ultra-violet spectroscopy) data
    /// </summary>
    public static readonly string Key_UvData = "UvData";

    /// <summary>
    /// Common application key that selects features for use with ADC (analog to digital detector input) data
    /// </summary>
    public static readonly string Key_AdcData = "AdcData";

    /// <summary>
    /// Common application key that selects the new Mfe Mass Defect filter, vs. the old one.
    /// </summary>
    public static readonly string Key_NewMfeMassDefectFilter = "NewMfeMassDefectFilter";

    /// <summary>
    /// Common application key that selects the new Plot Title Revision History Details.
    /// </summary>
    public static readonly string Key_PlotTitleHistoryDetail = "PlotTitleHistoryDetail";

    /// <summary>
    /// Common application key that selects the new Taskbar message "Change Indicator"
    /// </summary>
    public static readonly string Key_ShowChangeIconInUI = "ShowChangeIconInUI";
    /// <summary>
    /// Common application key that selects the new Taskbar message "Warning Indicator"
    /// </summary>
    public static readonly string Key_ShowWarningIconInUI = "ShowWarningIconInUI";
    /// <summary>
    /// Common application key that selects the new Taskbar message "Error Indicator"
    /// </summary>
    public static readonly string Key_ShowErrorIconInUI = "ShowErrorIconInUI";
    /// <summary>
    /// Special application key which is equivalent to a NULL key code - all bits are Zero.
    /// </summary>
    public static readonly string Key_Null = "Null";


    /// <summary>
    /// Common application key that selects features for use with unrelease, debug code
    /// </summary>
    public static readonly string Key_Debug = "Debug";

    /// <summary>
    /// Common application key that selects application and/or MassHunter product features.
    /// </summary>
    public const string Key_AdvancedFeatures = "CoreAdvancedFeatures";

    /// <summary>
    /// Common key for use in a one-line string for negated by value - e.g. for logical NOT of CoreAdvancedFeatures: !CoreAdvancedFeatures
    /// </summary>
    public const string Key_Not_AdvancedFeatures = "!CoreAdvancedFeatures";

    /// <summary>
    /// Common key for use in a one-line string for negated by value - e.g. for logical NOT of  Debug: !Debug
    /// </summary>
    public static readonly string Key_Not_Debug = "!Debug";

    /// <summary>
    /// Common key for use in a one-line string for negated by value - e.g. for logical NOT of Incomplete: !Incomplete
    /// </summary>
    public static readonly string Key_Not_Incomplete = "!Incomplete";

    /// <summary>
    /// Common key for use in a one-line string for negated by value - e.g. for logical NOT of MsLevel1: !MsLevel1
    /// </summary>
    public static readonly string Key_Not_MS1 = "!MsLevel1";

    /// <summary>
    /// Common key for use in a one-line string for negated by value - e.g. for logical NOT of MsLevel2: !MsLevel2
    /// </summary>
    public static readonly string Key_Not_MS2 = "!MsLevel2";

    /// <summary>
    /// Common key for use in a one-line string for negated by value - e.g. for logical NOT of MsLevel3: !MsLevel3
    /// </summary>
    public static readonly string Key_Not_MS3 = "!MsLevel3";

    /// <summary>
    /// Common key for use in a one-line string for negated by value - e.g. for logical NOT of UnitMass: !UnitMass
    /// </summary>
    public static readonly string Key_Not_UnitMass = "!UnitMass";

    /// <summary>
    /// Common key for use in a one-line string for negated by value - e.g. for logical NOT of AccurateMass: !AccurateMass
    /// </summary>
    public static readonly string Key_Not_AccurateMass = "!AccurateMass";

    /// <summary>
    /// Common key for use in a one-line string for negated by value - e.g. for logical NOT of LcMsMassCalRules: !LcMsMassCalRules
    /// </summary>
    public static readonly string Key_Not_LcMsMassCalRules = "!LcMsMassCalRules";

    /// <summary>
    /// Common key for use in a one-line string for negated by value - e.g. for logical NOT of SoftIonize: !SoftIonize
    /// </summary>
    public static readonly string Key_Not_SoftIonization = "!SoftIonize";

    /// <summary>
    /// Common key for use in a one-line string for negated by value - e.g. for logical NOT of HardIonize: !HardIonize
    /// </summary>
    public static readonly string Key_Not_HardIonization = "!HardIonize";

    /// <summary>
    /// Common key for use in a one-line string for negated by value - e.g. for logical NOT of AbundanceSaturates:eg !AbundanceSaturates
    /// </summary>
    public static readonly string Key_Not_AbundanceSaturates = "!AbundanceSaturates";

    /// <summary>
    /// Common key for use in a one-line string for negated by value - e.g. for logical NOT of GcSep: !GcSep
    /// </summary>
    public static readonly string Key_Not_GC = "!GcSep";

    /// <summary>
    /// Common key for use in a one-line string for negated by value - e.g. for logical NOT of LcSep: !LcSep
    /// </summary>
    public static readonly string Key_Not_LC = "!LcSep";

    /// <summary>
    /// Common key for use in a one-line string for negated by value - e.g. for logical NOT of OtherSep: !OtherSep
    /// </summary>
    public static readonly string Key_Not_OtherChromatography = "!OtherSep";

    /// <summary>
    /// Common key for use in a one-line string for negated by value - e.g. for logical NOT of NoSep: !NoSep
    /// </summary>
    public static readonly string Key_Not_NoChromatography = "!NoSep";

    /// <summary>
    /// Common key for use in a one-line string for negated by value - e.g. for logical NOT of UvData: !UvData
    /// </summary>
    public static readonly string Key_Not_UvData = "!UvData";

    /// <summary>
    /// Common key for use in a one-line string for negated by value - e.g. for logical NOT of AdcData: !AdcData
    /// </summary>
    public static readonly string Key_Not_AdcData = "!AdcData";

    /// <summary>
    /// Common key for use in a one-line string for negated by value - e.g. for logical NOT of NewMfeMassDefectFilter: !NewMfeMassDefectFilter
    /// </summary>
    public static readonly string Key_Not_NewMfeMassDefectFilter = "!NewMfeMassDefectFilter";

    /// <summary>
    /// Common key for use in a one-line string for negated by value - e.g. for logical NOT of PlotTitleHistoryDetail: !PlotTitleHistoryDetail
    /// </summary>
    public static readonly string Key_Not_PlotTitleHistoryDetail = "!PlotTitleHistoryDetail";

    /// <summary>
    /// Common key for use in a one-line string for negated by value - e.g. for logical NOT of ShowChangeIconInUI: !ShowChangeIconInUI
    /// </summary>
    public static readonly string Key_Not_ShowChangeIconInUI= "!ShowChangeIconInUI";

    /// <summary>
    /// Common key for use in a one-line string for negated by value - e.g. for logical NOT of ShowWarningIconInUI: !ShowWarningIconInUI
    /// </summary>
    public static readonly string Key_Not_ShowWarningIconInUI = "!ShowWarningIconInUI";

    /// <summary>
    /// Common key for use in a one-line string for negated by value - e.g. for logical NOT of ShowErrorIconInUI: !ShowErrorIconInUI
    /// </summary>
    public static readonly string Key_Not_ShowErrorIconInUI = "!ShowErrorIconInUI";

    #endregion

    /// <summary>
    /// inner class that manages the keys string/code registery
    /// </summary>
    private class ConfigKeyRegistry: IAppFeatureConfig 
    {
      #region Private constant values
      /// <summary>
      /// Bit 0 is never assigned, so index 1 is the first usable position.
      /// </summary>
      readonly int m_minPwr2 = 1;
      /// <summary>
      /// This is the highest positive index an application key can take. Its negated partner sits
      /// at 126, and 127 is never assigned.
      /// </summary>
      readonly int m_maxPwr2 = 125;
      /// <summary>
      /// Every key code and the state array share this fixed length of 128 bits. A key's index
      /// means the same bit in both.
      /// </summary>
      const int m_bitArrayLength = 128;
      #endregion

      #region Private data members
      /// <summary>
      /// Core pairs grow upward from index 1, taking odd positive indices. After the 23 pairs built
      /// in the constructor, this is 47.
      /// </summary>
      int m_nextCorePwr2;
      /// <summary>
      /// Application pairs grow downward from 125. With 23 core pairs, application keys can take
      /// 125 down to 47, which gives 40 pairs before AddAppKeyPair throws.
      /// </summary>
      int m_nextAppPwr2;
      /// <summary>
      /// Maps a lower-cased positive key to its bit index. The matching negated key always sits at
      /// that index + 1.
      /// </summary>
      Dictionary<string, int> m_posBitIdxMap;
      Dictionary<string, int> m_negBitIdxMap;
      /// <summary>
      /// Only OR keys appear here. A key listed here is not "simple", so its own state bits are not
      /// read when checking applicability.
      /// </summary>
      Dictionary<string, BitArray> m_posOrKeyCodeMap;
      Dictionary<string, BitArray> m_negOrKeyCodeMap;
      /// <summary>
      /// Each pair is held complementary by SetState: the positive bit is the state and the negated
      /// bit is its inverse.
      /// </summary>
      BitArray m_keyStates;
      DateTime m_lastModificationTime;
      #endregion

      #region Ctor

      /// <summary>
      /// Constructor for internally managed special features class
      /// </summary>
      public ConfigKeyRegistry() {
        // All states start false until a key pair is added.
        m_keyStates = new BitArray(m_bitArrayLength, false);
        m_nextCorePwr2 = m_minPwr2;
        m_nextAppPwr2 = m_maxPwr2;

        m_posBitIdxMap = new Dictionary<string, int>();
        m_negBitIdxMap = new Dictionary<string, int>();
        m_posOrKeyCodeMap = new Dictionary<string, BitArray>();
        m_negOrKeyCodeMap = new Dictionary<string, BitArray>();

        // The order of these calls fixes the bit indices, e.g. Debug at 1/2 and Incomplete at 3/4.
        // Reordering them changes the meaning of any stored key code.
        AddCoreKeyPair(Key_Debug, Key_Not_Debug);
        AddCoreKeyPair(Key_Incomplete, Key_Not_Incomplete);
        AddCoreKeyPair(Key_MsLevel1, Key_Not_MS1);
        AddCoreKeyPair(Key_MsLevel2, Key_Not_MS2);
        AddCoreKeyPair(Key_MsLevel3, Key_Not_MS3);
        AddCoreKeyPair(Key_UnitMass, Key_Not_UnitMass);
        AddCoreKeyPair(Key_AccurateMass, Key_Not_AccurateMass);
        AddCoreKeyPair(Key_LcMsMassCalRules, Key_Not_LcMsMassCalRules);
        AddCoreKeyPair(Key_SoftIonization, Key_Not_SoftIonization);
        AddCoreKeyPair(Key_HardIonization, Key_Not_HardIonization);
        AddCoreKeyPair(Key_AbundanceSaturates, Key_Not_AbundanceSaturates);
        AddCoreKeyPair(Key_GcSep, Key_Not_GC);
        AddCoreKeyPair(Key_LcSep, Key_Not_LC);
        AddCoreKeyPair(Key_OtherSep, Key_Not_OtherChromatography);
        AddCoreKeyPair(Key_NoSep, Key_Not_NoChromatography);
        AddCoreKeyPair(Key_AdcData, Key_Not_AdcData);
        AddCoreKeyPair(Key_UvData, Key_Not_UvData);
        AddCoreKeyPair(Key_NewMfeMassDefectFilter, Key_Not_NewMfeMassDefectFilter);
        AddCoreKeyPair(Key_PlotTitleHistoryDetail, Key_Not_PlotTitleHistoryDetail);
        AddCoreKeyPair(Key_ShowChangeIconInUI, Key_Not_ShowChangeIconInUI);
        AddCoreKeyPair(Key_ShowErrorIconInUI, Key_Not_ShowErrorIconInUI);
        AddCoreKeyPair(Key_ShowWarningIconInUI, Key_Not_ShowWarningIconInUI);
        // Core keys must all be added before any application key. AddCoreKeyPair throws once the
        // application counter has moved.
        AddCoreKeyPair(AppFeatureConfig.Key_AdvancedFeatures, AppFeatureConfig.Key_Not_AdvancedFeatures);

        // Every core key starts switched on, so GC is then switched off explicitly. This leaves
        // "gcsep" false and "!gcsep" true.
        int gcIndex= m_posBitIdxMap[Key_GcSep.ToLower()];
        this.SetState(gcIndex, false); // default turn off GC

        m_lastModificationTime = DateTime.Now;
      }
      #endregion

      #region IAppFeatureConfig Members



      /// <summary>
      /// A composite string counts as contained only if every '&amp;'-separated part is defined.
      /// The word "null" counts as defined.
      /// </summary>
      bool IAppFeatureConfig.Contains(string keyString) {
        bool contains = false;
        if( keyString != null && keyString != string.Empty ) {
          contains = true;
          string lsKey = keyString.ToLower(CultureInfo.InvariantCulture);

          if( this.KeyStringIsComposite(lsKey) ) {
            List<string> keyStrs = this.ParseKeyString(lsKey);
            foreach( string key in keyStrs ) {
              if( !this.KeyIsDefined(key) ) {
                contains = false;
                break;
              }
            }
          }
          else {
            contains = this.KeyIsDefined(lsKey);
          }
        }
        return contains;
      }
      /// <summary>
      /// Lists positive keys only, lower-cased. Negated and "null" keys are not listed, but OR keys
      /// are.
      /// </summary>
      List<string> IAppFeatureConfig.SupportedKeyStrings {
        get {
          List<string> strs = new List<string>();
          foreach (KeyValuePair<string, int> kvp in m_posBitIdxMap) {
            strs.Add(kvp.Key);
          }
          return strs;
        }
      }

      /// <summary>
      /// Registers a new application key pair, lower-cased, and returns a code with only its
      /// positive bit set. A duplicate in either case throws.
      /// </summary>
      IAppFeatureConfigKeyCode IAppFeatureConfig.AddKey(string keyString, bool initialState) {
        if( keyString == null || keyString == string.Empty ) {
          throw new ArgumentException(BaseUtilities.GetResourceString("AppFeatureConfig_NotUseEmptyStr", true));
        }
        
        string lsKey = keyString.ToLower(CultureInfo.InvariantCulture);
        this.ValidateKeyString(lsKey);

        if( this.KeyIsDefined(lsKey) ) {
          string msg = string.Format(CultureInfo.InvariantCulture, BaseUtilities.GetResourceString("AppFeatureConfig_KeyAlreadyExist", true), keyString);
          throw new ArgumentException(msg);
        }

        // The pair must be allocated before SetState, because SetState writes to both the index
        // and index + 1.
        int posKeyIdx = this.AddAppKeyPair(lsKey);
        SetState(posKeyIdx, initialState);
        BitArray keyCode = new BitArray(m_bitArrayLength, false);
        keyCode[posKeyIdx] = true;
        m_lastModificationTime = DateTime.Now;
        return new AppFeatureConfigKeyCode(keyCode);
      }

     
      /// <summary>
      /// Defines an OR key over at least two existing simple keys. Each member may be given in
      /// positive or negated form, and the members are resolved to bits before the new key pair is
      /// allocated.
      /// </summary>
      IAppFeatureConfigKeyCode IAppFeatureConfig.AddOrKey(string keyString, string[] singleKeys) {
        if( keyString == null || keyString == string.Empty ) {
          throw new System.ArgumentException(BaseUtilities.GetResourceString("AppFeatureConfig_NotUseEmptyStr", true));
        }

        string lsKey = keyString.ToLower(CultureInfo.InvariantCulture);
        this.ValidateKeyString(lsKey);

        if( this.KeyIsDefined(lsKey) ) {
          string msg = string.Format(CultureInfo.InvariantCulture, BaseUtilities.GetResourceString("AppFeatureConfig_KeyAlreadyExist", true), keyString);
          throw new System.ArgumentException(msg);
        }

        // A null array or one with fewer than two entries throws, so an OR always has at least two
        // members.
        if( singleKeys == null || singleKeys.Length < 2 ) {
          string msg = string.Format(CultureInfo.InvariantCulture, BaseUtilities.GetResourceString("AppFeatureConfig_CreateORKey", true), keyString);
          throw new System.ArgumentException(msg);
        }

        BitArray positiveORCode = new BitArray(m_bitArrayLength, false);
        BitArray negativeORCode = new BitArray(m_bitArrayLength, false);

        for( int kk = 0; kk < singleKeys.Length; kk++ ) {
          string lcSingleKey = singleKeys[kk].ToLower(CultureInfo.InvariantCulture);
          bool isSimple = KeyIsSimple(lcSingleKey);
          bool isPositive = isSimple && KeyIsPositive(lcSingleKey);
          bool isNegative = isSimple && KeyIsNegative(lcSingleKey);

          // Unknown members throw, and so do OR keys, since they are not simple. "null" is simple
          // but appears in neither map, so it also throws here.
          if( !isPositive && !isNegative ) {
            string msg = string.Format(CultureInfo.InvariantCulture, BaseUtilities.GetResourceString("AppFeatureConfig_CanNotCreateORKey", true), lcSingleKey);
            throw new System.ArgumentException(msg);
          }

          int posIdx = 0;
          int negIdx = 0;
          // Whatever form a member is given in, its whole pair is marked: the member's own bit in the
          // positive code and the opposite bit of its pair in the negative code.
          if( isPositive ) {
            posIdx = m_posBitIdxMap[lcSingleKey];
            negIdx = posIdx + 1;
          }
          else {
            posIdx = m_negBitIdxMap[lcSingleKey];
            negIdx = posIdx - 1;
          }

          positiveORCode[posIdx] = true;
          negativeORCode[negIdx] = true;
        }

        int posKeyIdx = this.AddAppKeyPair(lsKey);
        string posKey = lsKey;
        // The negated name comes from the same "AppFeatureConfig_Not" format that AddAppKeyPair
        // uses, so it matches the entry in m_negBitIdxMap.
        string negKey = string.Format(CultureInfo.InvariantCulture, BaseUtilities.GetResourceString("AppFeatureConfig_Not", true), posKey);

        m_posOrKeyCodeMap.Add(posKey, positiveORCode);
        m_negOrKeyCodeMap.Add(negKey, negativeORCode);

        BitArray keyCode = new BitArray(m_bitArrayLength, false);
        keyCode[posKeyIdx] = true;
        m_lastModificationTime = DateTime.Now;
        return new AppFeatureConfigKeyCode(keyCode);
      }

      /// <summary>
      /// Only simple keys can be set. Composite strings and OR keys throw. Setting a negated key
      /// stores the inverse on the pair, so setting "!x" to true turns x off.
      /// </summary>
      void IAppFeatureConfig.SetKeyState(string keyString, bool newState) {
        if( keyString == null || keyString == string.Empty ) {
          throw new System.ArgumentException(BaseUtilities.GetResourceString("AppFeatureConfig_NotUseEmptyStr", true));
        }

        string lsKey = keyString.ToLower(CultureInfo.InvariantCulture);
        if( this.KeyStringIsComposite(lsKey) ) {
          string msg = string.Format(CultureInfo.InvariantCulture, BaseUtilities.GetResourceString("AppFeatureConfig_NoStateForComposition", true), keyString);
          throw new ArgumentException(msg);
        }

        if( !KeyIsSimple(lsKey)) {
          string msg = string.Format(CultureInfo.InvariantCulture, BaseUtilities.GetResourceString("AppFeatureConfig_NoStateForOrKey", true), keyString);
          throw new ArgumentException(msg);
        }

        // "null" is accepted but changes no state. The modification time is still updated.
        if( lsKey != m_lcKeyNull ) {
          if( KeyIsPositive(lsKey) ) {
            int posKeyIdx = m_posBitIdxMap[lsKey];
            SetState(posKeyIdx, newState);
          }
          else {
            int negKeyIdx = m_negBitIdxMap[lsKey];
            int posKeyIdx = negKeyIdx - 1;
            SetState(posKeyIdx, !newState); // negation here!
          }
        }
        m_lastModificationTime = DateTime.Now;
      }

      /// <summary>
      /// An empty string, a null string or "null" means no restriction. Otherwise every
      /// '&amp;'-separated key must apply, and an unknown key throws ArgumentOutOfRangeException.
      /// </summary>
      bool IAppFeatureConfig.IsApplicable(string keyString) {
        if( keyString == null || keyString == string.Empty ) {
          return true;    // if no key string, then object is not contraindicated
        }
        if( keyString.ToLower(CultureInfo.InvariantCulture) == m_lcKeyNull ) {
          return true;    // if "null" key string, then object should act like there was no key/code
        }

        string lsKey = keyString.ToLower(CultureInfo.InvariantCulture);
        List<string> singleKeys = ParseKeyString(lsKey);
        bool isApplicable = IsApplicable(singleKeys);
        return isApplicable;
      }

      /// <summary>
      /// A code of some other IAppFeatureConfigKeyCode type parses to an empty list, so it always
      /// counts as applicable.
      /// </summary>
      bool IAppFeatureConfig.IsApplicable(IAppFeatureConfigKeyCode code) {
        List<string> singleKeys = ParseKeyCode(code);
        bool isApplicable = IsApplicable(singleKeys);
        return isApplicable;
      }

      /// <summary>
      /// Turns a code back into its lower-cased key names, sorted and joined with " &amp; ". An
      /// empty code gives an empty string.
      /// </summary>
      string IAppFeatureConfig.KeyString(IAppFeatureConfigKeyCode code) {
        List<string> singleKeys = ParseKeyCode(code);

        singleKeys.Sort();

        StringBuilder sbKeyString = new StringBuilder();
        if( singleKeys.Count > 0 ) {
          sbKeyString.Append(singleKeys[0]);
          for( int ii = 1; ii < singleKeys.Count; ii++ ) {
            sbKeyString.AppendFormat(" & {0}", singleKeys[ii]);
          }
        }
        return sbKeyString.ToString();
      }

      /// <summary>
      /// Builds a code with one bit per listed key. "null" adds no bit, so "null" and an empty
      /// string both give an all-false code, and an unknown key throws.
      /// </summary>
      IAppFeatureConfigKeyCode IAppFeatureConfig.KeyCode(string keyString) {
        BitArray keyCode = new BitArray(m_bitArrayLength, false);
        if( keyString != null && keyString.Length > 0 ) {
          string lsKey = keyString.ToLower(CultureInfo.InvariantCulture);
          List<string> keyStrs = ParseKeyString(lsKey);
          for( int ii = 0; ii < keyStrs.Count; ii++ ) {
            string key = keyStrs[ii];
            if( key != m_lcKeyNull ) {
              if( m_posBitIdxMap.ContainsKey(key) ) {
                keyCode[m_posBitIdxMap[key]] = true;
              }
              else if( m_negBitIdxMap.ContainsKey(key) ) {
                keyCode[m_negBitIdxMap[key]] = true;
              }
              else {
                string msg = string.Format(CultureInfo.InvariantCulture, BaseUtilities.GetResourceString("AppFeatureConfig_Not", true), key);
                throw new ArgumentException(msg);
              }
            }
          }
        }

        return new AppFeatureConfigKeyCode(keyCode);
      }

      DateTime IAppFeatureConfig.LastModificationTime {
        get {
          return m_lastModificationTime;
        }
      }

      #endregion

      #region Private methods

      /// <summary>
      /// Splits on '&amp;' and trims each part. Empty parts are dropped, so "a &amp;&amp; b" gives
      /// ["a", "b"] and a string of spaces gives an empty list.
      /// </summary>
      List<string> ParseKeyString(string keyString) {
        char[] splitOnValues = new char[] { '&' };
        string[] separatedKeyStrs = keyString.Split(splitOnValues);

        List<string> strList = new List<string>();
        for( int ii = 0; ii < separatedKeyStrs.Length; ii++ ) {
          string trimmedStr = separatedKeyStrs[ii].Trim();
          if( trimmedStr.Length > 0 ) {
            strList.Add(trimmedStr);
          }
        }
        return strList;
      }
      /// <summary>
      /// Reads back every positive and negated key whose bit is set. Bits that belong to no key are
      /// ignored.
      /// </summary>
      List<string> ParseKeyCode(IAppFeatureConfigKeyCode iKeyCode) {
        AppFeatureConfigKeyCode keyCode = iKeyCode as AppFeatureConfigKeyCode;
        List<string> strList = new List<string>();
        if( keyCode != null ) {
          foreach( KeyValuePair<string, int> kvp in m_posBitIdxMap ) {
            if( keyCode.FlagState(kvp.Value) ) {
              strList.Add(kvp.Key);
            }
          }
          foreach( KeyValuePair<string, int> kvp in m_negBitIdxMap ) {
            if( keyCode.FlagState(kvp.Value) ) {
              strList.Add(kvp.Key);
            }
          }
        }
        return strList;
      }

      private void ValidateKeyString(string keyString) {
        if( keyString == null || keyString == string.Empty ) {
          string msg = BaseUtilities.GetResourceString("AppFeatureConfig_KeyNullOrEmpty", true);
          throw new ArgumentException(msg, "keyString");
        }

        // These characters are reserved by the one-line syntax: '!' for negation and '&' for
        // combining keys.
        char[] symbolChars = new char[] { '!', '&', ' ', '\t', '\n' };
        if( keyString.IndexOfAny(symbolChars) >= 0 ) {
          string msg = string.Format(CultureInfo.InvariantCulture, "The string '{0}' is not valid for use as a key string. Key strings must not contain '!', '&', whitespace or newline characters.", keyString);
          throw new ArgumentException(msg);
        }
      }

      /// <summary>
      /// The caller must always pass the positive index. The negated bit at posKeyIdx + 1 is
      /// written as the complement.
      /// </summary>
      private void SetState(int posKeyIdx, bool state) {
        m_keyStates[posKeyIdx]     =  state;
        m_keyStates[posKeyIdx + 1] = !state;
      }

      /// <summary>
      /// The negated name must equal the "AppFeatureConfig_Not" format applied to the positive
      /// name, otherwise this throws. This keeps the names that callers type consistent with the
      /// ones the registry generates.
      /// </summary>
      private int AddCoreKeyPair(string posKey, string negKey) {
        string lsKey = posKey.ToLower(CultureInfo.InvariantCulture);
        string lsNot = negKey.ToLower(CultureInfo.InvariantCulture);
        this.ValidateKeyString(lsKey);

        string expectedNeg = string.Format(CultureInfo.InvariantCulture, BaseUtilities.GetResourceString("AppFeatureConfig_Not", true), lsKey);
        if( lsNot != expectedNeg ) {
          throw new ArgumentException();
        }

        // The check refuses core keys once any application key exists, or once the two ranges
        // would cross.
        if( m_nextAppPwr2 != m_maxPwr2 ||
            m_nextCorePwr2 > m_nextAppPwr2 ) {
          throw new System.InvalidOperationException();
        }
        int posKeyIdx = m_nextCorePwr2;

        m_posBitIdxMap.Add(lsKey, posKeyIdx);
        int negKeyIdx = posKeyIdx + 1;
        m_negBitIdxMap.Add(lsNot, negKeyIdx);

        // Advances by 2 because each pair uses two adjacent bits. For example, Debug takes 1/2 and
        // the next key takes 3/4.
        m_nextCorePwr2 += 2;
        // Core keys start switched on.
        SetState(posKeyIdx, true);

        return posKeyIdx;
      }

      private int AddAppKeyPair(string posKey) {
        string lsKey = posKey.ToLower(CultureInfo.InvariantCulture);
        this.ValidateKeyString(lsKey);
        // The test is strict, so the last application pair may take exactly the next free core
        // index. For example, next core 47 and next app 47 is still allowed.
        if( m_nextAppPwr2 < m_nextCorePwr2 ) {
          string msg = string.Format(CultureInfo.InvariantCulture, BaseUtilities.GetResourceString("AppFeatureConfig_NoRoomForAppKeys", true), m_nextCorePwr2.ToString(CultureInfo.InvariantCulture), m_nextAppPwr2);
          throw new System.InvalidOperationException(msg);
        }
        string negKey = string.Format(CultureInfo.InvariantCulture, BaseUtilities.GetResourceString("AppFeatureConfig_Not", true), lsKey);
        
        int posKeyIdx = m_nextAppPwr2;

        m_posBitIdxMap.Add(lsKey, posKeyIdx);
        int negKeyIdx = posKeyIdx + 1;
        m_negBitIdxMap.Add(negKey, negKeyIdx);

        // No state is set here. The caller decides the initial state.
        m_nextAppPwr2 -= 2;

        return posKeyIdx;
      }

      private bool KeyIsDefined(string keyStr) {
        if( keyStr == null ) {
          return false;
        }
        // "null" is treated as defined everywhere, but it has no bits.
        if( keyStr == m_lcKeyNull ) {
          return true;
        }
        return m_posBitIdxMap.ContainsKey(keyStr) || m_negBitIdxMap.ContainsKey(keyStr);
      }

      private bool KeyIsPositive(string keyStr) {
        if( keyStr == null ) {
          return false;
        }
        return m_posBitIdxMap.ContainsKey(keyStr);
      }

      private bool KeyIsNegative(string keyStr) {
        if( keyStr == null ) {
          return false;
        }
        return m_negBitIdxMap.ContainsKey(keyStr);
      }

      private bool KeyIsOrKey(string keyStr) {
        return (KeyIsDefined(keyStr) && (m_posOrKeyCodeMap.ContainsKey(keyStr) || m_negOrKeyCodeMap.ContainsKey(keyStr)));
      }

      /// <summary>
      /// Simple means defined and not an OR key. "null" passes this test.
      /// </summary>
      private bool KeyIsSimple(string keyStr) {
        return (KeyIsDefined(keyStr) && !m_posOrKeyCodeMap.ContainsKey(keyStr) && !m_negOrKeyCodeMap.ContainsKey(keyStr));
      }

      private bool KeyStringIsComposite(string keyString) {
        char[] splitOnValues = new char[] { '&' };
        if( keyString != null && keyString.Length > 0 && keyString.IndexOfAny(splitOnValues) >= 0 ) {
          return true;
        }
        return false;
      }

      /// <summary>
      /// Used for negated OR keys. The result is true only when every marked bit is on in the
      /// current states. Bits the code does not mark are ignored.
      /// </summary>
      private bool AllStateBitsAreTrue(BitArray keyBits) {
        bool allTrue = true;
        for( int ii = m_minPwr2; ii <= m_maxPwr2 + 1; ii++ ) {
          if( keyBits[ii] && !m_keyStates[ii] ) {
            allTrue = false;
            break;
          }
        }
        return allTrue;
      }

      /// <summary>
      /// Used for positive OR keys. The result is true when at least one marked bit is on.
      /// </summary>
      private bool AnyStateBitIsTrue(BitArray keyBits) {
        bool anyTrue = false;
        for( int ii = m_minPwr2; ii <= m_maxPwr2 + 1; ii++ ) {
          if( keyBits[ii] && m_keyStates[ii] ) {
            anyTrue = true;
            break;
          }
        }
        return anyTrue;
      }

      /// <summary>
      /// Combines every key with logical AND. An empty list therefore gives true.
      /// </summary>
      private bool IsApplicable(List<string> keyStrs) {
        bool isApplicable = true;
        for( int ii = 0; ii < keyStrs.Count; ii++ ) {
          string key = keyStrs[ii];
          // Definition is checked before evaluation, so an unknown key throws even if an earlier
          // key already made the result false.
          if( !KeyIsDefined(key) ) {
            string msg = string.Format(CultureInfo.InvariantCulture, BaseUtilities.GetResourceString("AppFeatureConfig_KeyNotExist", true), key);
            throw new ArgumentOutOfRangeException(msg);
          }

          bool thisKeyIsApplicable = true;

          // "null" is simple but absent from both maps, so it is treated as no restriction here.
          if( key == m_lcKeyNull ) {
            thisKeyIsApplicable = true;
          }
          else if( KeyIsSimple(key) ) {
            int keyIdx = 0;
            if( KeyIsPositive(key) ) {
              keyIdx = m_posBitIdxMap[key];
            }
            else {
              keyIdx = m_negBitIdxMap[key];
            }
            thisKeyIsApplicable = m_keyStates[keyIdx];
          }
          else if( KeyIsPositive(key) ) {
            BitArray orKeyBits = m_posOrKeyCodeMap[key];
            thisKeyIsApplicable = AnyStateBitIsTrue(orKeyBits);
          }
          else {
            BitArray orKeyBits = m_negOrKeyCodeMap[key];
            thisKeyIsApplicable = AllStateBitsAreTrue(orKeyBits);
          }

          isApplicable = isApplicable ? thisKeyIsApplicable : false; // implements logical and
        }
        return isApplicable;
      }

      #endregion
    }

    /// <summary>
    /// Discards all application keys, OR keys and state changes, and restores the constructor
    /// defaults. The delegates are kept. Codes built earlier refer to the old application indices,
    /// which the new registry may reassign.
    /// </summary>
    public static void Clear() {
      m_registry = new ConfigKeyRegistry();
    }


    static public AppFeatureConfigInitializeDelegate AppInitializeDelegate {
      get { return m_initDelegate; }
      set { m_initDelegate = value; }
    }

    static public AppFeatureConfigChangeDelegate AppChangeDelegate {
      get { return m_changeDelegate; }
      set { m_changeDelegate = value; }
    }
  }
}

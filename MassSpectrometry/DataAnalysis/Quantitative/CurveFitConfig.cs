using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Description of CurveFitConfig
    /// </summary>
    public class CurveFitConfig
    {
        #region Configuration constants

        // config setting group name
        private const string GroupName = "AppLogic";
        // config setting section name
        private const string SectionName = "CurveFit";

        // config setting names
        private sealed class SettingName
        {
            /// <summary>
            /// These are read on every access, so configuration changes show without a restart.
            /// </summary>
            internal const string CurveFitType = "CurveFitType";
            internal const string CurveFitOrigin = "CurveFitOrigin";
            internal const string CurveFitWeight = "CurveFitWeight";
            internal const string FitCoeffFormat = "FitCoeffFormat";
            internal const string FitCoeffFormatSmall = "FitCoeffFormatSmall";
            internal const string MaxOutlierCount = "MaxOutlierCount";
        }

        #endregion

        #region Defaults

        // a default curve fit type, valid for all concentration-based quantitation
        private const string DEFAULT_CURVE_FIT_TYPE = "fitLinear"; // vs quad fit
        // a default curve fit origin
        private const string DEFAULT_CURVE_FIT_ORIGIN = "originForce"; // vs. no forced fit
        // a default curve fit weight
        private const string DEFAULT_CURVE_FIT_WEIGHT = "weightEqual"; // vs. weighting
        // a default format used in fit coefficient formatting
        private const string DEFAULT_FIT_COEFF_FORMAT = "F6";
        // a default format used in small fit coefficient formatting
        private const string DEFAULT_FIT_COEFF_FORMAT_SMALL = "E6";
        // a default value for indicating the max number of outliers to remove in the curve fitting
        private const short DEFAULT_MAX_OUTLIER_COUNT = 3;

        #endregion

        /// <summary>
        /// Default type to use with the curve fitting. (Not the same as the Quant Eval Vendor Type!)
        /// Supported Curve Fit Types.
        /// </summary>
        public static string CurveFitType
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.CurveFitType, DEFAULT_CURVE_FIT_TYPE); }
        }

        /// <summary>
        /// Curve fit origin to use with the curve fitting.
        /// Supported Origins.
        /// </summary>
        public static string CurveFitOrigin
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.CurveFitOrigin, DEFAULT_CURVE_FIT_ORIGIN); }
        }

        /// <summary>
        /// Curve fit weight to use with the curve fitting.
        /// Supported Weights.
        /// </summary>
        public static string CurveFitWeight
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.CurveFitWeight, DEFAULT_CURVE_FIT_WEIGHT); }
        }

        /// <summary>
        /// Write out the fit coefficients with this format
        /// </summary>
        public static string FitCoeffFormat
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.FitCoeffFormat, DEFAULT_FIT_COEFF_FORMAT); }
        }

        /// <summary>
        /// Format small R squared's with this format
        /// </summary>
        public static string FitCoeffFormatSmall
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.FitCoeffFormatSmall, DEFAULT_FIT_COEFF_FORMAT_SMALL); }
        }

        /// <summary>
        /// Max number of outliers to remove from a data set in the curve fitting.
        /// </summary>
        public static short MaxOutlierCount
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.MaxOutlierCount, DEFAULT_MAX_OUTLIER_COUNT); }
        }
    }
}

/*
 * Exposes the error, warning, info and verbose levels of the QuantUtils trace switch as static
 * flags.
 */
using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
    internal class ts {

        private const string TraceSwitchName = "QuantUtils";
        internal static bool TraceError { get { return traceError; } }
        internal static bool TraceWarning { get { return traceWarning; } }
        internal static bool TraceInfo { get { return traceInfo; } }
        internal static bool TraceVerbose { get { return traceVerbose; } }

        /// <summary>
        /// A private constructor so the class is used only through its static members.
        /// </summary>
        private ts(){}

        private static TraceSwitch traceSwitch = new TraceSwitch(TraceSwitchName, "QuantUtils trace switch");

        /// <summary>
        /// Values are captured once at type initialization, so later changes to the switch level do
        /// not reach these flags.
        /// </summary>
        private static bool traceError = traceSwitch.TraceError;
        private static bool traceWarning = traceSwitch.TraceWarning;
        private static bool traceInfo = traceSwitch.TraceInfo;
        private static bool traceVerbose = traceSwitch.TraceVerbose;
    }
}

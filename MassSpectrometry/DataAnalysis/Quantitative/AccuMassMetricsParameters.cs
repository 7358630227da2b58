/*
 * Builds the parameter set for accurate-mass scoring. The constructor creates default
 * ion-grouping, expected-deviation and score-weighting objects, then reads an XML file beside the
 * executing assembly and overwrites their values from it. Each parse method hands XmlUtil the
 * current property value as the default argument, so the constructor's defaults are what remain
 * when XmlUtil falls back to that argument. Any failure while loading or parsing is traced and
 * rethrown as an ApplicationException that wraps the original, so construction fails rather than
 * returning half-read settings. The three properties expose the same objects that were filled in.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class AccuMassMetricsParameters
    {
        /// <summary>
        /// A relative name, so it is resolved against the folder of the executing assembly.
        /// </summary>
        internal const string CONFIG_XML_FILE = "AccuMassMetricsParams.xml";

        private IIonGroupingParameters m_groupingParameters;
        private IExpectedDeviationParameters m_expectedDeviations;
        private IScoreWeightingParameters m_weightingParameters;

        /// <summary>
        /// Default constructor - sets default values then populate via file
        /// </summary>
        public AccuMassMetricsParameters()
        {
            // The defaults must exist before loading, because each parse method reads the current
            // value back as its fallback.
            m_groupingParameters = new IonGroupingParameters();
            m_expectedDeviations = new ExpectedDeviationParameters();
            m_weightingParameters = new ScoreWeightingParameters();

            // Loading from the constructor means a missing or unreadable file makes the
            // constructor itself throw.
            LoadAccuMassMetricsParamsFromFile(CONFIG_XML_FILE);
        }


        public IIonGroupingParameters IonGroupingParameters
        {
            get
            {
                return m_groupingParameters;
            }
        }


        public IExpectedDeviationParameters ExpectedDeviation
        {
            get
            {
                return m_expectedDeviations;
            }
        }


        public IScoreWeightingParameters WeightingParameters
        {
            get
            {
                return m_weightingParameters;
            }
        }


        private void LoadAccuMassMetricsParamsFromFile(string configFile)
        {
            string xmlFile = null;

            // The config file is located in the directory of this assembly
            string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // A relative name is joined to the assembly folder, for example "<assembly
            // folder>\AccuMassMetricsParams.xml".
            if (!Path.IsPathRooted(configFile))
            {
                xmlFile = Path.Combine(dir, configFile);
            }

            // A missing file is only traced here; the Load call below then throws, and the catch
            // wraps that exception.
            if (!File.Exists(xmlFile))
            {
                Trace.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Cannot find accurate mass metrics parameter file {0}", xmlFile));
            }

            XmlDataDocument settingsFile = null;

            try
            {
                settingsFile = new XmlDataDocument();
                // With no resolver, the load does not fetch DTDs or external entities that the
                // file references.
                settingsFile.XmlResolver = null;
                settingsFile.Load(xmlFile);

                XmlNode parentNode = settingsFile.DocumentElement;

                // The parse methods only set properties on the objects they receive, so the fields
                // keep pointing at the same instances.
                ParseIonGroupingParameters(parentNode, ref m_groupingParameters);
                ParseExpectedDeviationParameters(parentNode, ref m_expectedDeviations);
                ParseScoreWeightingParameters(parentNode, ref m_weightingParameters);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Error reading accurate mass metrics parameter file {0}\r\n{1}", xmlFile, ex));
                // The inner exception is kept, so callers can see the underlying XML or I/O error.
                throw new ApplicationException("Error reading accurate mass metrics parameter file " + xmlFile, ex);
            }
        }


        private static void ParseIonGroupingParameters(XmlNode parentNode, ref IIonGroupingParameters groupingParams)
        {
            groupingParams.MzSpacingToleranceMDa = XmlUtil.GetElementValueAsDouble(parentNode, "ionGroupingParamSpacingMDa", groupingParams.MzSpacingToleranceMDa);
            groupingParams.MzSpacingTolerancePpm = XmlUtil.GetElementValueAsDouble(parentNode, "ionGroupingParamSpacingPpm", groupingParams.MzSpacingTolerancePpm);

			// A missing or empty element leaves the isotope model at its default.
			string modelName = XmlUtil.GetElementText(parentNode, "ionGroupingParamIsotopeModel", false);
            if (modelName != null && modelName != "")
            {
                try
                {
                    // Enum.Parse is case-sensitive here, so the text must match an IsotopeModel
                    // member name exactly; a mismatch throws and is rethrown below.
                    groupingParams.IsotopeModel = (IsotopeModel)Enum.Parse(typeof(IsotopeModel), modelName);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Failed to parse the IsotopeModel parameter: {0}\r\n{1}", modelName, ex));
                    throw new ApplicationException("Failed to parse the IsotopeModel parameter " + modelName, ex);
                }
            }
        }


        private static void ParseExpectedDeviationParameters(XmlNode parentNode, ref IExpectedDeviationParameters expectedDevParams)
        {
            // The ForMS element names hold the m/z and abundance deviations; each falls back to
            // its current value.
            expectedDevParams.MzDeviationMDa = XmlUtil.GetElementValueAsDouble(parentNode, "mzDeviationMDaForMS", expectedDevParams.MzDeviationMDa);
            expectedDevParams.MzDeviationPpm = XmlUtil.GetElementValueAsDouble(parentNode, "mzDeviationPpmForMS", expectedDevParams.MzDeviationPpm);
            expectedDevParams.AbundanceDeviationPct = XmlUtil.GetElementValueAsDouble(parentNode, "abundanceDeviationPercentForMS",  expectedDevParams.AbundanceDeviationPct);
        }


        private static void ParseScoreWeightingParameters(XmlNode parentNode, ref IScoreWeightingParameters weightingParams)
        {
            // Values are read as double and narrowed to float for the weighting properties.
            weightingParams.MassScoreWeight = (float)XmlUtil.GetElementValueAsDouble(parentNode, "massScoreWeight", weightingParams.MassScoreWeight);
            weightingParams.IonAbundanceScoreWeight = (float)XmlUtil.GetElementValueAsDouble(parentNode, "ionAbundanceScoreWeight", weightingParams.IonAbundanceScoreWeight);
            weightingParams.IonSpacingScoreWeight = (float)XmlUtil.GetElementValueAsDouble(parentNode, "ionSpacingScoreWeight", weightingParams.IonSpacingScoreWeight);
        }
    }
}

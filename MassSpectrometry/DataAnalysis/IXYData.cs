/*
 * Base contract for XY data; ISpectrum and ISpectralChromatogram build on it. It exposes a title,
 * units and precision, limits, a point count and a replaceable XY store. It can write its data to
 * a delimited file or to XML and can create unit and precision parameter sets.
 */
using System;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IXYData : IConsistency, ICloneable, IConvertibleValueContainer, IUnitsConverter
    {
        string Title { get; }

        /// <summary>
        /// Redeclared with new so it returns IXYData; ISpectrum and ISpectralChromatogram redeclare
        /// it again with their own return types.
        /// </summary>
        new IXYData Clone();
        void WriteFile(string filePath, string delimitor, bool appendData);
        void WriteXML(XmlWriter writer);
        void InitializePlotPreferences(IPlotPreferences prefs);

        DrawingMode DefaultDrawingMode { get; set; }
        bool DefaultSuppressNegativeYValues { get; set; }
        IDataUnits DataUnits { get; set; }
        IUnitsAndPrecision XUnitsAndPrecision { get; }
        IUnitsAndPrecision YUnitsAndPrecision { get; }
        IXYLimits Limits { get; }
        int Count { get; }
        IXYStore XYStore { get; set; }
        IAcqMetaData AcquisitionMetaData { get; }

        void ConvertToXUnit(IConvertibleValueContainer valueContainer);
        IPSetUnits CreatePSetUnits();
        IPSetPrecision CreatePSetPrecision();

        string Compoundlabel { get; set; }
    }
}

using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    #region Enums used in Report properties.

    /// <summary>
    /// Destination for reports
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum ReportDestination
    {
        /// <summary>
        /// Send to screen as a preview
        /// </summary>
        [DisplayTextResourceAttribute("ReportDestination_PrintPreview")]
        PrintPreview = 0,

        /// <summary>
        /// Send to printer
        /// </summary>
        [DisplayTextResourceAttribute("ReportDestination_Print")]
        Print = 1,

        /// <summary>
        /// Send to XML file
        /// </summary>
        [DisplayTextResourceAttribute("ReportDestination_XMLFile")]
        XMLFile = 2,

        /// <summary>
        /// Send to PDF file
        /// </summary>
        [DisplayTextResourceAttribute("ReportDestination_PDFFile")]
        PDFFile = 3,

        /// <summary>
        /// Send to HTML file
        /// </summary>
        [DisplayTextResourceAttribute("ReportDestination_HTMLFile")]
        HTMLFile = 4,

        /// <summary>
        /// Send to file in csv format so that it opens as an Excel spreadsheet
        /// </summary>
        [DisplayTextResourceAttribute("ReportDestination_CSVFile")]
        CSVFile = 5,

        /// <summary>
        /// Send to file as a metafile
        /// </summary>
        [DisplayTextResourceAttribute("ReportDestination_EMFFile")]
        EMFFile = 6,

        /// <summary>
        /// Send to file as a bitmap
        /// </summary>
        [DisplayTextResourceAttribute("ReportDestination_BMPFile")]
        BMPFile = 7,

        /// <summary>
        /// Send to file in xls format so that it opens as an Excel spreadsheet
        /// </summary>
        [DisplayTextResourceAttribute("ReportDestination_XLSFile")]
        XLSFile = 8,

        /// <summary>
        /// Send to MzData XML interchange format
        /// </summary>
        [DisplayTextResourceAttribute("ReportDestination_MzDataFile")] 
        MzDataFile = 9,

        /// <summary>
        /// Send to XLSX file in xlsx format
        /// </summary>
        [DisplayTextResourceAttribute("ReportDestination_XLSXFile")]
        XLSXFile = 10
    }

    /// <summary>
    /// Report orientation
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum ReportOrientationType
    {
        /// <summary>
        /// Portrait
        /// </summary>
        [DisplayTextResourceAttribute("ReportOrientationType_Portrait")]
        Portrait = 0,
        /// <summary>
        /// Landscape
        /// </summary>
        [DisplayTextResourceAttribute("ReportOrientationType_Landscape")]
        Landscape = 1
    }

    /// <summary>
    /// Report page footer options
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    [Flags]
    public enum ReportFooterOptions
    {
        /// <summary>
        /// Footer not specified
        /// </summary>
        [DisplayTextResourceAttribute("ReportFooter_Unspecified")]
        Unspecified = 0,
        /// <summary>
        /// No footer
        /// </summary>
        [DisplayTextResourceAttribute("ReportFooter_NoFooter")]
        NoFooter = 1,
        /// <summary>
        /// Page number
        /// </summary>
        [DisplayTextResourceAttribute("ReportFooter_PageNumber")]
        PageNumber = 2,
        /// <summary>
        /// Custom text
        /// </summary>
        [DisplayTextResourceAttribute("ReportFooter_CustomText")]
        CustomText = 4
    }

    /// <summary>
    /// Contents of a section of a report
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum ReportContents
    {
        /// <summary>
        /// Chromatogram graphics
        /// </summary>
        [DisplayTextResourceAttribute("ReportContents_ChromatogramGraphics")]
        ChromatogramGraphics = 0,
        /// <summary>
        /// Spectrum graphics
        /// </summary>
        [DisplayTextResourceAttribute("ReportContents_SpectrumGraphics")]
        SpectrumGraphics = 1,
        /// <summary>
        /// UserSpectrum graphics
        /// </summary>
        [DisplayTextResourceAttribute("ReportContents_UserSpectrumGraphics")]
        UserSpectrumGraphics = 2,
        /// <summary>
        /// Integration table
        /// </summary>
        [DisplayTextResourceAttribute("ReportContents_IntegrationTable")]
        IntegrationTable = 3,
        /// <summary>
        /// Peak table
        /// </summary>
        [DisplayTextResourceAttribute("ReportContents_PeakTable")]
        PeakTable = 4,
        /// <summary>
        /// Compound table
        /// </summary>
        [DisplayTextResourceAttribute("ReportContents_CompoundTable")]
        CompoundTable = 5,
        /// <summary>
        /// All data items
        /// </summary>
        [DisplayTextResourceAttribute("ReportContents_AllDataItems")]
        AllDataItems = 6,
        /// <summary>
        /// Sample info
        /// </summary>
        [DisplayTextResourceAttribute("ReportContents_SampleInfo")]
        SampleInfo = 7,
        /// <summary>
        /// DA method
        /// </summary>
        [DisplayTextResourceAttribute("ReportContents_DAMethod")]
        DAMethod = 8,
        /// <summary>
        /// Acq method
        /// </summary>
        [DisplayTextResourceAttribute("ReportContents_AcqMethod")]
        AcqMethod = 9,
        /// <summary>
        /// MS Tune
        /// </summary>
        [DisplayTextResourceAttribute("ReportContents_MSTune")]
        MSTune = 10,
        /// <summary>
        /// MS Actuals
        /// </summary>
        [DisplayTextResourceAttribute("ReportContents_MSActuals")]
        MSActuals = 11,
        /// <summary>
        /// Formula Table
        /// </summary>
        [DisplayTextResourceAttribute("ReportContents_FormulaTable")]
        FormulaTable = 12,
        /// <summary>
        /// Formula + MSMSDetails Tables
        /// </summary>
        [DisplayTextResourceAttribute("ReportContents_FormulaMSMSDetailsTable")]
        FormulaMSMSDetailsTable = 13,
        /// <summary>
        /// Formula Calculator Results
        /// </summary>
        [DisplayTextResourceAttribute("ReportContents_FormulaCalculatorResultsTable")]
        FormulaCalculatorResultsTable = 14,
        /// <summary>
        /// Mass Calculator Results
        /// </summary>
        [DisplayTextResourceAttribute("ReportContents_MassCalculatorResultsTable")]
        MassCalculatorResultsTable = 15,
        
        /// <summary>
        /// DeconvolutedSpectrum graphics
        /// </summary>
        [DisplayTextResourceAttribute("ReportContents_DeconvolutedSpectrumGraphics")]
        DeconvolutedSpectrumGraphics = 16,

        /// <summary>
        /// UV Spectrum graphics
        /// </summary>
        [DisplayTextResourceAttribute("ReportContents_UVSpectrumGraphics")]
        UVSpectrumGraphics = 17,
       
         /// <summary>
        /// MSDataObject
        /// </summary>
        [DisplayTextResourceAttribute("ReportContents_MsDataObject")]
        MsDataObject = 18,

        /// <summary>
        /// The MirrorPlot graphic used by the Deconvolution category reports.
        /// </summary>
        [DisplayTextResourceAttribute("ReportContents_DeconvolutionMirrorPlot")]
        DeconvolutionMirrorPlot = 19
    }

    /// <summary>
    /// Report pre-defined styles  (for load save operations)
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum ReportStyleType
    {
        /// <summary>
        /// User specified styles
        /// </summary>
        [DisplayTextResourceAttribute("ReportStyleType_User")]
        User = 0,

        /// <summary>
        /// Graphic styles
        /// </summary>
        [DisplayTextResourceAttribute("ReportStyleType_Graphic")]
        Graphic = 1,

        /// <summary>
        /// Table styles
        /// </summary>
        [DisplayTextResourceAttribute("ReportStyleType_Table")]
        Table = 2,

        /// <summary>
        /// Quant style
        /// </summary>
        [DisplayTextResourceAttribute("ReportStyleType_Quant")]
        Quant = 3,

        /// <summary>
        /// MSTune style
        /// </summary>
        [DisplayTextResourceAttribute("ReportStyleType_MSTune")]
        MSTune = 4,

        /// <summary>
        /// DA Method style
        /// </summary>
        [DisplayTextResourceAttribute("ReportStyleType_DAMethod")]
        DAMethod = 5,

        /// <summary>
        /// Acquisition method
        /// </summary>
        [DisplayTextResourceAttribute("ReportStyleType_AcqMethod")]
        AcqMethod = 6,

        /// <summary>
        /// None
        /// </summary>
        [DisplayTextResourceAttribute("ReportStyleType_None")]
        None = 7,
        
        /// <summary>
        /// Analysiss report (DA, Compound, ...)
        /// </summary>
        [DisplayTextResourceAttribute("ReportStyleType_AnalysisReport")]
        AnalysisReport = 8,
        
        /// <summary>
        /// Compound report (DA, Compound, ...)
        /// </summary>
        [DisplayTextResourceAttribute("ReportStyleType_CompoundReport")]
        CompoundReport = 9,

        /// <summary>
        /// Plot report (DA, Compound, ...)
        /// </summary>
        [DisplayTextResourceAttribute("ReportStyleType_PlotReport")]
        PlotReport = 10
    }
    #endregion
}

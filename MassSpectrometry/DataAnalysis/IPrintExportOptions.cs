/*
 * Flags that show or hide print and export controls such as checkboxes, a peak limit and print
 * preview, with an event raised when display settings change.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPrintExportOptions
    {
        bool UsingRowData { get; set; }
        bool ShowCheckmarkBox { get; set; }
        bool ShowOnlyHighlightedCheckBox { get; set; }
        bool ShowOnlyVisibleColumnsCheckBox { get; set; }
        bool ShowPeakLimitControl { get; set; }
        bool ShowPrintPreview { get; set; }
        event DisplaySettingsChangedEventHandler DisplaySettingsChangeEvent;
    }

}

/*
 * Declares the event delegate signatures for batch, hit, peak, sample and x-range notifications,
 * plus two status enums whose members each carry a grid colour name.
 */
using Lanraren.Grid;

namespace SearchReview
{
  /// <summary>
  /// Unlike the other handlers, this one takes no sender and no event arguments.
  /// </summary>
  public delegate void BatchEventHandler();
  public delegate void HitEventHandler(object sender, HitEventArgs e);
  public delegate void PeakEventHandler(object sender, PeakEventArgs e);
  public delegate void PeaksEventHandler(object sender, PeaksEventArgs e);
  public delegate void SampleEventHandler(object sender, SampleEventArgs e);
  public delegate void SamplesEventHandler(object sender, SamplesEventArgs e);
  public delegate void XRangeEventHandler(object sender, XRangeEventArgs e);

  /// <summary>
  /// Values are fixed explicitly, rising from None to FullyApproved.
  /// </summary>
  public enum ReviewStatus
  {
    [GridEnumColor("White")]    None = 0,
    [GridEnumColor("Red")]      Unknown = 1,
    [GridEnumColor("Yellow")]   Tentative = 2,
    [GridEnumColor("Lime")]     Approved = 3,
    [GridEnumColor("Green")]    FullyApproved = 4
  }
  /// <summary>
  /// Exclude is zero, so a default value excludes.
  /// </summary>
  public enum ReportCalculation
  {
    [GridEnumColor("Red")] Exclude = 0,
    [GridEnumColor("Lime")] Report = 1,
    [GridEnumColor("DarkGreen")] Highlight = 2
  }
}

/*
 * Common contract for the chart tools: visibility, the owning pane, and a data rectangle set whole
 * or one corner point at a time.
 */
namespace SearchReview.ChromTools
{
    public interface IChromTool
    {
        bool IsVisible { get; set; }

        ChromPane Pane { get; set; }

        DataRect DataRect { get; set; }

        void SetDataPoints(DataPoint dataPoint1, DataPoint dataPoint2);

        void SetDataPoint1(DataPoint dataPoint);

        void SetDataPoint2(DataPoint dataPoint);
    }
}

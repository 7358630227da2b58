/*
 * Saved layout for one named grid, with Frozen defaulting to width 1, height 0.
 */
using System.Drawing;

namespace SearchReview.AppSettingsCore
{
    public class GridInfo
    {
        public string Name { get; set; }
        public string Layout { get; set; }
        public Size Frozen { get; set; } = new Size(1,0);
    }
}

/*
 * Records a single mouse or key action on a chart pane: the time, the event args and, when a pane
 * is given, where the action falls in data space. This includes the data point under the mouse,
 * the plot section under the cursor and the pane's current scale rectangle.
 */
using System;
using System.Windows.Forms;

namespace SearchReview {
    public struct UserActionEvent {
        public DateTime Time;
        public MouseEventArgs MouseEventArgs;
        public KeyEventArgs KeyEventArgs;
        public ChromPane Pane;
        public DataRect ScaleRect;
        public DataPoint DataPoint;
        public PlotSection Section;

        public UserActionEvent(ChromPane pane, MouseEventArgs mouseEventArgs, KeyEventArgs keyEventArgs) {
            Time = DateTime.Now;
            MouseEventArgs = mouseEventArgs;
            KeyEventArgs = keyEventArgs;
            Pane = pane;

            // Without a pane, the position fields take empty defaults and mouseEventArgs is never
            // read.
            if (pane == null) {
                DataPoint = new DataPoint();
                Section = PlotSection.None;
                ScaleRect = DataRect.Empty;
            } else {
                // When a pane is given, mouseEventArgs must not be null. Its location is converted
                // into data coordinates.
                pane.ReverseTransform(mouseEventArgs.Location, out DataPoint.X, out DataPoint.Y);
                // Uses the current cursor position, not the event location. The section is None
                // when the pane has no plot.
                Section = pane.Plot == null ? PlotSection.None : pane.GetSection(pane.Plot.PointToClient(Cursor.Position));
                ScaleRect = pane.GetScaleRect();
            }
        }
    }
}

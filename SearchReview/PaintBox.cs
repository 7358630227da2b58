/*
 * Holds a text with its font, brush and format, and draws that text inside the title rectangle of
 * the pane assigned to it. Dispose releases whichever of the three drawing objects are set.
 */
using System;
using System.Drawing;

namespace SearchReview {
    public class PaintBox : IDisposable {
        public string Text;
        public StringFormat StringFormat;
        public Brush Brush;
        public Font Font;
        public ChromPane ChromPane;

        public void Draw(Graphics graphics) {
            // ChromPane must be assigned before Draw is called.
            var rect = ChromPane.TitleRect();
            // Trims the title rectangle by 3 px on each side and 1 px at top and bottom, then
            // takes 6 px more off the height.
            rect.Inflate(-3, -1);
            rect.Height -= 6;
            graphics.DrawString(Text, Font, Brush, rect, StringFormat);
        }

        public void Dispose() {
            StringFormat?.Dispose();
            Brush?.Dispose();
            Font?.Dispose();
        }

    }
}

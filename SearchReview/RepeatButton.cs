using System;
using System.Windows.Forms;

namespace SearchReview
{
    /// <summary>
    /// A button that raises Depressed every Interval while the left mouse button holds it down,
    /// after a first pause of three intervals. The single press itself is left to Click.
    /// </summary>
    public class RepeatButton : Button
    {
        private readonly Timer _timer = new Timer();

        public RepeatButton()
        {
            _timer.Tick += (sender, e) =>
            {
                _timer.Interval = Math.Max(1, (int)Interval.TotalMilliseconds);
                Depressed?.Invoke(this, EventArgs.Empty);
            };
        }

        public TimeSpan Interval { get; set; } = TimeSpan.FromMilliseconds(100);

        public event EventHandler Depressed;

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            if (mevent.Button != MouseButtons.Left) return;
            _timer.Interval = Math.Max(1, (int)Interval.TotalMilliseconds * 3);
            _timer.Start();
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            _timer.Stop();
            base.OnMouseUp(mevent);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _timer.Stop();
            base.OnMouseLeave(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _timer.Dispose();
            base.Dispose(disposing);
        }
    }
}

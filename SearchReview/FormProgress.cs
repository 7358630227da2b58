using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace SearchReview
{
    /// <summary>
    /// Modal progress window for work that runs on worker threads. Value, Maximum and Description
    /// may be set from any thread; a timer copies them to the controls. Close may be called from
    /// any thread, before or after ShowDialog.
    /// </summary>
    public class FormProgress : Form, IProgress
    {
        private readonly Label _label = new Label { Dock = DockStyle.Top, Height = 24, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
        private readonly ProgressBar _bar = new ProgressBar { Dock = DockStyle.Top, Height = 22 };
        private readonly Button _btCancel = new Button { Text = "Cancel", Dock = DockStyle.Right, Width = 80 };
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 100 };
        private readonly List<Analyzer> _analyzers = new List<Analyzer>();
        private int _value;
        private readonly ThreadLocal<int> _lastRead = new ThreadLocal<int>(() => int.MinValue);
        private int _maximum = 100;
        private volatile string _description = "";
        private volatile bool _cancelled;
        private volatile bool _closeRequested;

        public FormProgress()
        {
            Text = "Progress";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 90);
            Padding = new Padding(8);
            var panel = new Panel { Dock = DockStyle.Bottom, Height = 23 };
            panel.Controls.Add(_btCancel);
            _btCancel.Click += (sender, e) => Cancelled = true;
            Controls.Add(panel);
            Controls.Add(_bar);
            Controls.Add(_label);
            _timer.Tick += (sender, e) => UpdateControls();
        }

        public CancellationTokenSource CancellationTokenSource { get; set; } = new CancellationTokenSource();

        public IEnumerable<Analyzer> Analyzers
        {
            get { lock (_analyzers) return _analyzers.ToArray(); }
        }

        public bool Cancelled
        {
            get => _cancelled;
            set
            {
                _cancelled = value;
                if (value) CancellationTokenSource?.Cancel();
            }
        }

        /// <summary>
        /// Value++ runs on several threads at once: a set to one more than the same thread last
        /// read is taken as one step, so no step is lost.
        /// </summary>
        public int Value
        {
            get => _lastRead.Value = Volatile.Read(ref _value);
            set
            {
                if (value == _lastRead.Value + 1) Interlocked.Increment(ref _value);
                else Interlocked.Exchange(ref _value, value);
                _lastRead.Value = int.MinValue;
            }
        }

        public int Maximum
        {
            get => Volatile.Read(ref _maximum);
            set => Interlocked.Exchange(ref _maximum, value);
        }

        public string Description
        {
            get => _description;
            set => _description = value ?? "";
        }

        public bool IsDisposing => Disposing || IsDisposed;

        public void AddAnalyzer(Sample sample)
        {
            lock (_analyzers) _analyzers.Add(new Analyzer(sample, this));
        }

        /// <summary>
        /// Ends the dialog. A call that comes before the window is shown closes it as soon as it
        /// appears, so a run that finishes early does not leave ShowDialog waiting.
        /// </summary>
        public new void Close()
        {
            _closeRequested = true;
            if (IsDisposed || !IsHandleCreated) return;
            if (InvokeRequired)
            {
                try { BeginInvoke(new Action(base.Close)); }
                catch (InvalidOperationException) { }
                return;
            }
            base.Close();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            UpdateControls();
            _timer.Start();
            if (_closeRequested) base.Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The user can only ask to cancel; the window closes when the work calls Close.
            if (e.CloseReason == CloseReason.UserClosing && !_closeRequested)
            {
                e.Cancel = true;
                Cancelled = true;
            }
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            _timer.Stop();
            base.OnFormClosed(e);
        }

        protected virtual void UpdateControls()
        {
            var max = Math.Max(1, Maximum);
            _bar.Maximum = max;
            _bar.Value = Math.Max(0, Math.Min(max, Volatile.Read(ref _value)));
            _label.Text = Description;
            _btCancel.Enabled = !Cancelled;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _timer.Dispose();
                _lastRead.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

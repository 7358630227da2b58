using System;
using System.Drawing;
using System.Windows.Forms;
using Lanraren.Extensions;

namespace SearchReview
{
    /// <summary>
    /// A window over the batch of which one instance is shown at a time, opened with ShowInstance
    /// as the other windows of the program are; it may host the window bar.
    /// </summary>
    public class BatchWindow<T> : FormWithSettings where T : BatchWindow<T>
    {
        private static T _instance;

        protected readonly Batch _batch;
        protected readonly WindowButtons _windowButtons;

        protected BatchWindow(Batch batch, string text, bool windowButtons)
        {
            _batch = batch;
            Text = text;
            ClientSize = new Size(800, 450);
            if (!windowButtons) return;
            var panelButtons = new Panel { Dock = DockStyle.Right, Width = 109 };
            Controls.Add(panelButtons);
            _windowButtons = WindowButtons.SetParent(panelButtons, batch);
        }

        public static void ShowInstance(Batch batch, bool dialog = false)
        {
            if (_instance == null || _instance.IsDisposed)
                _instance = (T)Activator.CreateInstance(typeof(T), batch);

            if (dialog)
            {
                _instance.ShowDialog();
                _instance.Dispose();
            }
            else
            {
                _instance.Show();
                _instance.RestoreIfMinimized();
            }
        }
    }
}

/*
 * Checks the static log: its ring buffer of entries, the flag for a new error, and the
 * LoggingControl grid that shows entries newest first with a tinted severity cell. The log is
 * shared by all tests, so each test reads positions relative to the current Index and resets
 * HasNewError itself.
 */
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Lanraren.Extensions;
using Lanraren.Logging;
using TenTec.Windows.iGridLib;
using Xunit;
using Log = Lanraren.Logging.Logging;

namespace Tests.Lanraren
{
    /// <summary>
    /// Tests in this collection do not run in parallel with each other.
    /// </summary>
    [Collection("WinForms")]
    public class LoggingTests
    {
        [Fact]
        public void LogViewerShowsNewestEntryFirst()
        {
            using (var form = new Form())
            {
                var control = new LoggingControl { Dock = DockStyle.Fill };
                form.Controls.Add(control);
                form.Show();
                Log.Warning("disk low");
                Log.Info("done");
                // Index is the next slot to write, so the last entry sits one before it; adding
                // Length keeps the modulo from going negative at Index 0.
                var last = Log.Items[(Log.Index + Log.Length - 1) % Log.Length];
                // Each entry records the name of the method that logged it.
                Assert.Equal(("done", Severity.Info, nameof(LogViewerShowsNewestEntryFirst)), (last.Message, last.Severity, last.Method));

                var grid = (global::Lanraren.Grid.Grid)control.Grid;
                var watch = Stopwatch.StartNew();
                // The grid fills after the log call returns, so the message loop is pumped for up
                // to 10 seconds until the newest row appears.
                while (grid.Cells[0, "Message"].Text != "done" && watch.ElapsedMilliseconds < 10000)
                {
                    Application.DoEvents();
                }
                Assert.Equal("done", grid.Cells[0, "Message"].Text);
                Assert.Equal(("disk low", "Warning"), (grid.Cells[1, "Message"].Text, grid.Cells[1, "Severity"].Text));

                // The severity cell of the warning is tinted yellow.
                var backColor = Color.Empty;
                grid.CellDynamicFormatting += (s, e) => backColor = e.BackColor;
                var view = (DataGridView)grid.Controls[0];
                // Reading FormattedValue raises the formatting event, which captures the back
                // colour.
                _ = view.Rows[1].Cells[grid.Cols["Severity"].Index].FormattedValue;
                Assert.Equal(Color.White.Blend(Color.Yellow, .5), backColor);
            }
        }

        [Fact]
        public void CriticalEntriesAndExceptionsFlagANewError()
        {
            // The flag is shared, so it is cleared before each check and again at the end.
            Log.HasNewError = false;
            Log.Critical("missing license");
            Assert.True(Log.HasNewError);

            Log.HasNewError = false;
            try { throw new System.InvalidOperationException("no opener"); }
            catch (System.Exception e) { Log.Exception(e); }
            Assert.True(Log.HasNewError);
            Log.HasNewError = false;
        }

        [Fact]
        public void RingBufferWrapsAround()
        {
            // Length + 1 writes advance Index by one full turn plus one, and slot start is written
            // twice, last by m{Length}.
            var start = Log.Index;
            for (var i = 0; i < Log.Length + 1; i++)
            {
                Log.Debug($"m{i}");
            }
            Assert.Equal((start + 1) % Log.Length, Log.Index);
            Assert.Equal($"m{Log.Length}", Log.Items[start].Message);
        }
    }
}

using System;
using System.Windows.Forms;

namespace Lanraren.Utils
{
    /// <summary>
    /// Shows the wait cursor while in use; Dispose puts the previous cursor back.
    /// </summary>
    public class HourGlass : IDisposable
    {
        private readonly Cursor _previous;

        public HourGlass()
        {
            _previous = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = _previous;
        }
    }
}

using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Lanraren.Extensions
{
    public static class FormExtensions
    {
        /// <summary>
        /// Puts the form at the saved bounds, but only when they lie on one of the screens.
        /// </summary>
        public static void EnsureOnDesktop(this Form form, Rectangle bounds)
        {
            if (bounds.Width <= 0 || bounds.Height <= 0 || !Screen.AllScreens.Any(s => s.WorkingArea.IntersectsWith(bounds)))
            {
                return;
            }
            form.StartPosition = FormStartPosition.Manual;
            form.Bounds = bounds;
        }

        /// <summary>
        /// The bounds of the form in its normal state, also while it is minimised or maximised.
        /// </summary>
        public static Rectangle SaveBounds(this Form form)
        {
            return form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
        }

        public static void RestoreIfMinimized(this Form form)
        {
            if (form.WindowState == FormWindowState.Minimized)
            {
                form.WindowState = FormWindowState.Normal;
            }
            form.Activate();
        }
    }
}

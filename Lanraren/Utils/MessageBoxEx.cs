using System.Windows.Forms;

namespace Lanraren.Utils
{
    public static class MessageBoxEx
    {
        /// <summary>
        /// A message box owned by the given window.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon = MessageBoxIcon.None)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}

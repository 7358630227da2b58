using Lanraren.Extensions;
using System.Windows.Forms;

namespace SearchReview
{
    /// <summary>
    ///     A form that shows the application's log messages.
    /// </summary>
    public partial class FormLogbook : FormWithSettings
    {
        /// <summary>
        ///     The single instance of FormLogbook.
        /// </summary>
        private static FormLogbook _instance;

        public FormLogbook() => InitializeComponent();

        /// <summary>
        ///     Shows this form as a modal dialog if requested and not yet visible, otherwise shows it modeless.
        /// </summary>
        /// <param name="dialog"><c>true</c> if the dialog should be shown, otherwise <c>false</c>.</param>
        public static void ShowInstance(bool dialog = false)
        {
            // A modeless form is disposed when closed, so a closed window is replaced by a new
            // instance here.
            if (_instance == null || _instance.IsDisposed)
            {
                _instance = new FormLogbook();
            }

            if (dialog && !_instance.Visible)
            {
                // A modal form is only hidden on close; disposing it afterwards makes the next
                // call create a fresh instance.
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

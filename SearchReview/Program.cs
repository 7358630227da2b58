using System;
using System.Windows.Forms;
using Lanraren.Logging;

namespace SearchReview
{
    internal static class Program
    {
        /// <summary>
        /// Loads the settings, opens the batch the user had open last and runs the sample table.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // An exception in a window's handler goes to the logbook; the program goes on.
            Application.ThreadException += (sender, e) => Logging.Exception(e.Exception);
            // Without the extensions the batch file and its info file get the same name.
            BatchInfo.SetExtension(Batch.ExtensionPrefix);
            var user = AppSettings.Instance.User;
            var batch = new Batch();
            if (!string.IsNullOrWhiteSpace(user.DataPath) && !string.IsNullOrWhiteSpace(user.BatchName))
                BatchPersisterService.ReadFromFile(batch, user.DataPath, user.BatchName);
            Application.Run(new FormSample(batch));
        }
    }
}

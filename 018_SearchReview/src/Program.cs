using System;
using System.Windows.Forms;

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

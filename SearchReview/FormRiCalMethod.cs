/*
 * Lets the user choose an acquisition method folder and keeps it in
 * AppSettings.Instance.DefaultMethod.AcqMethodWithRiCal. The read-only text box shows that setting
 * after load and changes only through the folder browser. Each change is written straight back to
 * the setting. The setting is also saved on deactivate and when the dialog is confirmed. The
 * confirm button checks that the stored folder exists before letting the dialog close with OK.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Lanraren.Extensions;
using Lanraren.MassHunter;
using Lanraren.Utils;
using SearchReview.AppSettingsCore;
using Process = System.Diagnostics.Process;

namespace SearchReview
{
    public partial class FormRiCalMethod : FormWithSettings
    {
        #region fields and constructor

        bool _settingsLoaded;
        static FormRiCalMethod _instance;

        public FormRiCalMethod()
        {
            InitializeComponent();
        }

        #endregion

        #region singleton functionality

        /// <summary>
        /// Returns the instance's DialogResult. In dialog mode this is the result the dialog closed
        /// with; in modeless mode Show returns at once, so it is whatever value the instance holds
        /// at that moment.
        /// </summary>
        public static DialogResult ShowInstance(bool dialog = false)
        {
            if (_instance == null || _instance.IsDisposed)
                _instance = new FormRiCalMethod();

            if (dialog)
            {
                _instance.ShowDialog();
                _instance.Dispose(true);
            }
            else
            {
                _instance.Show();
                _instance.RestoreIfMinimized();
            }

            return _instance.DialogResult;
        }

        #endregion

        #region Form events

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadSettings();
        }

        protected override void OnDeactivate(EventArgs e)
        {
            SaveSettings();
            base.OnDeactivate(e);
        }

        #endregion

        #region Sttings and Dialog box events

        void LoadSettings()
        {
            tbMethodFolder.Text = AppSettings.Instance.DefaultMethod.AcqMethodWithRiCal;
            _settingsLoaded = true;
        }

        void SaveSettings()
        {
            if (!_settingsLoaded)
                return;

            AppSettings.Instance.DefaultMethod.AcqMethodWithRiCal = tbMethodFolder.Text;
        }

        #endregion

        #region control events

        void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        void btSelectTemplate_Click(object sender, EventArgs e)
        {
            // The browser opens at the current folder when it exists. Otherwise, if no path is set
            // yet, it starts at Methods under GCMS\1 in the MassHunter customer home.
            if (Directory.Exists(tbMethodFolder.Text))
                fbdMethod.SelectedPath = tbMethodFolder.Text;
            if (string.IsNullOrWhiteSpace(fbdMethod.SelectedPath) && MassHunter.CustomerHomeDirectoryName != null)
                fbdMethod.SelectedPath = Path.Combine(MassHunter.CustomerHomeDirectoryName, "GCMS", "1", "Methods");

            if (fbdMethod.ShowDialog(this) != DialogResult.OK)
                return;

            tbMethodFolder.Text = fbdMethod.SelectedPath;
            // Saved at once, so the confirm check, which reads the setting, sees the new folder.
            SaveSettings();
        }

        void btExploreMethodFolder_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(tbMethodFolder.Text))
                return;
            // Opens the parent of the chosen folder, e.g. "C:\Methods\A.M" opens "C:\Methods"; a
            // root such as "C:\" has no parent and is skipped.
            var path = Path.GetDirectoryName(tbMethodFolder.Text);
            if (string.IsNullOrWhiteSpace(path))
                return;
            Process.Start(path);
        }

        void btCopyRiCalToMethod_Click(object sender, EventArgs e)
        {
            // Checks the stored setting, which matches the text box because every selection saves
            // it.
            if (!Directory.Exists(AppSettings.Instance.DefaultMethod.AcqMethodWithRiCal))
            {
                MessageBoxEx.Show(this,
                    "Invalid Acq Method", ProductNameService.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The button's OK would otherwise close the dialog as if the folder were valid.
                DialogResult = DialogResult.None;
                return;
            }

            SaveSettings();
            Close();
        }

        #endregion

    }
}

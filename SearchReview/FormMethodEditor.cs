/*
 * Lets the user edit parts of the default method in a property grid, picking the part from a tree
 * whose node names select the settings object. One static instance is created lazily and reused;
 * ShowInstance shows it modal or modeless. On load the tree width is read from user settings,
 * every node is expanded and the FID peak filter node is selected, which fills the grid through
 * AfterSelect. Deactivation writes the tree width back to the same setting.
 */
namespace SearchReview
{
    using Lanraren.Extensions;
    using System.Windows.Forms;

    /// <summary>
    ///     A form which allows changing the method settings.
    /// </summary>
    public partial class FormMethodEditor : FormWithSettings
    {
        /// <summary>
        ///     The single instance of FormMethodEditor.
        /// </summary>
        private static FormMethodEditor _instance;

        public FormMethodEditor() => InitializeComponent();

        /// <summary>
        ///     Shows this form as a modal dialog if requested and not yet visible, otherwise shows it modeless.
        /// </summary>
        /// <param name="dialog"><c>true</c> if the dialog should be shown, otherwise <c>false</c>.</param>
        public static void ShowInstance(bool dialog = false)
        {
            if (_instance == null || _instance.IsDisposed)
            {
                _instance = new FormMethodEditor();
            }

            // A modal dialog is used only when one is asked for and the form is not already open
            // modeless. Once the modal dialog closes, the instance is disposed, so the next call
            // creates a fresh form.
            if (dialog && !_instance.Visible)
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

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            tree.Width = AppSettings.Instance.User.FormMethodTreeWidth;
            tree.ExpandAll();
            // Setting SelectedNode raises AfterSelect, which is what first puts an object into the
            // grid.
            tree.SelectedNode = tree.Nodes["PeakFilter"].Nodes["FidPeakFilter"];
        }

        protected override void OnDeactivate(System.EventArgs e)
        {
            // Saving on every deactivation keeps the width current whenever focus leaves the form,
            // not only when it closes.
            AppSettings.Instance.User.FormMethodTreeWidth = tree.Width;

            base.OnDeactivate(e);
        }

        private void tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            switch (e.Node.Name)
            {
                case "LoadSampleActions":
                    grid.SelectedObject = AppSettings.Instance.DefaultMethod.LoadSampleActions;
                    break;
                case "ExtractChromatogram":
                    // A group node has no settings of its own. Reselecting its FID child raises
                    // AfterSelect again, and that call fills the grid.
                    tree.SelectedNode = tree.Nodes["ExtractChromatogram"].Nodes["FidExtractChromatogramParameters"];
                    break;
                case "FidExtractChromatogramParameters":
                    grid.SelectedObject = AppSettings.Instance.DefaultMethod.FidExtractChromatogramParameters;
                    break;
                case "PeakFilter":
                    tree.SelectedNode = tree.Nodes["PeakFilter"].Nodes["FidPeakFilter"];
                    break;
                case "FidPeakFilter":
                    grid.SelectedObject = AppSettings.Instance.DefaultMethod.FidPeakFilter;
                    break;
                case "TicPeakFilter":
                    grid.SelectedObject = AppSettings.Instance.DefaultMethod.TicPeakFilter;
                    break;
                case "Deconvolution":
                    grid.SelectedObject = AppSettings.Instance.DefaultMethod.Deconvolution;
                    break;
                case "SpectrumExtraction":
                    grid.SelectedObject = AppSettings.Instance.DefaultMethod.SpectrumExtraction;
                    break;
                case "FidQuantitationParameters":
                    grid.SelectedObject = AppSettings.Instance.DefaultMethod.FidQuantitationParameters;
                    break;
                case "CorrelationParameters":
                    grid.SelectedObject = AppSettings.Instance.DefaultMethod.CorrelationParameters;
                    break;
            }
        }
    }
}

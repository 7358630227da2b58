using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lanraren.Utils;
using SearchReview.AppSettingsCore;

namespace SearchReview
{
    /// <summary>
    /// Batch and sample reports into Excel templates. The template is chosen from the report
    /// templates folder (or any file) and kept in the method's ReportTemplateFileName; the reports
    /// go into the common export folder, or the batch's data folder when none is set. All in one
    /// writes the batch report (Reporter1) of the whole batch into one workbook; one by one writes
    /// a sample report (Reporter2) for each selected sample.
    /// </summary>
    public class FormReport : BatchWindow<FormReport>
    {
        private readonly ComboBox cbxTemplate = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox tbExportFolder = new TextBox();
        private readonly RadioButton rbAllInOne = new RadioButton { Text = "All in one: batch report of all samples", Checked = true };
        private readonly RadioButton rbOneByOne = new RadioButton { Text = "One by one: a sample report for each selected sample" };
        private readonly TextBox tbWritten = new TextBox { Name = "tbWritten", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };

        public FormReport(Batch batch) : base(batch, "Report", false)
        {
            ClientSize = new Size(640, 260);
            AddRow(0, "Template", cbxTemplate, "Browse ...", btBrowseTemplate_Click);
            AddRow(1, "Export folder", tbExportFolder, "Browse ...", btBrowseFolder_Click);
            rbAllInOne.SetBounds(100, 66, 500, 22);
            rbOneByOne.SetBounds(100, 90, 500, 22);
            var btReport = new Button { Text = "Report", UseVisualStyleBackColor = true };
            btReport.SetBounds(100, 118, 90, 25);
            btReport.Click += btReport_Click;
            tbWritten.SetBounds(8, 152, 624, 100);
            tbWritten.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.AddRange(new Control[] { rbAllInOne, rbOneByOne, btReport, tbWritten });

            CopyShippedTemplates();
            cbxTemplate.Items.AddRange(Directory.GetFiles(AppPaths.DefaultReportTemplatePath, "*.xls*").OrderBy(f => f).ToArray());
            SelectTemplate(AppSettings.Instance.DefaultMethod.ReportTemplateFileName);
            if (cbxTemplate.SelectedIndex < 0 && cbxTemplate.Items.Count > 0) cbxTemplate.SelectedIndex = 0;
            cbxTemplate.SelectedIndexChanged += (sender, e) => AppSettings.Instance.DefaultMethod.ReportTemplateFileName = (string)cbxTemplate.SelectedItem;
            tbExportFolder.Text = AppSettings.Instance.Common.ExportFolder;
            tbExportFolder.TextChanged += (sender, e) => AppSettings.Instance.Common.ExportFolder = tbExportFolder.Text;
        }

        private void AddRow(int row, string label, Control field, string button, EventHandler click)
        {
            var lb = new Label { Text = label, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
            lb.SetBounds(8, 8 + 29 * row, 90, 23);
            field.SetBounds(100, 8 + 29 * row, 436, 23);
            field.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            var bt = new Button { Text = button, UseVisualStyleBackColor = true, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            bt.SetBounds(542, 8 + 29 * row, 90, 23);
            bt.Click += click;
            Controls.AddRange(new[] { lb, field, bt });
        }

        /// <summary>
        /// The templates that come with the program (in "Report Templates" beside it) are put into
        /// the report templates folder while that folder holds none, as an installation would.
        /// </summary>
        private static void CopyShippedTemplates()
        {
            var shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Report Templates");
            if (!Directory.Exists(shipped) || Directory.GetFiles(AppPaths.DefaultReportTemplatePath, "*.xls*").Any()) return;
            foreach (var file in Directory.GetFiles(shipped, "*.xls*"))
                File.Copy(file, Path.Combine(AppPaths.DefaultReportTemplatePath, Path.GetFileName(file)));
        }

        private void SelectTemplate(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName) || !File.Exists(fileName)) return;
            if (!cbxTemplate.Items.Contains(fileName)) cbxTemplate.Items.Add(fileName);
            cbxTemplate.SelectedItem = fileName;
        }

        private void btBrowseTemplate_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog { InitialDirectory = AppPaths.DefaultReportTemplatePath, Filter = "Excel templates (*.xlsx;*.xlsm)|*.xlsx;*.xlsm" })
                if (dlg.ShowDialog(this) == DialogResult.OK) SelectTemplate(dlg.FileName);
        }

        private void btBrowseFolder_Click(object sender, EventArgs e)
        {
            using (var dlg = new FolderBrowserDialog { SelectedPath = ExportFolder })
                if (dlg.ShowDialog(this) == DialogResult.OK) tbExportFolder.Text = dlg.SelectedPath;
        }

        private string ExportFolder => string.IsNullOrWhiteSpace(tbExportFolder.Text) ? _batch.DataPath : tbExportFolder.Text;

        /// <summary>
        /// The batch report fills a copy of the template, since Reporter1 saves over the file it
        /// loads; Reporter2 copies the template itself. Several sample reports run quietly (they
        /// are not opened one after the other).
        /// </summary>
        private void btReport_Click(object sender, EventArgs e)
        {
            var template = (string)cbxTemplate.SelectedItem;
            var combine = rbOneByOne.Checked ? CombineMultiSampleReport.OneByOne : CombineMultiSampleReport.AllInOne;
            var samples = _batch.SampleList.Selection.ToArray();
            if (template == null || (combine == CombineMultiSampleReport.OneByOne ? samples.Length : _batch.SampleList.Count) == 0)
            {
                MessageBoxEx.Show(this, template == null ? "Choose a report template." : "There are no samples to report.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            Directory.CreateDirectory(ExportFolder);
            var time = DateTime.Now.ToNumbers();
            var extension = Path.GetExtension(template);
            using (new HourGlass())
            {
                if (combine == CombineMultiSampleReport.AllInOne)
                {
                    var fileName = Path.Combine(ExportFolder, $"{_batch.Name}_Report_{time}{extension}");
                    File.Copy(template, fileName, true);
                    Reporter1.Report(_batch, fileName);
                    tbWritten.AppendText(fileName + Environment.NewLine);
                }
                else
                {
                    foreach (var sample in samples)
                    {
                        var fileName = Path.Combine(ExportFolder, $"{_batch.Name}_{sample.FileNameWithoutExtension}_Report_{time}{extension}");
                        Reporter2.Report(sample, template, fileName, samples.Length > 1);
                        tbWritten.AppendText(fileName + Environment.NewLine);
                    }
                }
            }
        }
    }
}

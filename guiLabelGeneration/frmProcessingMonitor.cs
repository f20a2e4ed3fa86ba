/*
 * Shows the settings of a label run in public read-only fields, runs the generation once when the
 * window first appears, then replaces the status text with a summary. The work runs synchronously
 * on the window's thread inside the Shown handler, so the window stays unresponsive until
 * processAll returns.
 */
using System;
using System.Windows.Forms;
using csvMergeToLabels;

namespace guiLabelGeneration
{
    public partial class frmProcessingMonitor : Form
    {
        public frmProcessingMonitor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// generates the labels with the values frmPrimaryInterface filled in, then shows the outcome
        /// </summary>
        private void frmProcessingMonitor_Shown(object sender, EventArgs e)
        {
            txtProcessingResults.Text = "Generating labels...";
            // Forces the status text to paint now, because the blocking call below keeps the
            // window from repainting until it ends.
            txtProcessingResults.Refresh();
            Cursor.Current = Cursors.WaitCursor;

            // Both worksheet boxes must hold whole numbers, since Convert.ToInt32 throws on other
            // text before processAll runs.
            processIt p = new processIt();
            p.currentAppName = "MakeLabels";
            p.currentVersion = "Version 6.2";
            p.currentVersionlastUpdated = "updated 05-01-2020";

            // every row, with input verification, as the console program runs it
            bool processAllResult = p.processAll(
                txtPrimarySpreadsheetPath.Text,
                Convert.ToInt32(txtPrimaryWorksheet.Text),
                txtSecondarySpreadsheetPath.Text,
                Convert.ToInt32(txtSecondaryWorksheet.Text),
                txtSecondaryMatchingField.Text,
                txtOutputLocation.Text,
                -1,
                txtTemplateFile.Text,
                true);

            // A run that fails after its inputs passed verification still takes the summary
            // branch, so its errors show in the counts and report.
            if (!processAllResult && !p.inputValuesVerificationPassed)
            {
                txtProcessingResults.Text = "Error with submitted values - did not execute process" + Environment.NewLine + p.inputValuesVerificationText;
            }
            else
            {
                // A row count of -1 means every row and is shown with the found count, e.g. -1
                // with 40 rows found reads "All (40)".
                txtProcessingResults.Text = "Process Completed" + Environment.NewLine +
                    "List Rows to Process: " + p.productsToProcess.ToString().Replace("-1", "All (" + p.productsToProcessFound.ToString() + ")") + Environment.NewLine +
                    "Successfully Processed: " + p.processedSuccessfully.ToString() + Environment.NewLine +
                    "Warnings (found template tags), but Processed: " + p.warningList.Count.ToString() + Environment.NewLine +
                    "Errors Processing: " + p.errorList.Count.ToString() + Environment.NewLine + Environment.NewLine +
                    p.errorReport;
            }
            Cursor.Current = Cursors.Default;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

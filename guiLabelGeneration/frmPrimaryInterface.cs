/*
 * Runs the main window's workflow for producing label files from spreadsheets. On load it fills
 * the inputs from appSettings keys, lets the user pick files and folders through dialogs, and
 * checks the inputs before anything else happens. Both the Save Settings and Generate Labels
 * buttons call verifyNewValues first, and only a true result leads on to saveValues, which writes
 * the same eleven keys that Form1_Load reads back, so a saved run reopens with the same values.
 * Generate Labels then copies the trimmed inputs into a frmProcessingMonitor window shown modally,
 * and the link labels open small help windows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Configuration;
using System.IO;
using System.Text;
using csvMergeToLabels;
using CalneTia;

namespace guiLabelGeneration
{
    public partial class frmPrimaryInterface : Form
    {
        /// <summary>
        /// Builds the controls from the designer partial; the stored defaults are applied later, in
        /// Form1_Load, when the form's Load event fires.
        /// </summary>
        public frmPrimaryInterface()
        {
            InitializeComponent();
        }

        /// <summary>
        /// launches dialog box to select primary spreadsheet
        /// </summary>
        private void btnPrimaryPathDialog_Click(object sender, EventArgs e)
        {
            // A new dialog is built on each click, limited to existing .xlsx files, and disposed
            // at the end of the handler.
            OpenFileDialog shtSetPSheet = new OpenFileDialog();
            shtSetPSheet.CheckFileExists = true;
            shtSetPSheet.AddExtension = true;
            shtSetPSheet.DefaultExt = "xlsx";
            shtSetPSheet.Title = "Set Primary Spreadsheet";
            shtSetPSheet.Filter = "Excel Files|*.xlsx";
            // The dialog opens in the folder of the current path only when the box holds a path
            // whose folder exists; otherwise the dialog's own default folder is used. Example:
            // with C:\data\labels.xlsx typed, it opens in C:\data.
            if ((txtPrimarySpreadsheetPath.Text.Trim().Length > 0)
                && (Directory.Exists(Path.GetDirectoryName(txtPrimarySpreadsheetPath.Text.Trim()))))
            {
                shtSetPSheet.InitialDirectory = Path.GetDirectoryName(txtPrimarySpreadsheetPath.Text.Trim());
            }
            if (shtSetPSheet.ShowDialog().Equals(System.Windows.Forms.DialogResult.OK))
            {
                // Only an OK result replaces the text, so cancelling keeps whatever path was
                // already there.
                txtPrimarySpreadsheetPath.Text = shtSetPSheet.FileName.ToString();
            }
            // Disposing releases the dialog once its file name has been read.
            shtSetPSheet.Dispose();
        }

        /// <summary>
        /// initializes the form with the default configured settings or generates the default ones
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            //load prior settings
            if ((ConfigurationManager.AppSettings.AllKeys.Contains("defaultPrimarySpreadsheet"))
                 && (ConfigurationManager.AppSettings["defaultPrimarySpreadsheet"].ToString().Trim().Length > 0))
            {
                // Each setting below is applied only when its key exists and its trimmed value is
                // not empty, so a missing or blank entry leaves the designer's empty box. The
                // primary path is also kept only if the file it names still exists; it is tested
                // and assigned untrimmed, while the other values are trimmed.
                if (File.Exists(ConfigurationManager.AppSettings["defaultPrimarySpreadsheet"].ToString()) == true)
                {
                    txtPrimarySpreadsheetPath.Text = ConfigurationManager.AppSettings["defaultPrimarySpreadsheet"].ToString();
                }
            }
            // A missing or blank worksheet setting falls back to "1", the same default the
            // worksheet tooltip states.
            if ((ConfigurationManager.AppSettings.AllKeys.Contains("defaultPrimaryWorksheetToProcess"))
                 && (ConfigurationManager.AppSettings["defaultPrimaryWorksheetToProcess"].ToString().Trim().Length > 0))
            {
                txtPrimaryWorksheet.Text = ConfigurationManager.AppSettings["defaultPrimaryWorksheetToProcess"].ToString().Trim();
            }
            else { txtPrimaryWorksheet.Text = "1"; }
            if ((ConfigurationManager.AppSettings.AllKeys.Contains("primaryFileNameColumn"))
                 && (ConfigurationManager.AppSettings["primaryFileNameColumn"].ToString().Trim().Length > 0))
            {
                txtFileNameColumn.Text = ConfigurationManager.AppSettings["primaryFileNameColumn"].ToString().Trim();
            }

            // The secondary path is loaded without an existence check; verifyNewValues reports a
            // missing file later, and only when the secondary sheet is in use.
            if ((ConfigurationManager.AppSettings.AllKeys.Contains("defaultSecondarySpreadsheet"))
                 && (ConfigurationManager.AppSettings["defaultSecondarySpreadsheet"].ToString().Trim().Length > 0))
            {
                txtSecondarySpreadsheetPath.Text = ConfigurationManager.AppSettings["defaultSecondarySpreadsheet"].ToString().Trim();
            }
            if ((ConfigurationManager.AppSettings.AllKeys.Contains("useSecondarySpreadsheet"))
                 && (ConfigurationManager.AppSettings["useSecondarySpreadsheet"].ToString().Trim().Length > 0))
            {
                // If the stored value cannot be read as a boolean, neither branch runs, so the
                // checkbox stays unchecked while the secondary inputs stay enabled as the designer
                // left them.
                try
                {
                    // Convert.ToBoolean accepts "True" or "False" in any letter case, which is the
                    // form saveValues writes.
                    if ((Convert.ToBoolean(ConfigurationManager.AppSettings["useSecondarySpreadsheet"].ToString())) == true)
                    {
                        chkUseSecondarySpreadsheet.Enabled = true;
                        // Setting Checked to true changes it from the designer's unchecked state,
                        // which raises CheckedChanged, and that handler enables all the secondary
                        // inputs.
                        chkUseSecondarySpreadsheet.Checked = true;
                    }
                    else
                    {
                        // Checked is already false from the designer, so no CheckedChanged event
                        // fires here; the secondary inputs are therefore disabled one by one.
                        chkUseSecondarySpreadsheet.Checked = false;
                        btnSecondaryPathDialog.Enabled = false;
                        txtSecondarySpreadsheetPath.Enabled = false;
                        txtSecondaryWorksheet.Enabled = false;
                        txtSecondaryMatchingField.Enabled = false;
                        txtSecondaryTemplateFieldQualifier.Enabled = false;
                        llSecondaryWorksheetNumber.Enabled = false;
                        llMatchingField.Enabled = false;
                        llTemplateFieldQualifier.Enabled = false;
                    }
                }
                catch //an unreadable value leaves the secondary spreadsheet options as they are
                { }
            }
            else
            {
                // With no usable setting the secondary sheet starts switched off, its inputs
                // disabled the same way as the false branch above.
                chkUseSecondarySpreadsheet.Checked = false;
                btnSecondaryPathDialog.Enabled = false;
                txtSecondarySpreadsheetPath.Enabled = false;
                txtSecondaryWorksheet.Enabled = false;
                txtSecondaryMatchingField.Enabled = false;
                txtSecondaryTemplateFieldQualifier.Enabled = false;
                llSecondaryWorksheetNumber.Enabled = false;
                llMatchingField.Enabled = false;
                llTemplateFieldQualifier.Enabled = false;
            }
            // The secondary worksheet also defaults to "1", and this runs whether or not the
            // secondary sheet is in use, so the box is filled after every load.
            if ((ConfigurationManager.AppSettings.AllKeys.Contains("defaultSecondaryWorksheetToProcess"))
                 && (ConfigurationManager.AppSettings["defaultSecondaryWorksheetToProcess"].ToString().Trim().Length > 0))
            {
                txtSecondaryWorksheet.Text = ConfigurationManager.AppSettings["defaultSecondaryWorksheetToProcess"].ToString().Trim();
            }
            else { txtSecondaryWorksheet.Text = "1"; }

            if ((ConfigurationManager.AppSettings.AllKeys.Contains("defaultSecondaryMatchingField"))
                 && (ConfigurationManager.AppSettings["defaultSecondaryMatchingField"].ToString().Trim().Length > 0))
            {
                txtSecondaryMatchingField.Text = ConfigurationManager.AppSettings["defaultSecondaryMatchingField"].ToString().Trim();
            }

            //get template field qualifier setting
            if ((ConfigurationManager.AppSettings.AllKeys.Contains("secondarySpreadsheetKeywordPreQualifier"))
                 && (ConfigurationManager.AppSettings["secondarySpreadsheetKeywordPreQualifier"].ToString().Trim().Length > 0))
            {
                // The template field qualifier is stored under the key
                // secondarySpreadsheetKeywordPreQualifier; saveValues writes the same key.
                txtSecondaryTemplateFieldQualifier.Text = ConfigurationManager.AppSettings["secondarySpreadsheetKeywordPreQualifier"].ToString().Trim();
            }

            if ((ConfigurationManager.AppSettings.AllKeys.Contains("defaultXMLTemplateFile"))
                 && (ConfigurationManager.AppSettings["defaultXMLTemplateFile"].ToString().Trim().Length > 0))
            {
                txtTemplateFile.Text = ConfigurationManager.AppSettings["defaultXMLTemplateFile"].ToString().Trim();
            }

            if ((ConfigurationManager.AppSettings.AllKeys.Contains("defaultOutputLocation"))
                 && (ConfigurationManager.AppSettings["defaultOutputLocation"].ToString().Trim().Length > 0))
            {
                txtOutputLocation.Text = ConfigurationManager.AppSettings["defaultOutputLocation"].ToString().Trim();
            }

            if ((ConfigurationManager.AppSettings.AllKeys.Contains("verbose"))
                 && (ConfigurationManager.AppSettings["verbose"].ToString().Trim().Length > 0))
            {
                // Any letter case of true or false is accepted, and the checkbox mirrors the
                // stored value.
                if ((Convert.ToBoolean(ConfigurationManager.AppSettings["verbose"].ToString().Trim())) == true)
                {
                    chkVerbose.Checked = true;
                }
                else { chkVerbose.Checked = false; }

            }
        }

        /// <summary>
        /// Event handler for toggling on or off options associated with use of a secondary spreadsheet
        /// </summary>
        private void chkUseSecondarySpreadsheet_CheckedChanged(object sender, EventArgs e)
        {
            // One switch drives the whole group: the path, worksheet, matching field and qualifier
            // boxes, the browse button and the three help links follow the checkbox together.
            // Typed values stay in the disabled boxes, and saveValues still writes them.
            if (chkUseSecondarySpreadsheet.Checked == true)
            {
                btnSecondaryPathDialog.Enabled = true;
                txtSecondarySpreadsheetPath.Enabled = true;
                txtSecondaryWorksheet.Enabled = true;
                txtSecondaryMatchingField.Enabled = true;
                txtSecondaryTemplateFieldQualifier.Enabled = true;
                llSecondaryWorksheetNumber.Enabled = true;
                llMatchingField.Enabled = true;
                llTemplateFieldQualifier.Enabled = true;
            }
            else
            {
                btnSecondaryPathDialog.Enabled = false;
                txtSecondarySpreadsheetPath.Enabled = false;
                txtSecondaryWorksheet.Enabled = false;
                txtSecondaryMatchingField.Enabled = false;
                txtSecondaryTemplateFieldQualifier.Enabled = false;
                llSecondaryWorksheetNumber.Enabled = false;
                llMatchingField.Enabled = false;
                llTemplateFieldQualifier.Enabled = false;
            }
        }

        /// <summary>
        /// launches dialog box to select secondary spreadsheet
        /// </summary>
        private void btnSecondaryPathDialog_Click(object sender, EventArgs e)
        {
            // Same pattern as the primary browse button, reading from and writing to the secondary
            // path box.
            OpenFileDialog shtSetSSheet = new OpenFileDialog();
            shtSetSSheet.CheckFileExists = true;
            shtSetSSheet.AddExtension = true;
            shtSetSSheet.DefaultExt = "xlsx";
            shtSetSSheet.Title = "Set Secondary Spreadsheet";
            shtSetSSheet.Filter = "Excel Files|*.xlsx;";
            if ((txtSecondarySpreadsheetPath.Text.Trim().Length > 0)
                && (Directory.Exists(Path.GetDirectoryName(txtSecondarySpreadsheetPath.Text.Trim()))))
            {
                shtSetSSheet.InitialDirectory = Path.GetDirectoryName(txtSecondarySpreadsheetPath.Text.Trim());
            }
            if (shtSetSSheet.ShowDialog().Equals(System.Windows.Forms.DialogResult.OK))
            {
                txtSecondarySpreadsheetPath.Text = shtSetSSheet.FileName.ToString();
            }
            shtSetSSheet.Dispose();
        }

        /// <summary>
        /// launches dialog box to select output location
        /// </summary>
        private void btnSetOutputLocation_Click(object sender, EventArgs e)
        {
            // Folder picker for the label output directory; the New Folder button lets the user
            // create a target from inside the dialog.
            FolderBrowserDialog shtOutputLabelLocation = new FolderBrowserDialog();
            shtOutputLabelLocation.Description = "Set the output directory for generated labels";
            shtOutputLabelLocation.ShowNewFolderButton = true;
            // The existence test is on the parent of the typed folder, not the folder itself,
            // while SelectedPath gets the full typed text. Example: with D:\labels\out typed, the
            // dialog preselects it when D:\labels exists.
            if ((txtOutputLocation.Text.Trim().Length > 0)
                && (Directory.Exists(Path.GetDirectoryName(txtOutputLocation.Text.Trim()))))
            {
                shtOutputLabelLocation.SelectedPath = txtOutputLocation.Text.Trim();
            }
            if (shtOutputLabelLocation.ShowDialog().Equals(System.Windows.Forms.DialogResult.OK))
            {
                // Only OK changes the box; cancelling keeps the current folder.
                txtOutputLocation.Text = shtOutputLabelLocation.SelectedPath.ToString();
            }
            shtOutputLabelLocation.Dispose();
        }

        /// <summary>
        /// displays dialog to select template file
        /// </summary>
        private void btnSetTemplateFile_Click(object sender, EventArgs e)
        {
            // Template picker offering .xml or .txt files through its two filter entries; the
            // chosen path is later passed to CalneTia.utilities.RetreiveFileString by
            // verifyNewValues.
            OpenFileDialog shtSetTemplateFile = new OpenFileDialog();
            shtSetTemplateFile.CheckFileExists = true;
            shtSetTemplateFile.AddExtension = true;
            shtSetTemplateFile.DefaultExt = "xlsx";
            shtSetTemplateFile.Title = "Set template";
            shtSetTemplateFile.Filter = "XML|*.xml|Text|*.txt";
            if ((txtTemplateFile.Text.Trim().Length > 0)
                && (Directory.Exists(Path.GetDirectoryName(txtTemplateFile.Text.Trim()))))
            {
                shtSetTemplateFile.InitialDirectory = Path.GetDirectoryName(txtTemplateFile.Text.Trim());
            }
            if (shtSetTemplateFile.ShowDialog().Equals(System.Windows.Forms.DialogResult.OK))
            {
                txtTemplateFile.Text = shtSetTemplateFile.FileName.ToString();
            }
            shtSetTemplateFile.Dispose();
        }

        /// <summary>
        /// Updates the app.config settings
        /// </summary>
        private void saveValues(bool inMessageResult)
        {
            // Writes the eleven settings into the application's exe configuration file and
            // refreshes the in-memory appSettings, so later reads see the new values.
            // inMessageResult chooses whether the user is told the outcome: btnSaveForNextTime
            // passes true, btnGenerateLabels passes false and saves silently. Only
            // ConfigurationErrorsException is caught here; any other exception reaches the
            // caller's own catch.
            try
            {
                //update settings
                System.Configuration.Configuration hostConfigFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                // Edits go to this collection from the opened file, since
                // ConfigurationManager.AppSettings itself is read-only; nothing reaches disk until
                // Save is called.
                KeyValueConfigurationCollection xmlAppSettings = hostConfigFile.AppSettings.Settings;

                // Add or update an application setting.
                if (xmlAppSettings["defaultPrimarySpreadsheet"] == null)
                {
                    // The indexer returns null for an absent key, so each setting is added the
                    // first time and overwritten afterwards; values are trimmed, matching the
                    // trimming Form1_Load applies when reading them back.
                    xmlAppSettings.Add("defaultPrimarySpreadsheet", txtPrimarySpreadsheetPath.Text.ToString().Trim());
                }
                else
                {
                    xmlAppSettings["defaultPrimarySpreadsheet"].Value = txtPrimarySpreadsheetPath.Text.ToString().Trim();
                }
                if (xmlAppSettings["defaultPrimaryWorksheetToProcess"] == null)
                {
                    xmlAppSettings.Add("defaultPrimaryWorksheetToProcess", txtPrimaryWorksheet.Text.ToString().Trim());
                }
                else
                {
                    xmlAppSettings["defaultPrimaryWorksheetToProcess"].Value = txtPrimaryWorksheet.Text.ToString().Trim();
                }
                if (xmlAppSettings["primaryFileNameColumn"] == null)
                {
                    xmlAppSettings.Add("primaryFileNameColumn", txtFileNameColumn.Text.ToString().Trim());
                }
                else
                {
                    xmlAppSettings["primaryFileNameColumn"].Value = txtFileNameColumn.Text.ToString().Trim();
                }
                if (xmlAppSettings["useSecondarySpreadsheet"] == null)
                {
                    // Checked.ToString() gives "True" or "False", which Convert.ToBoolean reads
                    // back in Form1_Load.
                    xmlAppSettings.Add("useSecondarySpreadsheet", chkUseSecondarySpreadsheet.Checked.ToString().Trim());
                }
                else
                {
                    xmlAppSettings["useSecondarySpreadsheet"].Value = chkUseSecondarySpreadsheet.Checked.ToString().Trim();
                }

                // Secondary values are saved even when the checkbox is off, so unticking it does
                // not lose the stored path, worksheet, matching field or qualifier.
                if (xmlAppSettings["defaultSecondarySpreadsheet"] == null)
                {
                    xmlAppSettings.Add("defaultSecondarySpreadsheet", txtSecondarySpreadsheetPath.Text.ToString().Trim());
                }
                else
                {
                    xmlAppSettings["defaultSecondarySpreadsheet"].Value = txtSecondarySpreadsheetPath.Text.ToString().Trim();
                }

                if (xmlAppSettings["defaultSecondaryWorksheetToProcess"] == null)
                {
                    xmlAppSettings.Add("defaultSecondaryWorksheetToProcess", txtSecondaryWorksheet.Text.ToString().Trim());
                }
                else
                {
                    xmlAppSettings["defaultSecondaryWorksheetToProcess"].Value = txtSecondaryWorksheet.Text.ToString().Trim();
                }

                if (xmlAppSettings["defaultSecondaryMatchingField"] == null)
                {
                    xmlAppSettings.Add("defaultSecondaryMatchingField", txtSecondaryMatchingField.Text.ToString().Trim());
                }
                else
                {
                    xmlAppSettings["defaultSecondaryMatchingField"].Value = txtSecondaryMatchingField.Text.ToString().Trim();
                }

                if (xmlAppSettings["secondarySpreadsheetKeywordPreQualifier"] == null)
                {
                    xmlAppSettings.Add("secondarySpreadsheetKeywordPreQualifier", txtSecondaryTemplateFieldQualifier.Text.ToString().Trim());
                }
                else
                {
                    xmlAppSettings["secondarySpreadsheetKeywordPreQualifier"].Value = txtSecondaryTemplateFieldQualifier.Text.ToString().Trim();
                }

                if (xmlAppSettings["defaultXMLTemplateFile"] == null)
                {
                    xmlAppSettings.Add("defaultXMLTemplateFile", txtTemplateFile.Text.ToString().Trim());
                }
                else
                {
                    xmlAppSettings["defaultXMLTemplateFile"].Value = txtTemplateFile.Text.ToString().Trim();
                }

                if (xmlAppSettings["defaultOutputLocation"] == null)
                {
                    xmlAppSettings.Add("defaultOutputLocation", txtOutputLocation.Text.ToString().Trim());
                }
                else
                {
                    xmlAppSettings["defaultOutputLocation"].Value = txtOutputLocation.Text.ToString().Trim();
                }

                if (xmlAppSettings["verbose"] == null)
                {
                    // verbose is the one value saved untrimmed, which makes no difference for
                    // "True" or "False".
                    xmlAppSettings.Add("verbose", chkVerbose.Checked.ToString());
                }
                else
                {
                    xmlAppSettings["verbose"].Value = chkVerbose.Checked.ToString();
                }

                // Save the changes in App.config file.
                hostConfigFile.Save(ConfigurationSaveMode.Modified);

                // Force a reload of a changed section.
                System.Configuration.ConfigurationManager.RefreshSection(hostConfigFile.AppSettings.SectionInformation.Name);

                //tell user that their values have been updated
                if (inMessageResult == true)
                { MessageBox.Show("The settings have been saved!"); }
            }
            catch (ConfigurationErrorsException)
            {
                // With inMessageResult false a failed save is silent, so Generate Labels goes on
                // to the processing window even when the settings were not written.
                if (inMessageResult == true)
                { MessageBox.Show("An error occured while attempting to save the updates. Please try again."); }
            }

        }

        /// <summary>
        /// Event handler to save settings values
        /// </summary>
        private void btnSaveForNextTime_Click(object sender, EventArgs e)
        {
            // Saves only after verifyNewValues passes; verifyNewValues shows its own list of
            // problems first, and this handler then adds a second message that nothing was saved.
            try
            {
                if (verifyNewValues() == true)
                {
                    // The wait cursor covers the file write; any exception other than the
                    // configuration error caught inside saveValues ends in the permission message
                    // below.
                    Cursor.Current = Cursors.WaitCursor;
                    //update settings
                    saveValues(true);
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    MessageBox.Show("The settings were not saved due to the invalid values.");
                }
            }
            catch (Exception)
            {
                MessageBox.Show("The settings were not saved due to a processing error." + Environment.NewLine +
                    "Make sure you have write permissions to the location where this application is located." + Environment.NewLine +
                    "Contact the label support desk if the error continues to occur.");
            }

        }

        /// <summary>
        /// Verifies that the settings are valid and usable before performing actions
        /// </summary>
        private bool verifyNewValues()
        {
            // Runs the checks in a fixed order, primary sheet, secondary sheet if ticked, template
            // file, then output folder, and collects numbered messages rather than stopping at the
            // first problem. Focus moves to the box behind the first error; later errors mostly
            // just add a line. Returns false and shows one message box listing the issues when any
            // check fails. It can also change state: it may clear a worksheet box, and it creates
            // the output folder when that folder is missing.
            Cursor.Current = Cursors.WaitCursor;
            bool isValid = true;
            StringBuilder sbResults = new StringBuilder();
            // Numbers each message, and also marks the first error: the Equals(1) tests below move
            // focus only while it is 1.
            int errorNumber = 0;

            //create class instance
            processIt readSpreadsheet = new processIt();

            //verify primary spreadsheet setting
            if (txtPrimarySpreadsheetPath.Text.ToString().Trim().Length.Equals(0))
            {
                // An empty or missing primary path skips every other primary check, since the
                // worksheet and columns cannot be read without the file; this error is always
                // number 1, so focus goes straight to the path box.
                errorNumber++;
                sbResults.AppendLine(errorNumber.ToString() + ". A primary spreadsheet file path must be provided.");
                isValid = false;
                txtPrimarySpreadsheetPath.Focus();
            }
            else if (File.Exists(txtPrimarySpreadsheetPath.Text.ToString().Trim()) == false)
            {
                errorNumber++;
                sbResults.AppendLine(errorNumber.ToString() + ". The primary spreadsheet (" + txtPrimarySpreadsheetPath.Text.ToString().Trim() + ") does not exist or is not accessible.");
                isValid = false;
                txtPrimarySpreadsheetPath.Focus();
            }
            else
            {
                // testInt is only the target for TryParse; the later calls parse the text again
                // with Convert.ToInt32, which succeeds because TryParse already did.
                int testInt = -1;
                bool worksheetIsCountNumber = int.TryParse(txtPrimaryWorksheet.Text.Trim(), out testInt);

                // TryParse also fails on empty text, so a blank box and a non-number such as "one"
                // both land here; 0 or a negative number passes and is left to
                // confirmSpreadsheetWorksheetExists.
                if ((txtPrimaryWorksheet.Text.Trim().Length.Equals(0)) || (worksheetIsCountNumber.Equals(false)))
                {
                    errorNumber++;
                    sbResults.AppendLine(errorNumber.ToString() + ". The primary spreadsheet's worksheet number must be provided.");
                    isValid = false;
                    if (errorNumber.Equals(1))
                    {
                        txtPrimaryWorksheet.Focus();
                        // The bad text is cleared only when this is the first error, leaving the
                        // user an empty, focused box to type into.
                        txtPrimaryWorksheet.Text = "";
                    }
                }
                else
                {
                    // Any exception from opening the workbook, whether in the worksheet check or
                    // in reading the header row, is reported as a permissions problem with the
                    // primary file.
                    try
                    {
                        // The header row is read only when the worksheet exists.
                        if (readSpreadsheet.confirmSpreadsheetWorksheetExists(txtPrimarySpreadsheetPath.Text.Trim(), Convert.ToInt32(txtPrimaryWorksheet.Text.Trim())).Equals(false))
                        {
                            errorNumber++;
                            sbResults.AppendLine(errorNumber.ToString() + ". The primary spreadsheet's worksheet number (" + txtPrimaryWorksheet.Text.Trim() + ") does not exist.");
                            isValid = false;
                            if (errorNumber.Equals(1))
                            {
                                txtPrimaryWorksheet.Focus();
                            }
                        }
                        else
                        {
                            // The returned names are reused for the emptiness, file name and
                            // lower-case checks that follow.
                            List<string> columnIdentifiers = readSpreadsheet.getWorksheetColumnIndentifiers(txtPrimarySpreadsheetPath.Text.Trim(),
                                Convert.ToInt32(txtPrimaryWorksheet.Text.Trim()));

                            // Count is tested first, so indexing [0] never runs on an empty list;
                            // an empty list or a blank first name fails the sheet, and other names
                            // are not tested for blanks.
                            if ((columnIdentifiers.Count.Equals(0)) || (columnIdentifiers[0].Equals(""))) //if the first "cell" is empty or if no columns
                            {
                                errorNumber++;
                                sbResults.AppendLine(errorNumber.ToString() + ". The primary spreadsheet's first row and column must be populated  with a column identifier.");
                                isValid = false;
                                if (errorNumber.Equals(1))
                                {
                                    txtPrimaryWorksheet.Focus();
                                }
                            }
                            else //verify columns match settings provided
                            {
                                //verify filename setting if populated
                                if (txtFileNameColumn.Text.Trim().Length.Equals(0))
                                {
                                    errorNumber++;
                                    sbResults.AppendLine(errorNumber.ToString() + ". The file name column must be provided.");
                                    isValid = false;
                                    if (errorNumber.Equals(1))
                                    {
                                        txtFileNameColumn.Focus();
                                    }
                                }
                                else if (columnIdentifiers.Contains(txtFileNameColumn.Text.Trim().ToLower()) == false)
                                {
                                    // The typed name is lower-cased before the lookup, so
                                    // DataFile1 is found as datafile1, while the header names are
                                    // compared as read; the lower-case rule below keeps the two
                                    // sides in the same case.
                                    errorNumber++;
                                    sbResults.AppendLine(errorNumber.ToString() + ". The primary spreadsheet's file name column (" + txtFileNameColumn.Text.Trim() + ") was not found.");
                                    isValid = false;
                                    if (errorNumber.Equals(1))
                                    {
                                        txtFileNameColumn.Focus();
                                    }
                                }

                                // Every header is scanned, but the flag limits the lower-case
                                // complaint to one numbered line per sheet; a header such as
                                // Sample_ID fails because ToLower changes it. This error does not
                                // move focus.
                                bool haveWrittenColumnResult = false;
                                foreach (string column in columnIdentifiers)
                                {
                                    if ((!haveWrittenColumnResult) && (!column.Equals(column.ToLower(), StringComparison.Ordinal)))
                                    {
                                        errorNumber++;
                                        sbResults.AppendLine(errorNumber.ToString() + ". The primary spreadsheet's first row contains column names that are not in lower case. All column names must be in lower case.");
                                        haveWrittenColumnResult = true;
                                        isValid = false;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        errorNumber++;
                        sbResults.AppendLine(errorNumber.ToString() + ". The primary spreadsheet (" + txtPrimarySpreadsheetPath.Text.ToString().Trim() + ") is not accessible. Please check the permissions.");
                        isValid = false;
                        txtPrimarySpreadsheetPath.Focus();
                    }
                }
            }

            //verify secondary spreadsheet setting
            if (chkUseSecondarySpreadsheet.Checked == true)
            {
                // The secondary checks mirror the primary ones, except each failure takes focus
                // only when it is the first error overall, since primary errors may already be
                // listed.
                if (txtSecondarySpreadsheetPath.Text.ToString().Trim().Length.Equals(0))
                {
                    errorNumber++;
                    sbResults.AppendLine(errorNumber.ToString() + ". A secondary spreadsheet file path must be provided.");
                    isValid = false;
                    if (errorNumber.Equals(1))
                    {
                        txtSecondarySpreadsheetPath.Focus();
                    }
                }
                else if (File.Exists(txtSecondarySpreadsheetPath.Text.ToString().Trim()) == false)
                {
                    errorNumber++;
                    sbResults.AppendLine(errorNumber.ToString() + ". The secondary spreadsheet (" + txtSecondarySpreadsheetPath.Text.ToString().Trim() + ") does not exist or is not accessible.");
                    isValid = false;
                    if (errorNumber.Equals(1))
                    {
                        txtSecondarySpreadsheetPath.Focus();
                    }
                }
                else
                {
                    //verify secondary worksheet setting
                    int testInt = -1;
                    // Same integer test as the primary worksheet: a non-number fails here, while 0
                    // or a negative number is left to confirmSpreadsheetWorksheetExists.
                    bool worksheetIsCountNumber = int.TryParse(txtSecondaryWorksheet.Text.Trim(), out testInt);

                    if ((txtSecondaryWorksheet.Text.Trim().Length.Equals(0)) || (worksheetIsCountNumber.Equals(false)))
                    {
                        errorNumber++;
                        sbResults.AppendLine(errorNumber.ToString() + ". The secondary spreadsheet's worksheet number must be provided.");
                        isValid = false;
                        if (errorNumber.Equals(1))
                        {
                            txtSecondaryWorksheet.Focus();
                            txtSecondaryWorksheet.Text = "";
                        }
                    }
                    else
                    {
                        try
                        {
                            // Only when the secondary worksheet exists are its headers read.
                            if (readSpreadsheet.confirmSpreadsheetWorksheetExists(txtSecondarySpreadsheetPath.Text.Trim(), Convert.ToInt32(txtSecondaryWorksheet.Text.Trim())).Equals(false))
                            {
                                errorNumber++;
                                sbResults.AppendLine(errorNumber.ToString() + ". The secondary spreadsheet's worksheet number (" + txtSecondaryWorksheet.Text.Trim() + ") does not exist.");
                                isValid = false;
                                if (errorNumber.Equals(1))
                                {
                                    txtSecondaryWorksheet.Focus();
                                }
                            }
                            else
                            {
                                List<string> columnIdentifiers = readSpreadsheet.getWorksheetColumnIndentifiers(txtSecondarySpreadsheetPath.Text.Trim(),
                                    Convert.ToInt32(txtSecondaryWorksheet.Text.Trim()));

                                // As for the primary sheet, an empty header list or a blank first
                                // name fails, and Count is tested before [0] is read.
                                if ((columnIdentifiers.Count.Equals(0)) || (columnIdentifiers[0].Equals(""))) //if the first "cell" is empty or if no columns
                                {
                                    errorNumber++;
                                    sbResults.AppendLine(errorNumber.ToString() + ". The secondary spreadsheet's first row and column must be populated with a column identifier.");
                                    isValid = false;
                                    if (errorNumber.Equals(1))
                                    {
                                        txtSecondaryWorksheet.Focus();
                                    }
                                }
                                else //verify columns match settings provided
                                {
                                    //verify matching column setting if populated
                                    if (txtSecondaryMatchingField.Text.Trim().Length.Equals(0))
                                    {
                                        errorNumber++;
                                        sbResults.AppendLine(errorNumber.ToString() + ". The secondary spreadsheet's matching field column must be provided.");
                                        isValid = false;
                                        if (errorNumber.Equals(1))
                                        {
                                            txtSecondaryMatchingField.Focus();
                                        }
                                    }
                                    else if (columnIdentifiers.Contains(txtSecondaryMatchingField.Text.Trim()) == false)
                                    {
                                        // Unlike the file name column, the matching field is
                                        // looked up as typed, without lower-casing, so Sample_ID
                                        // is not found even when the header is sample_id.
                                        errorNumber++;
                                        sbResults.AppendLine(errorNumber.ToString() + ". The secondary spreadsheet's matching field column (" + txtSecondaryMatchingField.Text.Trim() + ") was not found.");
                                        isValid = false;
                                        if (errorNumber.Equals(1))
                                        {
                                            txtSecondaryMatchingField.Focus();
                                        }
                                    }

                                    bool haveWrittenColumnResult = false;
                                    foreach (string column in columnIdentifiers)
                                    {
                                        // The secondary header scan applies the same rule: one
                                        // message however many headers contain capitals.
                                        if ((!haveWrittenColumnResult) && (!column.Equals(column.ToLower(), StringComparison.Ordinal)))
                                        {
                                            errorNumber++;
                                            sbResults.AppendLine(errorNumber.ToString() + ". The secondary spreadsheet's first row contains column names that are not in lower case. All column names must be in lower case.");
                                            haveWrittenColumnResult = true;
                                            isValid = false;
                                        }
                                    }
                                }

                                // This check sits outside the column checks but inside the
                                // worksheet-exists branch, so it runs only when the secondary
                                // worksheet was found and read, even if its headers failed.
                                if (txtSecondaryTemplateFieldQualifier.Text.Trim().Length.Equals(0))
                                {
                                    errorNumber++;
                                    sbResults.AppendLine(errorNumber.ToString() + ". The secondary spreadsheet's template field qualifier should be populated.");
                                    isValid = false;
                                    if (errorNumber.Equals(1))
                                    {
                                        txtSecondaryTemplateFieldQualifier.Focus();
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // Any exception while reading the secondary workbook is reported as
                            // the file being inaccessible.
                            errorNumber++;
                            sbResults.AppendLine(errorNumber.ToString() + ". The secondary spreadsheet (" + txtSecondarySpreadsheetPath.Text.ToString().Trim() + ") is not accessible. Please check the permissions.");
                            isValid = false;
                            if (errorNumber.Equals(1))
                            {
                                txtSecondarySpreadsheetPath.Focus();
                            }
                        }
                    }
                }

                
            }

            //verify template file setting
            if (txtTemplateFile.Text.Trim().Length.Equals(0))
            {
                // The template is checked in three steps: a path is given, the file exists, and
                // the read call below does not throw.
                errorNumber++;
                sbResults.AppendLine(errorNumber.ToString() + ". The template file location must be provided.");
                isValid = false;
                if (errorNumber.Equals(1))
                {
                    txtTemplateFile.Focus();
                }
            }
            else if (File.Exists(txtTemplateFile.Text.Trim()) == false)
            {
                // File.Exists is also false for a file the process cannot see, so both cases share
                // this message.
                errorNumber++;
                sbResults.AppendLine(errorNumber.ToString() + ". The template file (" + txtTemplateFile.Text.Trim() + ") does not exist or is not accessible.");
                isValid = false;
                if (errorNumber.Equals(1))
                {
                    txtTemplateFile.Focus();
                }
            }
            else
            {
                try
                {
                    // The return value is not used; the call is made so that an exception from it
                    // is reported as a permissions problem with the template.
                    CalneTia.utilities.RetreiveFileString(txtTemplateFile.Text.Trim());
                }
                catch (Exception)
                {
                    errorNumber++;
                    sbResults.AppendLine(errorNumber.ToString() + ". The template file (" + txtTemplateFile.Text.Trim() + ") is not accessible. Please check the permissions.");
                    isValid = false;
                    if (errorNumber.Equals(1))
                    {
                        txtTemplateFile.Focus();
                    }
                }
            }

            //verify output file setting
            if (txtOutputLocation.Text.Trim().Length.Equals(0))
            {
                // An empty output box fails; the folder itself is tested in the branches below.
                errorNumber++;
                sbResults.AppendLine(errorNumber.ToString() + ". The label output location must be provided.");
                isValid = false;
                if (errorNumber.Equals(1))
                {
                    txtOutputLocation.Focus();
                }
            }
            else if (Directory.Exists(txtOutputLocation.Text.Trim()) == false)
            {
                // A missing output folder is created here rather than reported; when creation
                // succeeds no error is added and the write test below does not run on this pass.
                try
                {
                    Directory.CreateDirectory(txtOutputLocation.Text.Trim());
                }
                catch (Exception)
                {
                    errorNumber++;
                    sbResults.AppendLine(errorNumber.ToString() + ". The label output directory (" + txtOutputLocation.Text.Trim() + ") does not exist and the program was not able to complete the directory.");
                    isValid = false;
                    if (errorNumber.Equals(1))
                    {
                        txtOutputLocation.Focus();
                    }
                }

            }
            else
            {

                //test to be sure can write to that directory
                bool attemptCheck = false;
                try
                {
                    // The probe name ends in the current year followed by a two-digit month, day,
                    // hour, minute and second, so month 3 becomes 03 and the name changes every
                    // second.
                    string testFilePath = Path.Combine(txtOutputLocation.Text.Trim(), "tempFileToTestDirectoryAccess" + 
                                                       DateTime.Now.Year + DateTime.Now.Month.ToString().PadLeft(2, '0') +
                                                       DateTime.Now.Day.ToString().PadLeft(2, '0') + DateTime.Now.Hour.ToString().PadLeft(2, '0') +
                                                       DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0') + ".txt");
                    string contentToBrieflyUse = "This is a file to test if the output directory is accessible for the label output." +
                                                 Environment.NewLine + "This file can be deleted.";
                    // Writing and then deleting the probe tests both the create and the delete
                    // rights in the folder.
                    utilities.OutputStringToFile(testFilePath, contentToBrieflyUse);
                    if (File.Exists(testFilePath) == true)
                    {
                        // attemptCheck flips only after the file is seen on disk, so an exception
                        // from File.Delete gives the write-but-no-delete message while an
                        // exception from the write gives the cannot-write message. If the write
                        // returns without error but no file appears, no error is recorded.
                        attemptCheck = true;
                        File.Delete(testFilePath); //delete the test file
                    }

                }
                catch (Exception)
                {
                    errorNumber++;
                    // errorNumber is raised before the message is chosen, so either message
                    // carries the same number.
                    if (attemptCheck.Equals(false))
                    {
                        sbResults.AppendLine(errorNumber.ToString() + ". The files cannot be written to the specified output directory (" + txtOutputLocation.Text.Trim() +
                        "). Please update the permissions or output files to a different directory.");
                    }
                    else
                    {
                        sbResults.AppendLine(errorNumber.ToString() + ". Labels can be written to the specified output directory (" + txtOutputLocation.Text.Trim() +
                       "), but you do not have permission to remove files from that location. Please update the permissions or output files to a different directory.");
                    }
                    isValid = false;
                }
            }

            // The cursor is reset before the message box so the user reads the list with the
            // normal cursor.
            Cursor.Current = Cursors.Default;
            if (isValid == false)
            {
                MessageBox.Show("Please correct the following issues before proceeding:" + Environment.NewLine + sbResults.ToString());
            }

            // True only when no check above set isValid to false.
            return isValid;
        }

        /// <summary>
        /// GReports errors or proceeds with generaion process
        /// </summary>
        private void btnGenerateLabels_Click(object sender, EventArgs e)
        {
            // Verifies, saves silently, then hands the trimmed values to the processing window;
            // nothing is generated on this form itself.
            try
            {
                //display error codes
                if (verifyNewValues() == true)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // Saving here means the next launch reopens with the values just used for this
                    // run.
                    saveValues(false);
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    MessageBox.Show("The process was cancelled due to the invalid values." + Environment.NewLine +
                        "Please correct the values and then click this \"Generate Files\" again.");
                    // Returning here keeps frmProcessingMonitor from being created with values
                    // that failed the checks.
                    return;
                }


                // Values reach the monitor only through its public controls, which are set here
                // before ShowDialog.
                frmProcessingMonitor shtProcessingLabels = new frmProcessingMonitor();
                shtProcessingLabels.txtPrimarySpreadsheetPath.Text = txtPrimarySpreadsheetPath.Text.ToString().Trim();
                shtProcessingLabels.txtPrimaryWorksheet.Text = txtPrimaryWorksheet.Text.ToString().Trim();
                shtProcessingLabels.txtFileNameColumn.Text = txtFileNameColumn.Text.ToString().Trim();

                // The checkbox state is copied first; the matching-secondary flag and its text are
                // cleared in both branches below.
                shtProcessingLabels.chkUseSecondarySpreadsheet.Checked = chkUseSecondarySpreadsheet.Checked;
                if (chkUseSecondarySpreadsheet.Checked == true)
                {
                    shtProcessingLabels.txtSecondarySpreadsheetPath.Text = txtSecondarySpreadsheetPath.Text.ToString().Trim();
                    shtProcessingLabels.txtSecondaryWorksheet.Text = txtSecondaryWorksheet.Text.ToString().Trim();
                    shtProcessingLabels.txtSecondaryMatchingField.Text = txtSecondaryMatchingField.Text.ToString().Trim();
                    shtProcessingLabels.txtSecondaryTemplateFieldQualifier.Text = txtSecondaryTemplateFieldQualifier.Text.ToString().Trim();
                    shtProcessingLabels.ckbFlagLabelsNoMatchingSecondary.Checked = false;
                    shtProcessingLabels.txtFlagLabelsWithNoMatchingSecondary.Text = "";
                }
                else
                {
                    // With the secondary sheet off, the monitor's secondary fields are reset to
                    // blanks and worksheet "1", whatever this form's disabled boxes still hold.
                    shtProcessingLabels.chkUseSecondarySpreadsheet.Checked = false;
                    shtProcessingLabels.txtSecondarySpreadsheetPath.Text = "";
                    shtProcessingLabels.txtSecondaryWorksheet.Text = "1";
                    // txtSecondaryFirstColumnIdentifier has no counterpart on this form and is
                    // only touched here, where it is cleared.
                    shtProcessingLabels.txtSecondaryFirstColumnIdentifier.Text = "";
                    shtProcessingLabels.txtSecondaryMatchingField.Text = "";
                    shtProcessingLabels.txtSecondaryTemplateFieldQualifier.Text = "";
                    shtProcessingLabels.ckbFlagLabelsNoMatchingSecondary.Checked = false;
                    shtProcessingLabels.txtFlagLabelsWithNoMatchingSecondary.Text = "";
                }

                shtProcessingLabels.txtTemplateFile.Text = txtTemplateFile.Text.ToString().Trim();
                shtProcessingLabels.txtOutputLocation.Text = txtOutputLocation.Text.ToString().Trim();
                // ShowDialog blocks until the monitor closes; Dispose then releases it, and the
                // next click builds a fresh window.
                shtProcessingLabels.ShowDialog();
                shtProcessingLabels.Dispose();

            }
            catch (Exception)
            {
                MessageBox.Show("The settings were not saved and the labels were not generated due to a processing error." + Environment.NewLine +
                    "Make sure you have write permissions to the location where this application is located and the label output directory." + Environment.NewLine +
                    "Contact the label support desk if the error continues to occur.");
            }
        }

        //not visible.. here to exit during testing if needed
        private void btnExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Both worksheet-number links, this one for the primary sheet and linkLabel2 for the
            // secondary, open the same frmWorksheetNumberHelp window modally and dispose it once
            // closed.
            frmWorksheetNumberHelp shtInfoWorksheet = new frmWorksheetNumberHelp();
            shtInfoWorksheet.ShowDialog();
            shtInfoWorksheet.Dispose();
        }

        /// <summary>
        /// Wired to llSecondaryWorksheetNumber in the designer.
        /// </summary>
        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmWorksheetNumberHelp shtInfoWorksheet = new frmWorksheetNumberHelp();
            shtInfoWorksheet.ShowDialog();
            shtInfoWorksheet.Dispose();
        }

        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Help for the file name column, shown modally and disposed on close.
            frmWorksheetFileNameColumnHelp shtInfoFileNameofPrimary = new frmWorksheetFileNameColumnHelp();
            shtInfoFileNameofPrimary.ShowDialog();
            shtInfoFileNameofPrimary.Dispose();
        }

        private void llMatchingField_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Help for the matching field that links the two sheets, shown the same way.
            frmWorksheetLinkedHelp shtInfoLinked = new frmWorksheetLinkedHelp();
            shtInfoLinked.ShowDialog();
            shtInfoLinked.Dispose();
        }

        private void llTemplateFieldQualifier_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Help for the template field qualifier, shown the same way.
            frmWorksheetTemplateQualifierHelp shtInfoTemplateFieldQ = new frmWorksheetTemplateQualifierHelp();
            shtInfoTemplateFieldQ.ShowDialog();
            shtInfoTemplateFieldQ.Dispose();
        }
    }
}

/*
 * Checks the label program's main window, processing monitor and help forms by driving the real
 * forms in code and reading their controls back. The checks that need settings from a .config file
 * at start-up run the window inside a new application domain through windowStart, since each
 * domain reads its own configuration file. The check that saves settings uses one domain to save
 * and a second, started after the first is unloaded, to read them. All checks join the "window"
 * collection so that xUnit never runs them at the same time as other collections.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using guiLabelGeneration;
using Xunit;

namespace MakeLabels.Tests
{
    /// <summary>
    /// DisableParallelization keeps this collection from running alongside any other collection, so
    /// only one set of these forms is shown at a time.
    /// </summary>
    [CollectionDefinition("window", DisableParallelization = true)]
    public class windowCollection
    {
    }

    /// <summary>
    /// A start of the window in an application domain of its own, which reads its settings from
    /// inConfigFile as the program reads its own .config file at a new start.
    /// </summary>
    public class windowStart : MarshalByRefObject
    {
        /// <summary>
        /// Builds a domain that loads assemblies from this test folder but takes its configuration
        /// from inConfigFile. It then creates a windowStart inside that domain. Because windowStart
        /// derives from MarshalByRefObject, the caller gets a proxy, and calls on it run in the new
        /// domain. The caller owns the returned domain and must unload it, as each check does in
        /// its finally block.
        /// </summary>
        public static Tuple<AppDomain, windowStart> inOwnDomain(string inConfigFile)
        {
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
            setup.ConfigurationFile = inConfigFile;
            AppDomain domain = AppDomain.CreateDomain("windowStart", null, setup);
            return Tuple.Create(domain, (windowStart)domain.CreateInstanceAndUnwrap(typeof(windowStart).Assembly.FullName, typeof(windowStart).FullName));
        }

        /// <summary>
        /// shows the window and returns what it loaded
        /// </summary>
        public string[] shownValues()
        {
            using (frmPrimaryInterface window = new frmPrimaryInterface())
            {
                window.Show();
                // The seven values come back in a fixed order: primary path, file name column,
                // secondary check box state, whether the matching field is enabled, matching field
                // text, template and output location. The checks compare against arrays in this
                // same order.
                return new[] { window.txtPrimarySpreadsheetPath.Text, window.txtFileNameColumn.Text, window.chkUseSecondarySpreadsheet.Checked.ToString(), window.txtSecondaryMatchingField.Enabled.ToString(), window.txtSecondaryMatchingField.Text, window.txtTemplateFile.Text, window.txtOutputLocation.Text };
            }
        }

        /// <summary>
        /// types the values in and runs what the Save Settings button runs before its message
        /// </summary>
        public bool saveSettings(string inPrimarySpreadsheet, string inTemplate, string inOutputLocation)
        {
            using (frmPrimaryInterface window = new frmPrimaryInterface())
            {
                window.Show();
                window.txtPrimarySpreadsheetPath.Text = inPrimarySpreadsheet;
                window.txtTemplateFile.Text = inTemplate;
                window.txtOutputLocation.Text = inOutputLocation;
                // verifyNewValues and saveValues are non-public, so reflection finds them on the
                // instance. saveValues is passed false and runs whatever the verification
                // returned. The caller gets only the verification result.
                bool verified = (bool)typeof(frmPrimaryInterface).GetMethod("verifyNewValues", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window, null);
                typeof(frmPrimaryInterface).GetMethod("saveValues", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window, new object[] { false });
                return verified;
            }
        }
    }

    /// <summary>
    /// The window's jobs through the real forms, shown without a modal dialog.
    /// </summary>
    [Collection("window")]
    public class windowJobTests
    {
        /// <summary>
        /// The config sets no template, so the expected template text is "". Setting
        /// useSecondarySpreadsheet to True shows up as both the check box state and an enabled
        /// matching field.
        /// </summary>
        [Fact]
        public void startLoadsTheSavedSettings()
        {
            using (labelFolder folder = new labelFolder())
            {
                string list = folder.workbook("list.xlsx", labelFolder.rockRows);
                string config = Path.Combine(folder.root, "guiLabelGeneration.exe.config");
                labelFolder.writeSettings(config, new Dictionary<string, string>
                {
                    { "defaultPrimarySpreadsheet", list },
                    { "useSecondarySpreadsheet", "True" },
                    { "defaultSecondaryMatchingField", "sample_id" },
                    { "defaultOutputLocation", folder.output },
                });
                var start = windowStart.inOwnDomain(config);
                try
                {
                    // "datafile1" is expected even though the written settings do not include it.
                    Assert.Equal(new[] { list, "datafile1", "True", "True", "sample_id", "", folder.output }, start.Item2.shownValues());
                }
                finally
                {
                    // Unloading in finally frees the domain and its window even when the assertion
                    // fails.
                    AppDomain.Unload(start.Item1);
                }
            }
        }

        /// <summary>
        /// Runs in the test's own domain. Checking the box enables the secondary controls and
        /// unchecking it disables them again.
        /// </summary>
        [Fact]
        public void secondaryCheckBoxEnablesAndDisablesTheSecondaryControls()
        {
            using (frmPrimaryInterface window = new frmPrimaryInterface())
            {
                window.Show();
                Assert.False(window.txtSecondarySpreadsheetPath.Enabled);

                window.chkUseSecondarySpreadsheet.Checked = true;
                Assert.True(window.txtSecondarySpreadsheetPath.Enabled);
                Assert.True(window.txtSecondaryWorksheet.Enabled);
                Assert.True(window.txtSecondaryTemplateFieldQualifier.Enabled);

                window.chkUseSecondarySpreadsheet.Checked = false;
                Assert.False(window.txtSecondarySpreadsheetPath.Enabled);
                Assert.False(window.txtSecondaryMatchingField.Enabled);
            }
        }

        [Fact]
        public void savedSettingsAreWrittenToTheConfigFileAndShownAtTheNextStart()
        {
            using (labelFolder folder = new labelFolder())
            {
                string list = folder.workbook("list.xlsx", labelFolder.rockRows);
                string template = folder.template("t.xml", "<t><!-- |title| --></t>");
                string config = Path.Combine(folder.root, "guiLabelGeneration.exe.config");
                // Passing null writes a config without the entries listed in the other check. This
                // lets the saved values come only from the first start.
                labelFolder.writeSettings(config, null);

                var firstStart = windowStart.inOwnDomain(config);
                try
                {
                    Assert.True(firstStart.Item2.saveSettings(list, template, folder.output));
                }
                finally
                {
                    AppDomain.Unload(firstStart.Item1);
                }
                // The first domain is already unloaded at this point, so this new domain reads the
                // config file only after saveValues has written it.
                var nextStart = windowStart.inOwnDomain(config);
                try
                {
                    // No secondary spreadsheet was typed in, so the box reads "False", the
                    // matching field is disabled and its text is "".
                    Assert.Equal(new[] { list, "datafile1", "False", "False", "", template, folder.output }, nextStart.Item2.shownValues());
                }
                finally
                {
                    AppDomain.Unload(nextStart.Item1);
                }
            }
        }

        [Fact]
        public void processingMonitorGeneratesTheLabelsAndShowsTheCounts()
        {
            using (labelFolder folder = new labelFolder())
            using (frmProcessingMonitor monitor = new frmProcessingMonitor())
            {
                string list = folder.workbook("list.xlsx", labelFolder.rockRows);
                string template = folder.template("t.xml", "<t><!-- |title| --></t>");

                // filled as btnGenerateLabels_Click fills it without a secondary spreadsheet
                monitor.txtPrimarySpreadsheetPath.Text = list;
                monitor.txtPrimaryWorksheet.Text = "1";
                monitor.txtFileNameColumn.Text = "datafile1";
                monitor.chkUseSecondarySpreadsheet.Checked = false;
                monitor.txtSecondarySpreadsheetPath.Text = "";
                monitor.txtSecondaryWorksheet.Text = "1";
                monitor.txtSecondaryFirstColumnIdentifier.Text = "";
                monitor.txtSecondaryMatchingField.Text = "";
                monitor.txtSecondaryTemplateFieldQualifier.Text = "";
                monitor.ckbFlagLabelsNoMatchingSecondary.Checked = false;
                monitor.txtFlagLabelsWithNoMatchingSecondary.Text = "";
                monitor.txtTemplateFile.Text = template;
                monitor.txtOutputLocation.Text = folder.output;
                monitor.Show();
                // Work started by Show is pumped through the message loop for at most 100 passes,
                // stopping early once the summary line appears. The bound keeps a stalled run from
                // hanging the test; if the run has not finished, the assertions below fail
                // instead.
                for (int i = 0; i < 100 && !monitor.txtProcessingResults.Text.Contains("Errors Processing"); i++)
                {
                    Application.DoEvents();
                }

                // Each of the three list rows gives one .xml label. "All (3)" means no row range
                // was given.
                Assert.Equal(new[] { "alpha.xml", "beta.xml", "gamma.xml" }, folder.labels());
                Assert.Contains("List Rows to Process: All (3)", monitor.txtProcessingResults.Text);
                Assert.Contains("Successfully Processed: 3", monitor.txtProcessingResults.Text);
                Assert.Contains("Errors Processing: 0", monitor.txtProcessingResults.Text);
            }
        }

        [Fact]
        public void processingMonitorShowsTheVerificationList()
        {
            using (labelFolder folder = new labelFolder())
            using (frmProcessingMonitor monitor = new frmProcessingMonitor())
            {
                // Neither the spreadsheet nor the template file exists, so verification fails and
                // the monitor lists the problems instead of processing.
                monitor.txtPrimarySpreadsheetPath.Text = Path.Combine(folder.root, "none.xlsx");
                monitor.txtPrimaryWorksheet.Text = "1";
                monitor.txtSecondaryWorksheet.Text = "1";
                monitor.txtTemplateFile.Text = Path.Combine(folder.root, "none.xml");
                monitor.txtOutputLocation.Text = folder.output;
                monitor.Show();
                // Waits until the numbered list has started, which the "1. " text marks.
                for (int i = 0; i < 100 && !monitor.txtProcessingResults.Text.Contains("1. "); i++)
                {
                    Application.DoEvents();
                }

                Assert.StartsWith("Error with submitted values", monitor.txtProcessingResults.Text);
                // The template problem is item 2 in the list.
                Assert.Contains("2. The template file does not exist or is not accessible", monitor.txtProcessingResults.Text);
            }
        }

        /// <summary>
        /// Each row pairs a help form with text its label must contain.
        /// </summary>
        [Theory]
        [InlineData(typeof(frmWorksheetNumberHelp), "counted from 1")]
        [InlineData(typeof(frmWorksheetFileNameColumnHelp), "datafile1")]
        [InlineData(typeof(frmWorksheetLinkedHelp), "sample_id")]
        [InlineData(typeof(frmWorksheetTemplateQualifierHelp), "<!-- |secondary.location| -->")]
        public void helpFormExplainsItsSettingAndCloses(Type inHelpForm, string inExample)
        {
            // Activator calls each form's parameterless constructor. Controls[...] finds a
            // top-level control by its Name.
            using (Form help = (Form)Activator.CreateInstance(inHelpForm))
            {
                help.Show();
                Assert.Contains(inExample, help.Controls["lblHelpText"].Text);

                ((Button)help.Controls["btnClose"]).PerformClick();
                Assert.False(help.Visible);
            }
        }
    }
}

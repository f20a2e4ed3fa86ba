/*
 * End-to-end tests of the console program, each run inside its own labelFolder, which is deleted
 * when the using block ends. A test writes xlsx workbooks and templates into the folder, then
 * calls run, which starts MakeLabels.exe under mono with the given flags. run also writes a
 * settings file whose appSettings values are overridden by the dictionary, or left as shipped when
 * it is null. Assertions read the exit code (Item1), the printed text (Item2) and the labels in
 * the output folder, listed in ordinal name order. The email test first starts a local SMTP server
 * on port 25 and waits for it with waitForPort.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace MakeLabels.Tests
{
    /// <summary>
    /// The console program's jobs, each run as its user runs it: mono MakeLabels.exe with flags.
    /// </summary>
    public class consoleJobTests
    {
        [Fact]
        public void helpPrintsBannerAndUsage()
        {
            using (labelFolder folder = new labelFolder())
            {
                // With null settings the shipped configuration is used unchanged; -help alone
                // prints the banner and usage pattern, exits with code 0 and is expected to run no
                // job, so no completion line appears.
                var result = folder.run(null, "-help");
                Assert.Equal(0, result.Item1);
                Assert.Contains("MakeLabels, Version 6.2", result.Item2);
                Assert.Contains("Pattern: MakeLabels.exe", result.Item2);
                Assert.DoesNotContain("Process Completed", result.Item2);
            }
        }

        [Fact]
        public void listWritesOneLabelPerDataRowFromTheChosenWorksheet()
        {
            using (labelFolder folder = new labelFolder())
            {
                // Worksheet 1 is this decoy table, whose one data row would yield other.xml;
                // rockRows becomes worksheet 2, so -worksheet 2 must yield exactly the three rock
                // labels.
                string[][] otherSheet = { new[] { "datafile1" }, new[] { "x" }, new[] { "other.csv" } };
                string list = folder.workbook("list.xlsx", otherSheet, labelFolder.rockRows);
                string template = folder.template("t.xml", "<title><!-- |title| --></title>");

                var result = folder.run(null, "-list", list, "-worksheet", "2", "-template", template, "-output", folder.output);

                Assert.Equal(new[] { "alpha.xml", "beta.xml", "gamma.xml" }, folder.labels());
                // The template's Windows line end is kept in the label: one template line in, one
                // line ending in \r\n out.
                Assert.Equal("<title>Rock One</title>\r\n", folder.label("alpha.xml"));
                // With no -top flag the summary reads All followed by the row count, here the
                // three rock rows; the column padding is part of the expected text.
                Assert.Contains("List Rows to Process:           All (3)", result.Item2);
                Assert.Contains("Successfully Processed:         3", result.Item2);
                Assert.Contains("Errors Processing:              0", result.Item2);
            }
        }

        [Fact]
        public void topProcessesOnlyTheFirstRows()
        {
            using (labelFolder folder = new labelFolder())
            {
                string list = folder.workbook("list.xlsx", labelFolder.rockRows);
                string template = folder.template("t.xml", "<title><!-- |title| --></title>");

                // -top 2 keeps the first two data rows, alpha and beta, and the summary shows the
                // number instead of All.
                var result = folder.run(null, "-list", list, "-template", template, "-output", folder.output, "-top", "2");

                Assert.Equal(new[] { "alpha.xml", "beta.xml" }, folder.labels());
                Assert.Contains("List Rows to Process:           2", result.Item2);
            }
        }

        [Fact]
        public void secondaryListFillsSecondaryTagsAndFlagsRowsWithNoMatch()
        {
            using (labelFolder folder = new labelFolder())
            {
                string list = folder.workbook("list.xlsx", labelFolder.rockRows);
                // Secondary rows are a header, a description row, then data from spreadsheet row
                // 3; s1 differs in case from the primary S1, and no row holds S9.
                string secondary = folder.workbook("secondary.xlsx", new[]
                {
                    new[] { "sample_id", "location" },
                    new[] { "sample", "where found" },
                    new[] { "s1", "Crater A" },
                    new[] { "S2", "Ridge B" },
                });
                // The secondary. prefix is the field qualifier, taken from the shipped settings
                // since none is overridden; the plain title tag still reads the primary row.
                string template = folder.template("t.xml", "<title><!-- |title| --></title>", "<where><!-- |secondary.location| --></where>");

                // -secondaryMatchingField names the secondary column compared with each primary
                // row. The label listing below is in ordinal order, where uppercase N (0x4E) sorts
                // before lowercase a (0x61), so the flagged NoMatch_gamma.xml comes first.
                folder.run(null, "-list", list, "-template", template, "-output", folder.output,
                    "-secondaryList", secondary, "-secondaryWorksheet", "1", "-secondaryMatchingField", "sample_id");

                // the match ignores case; gamma's S9 is not in the secondary list
                Assert.Equal(new[] { "NoMatch_gamma.xml", "alpha.xml", "beta.xml" }, folder.labels());
                // Each label gets two lines: the title from the primary row and the location from
                // the secondary row whose sample_id matched.
                Assert.Equal("<title>Rock One</title>\r\n<where>Crater A</where>\r\n", folder.label("alpha.xml"));
                Assert.Equal("<title>Rock Two</title>\r\n<where>Ridge B</where>\r\n", folder.label("beta.xml"));
            }
        }

        [Fact]
        public void noMatchFlagCanBeTurnedOff()
        {
            using (labelFolder folder = new labelFolder())
            {
                string list = folder.workbook("list.xlsx", labelFolder.rockRows);
                // Only S1 appears here, so beta and gamma have no matching secondary row and would
                // be flagged under the shipped settings.
                string secondary = folder.workbook("secondary.xlsx", new[] { new[] { "sample_id", "location" }, new[] { "", "" }, new[] { "S1", "Crater A" } });
                string template = folder.template("t.xml", "<title><!-- |title| --></title>");

                // A key in this dictionary must already exist in the shipped appSettings:
                // writeSettings finds its add element and sets the value, and adds none. With the
                // flag false, unmatched rows keep their plain names.
                folder.run(new Dictionary<string, string> { { "flagLabelsWithNoMatchingSecondary", "false" } },
                    "-list", list, "-template", template, "-output", folder.output, "-secondaryList", secondary, "-secondaryMatchingField", "sample_id");

                Assert.Equal(new[] { "alpha.xml", "beta.xml", "gamma.xml" }, folder.labels());
            }
        }

        [Fact]
        public void templateNamedInEachRowIsTakenFromTheTemplateDirectory()
        {
            using (labelFolder folder = new labelFolder())
            {
                // Data rows 3 to 6: one.csv and two.csv name templates that exist, three.csv names
                // none, and four.csv names none.xml, which is never written.
                string list = folder.workbook("list.xlsx", new[]
                {
                    new[] { "datafile1", "template", "title" },
                    new[] { "", "", "" },
                    new[] { "one.csv", "a.xml", "First" },
                    new[] { "two.csv", "b.xml", "Second" },
                    new[] { "three.csv", "", "Third" },
                    new[] { "four.csv", "none.xml", "Fourth" },
                });
                // The row templates sit in their own subfolder, which becomes
                // defaultTemplateDirectory below; the names in the template column are looked up
                // there.
                Directory.CreateDirectory(Path.Combine(folder.root, "templates"));
                folder.template(Path.Combine("templates", "a.xml"), "<a><!-- |title| --></a>");
                folder.template(Path.Combine("templates", "b.xml"), "<b><!-- |title| --></b>");
                // This file is passed as -template, yet its <fallback/> text reaches no label in
                // this test.
                string fallback = folder.template("t.xml", "<fallback/>");

                // primaryTemplateNameColumnName points at the list's template column, so each row
                // picks its own file by name.
                var result = folder.run(new Dictionary<string, string> { { "primaryTemplateNameColumnName", "template" }, { "defaultTemplateDirectory", Path.Combine(folder.root, "templates") } },
                    "-list", list, "-template", fallback, "-output", folder.output);

                Assert.Equal("<a>First</a>\r\n", folder.label("one.xml"));
                Assert.Equal("<b>Second</b>\r\n", folder.label("two.xml"));
                // a row with no template of its own is an error, not the row before it refilled
                Assert.Equal(new[] { "one.xml", "two.xml" }, folder.labels());
                // The two errors are three.csv, with an empty template cell, and four.csv, whose
                // none.xml is not in the template folder.
                Assert.Contains("Errors Processing:              2", result.Item2);
            }
        }

        [Fact]
        public void defaultsComeFromTheSettingsWhenFlagsAreLeftOut()
        {
            using (labelFolder folder = new labelFolder())
            {
                string list = folder.workbook("list.xlsx", labelFolder.rockRows);
                string template = folder.template("t.xml", "<title><!-- |title| --></title>");

                // No flags at all: the list, template and output come from the default settings.
                // defaultRecordsToProcess of 1 limits the run as -top 1 would, so only alpha is
                // written.
                var result = folder.run(new Dictionary<string, string>
                {
                    { "defaultPrimarySpreadsheet", list },
                    { "defaultXMLTemplateFile", template },
                    { "defaultOutputLocation", folder.output },
                    { "defaultRecordsToProcess", "1" },
                });

                Assert.Equal(new[] { "alpha.xml" }, folder.labels());
                Assert.Contains("Successfully Processed:         1", result.Item2);
            }
        }

        [Theory]
        [InlineData("-list|{root}/missing.xlsx", "The primary list file does not exist.")]
        [InlineData("-list|{template}", "The primary list must be an xlsx file.")]
        [InlineData("-template|{root}/missing.xml", "The provided template file does not exist.")]
        [InlineData("-top|ten", "Invalid Products to process were submitted")]
        [InlineData("-worksheet|two", "Invalid primary list worksheet number was submitted")]
        [InlineData("-secondaryList|{root}/missing.xlsx", "The secondary list file does not exist.")]
        [InlineData("-secondaryList|{template}", "The secondary list must be an xlsx file.")]
        [InlineData("-secondaryWorksheet|two", "Invalid secondary list worksheet number was submitted")]
        [InlineData("-output|{root}/missing", "The provided output file directory does not exist.")]
        public void badFlagPrintsItsMessageAndStops(string inFlag, string inMessage)
        {
            using (labelFolder folder = new labelFolder())
            {
                string list = folder.workbook("list.xlsx", labelFolder.rockRows);
                string template = folder.template("t.xml", "<title><!-- |title| --></title>");
                // Each InlineData holds a flag and its value joined by |; {root} becomes the test
                // folder and {template} the .xml template, a file that exists but is not xlsx.
                // Splitting on | puts the flag in flag[0] and its value in flag[1].
                string[] flag = inFlag.Replace("{root}", folder.root).Replace("{template}", template).Split('|');

                // The bad pair comes after the good flags, so -list, -template or -output can
                // appear twice; the test expects the later, bad value to be the one reported.
                var result = folder.run(null, "-list", list, "-template", template, "-output", folder.output, flag[0], flag[1]);

                // A rejected flag still exits with code 0; only the message and the absent
                // completion line tell it apart.
                Assert.Equal(0, result.Item1);
                Assert.Contains(inMessage, result.Item2);
                Assert.DoesNotContain("Process Completed", result.Item2);
                // No label may be written once a flag is rejected.
                Assert.Empty(folder.labels());
            }
        }

        [Fact]
        public void badWorksheetNumberPrintsTheNumberedVerificationList()
        {
            using (labelFolder folder = new labelFolder())
            {
                string list = folder.workbook("list.xlsx", labelFolder.rockRows);
                string template = folder.template("t.xml", "<title><!-- |title| --></title>");

                // The workbook has one worksheet, so 3 passes the number check that rejects two,
                // but fails verification against the file.
                var result = folder.run(null, "-list", list, "-worksheet", "3", "-template", template, "-output", folder.output);

                Assert.Contains("Error with submitted values", result.Item2);
                // Verification problems are printed as a numbered list; here this one is item 1.
                Assert.Contains("1. The primary spreadsheet's worksheet number (3) does not exist.", result.Item2);
                Assert.Empty(folder.labels());
            }
        }

        [Fact]
        public void failedRowIsCountedAndReportedToTheSummaryAndAnErrorReport()
        {
            using (labelFolder folder = new labelFolder())
            {
                // The header is at row 1 and descriptions at row 2, so the data rows are
                // spreadsheet rows 3 and 4; row 4 has an empty datafile1 cell and so no file name.
                string list = folder.workbook("list.xlsx", new[] { new[] { "datafile1", "title" }, new[] { "", "" }, new[] { "one.csv", "First" }, new[] { "", "Second" } });
                string template = folder.template("t.xml", "<title><!-- |title| --></title>");

                // Two identical runs: the summary log in the working folder is appended to, so its
                // error report heading should appear once per run.
                folder.run(null, "-list", list, "-template", template, "-output", folder.output);
                var result = folder.run(null, "-list", list, "-template", template, "-output", folder.output);

                // the inputs passed verification, so the counts are printed, not the verification list
                Assert.Contains("Successfully Processed:         1", result.Item2);
                Assert.Contains("Errors Processing:              1", result.Item2);
                Assert.DoesNotContain("Error with submitted values", result.Item2);
                Assert.Equal(new[] { "one.xml" }, folder.labels());

                string summary = File.ReadAllText(Path.Combine(folder.root, "processingLogSummary.txt"));
                // Splitting on the heading gives one more piece than there are headings: two runs,
                // three pieces, a count of 2.
                Assert.Equal(2, summary.Split(new[] { "Processing Error Report" }, StringSplitOptions.None).Length - 1);
                // Error reports land in the working folder root, not the output folder.
                string[] reports = Directory.GetFiles(folder.root, "errorReport*.txt");
                Assert.NotEmpty(reports);
                // reports[0] is whichever file GetFiles returns first; both runs fail on the same
                // row 4, so any report holds the message.
                Assert.Contains("No file name was found for row 4", File.ReadAllText(reports[0]));
            }
        }

        [Fact]
        public void failedRunEmailsTheErrorReport()
        {
            using (labelFolder folder = new labelFolder())
            {
                // The only data row, spreadsheet row 3, has no file name, so the run fails and the
                // error email names row 3.
                string list = folder.workbook("list.xlsx", new[] { new[] { "datafile1", "title" }, new[] { "", "" }, new[] { "", "Nameless" } });
                string template = folder.template("t.xml", "<title><!-- |title| --></title>");

                ProcessStartInfo start = new ProcessStartInfo("/usr/bin/python3", "-u -m aiosmtpd -n -l 127.0.0.1:25");
                start.UseShellExecute = false;
                start.RedirectStandardOutput = true;
                using (Process smtpServer = Process.Start(start))
                {
                    Tuple<int, string> result;
                    try
                    {
                        // The run starts only once the server accepts connections, so the send
                        // cannot come before the server is listening.
                        waitForPort(25);
                        // sendProcessingNotificationEmail is turned on for this run only; the
                        // recipient and server come from the shipped settings.
                        result = folder.run(new Dictionary<string, string> { { "sendProcessingNotificationEmail", "true" } },
                            "-list", list, "-template", template, "-output", folder.output);
                    }
                    finally
                    {
                        // Killing in finally stops the server even when run throws; the server
                        // keeps serving until stopped.
                        smtpServer.Kill();
                    }
                    // Read after the kill: ReadToEnd returns once the server's output pipe closes,
                    // holding everything it printed.
                    string received = smtpServer.StandardOutput.ReadToEnd();

                    Assert.Contains("Message has been emailed", result.Item2);
                    // The test expects the shipped settings to address labels@localhost with this
                    // subject, and the body to carry the error report text.
                    Assert.Contains("To: labels@localhost", received);
                    Assert.Contains("Subject: Error creating PDS4 Labels", received);
                    Assert.Contains("No file name was found for row 3", received);
                }
            }
        }

        /// <summary>
        /// Polls until something accepts TCP connections on the local port: up to 100 attempts 100
        /// ms apart, about 10 seconds. If none connects it returns anyway, and the test's later
        /// assertions fail instead.
        /// </summary>
        private static void waitForPort(int inPort)
        {
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    // The connection is closed as soon as it opens; it only proves the port is
                    // listening.
                    using (new TcpClient("127.0.0.1", inPort))
                    {
                        return;
                    }
                }
                catch (SocketException)
                {
                    // The connection was refused, so wait and retry.
                    Thread.Sleep(100);
                }
            }
        }
    }
}

/*
 * In-process tests of the template rules and input verification: each test calls
 * processIt.processAll directly instead of starting the console program. Most tests build the
 * three rock rows and a template in a labelFolder through processRocks. They then compare the
 * written labels, warningList, processedSuccessfully or the numbered inputValuesVerificationText.
 * With a row count of -1 all three data rows are processed, and an empty secondary path runs with
 * no secondary list.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using csvMergeToLabels;
using Xunit;

namespace MakeLabels.Tests
{
    /// <summary>
    /// The template language, warnings and input verification, through processIt.processAll as
    /// both programs call it, with the shipped settings.
    /// </summary>
    public class templateRuleTests
    {
        /// <summary>
        /// Writes rockRows as the list and the given lines as the template, then processes every
        /// row of worksheet 1. The matching field unknown goes unchecked because no secondary path
        /// is given; the processIt is returned for its counts and warnings.
        /// </summary>
        private static processIt processRocks(labelFolder inFolder, params string[] inTemplateLines)
        {
            string list = inFolder.workbook("list.xlsx", labelFolder.rockRows);
            string template = inFolder.template("t.xml", inTemplateLines);
            processIt p = new processIt();
            p.processAll(list, 1, "", 1, "unknown", inFolder.output, -1, template, true);
            return p;
        }

        [Fact]
        public void valueTagsAreFilledAndCased()
        {
            using (labelFolder folder = new labelFolder())
            {
                // Pipes split a tag into the column and its modifiers: lowercase and uppercase
                // recase the value, and hideline has no effect here because kind holds Basalt for
                // alpha.
                processRocks(folder, "<t><!-- |title| --></t>", "<l><!-- |title|lowercase| --></l>", "<u><!-- |title|uppercase| --></u>", "<k><!-- |kind|lowercase|hideline| --></k>");

                Assert.Equal("<t>Rock One</t>\r\n<l>rock one</l>\r\n<u>ROCK ONE</u>\r\n<k>basalt</k>\r\n", folder.label("alpha.xml"));
            }
        }

        [Fact]
        public void hideLineDropsTheLineOfAnEmptyValue()
        {
            using (labelFolder folder = new labelFolder())
            {
                // alpha has mass 12, so its line stays; beta's mass is empty, so the whole mass
                // line goes, its two leading spaces and line end included.
                processRocks(folder, "<a><!-- |title| -->", "  <mass><!-- |mass|hideline| --></mass>", "</a>");

                Assert.Equal("<a>Rock One\r\n  <mass>12</mass>\r\n</a>\r\n", folder.label("alpha.xml"));
                Assert.Equal("<a>Rock Two\r\n</a>\r\n", folder.label("beta.xml"));
            }
        }

        [Fact]
        public void hideIfNotPopulatedKeepsOrDropsTheBlockAndItsIndentation()
        {
            using (labelFolder folder = new labelFolder())
            {
                // The opening marker is indented with a space and a tab. alpha's mass is filled,
                // so only the marker lines go and <measured/> stays; for beta the markers, the
                // block and their indentation all go, leaving two lines.
                processRocks(folder, "<a><!-- |title| -->", " \t<!-- Hide If Not Populated: |mass| -->", "  <measured/>", "  <!-- End of Hide If Not Populated: |mass| -->", "</a>");

                Assert.Contains("<measured/>", folder.label("alpha.xml"));
                Assert.DoesNotContain("Populated", folder.label("alpha.xml"));
                Assert.Equal("<a>Rock Two\r\n</a>\r\n", folder.label("beta.xml"));
            }
        }

        [Fact]
        public void showIfEqualsAndNotEqualsChooseTheBlock()
        {
            using (labelFolder folder = new labelFolder())
            {
                // Values between the double pipes are alternatives: equals keeps the block when
                // kind is Granite or Basalt, notequals when it is neither. alpha (Basalt) gets
                // <igneous/> and beta (Shale) gets <other/>.
                processRocks(folder, "<a><!-- |title| -->",
                    "<!-- Show If: |kind|equals||Granite|Basalt|| -->", "<igneous/>", "<!-- End of Show If: |kind|equals||Granite|Basalt|| -->",
                    "<!-- Show If: |kind|notequals||Granite|Basalt|| -->", "<other/>", "<!-- End of Show If: |kind|notequals||Granite|Basalt|| -->",
                    "</a>");

                string alpha = folder.label("alpha.xml");
                string beta = folder.label("beta.xml");
                Assert.Contains("<igneous/>", alpha);
                Assert.DoesNotContain("<other/>", alpha);
                Assert.DoesNotContain("Show If", alpha);
                // a kept block's tags leave an empty line where Environment.NewLine is "\n"
                Assert.Equal("<a>Rock Two\r\n<other/>\r\n</a>\r\n", beta.Replace("\r\n\r\n", "\r\n"));
            }
        }

        [Fact]
        public void blockEndingTheTemplateOrALineFeedLineIsRemovedWhole()
        {
            using (labelFolder folder = new labelFolder())
            {
                string list = folder.workbook("list.xlsx", labelFolder.rockRows);
                string atEnd = Path.Combine(folder.root, "end.xml");
                string lineFeeds = Path.Combine(folder.root, "lf.xml");
                // This template has no final line end and the block is its last text; for beta,
                // whose mass is empty, the block goes and the label ends after the title line.
                File.WriteAllText(atEnd, "<a><!-- |title| -->\r\n<!-- Hide If Not Populated: |mass| -->\r\n<m/>\r\n<!-- End of Hide If Not Populated: |mass| -->");
                // Lines end in \n only; alpha's kind Basalt is not Granite, so the block goes and
                // the remaining \n line ends are kept as they were.
                File.WriteAllText(lineFeeds, "<a><!-- |title| -->\n<!-- Show If: |kind|equals||Granite|| -->\n<g/>\n<!-- End of Show If: |kind|equals||Granite|| -->\n</a>\n");

                new processIt().processAll(list, 1, "", 1, "unknown", folder.output, -1, atEnd, true);
                Assert.Equal("<a>Rock Two\r\n", folder.label("beta.xml"));
                // The second run writes into the same output folder, replacing the alpha.xml from
                // the first run.
                new processIt().processAll(list, 1, "", 1, "unknown", folder.output, -1, lineFeeds, true);
                Assert.Equal("<a>Rock One\n</a>\n", folder.label("alpha.xml"));
            }
        }

        [Fact]
        public void malformedShowIfIsLeftInPlaceAndCountedAsAWarning()
        {
            using (labelFolder folder = new labelFolder())
            {
                processIt p = null;
                // The double pipe inside the value list Basalt||Granite makes the tag malformed.
                // processAll runs on a worker task so that a hang fails the test after 60 seconds
                // instead of blocking it; p is set inside the lambda.
                Task processing = Task.Run(() => p = processRocks(folder, "<a><!-- |title| -->", "<!-- Show If: |kind|equals||Basalt||Granite|| -->", "<i/>", "<!-- End of Show If: |kind|equals||Basalt||Granite|| -->", "</a>"));

                Assert.True(processing.Wait(TimeSpan.FromSeconds(60)), "processAll did not finish");
                // One warning per data row; the first, for alpha, shows the opening marker left in
                // the label with kind already replaced by Basalt.
                Assert.Equal(3, p.warningList.Count);
                Assert.Contains("  <!-- Show If: |Basalt|equals||Basalt||Granite|| -->", p.warningList[0]);
            }
        }

        [Fact]
        public void fileNameLosesOnlyItsExtension()
        {
            using (labelFolder folder = new labelFolder())
            {
                // For names with several dots only the text after the last dot is replaced, so
                // rock.one.csv becomes rock.one.xml.
                string list = folder.workbook("list.xlsx", new[] { new[] { "datafile1", "title" }, new[] { "", "" }, new[] { "rock.one.csv", "First" }, new[] { "rock.two.csv", "Second" } });
                string template = folder.template("t.xml", "<t><!-- |title| --></t>");

                new processIt().processAll(list, 1, "", 1, "unknown", folder.output, -1, template, true);

                Assert.Equal(new[] { "rock.one.xml", "rock.two.xml" }, folder.labels());
            }
        }

        [Fact]
        public void dateTagsAreFilled()
        {
            using (labelFolder folder = new labelFolder())
            {
                // Tags starting with @ read no column. The pattern checks only their shape:
                // yyyy-MM-ddTHH:mm:ss for the two date-time tags and yyyy-MM-dd for the two date
                // tags, one per line in template order.
                processRocks(folder, "<t><!-- |title| --></t>", "<!-- |@CurrentUTCDateTime| -->", "<!-- |@CurrentDateTime| -->", "<!-- |@CurrentUTCDate| -->", "<!-- |@CurrentDate| -->");

                Assert.Matches(new Regex(@"^<t>Rock One</t>\r\n(\d{4}-\d\d-\d\dT\d\d:\d\d:\d\d\r\n){2}(\d{4}-\d\d-\d\d\r\n){2}$"), folder.label("alpha.xml"));
            }
        }

        [Fact]
        public void labelWithRemainingTagsIsWrittenAndCountedAsAWarning()
        {
            using (labelFolder folder = new labelFolder())
            {
                // nosuchcolumn is in no header, so its tag is left as written.
                processIt p = processRocks(folder, "<t><!-- |title| --></t>", "<x><!-- |nosuchcolumn| --></x>");

                // Each label is still written, but each adds a warning and none counts as
                // processed successfully: three warnings, zero successes.
                Assert.Equal(new[] { "alpha.xml", "beta.xml", "gamma.xml" }, folder.labels());
                Assert.Equal(3, p.warningList.Count);
                Assert.Equal(0, p.processedSuccessfully);
                Assert.Contains("Remaining Template Tags: ", p.warningList[0]);
                Assert.Contains("  <!-- |nosuchcolumn| -->", p.warningList[0]);
            }
        }

        [Fact]
        public void primaryHeaderProblemsAreListedAndNothingIsWritten()
        {
            using (labelFolder folder = new labelFolder())
            {
                // The header has name instead of datafile1 and a capitalised Title, giving two
                // problems in this order.
                string list = folder.workbook("list.xlsx", new[] { new[] { "name", "Title" }, new[] { "", "" }, new[] { "one.csv", "First" } });
                string template = folder.template("t.xml", "<t><!-- |title| --></t>");
                processIt p = new processIt();

                // processAll returns false and writes nothing when verification fails.
                Assert.False(p.processAll(list, 1, "", 1, "unknown", folder.output, -1, template, true));
                Assert.False(p.inputValuesVerificationPassed);
                // Each numbered problem ends with Environment.NewLine, the last one included.
                Assert.Equal("1. The primary spreadsheet's file name column (datafile1 from app.config) was not found." + Environment.NewLine +
                    "2. The primary spreadsheet's first row contains column names that are not in lower case. All column names must be in lower case." + Environment.NewLine,
                    p.inputValuesVerificationText);
                Assert.Empty(folder.labels());
            }
        }

        [Fact]
        public void missingFilesAndFoldersAreListedInOrder()
        {
            using (labelFolder folder = new labelFolder())
            {
                processIt p = new processIt();

                // An empty primary path, an absent secondary workbook, an absent template and an
                // empty output location give four problems, numbered in argument order.
                Assert.False(p.processAll("", 1, Path.Combine(folder.root, "none.xlsx"), 1, "sample_id", "", -1, Path.Combine(folder.root, "none.xml"), true));
                // RemoveEmptyEntries drops the empty piece after the final line end, leaving
                // exactly the four problems.
                string[] problems = p.inputValuesVerificationText.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal(4, problems.Length);
                Assert.StartsWith("1. A primary spreadsheet file path must be provided.", problems[0]);
                Assert.StartsWith("2. The secondary spreadsheet (", problems[1]);
                Assert.StartsWith("3. The template file does not exist or is not accessible", problems[2]);
                Assert.StartsWith("4. The label output location must be provided.", problems[3]);
            }
        }

        [Fact]
        public void secondaryWorksheetAndMatchingFieldAreVerified()
        {
            using (labelFolder folder = new labelFolder())
            {
                string list = folder.workbook("list.xlsx", labelFolder.rockRows);
                // The secondary header has a capitalised Location.
                string secondary = folder.workbook("secondary.xlsx", new[] { new[] { "sample_id", "Location" }, new[] { "", "" }, new[] { "S1", "Crater A" } });
                string template = folder.template("t.xml", "<t><!-- |title| --></t>");

                processIt wrongField = new processIt();
                // specimen_id is not a secondary column, and the capital letter in Location adds a
                // second problem.
                wrongField.processAll(list, 1, secondary, 1, "specimen_id", folder.output, -1, template, true);
                processIt noWorksheet = new processIt();
                // The secondary workbook has one worksheet, so worksheet 2 is reported as item 1.
                noWorksheet.processAll(list, 1, secondary, 2, "sample_id", folder.output, -1, template, true);

                Assert.Contains("1. The secondary spreadsheet's matching field column (specimen_id) was not found.", wrongField.inputValuesVerificationText);
                Assert.Contains("2. The secondary spreadsheet's first row contains column names that are not in lower case.", wrongField.inputValuesVerificationText);
                Assert.Contains("1. The secondary spreadsheet's worksheet number (2) does not exist.", noWorksheet.inputValuesVerificationText);
                Assert.Empty(folder.labels());
            }
        }

        [Fact]
        public void missingOutputFolderIsCreated()
        {
            using (labelFolder folder = new labelFolder())
            {
                string list = folder.workbook("list.xlsx", labelFolder.rockRows);
                string template = folder.template("t.xml", "<t><!-- |title| --></t>");
                // out/new does not exist yet; processAll is expected to create it.
                string output = Path.Combine(folder.output, "new");
                processIt p = new processIt();

                // A row count of 1 processes only alpha, enough to show the folder was made and
                // written to.
                Assert.True(p.processAll(list, 1, "", 1, "unknown", output, 1, template, true));
                Assert.True(p.inputValuesVerificationPassed);
                Assert.True(File.Exists(Path.Combine(output, "alpha.xml")));
            }
        }
    }
}

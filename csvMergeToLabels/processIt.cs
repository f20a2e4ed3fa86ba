/*
 * Merges rows of a primary Excel worksheet, opened with EPPlus, into text templates and writes one
 * file for each row that filled a placeholder and names a file, optionally adding values from a
 * secondary worksheet matched on a key column. The nine-argument processAll can first run
 * verifySubmittedFields, which checks paths, worksheets, lower-case row-1 headers and
 * output-directory access, and calls the eight-argument processAll only on success. That method
 * substitutes placeholders, resolves hide-if-not-populated and show-if blocks, fills date tags,
 * writes each file and sorts the outcome into successList, warningList or errorList before
 * createActivityReport logs a summary. No method here clears these lists, the counters or
 * errorReport, so runs on one instance accumulate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OfficeOpenXml;
using System.IO;
using System.Text;
using System.Configuration;

namespace csvMergeToLabels
{
    /// <summary>
    /// Holds every marker string and setting used by one merge run, plus the result lists and
    /// counters that processAll fills and the two report methods read. All marker fields are field
    /// initializers, so they are read from appSettings once, when the object is constructed, and
    /// later changes to the configuration file do not reach an existing instance.
    /// </summary>
    public class processIt
    {
        #region properties

        /// <summary>
        /// Incremented only after an output file was written, confirmed on disk and found free of
        /// leftover tag markers. Files that were written but still hold markers go to warningList
        /// and are not counted here, so this value can be lower than the number of files produced.
        /// </summary>
        public int processedSuccessfully = 0;
        /// <summary>
        /// Incremented once per row in which at least one primary-column placeholder was
        /// substituted. It is taken before the secondary merge, so a row filled only from the
        /// secondary worksheet is not counted here even though it may still be written.
        /// </summary>
        public int productsToProcessFound = 0;
        /// <summary>
        /// A caller may set this, but the eight-argument processAll overwrites it whenever
        /// appSettings has a non-empty "verbose" entry; text that bool.TryParse cannot read turns
        /// it off. When true, progress, row and column counts, and per-file results are also echoed
        /// to the console.
        /// </summary>
        public bool verbose;
        /// <summary>
        /// Filled by verifySubmittedFields with one numbered line per failed check, for example "1.
        /// ..." then "2. ...". It is set to an empty string when every check passes, and it is left
        /// untouched when processAll runs without verification.
        /// </summary>
        public string inputValuesVerificationText;
        /// <summary>
        /// Set by the nine-argument processAll: true when verification passed or was skipped, false
        /// when it failed. The eight-argument overload does not touch it.
        /// </summary>
        public bool inputValuesVerificationPassed;
        /// <summary>
        /// Used only as text in the header blocks of the summary log and reports.
        /// </summary>
        public String currentAppName = "";
        public String currentVersion = "";
        public String currentVersionlastUpdated = "";
        /// <summary>
        /// Both timestamps are produced by DateTimetoUTC at the start and end of the eight-argument
        /// processAll and appear only in the report headers.
        /// </summary>
        public String processStartedTime = "";
        public String processCompletedTime = "";
        /// <summary>
        /// Any entry here, including entries left from an earlier run on the same instance, makes
        /// the eight-argument processAll return false. Row-level failures, a missing per-row
        /// template and a failure while reading the secondary worksheet all land here.
        /// </summary>
        public List<string> errorList = new List<string>();
        public List<string> successList = new List<string>();
        /// <summary>
        /// Holds files that were written but still contain template markers. Warnings do not make
        /// processAll return false.
        /// </summary>
        public List<string> warningList = new List<string>();
        /// <summary>
        /// Both report methods append to this string. createActivityReport also wraps it with the
        /// summary block before writing it to disk, so calling the report methods more than once
        /// repeats earlier sections.
        /// </summary>
        public string errorReport = "";
        /// <summary>
        /// Copied from the caller's limit on each run; -1 or any value of 0 or below means every
        /// row up to the worksheet's last used row is processed.
        /// </summary>
        public int productsToProcess = -1;

        // get special text qualifiers from config file

        public string startTextQualifier = System.Net.WebUtility.HtmlDecode(System.Configuration.ConfigurationManager.AppSettings["startTextQualifier"].ToString());
        /// <summary>
        /// A primary placeholder is startTextQualifier, then a header name, then this closing
        /// marker. Every key read in these initializers must be present in appSettings: a missing
        /// key makes the indexer return null and the ToString call throws, so the object cannot be
        /// constructed. HtmlDecode lets the configuration store markers as entity text, so a value
        /// written with &amp;lt; becomes a literal less-than sign.
        /// </summary>
        public string endTextQualifier = System.Net.WebUtility.HtmlDecode(System.Configuration.ConfigurationManager.AppSettings["endTextQualifier"].ToString());
        /// <summary>
        /// Alternative closing marker for a placeholder. A filled one is replaced by the value just
        /// like a normal placeholder; any that remain unfilled still contain this marker and are
        /// handed to removeLineContaining before block processing.
        /// </summary>
        public string endHideThisLineStringQualifier = System.Net.WebUtility.HtmlDecode(System.Configuration.ConfigurationManager.AppSettings["endHideThisLineStringQualifier"].ToString());
        /// <summary>
        /// Suffix placed between the header name and the closing marker to request a case change.
        /// With this suffix a cell value of "Red Box" is written as "red box"; uppercaseString
        /// works the same way and gives "RED BOX".
        /// </summary>
        public string lowercaseString = System.Net.WebUtility.HtmlDecode(System.Configuration.ConfigurationManager.AppSettings["lowercaseString"].ToString());
        public string uppercaseString = System.Net.WebUtility.HtmlDecode(System.Configuration.ConfigurationManager.AppSettings["uppercaseString"].ToString());
        /// <summary>
        /// Not HtmlDecoded, and a dot is appended here. Secondary placeholders therefore take the
        /// form startTextQualifier, this prefix, a dot, the lower-cased secondary header, then a
        /// closing marker; a prefix of "sec" and a header "colour" give startTextQualifier +
        /// "sec.colour" + endTextQualifier.
        /// </summary>
        public string secondarySpreadsheetKeywordPreQualifier = System.Configuration.ConfigurationManager.AppSettings["secondarySpreadsheetKeywordPreQualifier"].ToString()+ ".";
        /// <summary>
        /// Kept as raw text; processAll compares it case-insensitively with "true", so any other
        /// value, including "yes" or "1", leaves leading-space removal off.
        /// </summary>
        public string RemoveLeadingSpacesFromShowHideQualifiers = System.Configuration.ConfigurationManager.AppSettings["RemoveLeadingSpacesFromShowHideQualifiers"].ToString();
        /// <summary>
        /// Opening tag of a hide-if-not-populated block is this start marker, a header name and
        /// hideIfNotPopulatedEndTextQualifier. The closing tag uses the two EndHideIfNotPopulated
        /// markers around the same name. The end-tag search in the stripping loop rebuilds the
        /// closing tag by swapping these markers, so the two pairs must correspond.
        /// </summary>
        public string hideIfNotPopulatedStartTextQualifier = System.Net.WebUtility.HtmlDecode(System.Configuration.ConfigurationManager.AppSettings["HideIfNotPopulatedStartTextQualifier"].ToString());
        public string hideIfNotPopulatedEndTextQualifier = System.Net.WebUtility.HtmlDecode(System.Configuration.ConfigurationManager.AppSettings["HideIfNotPopulatedEndTextQualifier"].ToString());
        public string endHideIfNotPopulatedStartTextQualifier = System.Net.WebUtility.HtmlDecode(System.Configuration.ConfigurationManager.AppSettings["EndHideIfNotPopulatedStartTextQualifier"].ToString());
        public string endHideIfNotPopulatedEndTextQualifier = System.Net.WebUtility.HtmlDecode(System.Configuration.ConfigurationManager.AppSettings["EndHideIfNotPopulatedEndTextQualifier"].ToString());
        /// <summary>
        /// A show-if block opens with this marker, a header name and either showIfEqualsQualifier
        /// or showIfNotEqualsQualifier, and closes with the EndShowIfEquals markers around the same
        /// name and qualifier. During substitution the header name inside both tags is replaced by
        /// the row's value, which the show-if loop later compares.
        /// </summary>
        public string showIfEqualsStartTextQualifier = System.Net.WebUtility.HtmlDecode(System.Configuration.ConfigurationManager.AppSettings["ShowIfEqualsStartTextQualifier"].ToString());
        public string showIfEqualsEndTextQualifier = System.Net.WebUtility.HtmlDecode(System.Configuration.ConfigurationManager.AppSettings["ShowIfEqualsEndTextQualifier"].ToString());
        /// <summary>
        /// The evaluator compares the operator text in a tag with this qualifier after removing
        /// every "|" and trimming, so pipe characters in the configured value act only as
        /// delimiters.
        /// </summary>
        public string showIfEqualsQualifier = System.Net.WebUtility.HtmlDecode(System.Configuration.ConfigurationManager.AppSettings["ShowIfEqualsQualifier"].ToString());
        public string endShowIfEqualsStartTextQualifier = System.Net.WebUtility.HtmlDecode(System.Configuration.ConfigurationManager.AppSettings["EndShowIfEqualsStartTextQualifier"].ToString());
        public string endShowIfEqualsEndTextQualifier = System.Net.WebUtility.HtmlDecode(System.Configuration.ConfigurationManager.AppSettings["EndShowIfEqualsEndTextQualifier"].ToString());
        public string showIfNotEqualsQualifier = System.Net.WebUtility.HtmlDecode(System.Configuration.ConfigurationManager.AppSettings["showIfNotEqualsQualifier"].ToString());
        /// <summary>
        /// Set by processAll from its template argument, or from appSettings when that argument is
        /// empty or the file is missing; if neither applies it keeps the value from an earlier run,
        /// which starts as an empty string.
        /// </summary>
        public string defaultXMLTemplateFile = "";
        public string defaultTemplateDirectory = "";
        /// <summary>
        /// Header in the primary worksheet whose cell names a per-row template file in
        /// defaultTemplateDirectory. When it is empty or no header matches, one template file is
        /// used for every row.
        /// </summary>
        public string templateNameColumnName = "";
        /// <summary>
        /// Appended to the output file name after the row's own extension is cut off. A setting of
        /// ".xml" turns "label.txt" into "label.xml"; a setting without a leading dot would give
        /// "labelxml".
        /// </summary>
        public string defaultOutputFileExtension = System.Configuration.ConfigurationManager.AppSettings["defaultOutputFileExtension"].ToString().Trim();

        // structure to store column number and corresponding item value

        protected struct columnRowValue
        {
            /// <summary>
            /// EPPlus column number, counted from 1, of a header cell in the detected header row.
            /// </summary>
            public int columnNumber;
            /// <summary>
            /// Header text with every "|" removed and trimmed; case is kept here and lowered where
            /// it is compared.
            /// </summary>
            public string itemValue;
        }

        // structure to store keyword|value pairs

        protected struct keywordAndValue
        {
            /// <summary>
            /// Secondary header name, lower-cased so it can be matched against lower-case keywords
            /// in secondary placeholders.
            /// </summary>
            public string keyword;
            /// <summary>
            /// Cell text escaped for XML and trimmed; empty values are never stored.
            /// </summary>
            public string value;
        }

        // structure to store secondary datafiles data when included

        protected struct itemRowEntry
        {
            /// <summary>
            /// Escaped, trimmed value of the matching column; compared case-insensitively with the
            /// escaped key value of each primary row.
            /// </summary>
            public string primary_key;
            /// <summary>
            /// Only non-empty values of this row, one per header that has text.
            /// </summary>
            public List<keywordAndValue> keywordValues;
        }

        #endregion properties

        #region public methods

        /// <summary>
        /// Opens the workbook only to count its worksheets and accepts numbers from 1 up to that
        /// count, so 0, negative numbers and numbers past the last sheet return false. Any
        /// exception from opening the file is passed on to the caller, which verifySubmittedFields
        /// turns into an access message.
        /// </summary>
        public bool confirmSpreadsheetWorksheetExists(String inFilePath, int inWorksheetNumber)
        {
            bool worksheetExists = false;
            int worksheetsFoundInWorkbook = 0;
            FileInfo existingFile = new FileInfo(inFilePath);
            using (ExcelPackage package = new ExcelPackage(existingFile))
            {
                worksheetsFoundInWorkbook = package.Workbook.Worksheets.Count;
            }
            if (inWorksheetNumber > 0 && inWorksheetNumber <= worksheetsFoundInWorkbook)
            {
                worksheetExists = true;
            }
            return worksheetExists;
        }

        /// <summary>
        /// Scans column A from the top for the first cell that, lower-cased, trimmed and stripped
        /// of "|", equals the identifier normalised the same way, and returns that row's cells with
        /// pipes removed and trimmed. An identifier "|Name|" matches a cell " name ". Blank cells
        /// in that row are returned as empty strings, and the result is empty when no row matches.
        /// </summary>
        public List<string> getWorksheetColumnIndentifiers(String inFilePath, int inWorksheetNumber, string inFirstColumnIdentifier)
        {
            List<string> tempWorksheetColumnNames = new List<String>();
            FileInfo existingFile = new FileInfo(inFilePath);
            using (ExcelPackage package = new ExcelPackage(existingFile))
            {
                ExcelWorksheet worksheet = package.Workbook.Worksheets[inWorksheetNumber];
                int rowCount = worksheet.Dimension.Rows;
                int columnCount = worksheet.Dimension.Columns;
                // -1 means no header row found yet; setting it to the matching row stops later
                // rows with the same text from adding a second set of names.
                int rowStopperNumber = -1;
                for (int i = 1; i <= rowCount; i++)
                {
                    if (rowStopperNumber.Equals(-1) && worksheet.Cells[i, 1].Text != null && worksheet.Cells[i, 1].Text != "" && worksheet.Cells[i, 1].Text.ToLower().Trim().Replace("|", "").Equals(inFirstColumnIdentifier.ToLower().Trim().Replace("|", "")) && rowStopperNumber.Equals(-1))
                    {
                        rowStopperNumber = i;
                        for (int j = 1; j <= columnCount; j++)
                        {
                            if (worksheet.Cells[i, j].Text != null)
                            {
                                tempWorksheetColumnNames.Add(worksheet.Cells[i, j].Text.Replace("|", "").Trim());
                            }
                        }
                    }
                }
            }
            return tempWorksheetColumnNames;
        }

        /// <summary>
        /// Always reads row 1 and returns one entry per column up to the sheet's last used column,
        /// putting "" for blank cells so list positions stay aligned with columns.
        /// verifySubmittedFields relies on entry 0 being column A to detect a blank first header.
        /// </summary>
        public List<string> getWorksheetColumnIndentifiers(String inFilePath, int inWorksheetNumber)
        {
            List<string> tempWorksheetColumnNames = new List<String>();
            FileInfo existingFile = new FileInfo(inFilePath);
            using (ExcelPackage package = new ExcelPackage(existingFile))
            {
                ExcelWorksheet worksheet = package.Workbook.Worksheets[inWorksheetNumber];
                int rowCount = worksheet.Dimension.Rows;
                int columnCount = worksheet.Dimension.Columns;
                int rowStopperNumber = 1;
                for (int j = 1; j <= columnCount; j++)
                {
                    if (worksheet.Cells[rowStopperNumber, j].Text != null && worksheet.Cells[rowStopperNumber, j].Text != "")
                    {
                        tempWorksheetColumnNames.Add(worksheet.Cells[rowStopperNumber, j].Text.Replace("|", "").Trim());
                    }
                    else
                    {
                        tempWorksheetColumnNames.Add("");
                    }
                }
            }
            return tempWorksheetColumnNames;
        }

        /// <summary>
        /// Builds the lookup table used by the secondary merge. The header row is the first row
        /// whose column-A text is non-empty once pipes are removed and it is trimmed; data rows
        /// start two rows below it. Each data row with a non-empty key cell becomes an entry
        /// holding all of its non-empty escaped values under lower-cased header names. A read
        /// failure part-way through is logged to errorList and the rows collected so far are still
        /// returned.
        /// </summary>
        protected List<itemRowEntry> populateSecondaryList(String inSpreadsheet, int inWorksheetToProcess, string inMatchingField)
        {
            List<itemRowEntry> tempList = new List<itemRowEntry>();
            if (verbose)
            {
                Console.WriteLine("Secondary list file: " + inSpreadsheet + "  Sheet: " + inWorksheetToProcess.ToString());
            }
            FileInfo existingFile = new FileInfo(inSpreadsheet);
            using (ExcelPackage package = new ExcelPackage(existingFile))
            {
                ExcelWorksheet worksheet = package.Workbook.Worksheets[inWorksheetToProcess];
                int rowCount = worksheet.Dimension.Rows;
                if (verbose)
                {
                    Console.WriteLine("Secondary list row count:" + rowCount.ToString());
                }
                int columnCount = worksheet.Dimension.Columns;
                if (verbose)
                {
                    Console.WriteLine("Secondary list column count:" + columnCount.ToString());
                }
                int matchingFieldColumnNumber = -1;
                List<columnRowValue> templist = new List<columnRowValue>();
                int rowStopperNumber = -1;
                for (int i = 1; i <= rowCount; i++)
                {
                    // The first row with any text in column A is taken as the header row, even if
                    // it is a title line; headers placed below such a row are not found.
                    if (rowStopperNumber.Equals(-1) && worksheet.Cells[i, 1].Text != null && worksheet.Cells[i, 1].Text.ToLower().Trim().Replace("|", "").Length > 0 && rowStopperNumber.Equals(-1))
                    {
                        rowStopperNumber = i;
                        for (int j = 1; j <= columnCount; j++)
                        {
                            // Only non-empty header cells are recorded, so data in columns with a
                            // blank header is never read.
                            if (worksheet.Cells[i, j].Text != null && worksheet.Cells[i, j].Text != "")
                            {
                                columnRowValue tempColumnRowValue = new columnRowValue();
                                tempColumnRowValue.columnNumber = j;
                                tempColumnRowValue.itemValue = worksheet.Cells[i, j].Text.Replace("|", "").Trim();
                                templist.Add(tempColumnRowValue);
                                // Case-insensitive; if several headers equal the matching field,
                                // the rightmost one wins because later columns overwrite the
                                // number.
                                if (tempColumnRowValue.itemValue.ToLower().Equals(inMatchingField.ToLower()))
                                {
                                    matchingFieldColumnNumber = tempColumnRowValue.columnNumber;
                                }
                            }
                        }
                    }
                }
                // Without a header row or a matching column, no data is read and an empty list is
                // returned, which makes processAll skip the secondary merge.
                if (rowStopperNumber > 0 && matchingFieldColumnNumber > -1)
                {
                    try
                    {
                        // Data begins at header row + 2, so the row directly under the header is
                        // never read. A header in row 3 means data starts at row 5.
                        for (int i = rowStopperNumber + 2; i <= rowCount; i++)
                        {
                            itemRowEntry tempItemRowEntry = new itemRowEntry();
                            if (worksheet.Cells[i, matchingFieldColumnNumber].Text != null && worksheet.Cells[i, matchingFieldColumnNumber].Text != "")
                            {
                                // "&" is escaped first so the ampersands introduced by the later
                                // replacements are not escaped a second time; "A<B" becomes
                                // "A&lt;B", not "A&amp;lt;B". Primary values are escaped the same
                                // way, which keeps keys comparable.
                                tempItemRowEntry.primary_key = worksheet.Cells[i, matchingFieldColumnNumber].Text.Replace("&", "&amp;").Replace("'", "&apos;").Replace(">", "&gt;").Replace("<", "&lt;").Replace("\"", "&quot;").Trim();
                                List<keywordAndValue> tempKeywordAndValueList = new List<keywordAndValue>();
                                foreach (columnRowValue tempColumNameEntry in templist)
                                {
                                    if (worksheet.Cells[i, tempColumNameEntry.columnNumber].Text != null)
                                    {
                                        keywordAndValue tempkeywordAndValue = new keywordAndValue();
                                        tempkeywordAndValue.keyword = tempColumNameEntry.itemValue.ToLower();
                                        tempkeywordAndValue.value = worksheet.Cells[i, tempColumNameEntry.columnNumber].Text.Replace("&", "&amp;").Replace("'", "&apos;").Replace(">", "&gt;").Replace("<", "&lt;").Replace("\"", "&quot;").Trim();
                                        if (tempkeywordAndValue.value.Length > 0)
                                        {
                                            tempKeywordAndValueList.Add(tempkeywordAndValue);
                                        }
                                    }
                                }
                                tempItemRowEntry.keywordValues = tempKeywordAndValueList;
                                // Only entries with a key and at least one value are kept; since
                                // the key column is itself a header, its own value is normally
                                // among them.
                                if (tempItemRowEntry.primary_key.Length > 0 && tempItemRowEntry.keywordValues.Count > 0)
                                {
                                    tempList.Add(tempItemRowEntry);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The message joins file path, sheet number and exception text on separate
                        // lines; the partial list built before the failure is returned.
                        errorList.Add("Error retrieving row from: " + Environment.NewLine + inSpreadsheet + Environment.NewLine + " sheet (" + inWorksheetToProcess.ToString() + ")" + Environment.NewLine + ex.Message.ToString());
                        if (verbose)
                        {
                            Console.WriteLine("Error retrieving row from: " + Environment.NewLine + inSpreadsheet + Environment.NewLine + " sheet (" + inWorksheetToProcess.ToString() + ")" + Environment.NewLine + ex.Message.ToString());
                        }
                    }
                }
            }
            return tempList;
        }

        /// <summary>
        /// Entry point with optional checking. When inVerifyFields is false, verification is
        /// skipped but inputValuesVerificationPassed is still set true. When verification fails, no
        /// rows are processed, the result is false and the reasons are in
        /// inputValuesVerificationText; otherwise the result is whatever the eight-argument
        /// overload returns.
        /// </summary>
        public bool processAll(String inSpectraSpreadsheet, int inSpectraWorkSheetToProcess, String inSpecimenSpreadsheet, int inSpecimenWorksheetToProcess, string inSpecimenMatchingField, string inOutputFileLocation, int inProductsToProcess, string inTemplate, bool inVerifyFields)
        {
            bool passed = true;
            bool verifiedTheSubmittedFields = true;
            if (inVerifyFields)
            {
                verifiedTheSubmittedFields = verifySubmittedFields(inSpectraSpreadsheet, inSpectraWorkSheetToProcess, inSpecimenSpreadsheet, inSpecimenWorksheetToProcess, inSpecimenMatchingField, inOutputFileLocation, inTemplate);
            }
            if (verifiedTheSubmittedFields)
            {
                inputValuesVerificationPassed = true;
                passed = processAll(inSpectraSpreadsheet, inSpectraWorkSheetToProcess, inSpecimenSpreadsheet, inSpecimenWorksheetToProcess, inSpecimenMatchingField, inOutputFileLocation, inProductsToProcess, inTemplate);
            }
            else
            {
                passed = false;
                inputValuesVerificationPassed = false;
            }
            return passed;
        }

        /// <summary>
        /// Runs four independent sections in order (primary spreadsheet, secondary spreadsheet,
        /// template, output directory). A failing check adds a numbered line and sets the result
        /// false, but later sections still run, so one call reports every problem found. Numbers
        /// follow the order of failures: a missing template and an empty output path give "1." and
        /// "2.".
        /// </summary>
        private bool verifySubmittedFields(String inSpectraSpreadsheet, int inSpectraWorkSheetToProcess, String inSpecimenSpreadsheet, int inSpecimenWorksheetToProcess, string inSpecimenMatchingField, string inOutputFileLocation, string inTemplate)
        {
            bool passedVerification = true;
            StringBuilder tempInputValidationText = new StringBuilder();
            int validationCounter = 0;

            // Primary Spreadsheet

            int lengthTester = inSpectraSpreadsheet.Trim().Length;
            // Paths are trimmed before every check, so a path of only spaces counts as not
            // provided.
            if (lengthTester.Equals(0))
            {
                validationCounter++;
                tempInputValidationText.AppendLine(validationCounter.ToString() + ". A primary spreadsheet file path must be provided.");
                passedVerification = false;
            }
            else
            {
                if (!File.Exists(inSpectraSpreadsheet.Trim()))
                {
                    validationCounter++;
                    tempInputValidationText.AppendLine(validationCounter.ToString() + ". The primary spreadsheet (" + inSpectraSpreadsheet.Trim() + ") does not exist or is not accessible.");
                    passedVerification = false;
                }
                else
                {
                    try
                    {
                        // Any exception from opening the workbook here or while reading headers is
                        // caught below and reported as an access problem, not as a missing
                        // worksheet.
                        if (!confirmSpreadsheetWorksheetExists(inSpectraSpreadsheet.Trim(), inSpectraWorkSheetToProcess))
                        {
                            validationCounter++;
                            tempInputValidationText.AppendLine(validationCounter.ToString() + ". The primary spreadsheet's worksheet number (" + inSpectraWorkSheetToProcess.ToString() + ") does not exist.");
                            passedVerification = false;
                        }
                        else
                        {
                            // Verification reads headers from row 1 only, whereas processAll uses
                            // the first row with text in column A; a sheet whose headers start
                            // lower passes processAll's detection but fails this check.
                            List<String> tempColumnNames = getWorksheetColumnIndentifiers(inSpectraSpreadsheet.Trim(), inSpectraWorkSheetToProcess);
                            lengthTester = tempColumnNames.Count;
                            // An empty list or a blank first cell means row 1 has no header in
                            // column A.
                            if (lengthTester.Equals(0) || tempColumnNames[0].Equals(""))
                            {
                                validationCounter++;
                                tempInputValidationText.AppendLine(validationCounter.ToString() + ". The primary spreadsheet's first row and column must be populated  with a column identifier.");
                                passedVerification = false;
                            }
                            else
                            {
                                // The file-name column setting must be non-empty, because each
                                // output file is named from that column's cell.
                                lengthTester = ConfigurationManager.AppSettings["primaryFileNameColumn"].ToString().ToLower().Trim().Length;
                                if (lengthTester.Equals(0))
                                {
                                    validationCounter++;
                                    tempInputValidationText.AppendLine(validationCounter.ToString() + ". The file name column must be provided in the app.config (primaryFileNameColumn).");
                                    passedVerification = false;
                                }
                                else
                                {
                                    // The configured name is lower-cased while header names are
                                    // compared exactly as written, so the check passes only when
                                    // the header itself is lower case, which the next loop also
                                    // requires.
                                    if (!tempColumnNames.Contains(ConfigurationManager.AppSettings["primaryFileNameColumn"].ToString().Trim().ToLower()))
                                    {
                                        validationCounter++;
                                        tempInputValidationText.AppendLine(validationCounter.ToString() + ". The primary spreadsheet's file name column (" + ConfigurationManager.AppSettings["primaryFileNameColumn"].ToString().ToLower().Trim() + " from app.config) was not found.");
                                        passedVerification = false;
                                    }
                                }
                                // The flag limits the lower-case message to one line however many
                                // headers break the rule. Blank headers pass, since an empty
                                // string equals its lower-case form.
                                bool testedForUpperCase = false;
                                foreach (string tempColumnName in tempColumnNames)
                                {
                                    if (!testedForUpperCase)
                                    {
                                        // Ordinal comparison with the lower-cased text catches any
                                        // upper-case letter: "Name" fails, "name_2" passes.
                                        if (!tempColumnName.Equals(tempColumnName.ToLower(), StringComparison.Ordinal))  // Case Sensitive
                                        {
                                            validationCounter++;
                                            tempInputValidationText.AppendLine(validationCounter.ToString() + ". The primary spreadsheet's first row contains column names that are not in lower case. All column names must be in lower case.");
                                            testedForUpperCase = true;
                                            passedVerification = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Reached for any exception in the primary section after the file was
                        // found, including a locked or unreadable workbook.
                        validationCounter++;
                        tempInputValidationText.AppendLine(validationCounter.ToString() + ". The primary spreadsheet (" + inSpectraSpreadsheet.Trim() + ") is not accessible. Please check the permissions.");
                        passedVerification = false;
                    }
                }
            }

            // Secondary spreadsheet

            if (inSpecimenSpreadsheet.Trim().Length > 0)
            {
                if (!File.Exists(inSpecimenSpreadsheet.Trim()))
                {
                    validationCounter++;
                    tempInputValidationText.AppendLine(validationCounter.ToString() + ". The secondary spreadsheet (" + inSpecimenSpreadsheet.Trim() + ") does not exist or is not accessible.");
                    passedVerification = false;
                }
                else
                {
                    // Zero gets its own message; negative numbers fall through to
                    // confirmSpreadsheetWorksheetExists, which rejects them.
                    if (inSpecimenWorksheetToProcess.Equals(0))
                    {
                        validationCounter++;
                        tempInputValidationText.AppendLine(validationCounter.ToString() + ". The secondary spreadsheet's worksheet number must be provided.");
                        passedVerification = false;
                    }
                    else
                    {
                        try
                        {
                            if (!confirmSpreadsheetWorksheetExists(inSpecimenSpreadsheet, inSpecimenWorksheetToProcess))
                            {
                                validationCounter++;
                                tempInputValidationText.AppendLine(validationCounter.ToString() + ". The secondary spreadsheet's worksheet number (" + inSpecimenWorksheetToProcess.ToString() + ") does not exist.");
                                passedVerification = false;
                            }
                            else
                            {
                                List<String> tempColumnNames = getWorksheetColumnIndentifiers(inSpecimenSpreadsheet, inSpecimenWorksheetToProcess);
                                lengthTester = tempColumnNames.Count;
                                if (lengthTester.Equals(0) || tempColumnNames[0].Equals(""))
                                {
                                    validationCounter++;
                                    tempInputValidationText.AppendLine(validationCounter.ToString() + ". The secondary spreadsheet's first row and column must be populated with a column identifier.");
                                    passedVerification = false;
                                }
                                else
                                {
                                    // The matching field is required only when a secondary
                                    // spreadsheet is given.
                                    lengthTester = inSpecimenMatchingField.Trim().Length;
                                    if (lengthTester.Equals(0))
                                    {
                                        validationCounter++;
                                        tempInputValidationText.AppendLine(validationCounter.ToString() + ". The secondary spreadsheet's matching field column must be provided.");
                                        passedVerification = false;
                                    }
                                    else
                                    {
                                        // This check is exact and case-sensitive against row-1
                                        // headers, while populateSecondaryList matches the field
                                        // case-insensitively, so verification is the stricter of
                                        // the two.
                                        if (!tempColumnNames.Contains(inSpecimenMatchingField.Trim()))
                                        {
                                            validationCounter++;
                                            tempInputValidationText.AppendLine(validationCounter.ToString() + ". The secondary spreadsheet's matching field column (" + inSpecimenMatchingField.Trim() + ") was not found.");
                                            passedVerification = false;
                                        }
                                    }
                                    bool testedForUpperCase = false;
                                    foreach (string tempColumnName in tempColumnNames)
                                    {
                                        if (!testedForUpperCase)
                                        {
                                            if (!tempColumnName.Equals(tempColumnName.ToLower(), StringComparison.Ordinal))  // Case Sensitive 
                                            {
                                                validationCounter++;
                                                tempInputValidationText.AppendLine(validationCounter.ToString() + ". The secondary spreadsheet's first row contains column names that are not in lower case. All column names must be in lower case.");
                                                testedForUpperCase = true;
                                                passedVerification = false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // Covers any exception while opening or reading the secondary
                            // workbook.
                            validationCounter++;
                            tempInputValidationText.AppendLine(validationCounter.ToString() + ". The secondary spreadsheet (" + inSpecimenSpreadsheet.Trim() + ") is not accessible. Please check the permissions.");
                            passedVerification = false;
                        }
                    }
                }
            }

            // Template

            lengthTester = inTemplate.Trim().Length;
            // The template is checked three ways: a path is given, the file exists, and
            // RetreiveFileString can read it. The text read is discarded; only an exception
            // matters.
            if (lengthTester.Equals(0))
            {
                validationCounter++;
                tempInputValidationText.AppendLine(validationCounter.ToString() + ". The template file location must be provided.");
                passedVerification = false;
            }
            else
            {
                if (!File.Exists(inTemplate.Trim()))
                {
                    validationCounter++;
                    tempInputValidationText.AppendLine(validationCounter.ToString() + ". The template file does not exist or is not accessible (" + inTemplate.Trim() + ").");
                    passedVerification = false;
                }
                else
                {
                    try
                    {
                        CalneTia.utilities.RetreiveFileString(inTemplate.Trim());
                    }
                    catch (Exception)
                    {
                        validationCounter++;
                        tempInputValidationText.AppendLine(validationCounter.ToString() + ". The template (" + inTemplate.Trim() + ") is not accessible. Please check the permissions.");
                        passedVerification = false;
                    }
                }
            }

            // Output Directory

            lengthTester = inOutputFileLocation.Trim().Length;
            // A missing output directory is created here. Only when the directory already existed
            // is the write-and-delete probe below run.
            if (lengthTester.Equals(0))
            {
                validationCounter++;
                tempInputValidationText.AppendLine(validationCounter.ToString() + ". The label output location must be provided.");
                passedVerification = false;
            }
            else
            {
                if (!System.IO.Directory.Exists(inOutputFileLocation.Trim()))
                {
                    try
                    {
                        // Creation failure is the only problem reported for a new directory; write
                        // access to it is not probed.
                        System.IO.Directory.CreateDirectory(inOutputFileLocation.Trim());
                    }
                    catch (Exception)
                    {
                        validationCounter++;
                        tempInputValidationText.AppendLine(validationCounter.ToString() + ". The label output directory (" + inOutputFileLocation.Trim() + ") does not exist and the program was not able to complete the directory.");
                        passedVerification = false;
                    }
                }
                else
                {
                    // Check user permissions to directory
                    bool UserCanCreateFile = false;
                    try
                    {
                        // The probe name adds the local year and the two-digit month, day, hour,
                        // minute and second, so probes made in different seconds use different
                        // names.
                        string tempFilePath = System.IO.Path.Combine(inOutputFileLocation, "tempFileToTestDirectoryAccess" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0') + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0') + ".txt");
                        string tempFileContents = "This is a file to test if the output directory is accessible for the label output." + Environment.NewLine + "This file can be deleted.";
                        CalneTia.utilities.OutputStringToFile(tempFilePath, tempFileContents);
                        // The probe is deleted only if it is found after writing;
                        // UserCanCreateFile records that the write succeeded before the delete is
                        // tried.
                        if (File.Exists(tempFilePath))
                        {
                            UserCanCreateFile = true;
                            System.IO.File.Delete(tempFilePath);
                        }
                    }
                    catch (Exception)
                    {
                        validationCounter++;
                        // Tells apart the two ways the probe can fail: still false means the write
                        // (or the existence check) threw, true means the file was created and the
                        // delete threw.
                        if (UserCanCreateFile.Equals(false))
                        {
                            tempInputValidationText.AppendLine(validationCounter.ToString() + ". The files cannot be written to the specified output directory (" + inOutputFileLocation.Trim() + "). Please update the permissions or output files to a different directory.");
                        }
                        else
                        {
                            tempInputValidationText.AppendLine(validationCounter.ToString() + ". Labels can be written to the specified output directory (" + inOutputFileLocation.Trim() + "), but you do not have permission to remove files from that location. Please update the permissions or output files to a different directory.");
                        }
                        passedVerification = false;
                    }
                }
            }
            // Stored for the caller even when every check passed, in which case it is an empty
            // string.
            inputValuesVerificationText = tempInputValidationText.ToString();
            return passedVerification;
        }

        /// <summary>
        /// method to process the values
        /// </summary>
        public bool processAll(String inSpectraSpreadsheet, int inSpectraWorkSheetToProcess, String inSpecimenSpreadsheet, int inSpecimenWorksheetToProcess, string inSpecimenMatchingField, string inOutputFileLocation, int inProductsToProcess, string inTemplate)
        {
            // Starts true and turns false only at the end, when errorList holds any entry. Rows
            // that produce no output, and files written with leftover markers, do not change the
            // result.
            bool passed = true;
            processStartedTime = CalneTia.utilities.DateTimetoUTC(System.DateTime.Now);
            // Values above zero limit how many data rows are read; see the row bound below.
            productsToProcess = inProductsToProcess;
            List<itemRowEntry> secondaryDataList = new List<itemRowEntry>();

            bool removeLeadingSpaces = false;
            if (RemoveLeadingSpacesFromShowHideQualifiers.ToLower().Equals("true"))
            {
                removeLeadingSpaces = true;
            }
            // A given, existing template path wins; otherwise the defaultXMLTemplateFile setting
            // is used when present and non-empty. The template is not re-checked here, so an
            // unusable path only surfaces when the file is read.
            if(inTemplate.Trim().Length > 0 && File.Exists(inTemplate.Trim()))
            {
                defaultXMLTemplateFile = inTemplate.Trim();
            }
            else
            {
                if (ConfigurationManager.AppSettings.AllKeys.Contains("defaultXMLTemplateFile"))
                {
                    if (ConfigurationManager.AppSettings["defaultXMLTemplateFile"].ToString().Trim().Length > 0)
                    {
                        defaultXMLTemplateFile = ConfigurationManager.AppSettings["defaultXMLTemplateFile"].ToString().Trim();
                    }
                }
            }
            // Only a non-empty setting replaces templateNameColumnName, so a value from an earlier
            // run on the same instance stays in place when the key is absent or empty.
            if (ConfigurationManager.AppSettings.AllKeys.Contains("primaryTemplateNameColumnName"))
            {
                if (ConfigurationManager.AppSettings["primaryTemplateNameColumnName"].ToString().Trim().Length > 0)
                {
                    templateNameColumnName = ConfigurationManager.AppSettings["primaryTemplateNameColumnName"].ToString().Trim();
                }
            }
            if (ConfigurationManager.AppSettings.AllKeys.Contains("defaultTemplateDirectory"))
            {
                if (ConfigurationManager.AppSettings["defaultTemplateDirectory"].ToString().Trim().Length > 0)
                {
                    defaultTemplateDirectory = ConfigurationManager.AppSettings["defaultTemplateDirectory"].ToString().Trim();
                }
            }
            // The configuration setting overrides any value a caller set on verbose, but only when
            // the key exists with non-empty text.
            if (ConfigurationManager.AppSettings.AllKeys.Contains("verbose"))
            {
                if (ConfigurationManager.AppSettings["verbose"].ToString().Trim().Length > 0)
                {
                    bool tempParsedValue = false;
                    bool.TryParse(ConfigurationManager.AppSettings["verbose"].ToString().Trim(), out tempParsedValue);
                    if (tempParsedValue)
                    {
                        verbose = true;
                    }
                    else
                    {
                        verbose = false;
                    }
                }
            }
            try
            {
                // The secondary list is loaded once per run before the primary workbook is opened;
                // an empty or missing path leaves the list empty and disables the secondary merge.
                if (inSpecimenSpreadsheet.Length > 0 && File.Exists(inSpecimenSpreadsheet))
                {
                    secondaryDataList = populateSecondaryList(inSpecimenSpreadsheet, inSpecimenWorksheetToProcess, inSpecimenMatchingField);
                }

                FileInfo existingFile = new FileInfo(inSpectraSpreadsheet);
                using (ExcelPackage package = new ExcelPackage(existingFile))
                {
                    ExcelWorksheet worksheet = package.Workbook.Worksheets[inSpectraWorkSheetToProcess];

                    int rowCount = worksheet.Dimension.Rows;
                    if (verbose)
                    {
                        Console.WriteLine("Primary list row count:" + rowCount.ToString());
                    }

                    int columnCount = worksheet.Dimension.Columns;
                    if (verbose)
                    {
                        Console.WriteLine("Primary list column count:" + columnCount.ToString());
                    }
                    string fileNameToProcess = "";
                    int templateNameColumnNumber = -1;

                    List<columnRowValue> templist = new List<columnRowValue>();

                    int rowStopperNumber = -1;
                    // Same header rule as the secondary sheet: the first row with text in column A
                    // is the header row, and only its non-empty cells become columns.
                    for (int i = 1; i <= rowCount; i++)
                    {
                            if (rowStopperNumber.Equals(-1) && worksheet.Cells[i, 1].Text != null && worksheet.Cells[i, 1].Text.ToLower().Trim().Replace("|","").Length > 0 && rowStopperNumber.Equals(-1))
                            {
                            rowStopperNumber = i;
                            for (int j = 1; j <= columnCount; j++)
                            {
                                if (worksheet.Cells[i, j].Text != null && worksheet.Cells[i, j].Text.Length > 0)
                                {
                                    columnRowValue tempColumnRowValue = new columnRowValue();
                                    tempColumnRowValue.columnNumber = j;
                                    tempColumnRowValue.itemValue = worksheet.Cells[i, j].Text.Replace("|","").Trim();
                                    templist.Add(tempColumnRowValue);
                                    // Case-insensitive match; if several headers match, the
                                    // rightmost column supplies the template names.
                                    if (tempColumnRowValue.itemValue.ToLower().Equals(templateNameColumnName.ToLower()))
                                    {
                                        templateNameColumnNumber = tempColumnRowValue.columnNumber;
                                    }
                                }
                            }
                        }
                    }
                    string tempTemplate = "";
                    string defaultSetTemplate = "";
                    // A single template is read only when no template-name column exists.
                    // Otherwise tempTemplate stays empty and each row loads its own file below.
                    if (templateNameColumnNumber.Equals(-1))
                    {
                        // no template defined in the primary spreadsheet

                        tempTemplate = CalneTia.utilities.RetreiveFileString(defaultXMLTemplateFile);
                    }
                    // start a loop to process through all of the rows of data in the spreadsheet
                    if (rowStopperNumber > 0)
                    {
                        // With a limit, rows run from header + 2 for exactly that many rows.
                        // Header row 1 and a limit of 10 give rows 3 to 12, possibly past the
                        // sheet's last used row; such blank rows fill nothing and produce no file
                        // and, in per-row template mode, no error.
                        int finalValueForRowsToProcess = rowCount;
                        if (productsToProcess > 0)
                        {
                            finalValueForRowsToProcess = rowStopperNumber + 2 + productsToProcess - 1;
                        }

                        // The row directly under the header is skipped, matching the secondary
                        // sheet's data start.
                        for (int i = rowStopperNumber + 2; i <= finalValueForRowsToProcess; i++)
                        {
                            // retrieve file to process
                            if (tempTemplate.Length > 1)
                            {
                                defaultSetTemplate = tempTemplate;
                            }
                            else
                            {
                                // Reset per row so a previous row's template is never reused. A
                                // missing or blank template name yields an error only when the row
                                // has text in some header column, so fully blank rows are skipped
                                // silently.
                                defaultSetTemplate = "";
                                if (templateNameColumnNumber >= 0 && worksheet.Cells[i, templateNameColumnNumber].Text != null && worksheet.Cells[i, templateNameColumnNumber].Text != "" && File.Exists(Path.Combine(defaultTemplateDirectory, worksheet.Cells[i, templateNameColumnNumber].Text.Trim())))
                                {
                                    defaultSetTemplate = CalneTia.utilities.RetreiveFileString(Path.Combine(defaultTemplateDirectory, worksheet.Cells[i, templateNameColumnNumber].Text.Trim()));
                                }
                                else if (templist.Any(tempColumn => worksheet.Cells[i, tempColumn.columnNumber].Text != ""))
                                {
                                    errorList.Add("Error creating: " + Environment.NewLine + "No template was found for row " + i.ToString() + " in the file " + inSpectraSpreadsheet);
                                }
                            }
                            if (removeLeadingSpaces)
                            {
                                // Applied before substitution, while the four block markers are
                                // still in their unreplaced form in the template.
                                defaultSetTemplate = CalneTia.utilities.removeAllPrecedingSpaceOrTabFromString(defaultSetTemplate, hideIfNotPopulatedStartTextQualifier);
                                defaultSetTemplate = CalneTia.utilities.removeAllPrecedingSpaceOrTabFromString(defaultSetTemplate, endHideIfNotPopulatedStartTextQualifier);
                                defaultSetTemplate = CalneTia.utilities.removeAllPrecedingSpaceOrTabFromString(defaultSetTemplate, showIfEqualsStartTextQualifier);
                                defaultSetTemplate = CalneTia.utilities.removeAllPrecedingSpaceOrTabFromString(defaultSetTemplate, endShowIfEqualsStartTextQualifier);
                            }
                            // A row without a template produces nothing further; its error, if
                            // any, was recorded above.
                            if (defaultSetTemplate.Length > 0)
                            {
                                try
                                {
                                    // Gates everything after substitution: a row in which no
                                    // placeholder was filled is neither stripped nor written, and
                                    // no error is logged for it.
                                    bool hadValuesReplaced = false;
                                    // Read row and adjust cell throughout the template as necessary
                                    //get value for the second replacement throughout the document
                                    string keywordValue = "";
                                    // Only non-empty cells are substituted. Placeholders and
                                    // blocks for empty cells stay in the template, which is what
                                    // lets the hide-if loop later remove blocks for unpopulated
                                    // columns.
                                    foreach (columnRowValue tempColumNameEntry in templist)
                                    {
                                        if (worksheet.Cells[i, tempColumNameEntry.columnNumber].Text != null && worksheet.Cells[i, tempColumNameEntry.columnNumber].Text != "")
                                        {
                                            string templatevalueToBeReplaced = "";
                                            templatevalueToBeReplaced = worksheet.Cells[i, tempColumNameEntry.columnNumber].Text;
                                            templatevalueToBeReplaced = templatevalueToBeReplaced.Replace("&", "&amp;").Replace("'", "&apos;").Replace(">", "&gt;").Replace("<", "&lt;").Replace("\"", "&quot;").Trim();
                                            // The file name is taken from the raw trimmed cell
                                            // text, not the escaped value, and the configuration
                                            // value is re-read for every cell.
                                            if (tempColumNameEntry.itemValue.ToLower().Equals(ConfigurationManager.AppSettings["primaryFileNameColumn"].ToString().ToLower()))
                                            {
                                                fileNameToProcess = worksheet.Cells[i, tempColumNameEntry.columnNumber].Text.Trim();
                                            }
                                            // keywordValue keeps the escaped value, which is what
                                            // populateSecondaryList stores as primary_key, so
                                            // "A&B" on both sides still matches.
                                            if (tempColumNameEntry.itemValue.ToLower().Equals(inSpecimenMatchingField.ToLower()))
                                            {
                                                keywordValue = templatevalueToBeReplaced;
                                            }
                                            // replace template values
                                            if (defaultSetTemplate.Contains(startTextQualifier + tempColumNameEntry.itemValue + endTextQualifier))
                                            {
                                                defaultSetTemplate = defaultSetTemplate.Replace(startTextQualifier + tempColumNameEntry.itemValue + endTextQualifier, templatevalueToBeReplaced);
                                                hadValuesReplaced = true;
                                            }
                                            // A filled hide-this-line placeholder loses its marker
                                            // here, so removeLineContaining later keeps its line.
                                            if (defaultSetTemplate.Contains(startTextQualifier + tempColumNameEntry.itemValue + endHideThisLineStringQualifier))
                                            {
                                                defaultSetTemplate = defaultSetTemplate.Replace(startTextQualifier + tempColumNameEntry.itemValue + endHideThisLineStringQualifier, templatevalueToBeReplaced);
                                                hadValuesReplaced = true;
                                            }
                                            // Both closing variants are replaced whenever either
                                            // one is present.
                                            if (defaultSetTemplate.Contains(startTextQualifier + tempColumNameEntry.itemValue + lowercaseString + endTextQualifier) || defaultSetTemplate.Contains(startTextQualifier + tempColumNameEntry.itemValue + lowercaseString + endHideThisLineStringQualifier))
                                            {
                                                defaultSetTemplate = defaultSetTemplate.Replace(startTextQualifier + tempColumNameEntry.itemValue + lowercaseString + endTextQualifier, templatevalueToBeReplaced.ToLower());
                                                defaultSetTemplate = defaultSetTemplate.Replace(startTextQualifier + tempColumNameEntry.itemValue + lowercaseString + endHideThisLineStringQualifier, templatevalueToBeReplaced.ToLower());
                                                hadValuesReplaced = true;
                                            }
                                            if (defaultSetTemplate.Contains(startTextQualifier + tempColumNameEntry.itemValue + uppercaseString + endTextQualifier) || defaultSetTemplate.Contains(startTextQualifier + tempColumNameEntry.itemValue + uppercaseString + endHideThisLineStringQualifier))
                                            {
                                                defaultSetTemplate = defaultSetTemplate.Replace(startTextQualifier + tempColumNameEntry.itemValue + uppercaseString + endTextQualifier, templatevalueToBeReplaced.ToUpper());
                                                defaultSetTemplate = defaultSetTemplate.Replace(startTextQualifier + tempColumNameEntry.itemValue + uppercaseString + endHideThisLineStringQualifier, templatevalueToBeReplaced.ToUpper());
                                                hadValuesReplaced = true;
                                            }
                                            // Runs only when both the opening and closing tags for
                                            // this column exist. Each tag is removed first
                                            // together with a following Environment.NewLine, so
                                            // its own line does not leave a blank line, and then
                                            // bare, for tags that share a line with content. The
                                            // enclosed content stays.
                                            if (defaultSetTemplate.Contains(hideIfNotPopulatedStartTextQualifier + tempColumNameEntry.itemValue + hideIfNotPopulatedEndTextQualifier) && defaultSetTemplate.Contains(endHideIfNotPopulatedStartTextQualifier + tempColumNameEntry.itemValue + endHideIfNotPopulatedEndTextQualifier))
                                            {
                                                defaultSetTemplate = defaultSetTemplate.Replace(hideIfNotPopulatedStartTextQualifier + tempColumNameEntry.itemValue + hideIfNotPopulatedEndTextQualifier + Environment.NewLine, "");
                                                defaultSetTemplate = defaultSetTemplate.Replace(endHideIfNotPopulatedStartTextQualifier + tempColumNameEntry.itemValue + endHideIfNotPopulatedEndTextQualifier + Environment.NewLine, "");
                                                defaultSetTemplate = defaultSetTemplate.Replace(hideIfNotPopulatedStartTextQualifier + tempColumNameEntry.itemValue + hideIfNotPopulatedEndTextQualifier, "");
                                                defaultSetTemplate = defaultSetTemplate.Replace(endHideIfNotPopulatedStartTextQualifier + tempColumNameEntry.itemValue + endHideIfNotPopulatedEndTextQualifier, "");
                                                hadValuesReplaced = true;
                                            }
                                            // The header name inside both show-if tags is replaced
                                            // by the row's value; a tag for "size" in a row with
                                            // "large" now carries "large", which the evaluator
                                            // compares with the listed values.
                                            if (defaultSetTemplate.Contains(showIfEqualsStartTextQualifier + tempColumNameEntry.itemValue + showIfEqualsQualifier) && defaultSetTemplate.Contains(endShowIfEqualsStartTextQualifier + tempColumNameEntry.itemValue + showIfEqualsQualifier))
                                            {
                                                defaultSetTemplate = defaultSetTemplate.Replace(showIfEqualsStartTextQualifier + tempColumNameEntry.itemValue + showIfEqualsQualifier, showIfEqualsStartTextQualifier + templatevalueToBeReplaced + showIfEqualsQualifier);
                                                defaultSetTemplate = defaultSetTemplate.Replace(endShowIfEqualsStartTextQualifier + tempColumNameEntry.itemValue + showIfEqualsQualifier, endShowIfEqualsStartTextQualifier + templatevalueToBeReplaced + showIfEqualsQualifier);
                                                hadValuesReplaced = true;
                                            }
                                            if (defaultSetTemplate.Contains(showIfEqualsStartTextQualifier + tempColumNameEntry.itemValue + showIfNotEqualsQualifier) && defaultSetTemplate.Contains(endShowIfEqualsStartTextQualifier + tempColumNameEntry.itemValue + showIfNotEqualsQualifier))
                                            {
                                                defaultSetTemplate = defaultSetTemplate.Replace(showIfEqualsStartTextQualifier + tempColumNameEntry.itemValue + showIfNotEqualsQualifier, showIfEqualsStartTextQualifier + templatevalueToBeReplaced + showIfNotEqualsQualifier);
                                                defaultSetTemplate = defaultSetTemplate.Replace(endShowIfEqualsStartTextQualifier + tempColumNameEntry.itemValue + showIfNotEqualsQualifier, endShowIfEqualsStartTextQualifier + templatevalueToBeReplaced + showIfNotEqualsQualifier);
                                                hadValuesReplaced = true;
                                            }
                                        }
                                    }
                                    // Counted before the secondary merge can set hadValuesReplaced
                                    // as well.
                                    if (hadValuesReplaced)
                                    {
                                        productsToProcessFound++;
                                    }

                                    // attempt to add details from secondary datafile 

                                    bool flagThisRow = false;
                                    // Merging needs secondary entries and a key value in this row.
                                    // Convert.ToBoolean treats a missing flag setting as false;
                                    // text it cannot read throws, and the row's catch logs an
                                    // error for it.
                                    if (secondaryDataList.Count > 0 && keywordValue.Length > 0)
                                    {
                                        if(Convert.ToBoolean(ConfigurationManager.AppSettings["flagLabelsWithNoMatchingSecondary"]))
                                        {
                                            flagThisRow = true;
                                        }
                                        // if no match is found flag the output

                                        foreach (itemRowEntry tempEntry in secondaryDataList)
                                        {
                                            // Case-insensitive key match. Every matching entry is
                                            // applied, but once a placeholder has been replaced it
                                            // is gone, so with duplicate keys the first matching
                                            // entry wins for each placeholder. Any match clears
                                            // the flag.
                                            if (tempEntry.primary_key.ToLower().Equals(keywordValue.ToLower()))
                                            {
                                                flagThisRow = false;
                                                foreach (keywordAndValue potentialKeywordAndValue in tempEntry.keywordValues)
                                                {
                                                    // Same forms and order as the primary pass, with the
                                                    // secondary prefix added after the opening marker.
                                                    if (defaultSetTemplate.Contains(startTextQualifier + secondarySpreadsheetKeywordPreQualifier + potentialKeywordAndValue.keyword + endTextQualifier))
                                                    {
                                                        defaultSetTemplate = defaultSetTemplate.Replace(startTextQualifier + secondarySpreadsheetKeywordPreQualifier + potentialKeywordAndValue.keyword + endTextQualifier, potentialKeywordAndValue.value);
                                                        hadValuesReplaced = true;
                                                    }
                                                    if (defaultSetTemplate.Contains(startTextQualifier + secondarySpreadsheetKeywordPreQualifier + potentialKeywordAndValue.keyword + endHideThisLineStringQualifier))
                                                    {
                                                        defaultSetTemplate = defaultSetTemplate.Replace(startTextQualifier + secondarySpreadsheetKeywordPreQualifier + potentialKeywordAndValue.keyword + endHideThisLineStringQualifier, potentialKeywordAndValue.value);
                                                        hadValuesReplaced = true;
                                                    }
                                                    if (defaultSetTemplate.Contains(startTextQualifier + secondarySpreadsheetKeywordPreQualifier + potentialKeywordAndValue.keyword + lowercaseString + endTextQualifier) || defaultSetTemplate.Contains(startTextQualifier + secondarySpreadsheetKeywordPreQualifier + potentialKeywordAndValue.keyword + lowercaseString + endHideThisLineStringQualifier))
                                                    {
                                                        defaultSetTemplate = defaultSetTemplate.Replace(startTextQualifier + secondarySpreadsheetKeywordPreQualifier + potentialKeywordAndValue.keyword + lowercaseString + endTextQualifier, potentialKeywordAndValue.value.ToLower());
                                                        defaultSetTemplate = defaultSetTemplate.Replace(startTextQualifier + secondarySpreadsheetKeywordPreQualifier + potentialKeywordAndValue.keyword + lowercaseString + endHideThisLineStringQualifier, potentialKeywordAndValue.value.ToLower());
                                                        hadValuesReplaced = true;
                                                    }
                                                    if (defaultSetTemplate.Contains(startTextQualifier + secondarySpreadsheetKeywordPreQualifier + potentialKeywordAndValue.keyword + uppercaseString + endTextQualifier) || defaultSetTemplate.Contains(startTextQualifier + secondarySpreadsheetKeywordPreQualifier + potentialKeywordAndValue.keyword + uppercaseString + endHideThisLineStringQualifier))
                                                    {
                                                        defaultSetTemplate = defaultSetTemplate.Replace(startTextQualifier + secondarySpreadsheetKeywordPreQualifier + potentialKeywordAndValue.keyword + uppercaseString + endTextQualifier, potentialKeywordAndValue.value.ToUpper());
                                                        defaultSetTemplate = defaultSetTemplate.Replace(startTextQualifier + secondarySpreadsheetKeywordPreQualifier + potentialKeywordAndValue.keyword + uppercaseString + endHideThisLineStringQualifier, potentialKeywordAndValue.value.ToUpper());
                                                        hadValuesReplaced = true;
                                                    }
                                                    if (defaultSetTemplate.Contains(hideIfNotPopulatedStartTextQualifier + secondarySpreadsheetKeywordPreQualifier + potentialKeywordAndValue.keyword + hideIfNotPopulatedEndTextQualifier) && defaultSetTemplate.Contains(endHideIfNotPopulatedStartTextQualifier + secondarySpreadsheetKeywordPreQualifier + potentialKeywordAndValue.keyword + endHideIfNotPopulatedEndTextQualifier))
                                                    {
                                                        defaultSetTemplate = defaultSetTemplate.Replace(hideIfNotPopulatedStartTextQualifier + secondarySpreadsheetKeywordPreQualifier + potentialKeywordAndValue.keyword + hideIfNotPopulatedEndTextQualifier + Environment.NewLine, "");
                                                        defaultSetTemplate = defaultSetTemplate.Replace(endHideIfNotPopulatedStartTextQualifier + secondarySpreadsheetKeywordPreQualifier + potentialKeywordAndValue.keyword + endHideIfNotPopulatedEndTextQualifier + Environment.NewLine, "");
                                                        defaultSetTemplate = defaultSetTemplate.Replace(hideIfNotPopulatedStartTextQualifier + secondarySpreadsheetKeywordPreQualifier + potentialKeywordAndValue.keyword + hideIfNotPopulatedEndTextQualifier, "");
                                                        defaultSetTemplate = defaultSetTemplate.Replace(endHideIfNotPopulatedStartTextQualifier + secondarySpreadsheetKeywordPreQualifier + potentialKeywordAndValue.keyword + endHideIfNotPopulatedEndTextQualifier, "");
                                                        hadValuesReplaced = true;
                                                    }
                                                    if (defaultSetTemplate.Contains(showIfEqualsStartTextQualifier + secondarySpreadsheetKeywordPreQualifier + potentialKeywordAndValue.keyword + showIfEqualsQualifier) && defaultSetTemplate.Contains(endShowIfEqualsStartTextQualifier + secondarySpreadsheetKeywordPreQualifier + potentialKeywordAndValue.keyword + showIfEqualsQualifier))
                                                    {
                                                        defaultSetTemplate = defaultSetTemplate.Replace(showIfEqualsStartTextQualifier + secondarySpreadsheetKeywordPreQualifier + potentialKeywordAndValue.keyword + showIfEqualsQualifier, showIfEqualsStartTextQualifier + potentialKeywordAndValue.value + showIfEqualsQualifier);
                                                        defaultSetTemplate = defaultSetTemplate.Replace(endShowIfEqualsStartTextQualifier + secondarySpreadsheetKeywordPreQualifier + potentialKeywordAndValue.keyword + showIfEqualsQualifier, endShowIfEqualsStartTextQualifier + potentialKeywordAndValue.value + showIfEqualsQualifier);
                                                        hadValuesReplaced = true;
                                                    }
                                                    if (defaultSetTemplate.Contains(showIfEqualsStartTextQualifier + secondarySpreadsheetKeywordPreQualifier + potentialKeywordAndValue.keyword + showIfNotEqualsQualifier) && defaultSetTemplate.Contains(endShowIfEqualsStartTextQualifier + secondarySpreadsheetKeywordPreQualifier + potentialKeywordAndValue.keyword + showIfNotEqualsQualifier))
                                                    {
                                                        defaultSetTemplate = defaultSetTemplate.Replace(showIfEqualsStartTextQualifier + secondarySpreadsheetKeywordPreQualifier + potentialKeywordAndValue.keyword + showIfNotEqualsQualifier, showIfEqualsStartTextQualifier + potentialKeywordAndValue.value + showIfNotEqualsQualifier);
                                                        defaultSetTemplate = defaultSetTemplate.Replace(endShowIfEqualsStartTextQualifier + secondarySpreadsheetKeywordPreQualifier + potentialKeywordAndValue.keyword + showIfNotEqualsQualifier, endShowIfEqualsStartTextQualifier + potentialKeywordAndValue.value + showIfNotEqualsQualifier);
                                                        hadValuesReplaced = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Stripping and writing run when either the primary or the
                                    // secondary pass filled something.
                                    if (hadValuesReplaced)
                                    {
                                        // strip out template tags that were not populated

                                        bool keepStrippingOutTags = true;

                                        // Handle "hide if not populated"

                                        int indexPositionHide = 0;
                                        int currentStartPosition = 0;
                                        int currentEndPosition = 0;
                                        int endStopToken = 0;
                                        string stringToStripOut = "";
                                        int charactersToStrip = 0;
                                        int endTagPosition = 0;
                                        int endTagEndPosition = 0;
                                        string endTagString = "";

                                        //remove any "hide these lines" 
                                        defaultSetTemplate = CalneTia.utilities.removeLineContaining(defaultSetTemplate, endHideThisLineStringQualifier);

                                        // Each pass finds the next opening tag from
                                        // indexPositionHide, rebuilds its closing tag and, if that
                                        // exists later, deletes everything from the opening tag
                                        // through the closing tag plus one following line break.
                                        // With an opening tag at index 2 and a closing tag ending
                                        // at index 20, characters 2 to 19 and one newline are
                                        // removed. The search then restarts at index 2 because the
                                        // text has shifted.
                                        while (keepStrippingOutTags)
                                        {
                                            if (defaultSetTemplate.IndexOf(hideIfNotPopulatedStartTextQualifier, indexPositionHide) >= 0)
                                            {
                                                currentStartPosition = defaultSetTemplate.IndexOf(hideIfNotPopulatedStartTextQualifier, indexPositionHide);
                                                // The tag extent runs from the start marker through
                                                // the first end qualifier after it.
                                                currentEndPosition = defaultSetTemplate.IndexOf(hideIfNotPopulatedEndTextQualifier, currentStartPosition) + hideIfNotPopulatedEndTextQualifier.Length;
                                                endStopToken = currentEndPosition;
                                                charactersToStrip = endStopToken - currentStartPosition;
                                                stringToStripOut = defaultSetTemplate.Substring(currentStartPosition, charactersToStrip);
                                                // Swapping the opening markers for the closing ones
                                                // turns the opening tag text into the closing tag
                                                // for the same name.
                                                endTagString = stringToStripOut.Replace(hideIfNotPopulatedStartTextQualifier, endHideIfNotPopulatedStartTextQualifier).Replace(hideIfNotPopulatedEndTextQualifier, endHideIfNotPopulatedEndTextQualifier);
                                                if (defaultSetTemplate.Contains(endTagString))
                                                {
                                                    // The closing tag is searched only after the opening
                                                    // tag, so a copy placed earlier in the template is
                                                    // not paired with it.
                                                    endTagPosition = defaultSetTemplate.IndexOf(endTagString, currentStartPosition + charactersToStrip);
                                                    endTagEndPosition = defaultSetTemplate.IndexOf(endHideIfNotPopulatedEndTextQualifier, endTagPosition) + endHideIfNotPopulatedEndTextQualifier.Length;
                                                    // The regular expression removes only a single CR LF
                                                    // or LF directly after the closing tag, so the lines
                                                    // around the removed block join without a blank
                                                    // line.
                                                    defaultSetTemplate = defaultSetTemplate.Substring(0, currentStartPosition) + System.Text.RegularExpressions.Regex.Replace(defaultSetTemplate.Substring(endTagEndPosition), @"^\r?\n", "");
                                                    indexPositionHide = currentStartPosition;
                                                }
                                                else
                                                {
                                                    // Without a matching closing tag the opening tag
                                                    // stays, and the search moves one character on so it
                                                    // is not found again.
                                                    indexPositionHide = indexPositionHide + 1;
                                                }
                                            }
                                            else
                                            {
                                                keepStrippingOutTags = false;
                                            }
                                        }

                                        // Handle show if

                                        keepStrippingOutTags = true;
                                        // All position variables are reset so the show-if loop
                                        // starts scanning from the beginning of the
                                        // already-stripped template.
                                        indexPositionHide = 0;
                                        currentStartPosition = 0;
                                        currentEndPosition = 0;
                                        endStopToken = 0;
                                        stringToStripOut = "";
                                        charactersToStrip = 0;
                                        endTagPosition = 0;
                                        endTagEndPosition = 0;
                                        endTagString = "";

                                        while (keepStrippingOutTags)
                                        {
                                            if (defaultSetTemplate.IndexOf(showIfEqualsStartTextQualifier, indexPositionHide) >= 0)
                                            {
                                                // Evaluation continues only while either comparison
                                                // qualifier appears somewhere in the template; once
                                                // none does, remaining opening markers are left in
                                                // place.
                                                if (defaultSetTemplate.IndexOf(showIfEqualsQualifier) > 0 || defaultSetTemplate.IndexOf(showIfNotEqualsQualifier) > 0)
                                                {
                                                    // <!-- Show If: keyword||value||operator -->
                                                    currentStartPosition = defaultSetTemplate.IndexOf(showIfEqualsStartTextQualifier, indexPositionHide);
                                                    // The opening tag runs from its start marker through
                                                    // the first showIfEqualsEndTextQualifier after it.
                                                    currentEndPosition = defaultSetTemplate.IndexOf(showIfEqualsEndTextQualifier, currentStartPosition) + showIfEqualsEndTextQualifier.Length;
                                                    endStopToken = currentEndPosition;
                                                    charactersToStrip = endStopToken - currentStartPosition;
                                                    stringToStripOut = defaultSetTemplate.Substring(currentStartPosition, charactersToStrip);
                                                    endTagString = stringToStripOut.Replace(showIfEqualsStartTextQualifier, endShowIfEqualsStartTextQualifier).Replace(showIfEqualsEndTextQualifier, endShowIfEqualsEndTextQualifier);
                                                    if (defaultSetTemplate.Contains(endTagString))
                                                    {
                                                        endTagPosition = defaultSetTemplate.IndexOf(endTagString, currentStartPosition + charactersToStrip);
                                                        endTagEndPosition = defaultSetTemplate.IndexOf(endShowIfEqualsEndTextQualifier, endTagPosition) + endShowIfEqualsEndTextQualifier.Length;
                                                        int tempStripperEndPoint = endTagString.Length;
                                                        List<string> showIfCommandsTempList = new List<string>();
                                                        List<string> entityList = new List<string>();
                                                        List<string> decisionListFromCommand = new List<string>();
                                                        string decisionKeyWord = "";
                                                        string decisionOperator = "";
                                                        bool entityMatchedFound = false;
                                                        // A snapshot of the template is kept so the loop can
                                                        // tell below whether this pass changed anything.
                                                        string templateBeforeShowIf = defaultSetTemplate;

                                                        // The opening tag must split on "||" into exactly
                                                        // three parts, the last being "-->" after trimming.
                                                        // Part one, split on "|", gives the compared value
                                                        // at index 1 and the operator at index 2; part two,
                                                        // split on "|", lists the accepted values. Parts
                                                        // "X|large|eq", "small|large" and " -->" give value
                                                        // "large", operator "eq" and a match.
                                                        showIfCommandsTempList.AddRange(stringToStripOut.Split(new string[] { "||" }, StringSplitOptions.None));
                                                        if (showIfCommandsTempList.Count.Equals(3) && showIfCommandsTempList[2].Trim().Equals("-->"))
                                                        {
                                                            // three segments to decode
                                                            entityList.AddRange(showIfCommandsTempList[0].Split('|'));
                                                            decisionKeyWord = entityList[1].Trim();
                                                            decisionOperator = entityList[2].Trim();
                                                            decisionListFromCommand.AddRange(showIfCommandsTempList[1].Split('|'));
                                                            // The match is exact and case-sensitive, and the
                                                            // listed values are not trimmed, so "Large" or "
                                                            // large" do not match "large".
                                                            if (decisionListFromCommand.Contains(decisionKeyWord))
                                                            {
                                                                entityMatchedFound = true;
                                                            }
                                                            if (entityMatchedFound)
                                                            {
                                                                // it is a match
                                                                if (decisionOperator.Equals(showIfEqualsQualifier.Replace("|", "").Trim()))
                                                                {
                                                                    // strip only the tags
                                                                    defaultSetTemplate = defaultSetTemplate.Replace(stringToStripOut + Environment.NewLine, "").Replace(endTagString + Environment.NewLine, "");
                                                                    // Tags are removed with a following newline first,
                                                                    // then bare, and every identical copy of the tag
                                                                    // text in the template goes in the same call.
                                                                    defaultSetTemplate = defaultSetTemplate.Replace(stringToStripOut, "").Replace(endTagString, "");
                                                                }
                                                                if (decisionOperator.Equals(showIfNotEqualsQualifier.Replace("|", "").Trim()))
                                                                {
                                                                    // remove the data with the tags as it is not want should be displayed
                                                                    defaultSetTemplate = defaultSetTemplate.Substring(0, currentStartPosition) + System.Text.RegularExpressions.Regex.Replace(defaultSetTemplate.Substring(endTagEndPosition), @"^\r?\n", "");
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // it is not
                                                                if (decisionOperator.Equals(showIfEqualsQualifier.Replace("|", "").Trim()))
                                                                {
                                                                    // remove the data with the tags
                                                                    defaultSetTemplate = defaultSetTemplate.Substring(0, currentStartPosition) + System.Text.RegularExpressions.Regex.Replace(defaultSetTemplate.Substring(endTagEndPosition), @"^\r?\n", "");
                                                                }
                                                                if (decisionOperator.Equals(showIfNotEqualsQualifier.Replace("|", "").Trim()))
                                                                {
                                                                    // remove only the tags
                                                                    defaultSetTemplate = defaultSetTemplate.Replace(stringToStripOut + Environment.NewLine, "").Replace(endTagString + Environment.NewLine, "");
                                                                    defaultSetTemplate = defaultSetTemplate.Replace(stringToStripOut, "").Replace(endTagString, "");
                                                                }
                                                            }
                                                        }
                                                        // If nothing changed (wrong part count or unknown
                                                        // operator), the search moves past this tag;
                                                        // otherwise it restarts at the same position, since
                                                        // the text there has shifted.
                                                        if (defaultSetTemplate.Equals(templateBeforeShowIf))
                                                        {
                                                            // nothing was stripped (unrecognized segments or operator), so look past this tag
                                                            indexPositionHide = currentEndPosition;
                                                        }
                                                        else
                                                        {
                                                            indexPositionHide = currentStartPosition;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Without a closing tag the search moves to the
                                                        // tag's end; if it is already there it steps one
                                                        // character, which keeps the loop moving.
                                                        if (!indexPositionHide.Equals(currentEndPosition))
                                                        {
                                                            indexPositionHide = currentEndPosition;
                                                        }
                                                        else
                                                        {
                                                            indexPositionHide = indexPositionHide + 1;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    keepStrippingOutTags = false;
                                                }
                                            }
                                            else
                                            {
                                                keepStrippingOutTags = false;
                                            }
                                        }
                                    }
                                    if (hadValuesReplaced)
                                    {
                                        // A row that filled placeholders but has no file name
                                        // throws, and the row's catch logs it, so no file is
                                        // written for that row.
                                        if (fileNameToProcess.Length > 0)
                                        {
                                            if (fileNameToProcess.Contains("."))
                                            {
                                                // Only the last extension is cut: "label.v2.xml"
                                                // becomes "label.v2" before
                                                // defaultOutputFileExtension is added.
                                                fileNameToProcess = fileNameToProcess.Substring(0, fileNameToProcess.LastIndexOf("."));
                                            }
                                            fileNameToProcess = fileNameToProcess + defaultOutputFileExtension;
                                            if (flagThisRow)
                                            {
                                                // Flagged rows (secondary merge enabled, key
                                                // present, no matching entry) get the configured
                                                // prefix on the file name so they sort apart in the
                                                // output directory.
                                                fileNameToProcess = System.Configuration.ConfigurationManager.AppSettings["flagLabelsWithNoMatchingSecondary_FilePreText"].ToString() + fileNameToProcess;
                                            }
                                            // An existing file of the same name is deleted before
                                            // writing, so reruns replace earlier output.
                                            if (File.Exists(Path.Combine(inOutputFileLocation, fileNameToProcess)))
                                            {
                                                File.Delete(Path.Combine(inOutputFileLocation, fileNameToProcess));
                                            }
                                            // Fill in the current date and time if the tag requests it
                                            if (defaultSetTemplate.Contains("<!-- |@CurrentUTCDateTime| -->"))
                                            {
                                                // Date tags are fixed literals, not configurable
                                                // markers, and are filled only after stripping. The
                                                // format is four-digit year, two-digit month and
                                                // day, "T", then two-digit hour, minute and second;
                                                // the UTC variants use DateTime.UtcNow and the
                                                // others local time.
                                                defaultSetTemplate = defaultSetTemplate.Replace("<!-- |@CurrentUTCDateTime| -->", DateTime.UtcNow.Year.ToString() + "-" + DateTime.UtcNow.Month.ToString().PadLeft(2, '0') + "-" + DateTime.UtcNow.Day.ToString().PadLeft(2, '0') + "T" + DateTime.UtcNow.Hour.ToString().PadLeft(2, '0') + ":" + DateTime.UtcNow.Minute.ToString().PadLeft(2, '0') + ":" + DateTime.UtcNow.Second.ToString().PadLeft(2, '0'));
                                            }
                                            if (defaultSetTemplate.Contains("<!-- |@CurrentDateTime| -->"))
                                            {
                                                defaultSetTemplate = defaultSetTemplate.Replace("<!-- |@CurrentDateTime| -->", DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString().PadLeft(2, '0') + "-" + DateTime.Now.Day.ToString().PadLeft(2, '0') + "T" + DateTime.Now.Hour.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Second.ToString().PadLeft(2, '0'));
                                            }
                                            // Fill in the current date (no time) if the tag requests it
                                            if (defaultSetTemplate.Contains("<!-- |@CurrentUTCDate| -->"))
                                            {
                                                defaultSetTemplate = defaultSetTemplate.Replace("<!-- |@CurrentUTCDate| -->", DateTime.UtcNow.Year.ToString() + "-" + DateTime.UtcNow.Month.ToString().PadLeft(2, '0') + "-" + DateTime.UtcNow.Day.ToString().PadLeft(2, '0'));
                                            }
                                            if (defaultSetTemplate.Contains("<!-- |@CurrentDate| -->"))
                                            {
                                                defaultSetTemplate = defaultSetTemplate.Replace("<!-- |@CurrentDate| -->", DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString().PadLeft(2, '0') + "-" + DateTime.Now.Day.ToString().PadLeft(2, '0'));
                                            }

                                            // Write file
                                            CalneTia.utilities.OutputStringToFile(Path.Combine(inOutputFileLocation, fileNameToProcess), defaultSetTemplate);

                                            // The file's presence after writing decides between
                                            // the success or warning path and the error path.
                                            if (File.Exists(Path.Combine(inOutputFileLocation, fileNameToProcess)))
                                            {
                                                // Leftover markers are detected by fixed literal
                                                // text, lower-cased for the block names, independent
                                                // of the configured qualifiers. Any hit makes the
                                                // file a warning, and processedSuccessfully is not
                                                // incremented.
                                                if (defaultSetTemplate.Contains("<!-- |") || defaultSetTemplate.ToLower().Contains("<!-- hide if not populated") || defaultSetTemplate.ToLower().Contains("<!-- end of hide if not populated") || defaultSetTemplate.ToLower().Contains("<!-- show if: ") || defaultSetTemplate.ToLower().Contains("<!-- end of show if"))
                                                {
                                                    StringBuilder tempWarningString = new StringBuilder();
                                                    tempWarningString.Append("Warning (found template tags that were not replaced), but created: " + Environment.NewLine + Path.Combine(inOutputFileLocation, fileNameToProcess));
                                                    // Lists the unreplaced tags so the warning shows
                                                    // which placeholders found no value.
                                                    List<string> extraTagsFoundInProcessedFile = new List<string>(FindRemainingTags(defaultSetTemplate));
                                                    if (extraTagsFoundInProcessedFile.Count > 0)
                                                    {
                                                        tempWarningString.AppendLine(Environment.NewLine + "Remaining Template Tags: ");
                                                        foreach (string tempKeyword in extraTagsFoundInProcessedFile)
                                                        {
                                                            tempWarningString.AppendLine("  " + tempKeyword);
                                                        }
                                                    }
                                                    warningList.Add(tempWarningString.ToString());
                                                    if (verbose)
                                                    {
                                                        Console.WriteLine("Warning (found template tags that were not replaced), but created: " + Environment.NewLine + Path.Combine(inOutputFileLocation, fileNameToProcess));
                                                    }
                                                }
                                                else
                                                {
                                                    successList.Add("Successfully created: " + Environment.NewLine + Path.Combine(inOutputFileLocation, fileNameToProcess));
                                                    if (verbose)
                                                    {
                                                        Console.WriteLine("Successfully created: " + Environment.NewLine + Path.Combine(inOutputFileLocation, fileNameToProcess));
                                                    }
                                                    processedSuccessfully++;
                                                }
                                            }
                                            else
                                            {
                                                errorList.Add("Error creating: " + Environment.NewLine + Path.Combine(inOutputFileLocation, fileNameToProcess));
                                                if (verbose)
                                                {
                                                    Console.WriteLine("Error creating: " + Environment.NewLine + Path.Combine(inOutputFileLocation, fileNameToProcess));
                                                }
                                            }
                                            // Cleared so the next row does not reuse this row's
                                            // name.
                                            fileNameToProcess = "";
                                        }
                                        else
                                        {
                                            throw new InvalidOperationException("No file name was found for row " + i.ToString() + " in the file " + inSpectraSpreadsheet);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failure in one row is logged and the loop goes on with the
                                    // next row; when the file name was never found, the logged
                                    // path is just the output directory.
                                    errorList.Add("Error creating: " + Environment.NewLine + Path.Combine(inOutputFileLocation, fileNameToProcess) + Environment.NewLine + ex.Message.ToString());
                                    fileNameToProcess = "";
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures outside a row, such as opening the primary workbook, reading its
                // header, or reading the single template, end the whole run; rows already written
                // stay on disk.
                errorList.Add("-Error processing: " + Environment.NewLine + inSpectraSpreadsheet + Environment.NewLine + ex.Message.ToString() + "-");
                if (verbose)
                {
                    Console.WriteLine("Error processing " + inSpectraSpreadsheet + Environment.NewLine + ex.Message.ToString());
                }
            }
            processCompletedTime = CalneTia.utilities.DateTimetoUTC(System.DateTime.Now);

            // Always runs, after a failed run too, so the summary log also records runs that
            // stopped early.
            createActivityReport();

            // Errors logged by earlier runs on the same instance also count here, since errorList
            // is never cleared.
            if (errorList.Count > 0)
            {
                passed = false;
            }
            return passed;
        }

        /// <summary>
        /// Appends a warnings section and an errors section, each numbered from 1, to errorReport
        /// and prints the whole string, including anything createActivityReport already added. The
        /// optional header block is appended after the lists, so it prints at the end.
        /// </summary>
        public void createActivityReportToConsoleOnly(bool inIncludeHeader)
        {
            int counter = 1;
            if (errorList.Count > 0 || warningList.Count > 0)
            {
                if (warningList.Count > 0)
                {
                    counter = 1;
                    errorReport = errorReport + Environment.NewLine + "Warning (some template tags were not found and replaced from" + Environment.NewLine + "the spreadshsheet), but the records were processed:" + Environment.NewLine + "===========================================" + Environment.NewLine;
                    foreach (string tempString in warningList)
                    {
                        errorReport = errorReport + counter.ToString() + ". " + tempString + Environment.NewLine + Environment.NewLine;
                        counter = counter + 1;
                    }
                }
                if (errorList.Count > 0)
                {
                    counter = 1;
                    errorReport = errorReport + Environment.NewLine + "Errors Processing" + Environment.NewLine + "===========================================" + Environment.NewLine;
                    foreach (string tempString in errorList)
                    {
                        errorReport = errorReport + counter.ToString() + ". " + tempString + Environment.NewLine + Environment.NewLine;
                        counter = counter + 1;
                    }
                }
            }
            if (inIncludeHeader)
            {
                errorReport = errorReport + currentAppName + Environment.NewLine + currentVersion + " " + currentVersionlastUpdated + Environment.NewLine + "Processing Error Report" + Environment.NewLine + "Process Started: " + processStartedTime + Environment.NewLine + Environment.NewLine + "Process Completed: " + processCompletedTime + Environment.NewLine + Environment.NewLine + "Sucessfully Processed: " + successList.Count.ToString() + Environment.NewLine + Environment.NewLine + "Warning (found template tags), but Processed: " + warningList.Count.ToString() + Environment.NewLine + Environment.NewLine + "Errors Processing: " + errorList.Count.ToString() + Environment.NewLine + Environment.NewLine + "=================================================" + Environment.NewLine + Environment.NewLine;
            }
            Console.WriteLine(errorReport);
        }

        /// <summary>
        /// method to output the error list to the errorReport property and to a file was specified in
        /// the appSettings
        /// </summary>
        private void createActivityReport()
        {
            // All three settings must exist; otherwise no log or report is written and errorReport
            // is left unchanged.
            if (ConfigurationManager.AppSettings.AllKeys.Contains("includeSuccessEntriesinDetailReports") && ConfigurationManager.AppSettings.AllKeys.Contains("processingLogSummary") && ConfigurationManager.AppSettings.AllKeys.Contains("processingLogReportsDirectory"))
            {
                bool tempIncludeSuccessRecordsInReports = Convert.ToBoolean(ConfigurationManager.AppSettings["includeSuccessEntriesinDetailReports"].ToString());
                string tempProcessingLogSummary = ConfigurationManager.AppSettings["processingLogSummary"].ToString();
                string tempProcessingLogReportsDirectory = ConfigurationManager.AppSettings["processingLogReportsDirectory"].ToString();
                // Summary block with app name, version, start and end times and the three list
                // counts; used as the log entry and as both the first and last part of the
                // detailed report.
                string tempLogStartLine = currentAppName + Environment.NewLine + currentVersion + " " + currentVersionlastUpdated + Environment.NewLine + "Processing Error Report" + Environment.NewLine + "Process Started: " + processStartedTime + Environment.NewLine + Environment.NewLine + "Process Completed: " + processCompletedTime + Environment.NewLine + Environment.NewLine + "Sucessfully Processed: " + successList.Count.ToString() + Environment.NewLine + Environment.NewLine + "Warning (found template tags), but Processed: " + warningList.Count.ToString() + Environment.NewLine + Environment.NewLine + "Errors Processing: " + errorList.Count.ToString() + Environment.NewLine + Environment.NewLine + "=================================================" + Environment.NewLine + Environment.NewLine;
                // The summary log grows by one block per run; the file is created on the first
                // run.
                if (File.Exists(tempProcessingLogSummary))
                {
                    CalneTia.utilities.AppendToFile(tempProcessingLogSummary, tempLogStartLine);
                }
                else
                {
                    CalneTia.utilities.OutputStringToFile(tempProcessingLogSummary, tempLogStartLine);
                }
                int counter = 1;
                // The success section is added to errorReport whenever the setting is true, but it
                // reaches disk only if errors or warnings also exist.
                if (tempIncludeSuccessRecordsInReports)
                {
                    errorReport = errorReport + Environment.NewLine + "Successfully Processed" + Environment.NewLine + "===========================================" + Environment.NewLine;
                    foreach (string tempString in successList)
                    {
                        errorReport = errorReport + counter.ToString() + ". " + tempString + Environment.NewLine + Environment.NewLine;
                        counter = counter + 1;
                    }
                }
                // A detailed report is written only when there is at least one error or warning;
                // both section headings are added even if one of the two lists is empty.
                if (errorList.Count > 0 || warningList.Count > 0)
                {
                    counter = 1;
                    errorReport = errorReport + Environment.NewLine + "Warning (found template tags), but Processed:" + Environment.NewLine + "===========================================" + Environment.NewLine;
                    foreach (string tempString in warningList)
                    {
                        errorReport = errorReport + counter.ToString() + ". " + tempString + Environment.NewLine + Environment.NewLine;
                        counter = counter + 1;
                    }
                    counter = 1;
                    errorReport = errorReport + Environment.NewLine + "Errors Processing" + Environment.NewLine + "===========================================" + Environment.NewLine;
                    foreach (string tempString in errorList)
                    {
                        errorReport = errorReport + counter.ToString() + ". " + tempString + Environment.NewLine + Environment.NewLine;
                        counter = counter + 1;
                    }

                    errorReport = tempLogStartLine + Environment.NewLine + " [Summary repeated at end of report] " + Environment.NewLine + Environment.NewLine + errorReport + Environment.NewLine + Environment.NewLine + tempLogStartLine;
                    // The report name adds the DateTimetoUTC text with colons and dots removed, so
                    // it contains no colon and can be used as a file name.
                    CalneTia.utilities.OutputStringToFile(Path.Combine(tempProcessingLogReportsDirectory, "errorReport" + CalneTia.utilities.DateTimetoUTC(System.DateTime.Now).Replace(":", "").Replace(".", "") + ".txt"), errorReport);
                }
            }
        }

        /// <summary>
        /// Returns true only for non-empty text made entirely of ASCII letters, colons, dots and
        /// whitespace: "Show If:" gives true, "a1" and "" give false.
        /// </summary>
        private bool isStringColonDot(string inString)
        {
            System.Text.RegularExpressions.Regex tempRegex = new System.Text.RegularExpressions.Regex(@"^[a-zA-Z:.\s]+$");
            return tempRegex.IsMatch(inString);
        }

        /// <summary>
        /// Re-reads the marker pairs from appSettings, since a static method cannot read the
        /// instance fields, and keeps only pairs whose start and end are both non-empty. Each line
        /// of the text is searched for every start marker; a tag runs from the start marker through
        /// the next end marker on that line, and each distinct tag text is returned once, in order
        /// of discovery.
        /// </summary>
        private static List<String> FindRemainingTags(String inFullText)
        {
            // check the submitted string against known template tags
            // return string listing tags found

            List<String> returnList = new List<string>();
            List<String> templateTagCheckerList = new List<string>();
            // Used when a start marker has no end marker on its line: that many characters after
            // the start marker are shown instead, cut off at the end of the line.
            int lengthToCapture = 30;
            bool keepchecking = true;
            // Each pair is stored as one string joined by ";;;" and split again here, so no marker
            // may contain ";;;".
            string[] separator = new string[] { ";;;" };

            string tempTag = System.Net.WebUtility.HtmlDecode(System.Configuration.ConfigurationManager.AppSettings["startTextQualifier"].ToString());
            string tempTagEnd = System.Net.WebUtility.HtmlDecode(System.Configuration.ConfigurationManager.AppSettings["endTextQualifier"].ToString());
            if (tempTag.Length > 0 && tempTagEnd.Length > 0)
            {
                templateTagCheckerList.Add(tempTag + ";;;" + tempTagEnd);
            }

            string hideIfNotPopulatedStartTextQualifier = System.Net.WebUtility.HtmlDecode(System.Configuration.ConfigurationManager.AppSettings["HideIfNotPopulatedStartTextQualifier"].ToString());
            string hideIfNotPopulatedEndTextQualifier = System.Net.WebUtility.HtmlDecode(System.Configuration.ConfigurationManager.AppSettings["HideIfNotPopulatedEndTextQualifier"].ToString());
            if (hideIfNotPopulatedStartTextQualifier.Length > 0 && hideIfNotPopulatedEndTextQualifier.Length > 0)
            {
                templateTagCheckerList.Add(hideIfNotPopulatedStartTextQualifier + ";;;" + hideIfNotPopulatedEndTextQualifier);
            }

            string endHideIfNotPopulatedStartTextQualifier = System.Net.WebUtility.HtmlDecode(System.Configuration.ConfigurationManager.AppSettings["EndHideIfNotPopulatedStartTextQualifier"].ToString());
            string endHideIfNotPopulatedEndTextQualifier = System.Net.WebUtility.HtmlDecode(System.Configuration.ConfigurationManager.AppSettings["EndHideIfNotPopulatedEndTextQualifier"].ToString());
            if (endHideIfNotPopulatedStartTextQualifier.Length > 0 && endHideIfNotPopulatedEndTextQualifier.Length > 0)
            {
                templateTagCheckerList.Add(endHideIfNotPopulatedStartTextQualifier + ";;;" + endHideIfNotPopulatedEndTextQualifier);
            }

            string showIfEqualsStartTextQualifier = System.Net.WebUtility.HtmlDecode(System.Configuration.ConfigurationManager.AppSettings["ShowIfEqualsStartTextQualifier"].ToString());
            string showIfEqualsEndTextQualifier = System.Net.WebUtility.HtmlDecode(System.Configuration.ConfigurationManager.AppSettings["ShowIfEqualsEndTextQualifier"].ToString());
            if (showIfEqualsStartTextQualifier.Length > 0 && showIfEqualsEndTextQualifier.Length > 0)
            {
                templateTagCheckerList.Add(showIfEqualsStartTextQualifier + ";;;" + showIfEqualsEndTextQualifier);
            }

            string endShowIfEqualsStartTextQualifier = System.Net.WebUtility.HtmlDecode(System.Configuration.ConfigurationManager.AppSettings["EndShowIfEqualsStartTextQualifier"].ToString());
            string endShowIfEqualsEndTextQualifier = System.Net.WebUtility.HtmlDecode(System.Configuration.ConfigurationManager.AppSettings["EndShowIfEqualsEndTextQualifier"].ToString());
            if (endShowIfEqualsStartTextQualifier.Length > 0 && endShowIfEqualsEndTextQualifier.Length > 0)
            {
                templateTagCheckerList.Add(endShowIfEqualsStartTextQualifier + ";;;" + endShowIfEqualsEndTextQualifier);
            }

            // Splitting on CR LF, CR or LF means a tag is only found when its start and end
            // markers are on the same line.
            List<string> tempWorkingList = new List<string>(inFullText.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None));
            foreach (string tempString in tempWorkingList)
            {
                if (tempString.Trim().Length > 0)
                {
                    foreach (string inEntry in templateTagCheckerList)
                    {
                        string tempStartToken = inEntry.Split(separator, StringSplitOptions.None)[0].ToString();
                        string tempEndToken = inEntry.Split(separator, StringSplitOptions.None)[1].ToString();
                        if (tempString.Contains(tempStartToken))
                        {
                            int tempStartPosition = tempString.IndexOf(tempStartToken);
                            int tempEndPosition = tempString.IndexOf(tempEndToken, tempStartPosition);
                            keepchecking = true;
                            while (keepchecking)
                            {
                                // With the start marker at 4 (length 2) and the end marker found
                                // at 10 (length 3), the end becomes 13 and characters 4 to 12 are
                                // taken. With no end marker, the end is 4 + 2 + 30 = 36, or the
                                // line length if that is shorter.
                                if (tempEndPosition > 0)
                                {
                                    // this is the normal processing path
                                    tempEndPosition = tempEndPosition + tempEndToken.Length;
                                }
                                else
                                {
                                    // we did not find an end token.  probably the start token is missing its square brace from an autocorrect situation.  Capture a fixed number of characters after the start token
                                    tempEndPosition = tempStartPosition + tempStartToken.Length + lengthToCapture;
                                }
                                if (tempEndPosition > tempString.Length)
                                {
                                    tempEndPosition = tempString.Length;
                                }
                                string remainingTag = tempString.Substring(tempStartPosition, tempEndPosition - tempStartPosition);
                                if (!returnList.Contains(remainingTag))
                                {
                                    returnList.Add(remainingTag);
                                }
                                // Further occurrences are searched from the end of the current
                                // tag, so every tag on a line is captured, not only the first.
                                if (tempString.IndexOf(tempStartToken, tempEndPosition) > 0)
                                {
                                    tempStartPosition = tempString.IndexOf(tempStartToken, tempEndPosition);
                                    tempEndPosition = tempString.IndexOf(tempEndToken, tempStartPosition);
                                    keepchecking = true;
                                }
                                else
                                {
                                    keepchecking = false;
                                }
                            }
                        }
                    }
                }
            }
            return returnList;
        }

        #endregion private methods

    }
}

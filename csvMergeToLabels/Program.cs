/*
 * Builds a PDS4 label run from settings taken first from the app.config appSettings and then
 * overridden by command-line flag and value pairs. Each path or number given on the command line
 * is checked as it is read, and a bad one ends the process at once. The collected values go to
 * processIt.processAll, and its counters and lists are printed as a summary. When processAll
 * returns false and the config turns notification on, the object's error report is also mailed
 * through SMTP.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net.Mail;

namespace csvMergeToLabels
{
    class Program
    {
        static void Main(string[] args)
        {
            // These name and version strings feed both the console banner and the matching fields
            // on the processIt instance, so a change here shows up in both places.
            String currentApplcationName = "MakeLabels";
            String currentApplcationVersion = "Version 6.2";
            String currentApplcationVersionLastUpdated = "updated 05-01-2020";

            String currentApplcationDescription = "a PDS4 label generator tool produced by the Sample Archive Team";

            // Every branch that sets this also calls Environment.Exit straight after it.
            Boolean exitApp = false;

            //defaults

            string xmlTemplateFile = "";
            string outputProcessingLocation = "";

            // -1 is the value that the later check turns into "All (n)" in the summary, so it
            // stands for no row limit.
            int recordsToProcess = -1;

            string spectrProcessingFile = "";
            int spectraWorksheetToProcess = 1;

            string specmProcessingFile = "";
            int specimenWorksheetToProcess = 1;

            // This stays "unknown" unless the defaultSecondaryMatchingField key or the
            // -secondaryMatchingField flag supplies a column name.
            string primaryMatchingField = "unknown";


            //exists in app.config file

            if (ConfigurationManager.AppSettings.AllKeys.Contains("defaultOutputLocation"))
            {
                outputProcessingLocation = ConfigurationManager.AppSettings["defaultOutputLocation"].ToString();
            }

            // A config value of "-1" or a blank one leaves the default of -1. Any other value goes
            // through Convert.ToInt32, so "25" gives 25, while non-numeric text throws a
            // FormatException before any argument is read.
            if (ConfigurationManager.AppSettings.AllKeys.Contains("defaultRecordsToProcess"))
            {
                //make sure default values aren't trying to skip the parameter
                if (ConfigurationManager.AppSettings["defaultRecordsToProcess"].ToString() != "-1" && ConfigurationManager.AppSettings["defaultRecordsToProcess"].ToString().Trim() != "")
                {
                    recordsToProcess = Convert.ToInt32(ConfigurationManager.AppSettings["defaultRecordsToProcess"].ToString());
                }
            }

            if (ConfigurationManager.AppSettings.AllKeys.Contains("defaultPrimarySpreadsheet"))
            {
                spectrProcessingFile = ConfigurationManager.AppSettings["defaultPrimarySpreadsheet"].ToString();
            }

            // Unlike the records setting, this value has no blank check, so an empty or
            // non-numeric entry makes Convert.ToInt32 throw.
            if (ConfigurationManager.AppSettings.AllKeys.Contains("defaultPrimaryWorksheetToProcess"))
            {
                spectraWorksheetToProcess = Convert.ToInt32(ConfigurationManager.AppSettings["defaultPrimaryWorksheetToProcess"].ToString());
            }

            if (ConfigurationManager.AppSettings.AllKeys.Contains("defaultSecondarySpreadsheet"))
            {
                specmProcessingFile = ConfigurationManager.AppSettings["defaultSecondarySpreadsheet"].ToString();
            }

            if (ConfigurationManager.AppSettings.AllKeys.Contains("defaultSecondaryWorksheetToProcess"))
            {
                specimenWorksheetToProcess = Convert.ToInt32(ConfigurationManager.AppSettings["defaultSecondaryWorksheetToProcess"].ToString());
            }

            if (ConfigurationManager.AppSettings.AllKeys.Contains("defaultSecondaryMatchingField"))
            {
                primaryMatchingField = ConfigurationManager.AppSettings["defaultSecondaryMatchingField"].ToString();
            }

            // A blank template entry is ignored and the template path stays empty unless -template
            // supplies one.
            if (ConfigurationManager.AppSettings.AllKeys.Contains("defaultXMLTemplateFile"))
            {
                //make sure default values aren't trying to skip the parameter
                if (ConfigurationManager.AppSettings["defaultXMLTemplateFile"].ToString().Trim() != "")
                {
                    xmlTemplateFile = ConfigurationManager.AppSettings["defaultXMLTemplateFile"].ToString();
                }
            }

            // This banner heads both the help output and, rebuilt inline further down, the
            // completion and error reports.
            String checkForPatternRequest = currentApplcationName + ", " + currentApplcationVersion + " (" + currentApplcationVersionLastUpdated + ")" + System.Environment.NewLine + currentApplcationDescription + System.Environment.NewLine + "-------------------------------------------------------------------";

            String incorrectPattern =
            "Pattern: MakeLabels.exe " + System.Environment.NewLine +
                "[-list c:\\tempLocation\\spectrFile.xlsx] the full path to the primary list xlsx file (example spectra)" + System.Environment.NewLine +
                "[-worksheet 2] the primary list's worksheet to be processed (defaults to worksheet 1)" + System.Environment.NewLine +

                System.Environment.NewLine + System.Environment.NewLine +
                "=== the following three parameters are only for two source file configurations ===" + System.Environment.NewLine +
                "[-secondaryList c:\\tempLocation\\specimenFile.xlsx] the full path to the secondary list xlsx file (example specimen)" + System.Environment.NewLine +
                "[-secondaryWorksheet 2] the secondary list's worksheet to be processed (defaults to worksheet 1)" + System.Environment.NewLine +
                "[-secondaryMatchingField specimen_id] the field used to link the two files/records, this matching column needs to be in both files" + System.Environment.NewLine +
                System.Environment.NewLine +
                "=== the end of three parameters only for two source file configurations ===" +

            System.Environment.NewLine + System.Environment.NewLine + System.Environment.NewLine +
                "[-template c:\\tempLocation\\templateFile.xml] The full path to the template file." + System.Environment.NewLine +
                "[-output c:\\tempLocation\\files\\] the output directory for the xml label files" + System.Environment.NewLine +
                "[-top 10] outputs only the top 10 for testing purposes" + System.Environment.NewLine;

            String optionalParametersMessage = "This options in [brackets] are optional paramters. Otherwise, the program will pickup the values from the app.config";

            Boolean processAllResult = false;

            // This holds the argument read on the previous pass, which lets a value be matched to
            // the flag before it. For "-top 10", the first pass only stores "-top", and the second
            // pass sees "10" with "-top" stored and sets the limit to 10.
            String passedNextPattern = "";
            foreach (String item in args)
            {
                // This check runs before any flag handling and uses Contains, so a flag or a lone
                // argument holding "about", "help" or "?" anywhere prints the usage text and exits
                // with code 0. A flag's value, such as the path c:\help\list.xlsx, is not checked.
                if ((item.StartsWith("-") || !passedNextPattern.StartsWith("-")) && (item.ToLower().Contains("about") || item.ToLower().Contains("?") || item.ToLower().Contains("help")))
                {
                    Console.WriteLine(checkForPatternRequest);
                    Console.WriteLine(incorrectPattern + optionalParametersMessage);
                    Environment.Exit(0);
                }

                // Only arguments without a leading dash are treated as values, so a negative
                // number such as "-top -5" is taken as a flag and never parsed, and the limit
                // keeps its earlier value.
                if (!item.StartsWith("-"))
                {
                    // Flags are compared in lower case, so "-TOP" and "-top" behave the same. A
                    // value that follows an unknown flag matches none of these checks and is
                    // dropped without a message.
                    if (passedNextPattern.ToLower().Equals("-top"))
                    {
                        int n;
                        // TryParse accepts zero and negative numbers, so "-top 0" is passed on
                        // unchanged.
                        if (int.TryParse(item.ToString(), out n))
                        {
                            recordsToProcess = n;
                        }
                        else
                        {
                            // A non-numeric limit ends the program with exit code 0, the same code
                            // a successful help request returns.
                            Console.WriteLine("Invalid Products to process were submitted: " + System.Environment.NewLine + "-productCount " + item.ToString());
                            exitApp = true;
                            Environment.Exit(0);
                        }
                    }

                    if (passedNextPattern.ToLower().Equals("-list"))
                    {
                        spectrProcessingFile = item.ToString();
                        // Existence is tested before the extension, so a missing file reports as
                        // missing even when it is not an xlsx file. The extension test is done in
                        // lower case, so ".XLSX" passes.
                        if (!File.Exists(spectrProcessingFile))
                        {
                            Console.WriteLine("The primary list file does not exist. " + System.Environment.NewLine + "(" + spectrProcessingFile + ")");
                            exitApp = true;
                            Environment.Exit(0);
                        }
                        else if (!spectrProcessingFile.ToLower().EndsWith(".xlsx"))
                        {
                            Console.WriteLine("The primary list must be an xlsx file. " + System.Environment.NewLine + "(" + spectrProcessingFile + ")");
                            exitApp = true;
                            Environment.Exit(0);
                        }

                    }

                    if (passedNextPattern.ToLower().Equals("-template"))
                    {
                        // The template gets only an existence check, and any extension is
                        // accepted.
                        xmlTemplateFile = item.ToString();
                        if (!File.Exists(xmlTemplateFile))
                        {
                            Console.WriteLine("The provided template file does not exist. " + System.Environment.NewLine + "(" + xmlTemplateFile + ")");
                            exitApp = true;
                            Environment.Exit(0);
                        }

                    }

                    if (passedNextPattern.ToLower().Equals("-worksheet"))
                    {
                        int n;
                        // No range check is made here, so any integer, including 0, reaches
                        // processAll as the worksheet number.
                        if (int.TryParse(item.ToString(), out n))
                        {
                            spectraWorksheetToProcess = n;
                        }
                        else
                        {
                            Console.WriteLine("Invalid primary list worksheet number was submitted: " + System.Environment.NewLine + "-spectraWorksheet " + item.ToString());
                            exitApp = true;
                            Environment.Exit(0);
                        }
                    }

                    // This flag gets the same existence-then-extension checks as -list. If the
                    // same flag appears twice, the later value replaces the earlier one.
                    if (passedNextPattern.ToLower().Equals("-secondarylist"))
                    {
                        specmProcessingFile = item.ToString();
                        if (!File.Exists(specmProcessingFile))
                        {
                            Console.WriteLine("The secondary list file does not exist. " + System.Environment.NewLine + "(" + specmProcessingFile + ")");
                            exitApp = true;
                            Environment.Exit(0);
                        }
                        else if (!specmProcessingFile.ToLower().EndsWith(".xlsx"))
                        {
                            Console.WriteLine("The secondary list must be an xlsx file. " + System.Environment.NewLine + "(" + specmProcessingFile + ")");
                            exitApp = true;
                            Environment.Exit(0);
                        }
                    }

                    if (passedNextPattern.ToLower().Equals("-secondaryworksheet"))
                    {
                        int n;
                        if (int.TryParse(item.ToString(), out n))
                        {
                            specimenWorksheetToProcess = n;
                        }
                        else
                        {
                            Console.WriteLine("Invalid secondary list worksheet number was submitted: " + System.Environment.NewLine + "-spectraWorksheet " + item.ToString());
                            exitApp = true;
                            Environment.Exit(0);
                        }
                    }

                    // The column name is stored as given, and nothing here checks that it exists
                    // in either sheet.
                    if (passedNextPattern.ToLower().Equals("-secondarymatchingfield"))
                    {
                        primaryMatchingField = item.ToString();
                    }

                    if (passedNextPattern.ToLower().Equals("-output"))
                    {
                        outputProcessingLocation = item.ToString();
                        // Only the directory's existence is checked here, and nothing here creates
                        // it.
                        if (!Directory.Exists(outputProcessingLocation))
                        {
                            Console.WriteLine("The provided output file directory does not exist. " + System.Environment.NewLine + "(" + outputProcessingLocation + ")");
                            exitApp = true;
                            Environment.Exit(0);
                        }
                    }
                }

                // Every argument, flag or value, is stored here. In "-top 10 20", "20" follows
                // "10", matches no flag and is ignored.
                passedNextPattern = item.ToString();
            }

            // The block runs only when no argument ended the process.
            if (!exitApp == true)
            {
                processIt p = new processIt();

                p.currentAppName = currentApplcationName;
                p.currentVersion = currentApplcationVersion;
                p.currentVersionlastUpdated = currentApplcationVersionLastUpdated;

                // Paths taken from app.config skip the argument-loop checks and get only this
                // message. Processing continues even when the file is missing, leaving processAll
                // to deal with it.
                if (!File.Exists(spectrProcessingFile))
                {
                    Console.WriteLine("The primary list file does not exist. " + System.Environment.NewLine + "(" + spectrProcessingFile + ")");
                }

                //if there was a recordsToProcess parameter passed (-top)
                //it is an integer
                //if it is a 0 then do a write header only test
                //if it is an integer, then do the top "recordsToProcess"
                //if it is -1 then do everything
                processAllResult = p.processAll(
                    spectrProcessingFile, //inFile
                    spectraWorksheetToProcess, //primary ws
                    specmProcessingFile, //specimenFile
                    specimenWorksheetToProcess, //secondary ws
                    primaryMatchingField,
                    outputProcessingLocation, //outputFileLocation
                    recordsToProcess, //numberOfItemsToProcess
                    xmlTemplateFile, //xmlTemplateFile
                    true);

                // An early return happens only when both processAll and input verification fail. A
                // failed run whose inputs passed verification falls through to the summary and to
                // the email step below.
                if (!processAllResult && !p.inputValuesVerificationPassed)
                {
                    System.Console.WriteLine(System.Environment.NewLine + currentApplcationName + ", " + currentApplcationVersion + " (" + currentApplcationVersionLastUpdated + ")");
                    System.Console.WriteLine(currentApplcationDescription);
                    System.Console.WriteLine("-------------------------------------------------------------------");
                    // The current local time is printed after passing through DateTimetoUTC.
                    Console.WriteLine(CalneTia.utilities.DateTimetoUTC(DateTime.Now));
                    Console.WriteLine("Error with submitted values -  did not execute process");
                    Console.WriteLine(p.inputValuesVerificationText);
                    return;
                }

                System.Console.WriteLine(System.Environment.NewLine + currentApplcationName + ", " + currentApplcationVersion + " (" + currentApplcationVersionLastUpdated + ")");
                System.Console.WriteLine(currentApplcationDescription);
                System.Console.WriteLine("-------------------------------------------------------------------");

                Console.WriteLine("Process Completed");
                Console.WriteLine(CalneTia.utilities.DateTimetoUTC(DateTime.Now));
                // When the limit was -1, the text swap prints the found count instead. With 42
                // rows found this reads "All (42)", while a limit of 10 prints "10".
                Console.WriteLine("List Rows to Process:           " + p.productsToProcess.ToString().Replace("-1", "All (" + p.productsToProcessFound.ToString() + ")"));
                Console.WriteLine("Successfully Processed:         " + p.processedSuccessfully.ToString());
                // The warning count uses LINQ Count(), and the error count uses the list's Count
                // property. Both are read after processAll has returned.
                Console.WriteLine("Warnings (found template tags), " + System.Environment.NewLine + "but Processed:                  " + p.warningList.Count().ToString());
                Console.WriteLine("Errors Processing:              " + p.errorList.Count.ToString());

                // All four keys must exist and processAll must have returned false. A successful
                // run never sends mail, whatever the setting says.
                if (ConfigurationManager.AppSettings.AllKeys.Contains("sendProcessingNotificationEmail") && ConfigurationManager.AppSettings.AllKeys.Contains("processingNotificationEmailAddressTo") && ConfigurationManager.AppSettings.AllKeys.Contains("processingNotificationEmailAddressFrom") && ConfigurationManager.AppSettings.AllKeys.Contains("processingNotificationEmailSmtp") && processAllResult == false)
                {
                    // Convert.ToBoolean accepts "true" or "false" in any letter case, and any
                    // other text throws a FormatException at this point.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["sendProcessingNotificationEmail"]) == true)
                    {
                        MailMessage objMail = new MailMessage();
                        // MailMessage.To.Add accepts a comma-separated list, so the To setting may
                        // name more than one address. A malformed address throws a
                        // FormatException.
                        objMail.To.Add(ConfigurationManager.AppSettings["processingNotificationEmailAddressTo"].ToString());
                        objMail.From = new MailAddress(ConfigurationManager.AppSettings["processingNotificationEmailAddressFrom"].ToString());
                        objMail.Subject = "Error creating PDS4 Labels";

                        objMail.Body = p.errorReport;

                        // The SmtpClient is built from the host name alone, so it uses the default
                        // port 25. Send throws if delivery fails, and no catch here stops that
                        // exception from ending the program.
                        SmtpClient mySMTPClient = new SmtpClient(ConfigurationManager.AppSettings["processingNotificationEmailSmtp"].ToString());
                        mySMTPClient.Send(objMail);
                        objMail = null;
                        // These lines print only after Send has returned without throwing.
                        System.Console.WriteLine("===========================================");
                        System.Console.WriteLine("The process completed with errors.");
                        System.Console.WriteLine("Message has been emailed");
                    }
                }
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using OfficeOpenXml;

namespace MakeLabels.Tests
{
    /// <summary>
    /// A temporary folder holding a test's spreadsheets, templates and label output, and a way
    /// to run MakeLabels.exe under mono there with its own copy of the settings.
    /// </summary>
    public sealed class labelFolder : IDisposable
    {
        public readonly string root = Path.Combine(Path.GetTempPath(), "makelabels-" + Guid.NewGuid().ToString("N"));
        public readonly string output;

        // header row, description row, then the data rows that start two rows below the header
        public static readonly string[][] rockRows =
        {
            new[] { "datafile1", "sample_id", "title", "mass", "kind" },
            new[] { "label file", "sample", "title", "grams", "rock kind" },
            new[] { "alpha.csv", "S1", "Rock One", "12", "Basalt" },
            new[] { "beta.csv", "S2", "Rock Two", "", "Shale" },
            new[] { "gamma.csv", "S9", "Rock Three", "7", "Basalt" },
        };

        public labelFolder()
        {
            output = Path.Combine(root, "out");
            Directory.CreateDirectory(output);
        }

        /// <summary>
        /// writes a workbook with one worksheet for each table of rows
        /// </summary>
        public string workbook(string inName, params string[][][] inWorksheets)
        {
            string tempPath = Path.Combine(root, inName);
            using (ExcelPackage package = new ExcelPackage(new FileInfo(tempPath)))
            {
                for (int w = 0; w < inWorksheets.Length; w++)
                {
                    ExcelWorksheet worksheet = package.Workbook.Worksheets.Add("Sheet" + (w + 1));
                    for (int i = 0; i < inWorksheets[w].Length; i++)
                    {
                        for (int j = 0; j < inWorksheets[w][i].Length; j++)
                        {
                            if (inWorksheets[w][i][j].Length > 0)
                            {
                                worksheet.Cells[i + 1, j + 1].Value = inWorksheets[w][i][j];
                            }
                        }
                    }
                }
                package.Save();
            }
            return tempPath;
        }

        /// <summary>
        /// writes a template with Windows line ends
        /// </summary>
        public string template(string inName, params string[] inLines)
        {
            string tempPath = Path.Combine(root, inName);
            File.WriteAllText(tempPath, string.Join("\r\n", inLines) + "\r\n");
            return tempPath;
        }

        public string label(string inName)
        {
            return File.ReadAllText(Path.Combine(output, inName));
        }

        public string[] labels()
        {
            return Directory.GetFiles(output).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        /// <summary>
        /// runs MakeLabels.exe under mono in this folder, with the shipped settings changed by
        /// inSettings, and returns its exit code and what it printed
        /// </summary>
        public Tuple<int, string> run(Dictionary<string, string> inSettings, params string[] inArgs)
        {
            string tempAppDirectory = Path.Combine(root, "app");
            Directory.CreateDirectory(tempAppDirectory);
            string tempBuildDirectory = AppDomain.CurrentDomain.BaseDirectory;
            File.Copy(Path.Combine(tempBuildDirectory, "MakeLabels.exe"), Path.Combine(tempAppDirectory, "MakeLabels.exe"), true);
            File.Copy(Path.Combine(tempBuildDirectory, "EPPlus.dll"), Path.Combine(tempAppDirectory, "EPPlus.dll"), true);

            writeSettings(Path.Combine(tempAppDirectory, "MakeLabels.exe.config"), inSettings);

            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(tempAppDirectory, "MakeLabels.exe") + "\" " + string.Join(" ", inArgs.Select(a => "\"" + a + "\"")));
            start.WorkingDirectory = root;
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            using (Process makeLabels = Process.Start(start))
            {
                string printed = makeLabels.StandardOutput.ReadToEnd();
                makeLabels.WaitForExit();
                return Tuple.Create(makeLabels.ExitCode, printed);
            }
        }

        /// <summary>
        /// writes the shipped settings, changed by inSettings, to a program's .config file
        /// </summary>
        public static void writeSettings(string inConfigFile, Dictionary<string, string> inSettings)
        {
            XmlDocument config = new XmlDocument();
            config.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            foreach (KeyValuePair<string, string> setting in inSettings ?? new Dictionary<string, string>())
            {
                ((XmlElement)config.SelectSingleNode("//appSettings/add[@key='" + setting.Key + "']")).SetAttribute("value", setting.Value);
            }
            config.Save(inConfigFile);
        }

        public void Dispose()
        {
            Directory.Delete(root, true);
        }
    }
}

using System;
using System.IO;
using System.Text.RegularExpressions;

namespace CalneTia
{
    /// <summary>
    /// File and text helpers shared by the console program and the window.
    /// </summary>
    public static class utilities
    {
        #region public methods

        /// <summary>
        /// returns the time in UTC as ISO 8601 text, e.g. 2020-05-01T14:03:07.1234567Z
        /// </summary>
        public static string DateTimetoUTC(DateTime inDateTime)
        {
            return inDateTime.ToUniversalTime().ToString("o");
        }

        /// <summary>
        /// returns the whole text of a file
        /// </summary>
        public static string RetreiveFileString(string inFilePath)
        {
            return File.ReadAllText(inFilePath);
        }

        /// <summary>
        /// writes the text to a file, replacing what it held
        /// </summary>
        public static void OutputStringToFile(string inFilePath, string inText)
        {
            File.WriteAllText(inFilePath, inText);
        }

        /// <summary>
        /// adds the text to the end of a file
        /// </summary>
        public static void AppendToFile(string inFilePath, string inText)
        {
            File.AppendAllText(inFilePath, inText);
        }

        /// <summary>
        /// removes the spaces and tabs that stand right before each occurrence of the qualifier,
        /// so a block tag starts its line
        /// </summary>
        public static string removeAllPrecedingSpaceOrTabFromString(string inText, string inQualifier)
        {
            return Regex.Replace(inText, "[ \t]+(?=" + Regex.Escape(inQualifier) + ")", "");
        }

        /// <summary>
        /// removes every line, with its line end, that holds the token
        /// </summary>
        public static string removeLineContaining(string inText, string inToken)
        {
            return Regex.Replace(inText, "(?m)^[^\r\n]*" + Regex.Escape(inToken) + "[^\r\n]*(\r\n|\n|\r)?", "");
        }

        #endregion public methods
    }
}

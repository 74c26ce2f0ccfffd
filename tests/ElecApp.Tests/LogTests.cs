/*
 * Checks that SaveLogByBusiness appends a line made of a timestamp, a space and the text to the
 * Data file for the current day inside a month folder under the startup path.
 */
namespace ElecApp.Tests
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Xunit;

    public class LogTests
    {
        /// <summary>
        /// Today's file of the given kind (Data, Error or Elec), where Log writes it.
        /// </summary>
        internal static string LogFile(string kind)
        {
            // The folder name comes from the month of Today, and the file name from the day of
            // Now.
            return Path.Combine(Application.StartupPath, "Log", DateTime.Today.ToString("yyyyMM"), kind + "_" + DateTime.Now.ToString("yyyyMMdd") + ".log");
        }

        [Fact]
        public void BusinessLineIsStampedInTheMonthFolder()
        {
            string text = "测试 " + Guid.NewGuid();
            Log.SaveLogByBusiness(text);

            string line = File.ReadAllLines(LogFile("Data")).Last();
            Assert.EndsWith(" " + text, line);
            // Removing the text and the space before it leaves only the stamp, which must parse
            // exactly and be less than a minute old.
            DateTime stamp = DateTime.ParseExact(line.Substring(0, line.Length - text.Length - 1), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            Assert.InRange(DateTime.Now - stamp, TimeSpan.Zero, TimeSpan.FromMinutes(1));
        }
    }
}

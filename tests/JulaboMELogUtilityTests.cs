/*
 * Checks the static cell-temperature log writer end to end against real files: the UTF-16 line
 * format, the fallback location beside the executable, a false result when writing fails, and
 * rollover of logs past ten megabytes. Each test points the writer's static spec at a path in its
 * own temp folder through UseLog, and Dispose clears that spec and deletes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

namespace WingSALD_II.JMEUtility.Tests
{
    /// <summary>
    /// The log utility keeps its spec in a static field, so its tests stay in this one class and
    /// run one after another, each in a fresh temp folder.
    /// </summary>
    public class JulaboMELogUtilityTests : IDisposable
    {
        private class Spec : IJulaboMESpec
        {
            public string CellTempLogFileCurrentPath { get; set; }
        }

        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own empty folder.
        /// </summary>
        private readonly string Dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private static readonly DateTimeOffset Date = new DateTimeOffset(2026, 1, 2, 3, 4, 5, TimeSpan.FromHours(9));
        private const string Line = "2026/01/02 03:04:05\t20260102030405\t+09:00\t25.5\t25\r\n";

        public JulaboMELogUtilityTests()
        {
            Directory.CreateDirectory(Dir);
        }

        public void Dispose()
        {
            // Clearing the static spec keeps this test's deleted folder from leaking into the next
            // test.
            JulaboMELogUtility.SetSettingsSpec(null);
            Directory.Delete(Dir, true);
        }

        private string UseLog(string FileName)
        {
            string path = Path.Combine(Dir, FileName);
            JulaboMELogUtility.SetSettingsSpec(new Spec { CellTempLogFileCurrentPath = path });
            return path;
        }

        [Fact]
        public void LogsReadingsAsUtf16LinesToTheSpecPathCreatingItsFolder()
        {
            string path = UseLog(Path.Combine("logs", "CELL_TEMP.CSV"));

            Assert.True(JulaboMELogUtility.LogOutputTempratureCell(25.5, Date, 25));
            Assert.True(JulaboMELogUtility.LogOutputTempratureCell(-3.25, new DateTimeOffset(2026, 12, 31, 23, 59, 58, TimeSpan.FromHours(-5)), 0.1));

            // The byte-order mark appears once, at the start of the file, and each value is
            // written as given, here -3.25 with offset -05:00 and 0.1.
            Assert.Equal("\uFEFF" + Line + "2026/12/31 23:59:58\t20261231235958\t-05:00\t-3.25\t0.1\r\n",
                Encoding.Unicode.GetString(File.ReadAllBytes(path)));
        }

        [Fact]
        public void LogsBesideTheExecutableWhenNoSpecIsSet()
        {
            // The example, a caller that sets no spec, is copied into the temp folder and run there.
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string name in new[] { "Example.exe", "JMEUtility.dll" })
            {
                File.Copy(Path.Combine(bin, name), Path.Combine(Dir, name));
            }
            // The example runs as its own process, so the spec set in this class never reaches it.
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(Dir, "Example.exe") + "\" 25.5 25 3") { UseShellExecute = false };
            Process.Start(start).WaitForExit();

            // One line ends in \r\n, so splitting on \n leaves that line plus an empty tail, which
            // gives two parts.
            string[] lines = File.ReadAllText(Path.Combine(Dir, "CELL_TEMP.CSV"), Encoding.Unicode).Split('\n');
            Assert.Equal(2, lines.Length);
            Assert.EndsWith("\t25.5\t25\r", lines[0]);
        }

        [Fact]
        public void AnswersFalseWhenTheLogCannotBeWritten()
        {
            // Combining the folder with an empty name yields the folder itself, which can't be
            // opened as a file.
            UseLog("");

            Assert.False(JulaboMELogUtility.LogOutputTempratureCell(25.5, Date, 25));
        }

        [Fact]
        public void RollsALogOverTenMegabytesToTheNextFreeNumber()
        {
            string path = UseLog("CELL_TEMP.CSV");
            // One byte over the 10485760-byte limit.
            File.WriteAllBytes(path, new byte[10485761]);
            File.WriteAllText(Path.Combine(Dir, "CELL_TEMP.1.CSV"), "1");
            File.WriteAllText(Path.Combine(Dir, "CELL_TEMP.4.CSV"), "4");
            // A non-numeric name is ignored, so the roll goes one past the highest number: 4
            // becomes 5, not the free 2.
            File.WriteAllText(Path.Combine(Dir, "CELL_TEMP.x.CSV"), "x");

            Assert.True(JulaboMELogUtility.LogOutputTempratureCell(25.5, Date, 25));

            Assert.Equal(10485761, new FileInfo(Path.Combine(Dir, "CELL_TEMP.5.CSV")).Length);
            Assert.Equal("\uFEFF" + Line, Encoding.Unicode.GetString(File.ReadAllBytes(path)));
            Assert.Equal(5, Directory.GetFiles(Dir).Length);

            // A log of exactly 10 MB is kept and appended to.
            File.WriteAllBytes(path, new byte[10485760]);

            Assert.True(JulaboMELogUtility.LogOutputTempratureCell(25.5, Date, 25));

            // An appended line adds no byte-order mark, and UTF-16 takes two bytes per character.
            Assert.Equal(10485760 + 2 * Line.Length, new FileInfo(path).Length);
            Assert.Equal(5, Directory.GetFiles(Dir).Length);

            // A log under another extension keeps it, and rolls over again to the next number.
            string other = UseLog("TEMP.log");
            // Each pass is again one byte over, giving TEMP.1.log and then TEMP.2.log.
            for (int n = 1; n <= 2; n++)
            {
                File.WriteAllBytes(other, new byte[10485761]);

                Assert.True(JulaboMELogUtility.LogOutputTempratureCell(25.5, Date, 25));
                Assert.True(File.Exists(Path.Combine(Dir, "TEMP." + n + ".log")));
            }
        }
    }
}

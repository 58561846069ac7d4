/*
 * Tests the data logger and its options: the log interval is clamped to a range, lines are written
 * only while logging is started and at most one per interval, a log file that cannot be created
 * turns logging off, a full file is followed by a new one that starts with the header, logged
 * numbers are read with a point under a comma-decimal culture, and missing or malformed option
 * files are replaced by defaults. Each data log test compares the written lines against the header
 * "header" that newManager sets.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LogDataViewerLB452.Control;
using LogDataViewerLB452.View;
using Xunit;

namespace LogDataViewer.Tests
{
    public class DataLogTests
    {
        /// <summary>
        /// A data log file whose current file is full.
        /// </summary>
        private class FullDataLogFile : DataLogFile
        {
            public FullDataLogFile(DataLogConfig p_oConfig) : base(p_oConfig) { }
            /// <summary>
            /// Setting the protected line count to MAX_DATALOG_LINES makes the current file count
            /// as full, so the next doDataLog must open a new file without the test writing that
            /// many lines.
            /// </summary>
            public void fill() { a_iActualFileLine = MAX_DATALOG_LINES; }
        }

        /// <summary>
        /// The directory comes back through the out parameter so a test can list its files or
        /// delete it under the manager.
        /// </summary>
        private static DataLogManager newManager(out string p_osDirectory)
        {
            p_osDirectory = Path.Combine(ViewerTests.newHome(), "datalog");
            Directory.CreateDirectory(p_osDirectory);
            DataLogManager oManager = new DataLogManager(4);
            oManager.DataLogFile.Directory = p_osDirectory;
            oManager.DataLogHeader = "header";
            return oManager;
        }

        /// <summary>
        /// The rows expect 0.2 to be raised to 0.5, 2000 to be lowered to 1000, and 3, which lies
        /// inside the range, to be kept.
        /// </summary>
        [Theory]
        [InlineData(0.2f, 0.5f)]
        [InlineData(2000f, 1000f)]
        [InlineData(3f, 3f)]
        public void LogIntervalIsClampedToItsRange(float p_fSet, float p_fExpected)
        {
            string osDirectory;
            DataLogManager oManager = newManager(out osDirectory);
            oManager.LogInterval = p_fSet;
            Assert.Equal(p_fExpected, oManager.LogInterval);
        }

        [Fact]
        public void LinesAreLoggedOnlyWhileStartedAndOnePerInterval()
        {
            string osDirectory;
            DataLogManager oManager = newManager(out osDirectory);
            // With a 0.5 s interval, "first" is written at once after start and "too early" falls
            // inside the same interval and is dropped. After 600 ms "second" is written, and after
            // stop "stopped" is dropped even though an interval has passed. Single() also requires
            // that only one file was created.
            oManager.LogInterval = 0.5f;
            oManager.DataLogFile.start();
            oManager.doDataLog("first");
            oManager.doDataLog("too early");
            Thread.Sleep(600);
            oManager.doDataLog("second");
            oManager.DataLogFile.stop();
            Thread.Sleep(600);
            oManager.doDataLog("stopped");
            Assert.Equal(new[] { "header", "first", "second" }, File.ReadAllLines(Directory.GetFiles(osDirectory).Single()));
        }

        [Fact]
        public void ALogFileThatCannotBeCreatedStopsTheDataLog()
        {
            string osDirectory;
            DataLogManager oManager = newManager(out osDirectory);
            oManager.DataLogFile.start();
            // Removing the directory after start makes creating the file fail at the first
            // doDataLog; the test expects logging to be switched off instead of an exception.
            Directory.Delete(osDirectory);
            oManager.doDataLog("lost");
            Assert.False(oManager.DataLogFile.Enabled);
        }

        [Fact]
        public void AFullDataLogFileIsFollowedByANewOneWithTheHeader()
        {
            string osDirectory = Path.Combine(ViewerTests.newHome(), "datalog");
            Directory.CreateDirectory(osDirectory);
            DataLogConfig oConfig = new DataLogConfig();
            oConfig.DataLogDirectory = osDirectory;
            FullDataLogFile oFile = new FullDataLogFile(oConfig);
            oFile.start();
            oFile.doDataLog("first", "header");
            string osFirstFile = oFile.ActualLogFile;
            oFile.fill();
            // The pause of more than one second comes before the second line, which must go to a
            // file whose name differs from the first one.
            Thread.Sleep(1100);
            oFile.doDataLog("second", "header");

            Assert.NotEqual(osFirstFile, oFile.ActualLogFile);
            Assert.Equal(new[] { "header", "first" }, File.ReadAllLines(Path.Combine(osDirectory, osFirstFile)));
            Assert.Equal(new[] { "header", "second" }, File.ReadAllLines(Path.Combine(osDirectory, oFile.ActualLogFile)));
        }

        [Fact]
        public void LogValuesAreReadWithAPointWhateverTheLocale()
        {
            CultureInfo oCulture = CultureInfo.CurrentCulture;
            // de-DE writes decimals with a comma, so a culture-dependent parse of "10.5" would not
            // give 10.5; the finally block puts the culture back for later tests.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                ChannelData oData = new LogDataAnalyser().decodeLogString("2026-12-01 10:00:00.0;1;10.5;120;25.1;RUN;1")[0];
                Assert.Equal(10.5f, oData.a_fLevel);
                Assert.Equal(25.1f, oData.a_fDetectorTemperature);
            }
            finally
            {
                CultureInfo.CurrentCulture = oCulture;
            }
        }

        [Fact]
        public void OptionsAreWrittenAsDefaultsWhenMissingOrMalformed()
        {
            ViewerTests.newHome();
            string osConnectionFile = Path.Combine(Application.UserAppDataPath, "ConnectionOptions.xml");
            string osDataLogFile = Path.Combine(Application.UserAppDataPath, "DataLogOptions.xml");
            // The first pass runs with no option files present; the second overwrites the files
            // the first pass wrote with text that is not XML.
            foreach (string osContent in new[] { null, "<not xml" })
            {
                if (osContent != null)
                {
                    File.WriteAllText(osConnectionFile, osContent);
                    File.WriteAllText(osDataLogFile, osContent);
                }
                // Loading twice checks that the file written by the first load is read back with
                // the same port.
                Assert.Equal("2000", ConnectionConfig.loadConfiguration().Port);
                Assert.Equal("2000", ConnectionConfig.loadConfiguration().Port);
                Assert.Contains("<Port>2000</Port>", File.ReadAllText(osConnectionFile));

                // Creating a manager loads the data log options, so its interval must be the
                // default and the rewritten file must hold 5 as the interval.
                Assert.Equal(DataLogManager.DEFAULT_LOG_INTERVAL, new DataLogManager(4).LogInterval);
                Assert.Contains("<DataLogInterval>5</DataLogInterval>", File.ReadAllText(osDataLogFile));
            }
        }
    }
}

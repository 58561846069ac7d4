/*
 * Tests the log viewer end to end: decoding log headers and rows, opening log files, and a live
 * connection to a gauge served from a loopback socket. Log content is built from HEADER and
 * line(), which give two channel groups per row. The live tests first store connection and
 * data-log settings in a fresh config folder from newHome, then build MainGUI, which reads them.
 * Actions that may open a message box are posted instead of invoked. waitForDialog and closeDialog
 * then end the box before the form is checked again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using DeviceUtilityLibrary.GUI.ValueControls;
using LogDataViewerLB452.Control;
using LogDataViewerLB452.View;
using Xunit;

namespace LogDataViewer.Tests
{
    /// <summary>
    /// The viewer's options live under Application.UserAppDataPath, so each test points the user's
    /// config folder at a folder of its own.
    /// </summary>
    public class ViewerTests
    {
        /// <summary>
        /// After Time come two groups of Ch, Level, detector value, temperature, State and Cal. The
        /// level unit of the first group is [mm] and of the second [%], and the temperature unit is
        /// °C, then °F.
        /// </summary>
        public const string HEADER = "Time;Ch;Level [mm];Det Value [CPS];Det Temperature [°C];State;Cal;Ch;Level [%];Det Value [CPS];Det Temperature [°F];State;Cal;";

        public static string line(int p_iSecond, int p_iLevel1, int p_iLevel2)
        {
            // Row p_iSecond gives channel 1 level p_iLevel1 in state RUN and channel 2 level
            // p_iLevel2 in state "STP A_MAX". For example, line(2, 12, 52) ends with
            // ";2;52;300;70.2;STP A_MAX;2".
            return "2026-12-01 10:00:" + p_iSecond.ToString("00") + ".0;1;" + p_iLevel1 + ";120;25.1;RUN;1;2;" + p_iLevel2 + ";300;70.2;STP A_MAX;2";
        }

        public static string newHome()
        {
            // The random name keeps each test's options apart from the others and from the user's.
            string osHome = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(osHome);
            // Mono reads HOME once at start; the config folder follows XDG_CONFIG_HOME at once.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", osHome);
            return osHome;
        }

        private static string writeLogFile(params string[] p_asLines)
        {
            string osFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllLines(osFile, p_asLines);
            return osFile;
        }

        /// <summary>
        /// Caption, level unit and level value of each shown channel overview.
        /// </summary>
        private static List<string> shownChannels(MainGUI p_oForm)
        {
            List<string> aosChannels = new List<string>();
            // Finds the channel panel anywhere in the form. Single fails the test if the name
            // matches more than once.
            foreach (ChannelOverview oOverview in p_oForm.Controls.Find("guiP_Channels", true).Single().Controls)
            {
                aosChannels.Add(oOverview.Controls.Find("guiL_ChannelDescription", true).Single().Text + " "
                    + oOverview.Controls.Find("guiL_LevelValueLabel", true).Single().Text + " "
                    + ((ValueLabel)oOverview.Controls.Find("guiVL_Level", true).Single()).Value);
            }
            // Sorted so the result does not depend on the order of the overview controls.
            aosChannels.Sort();
            return aosChannels;
        }

        private static string status(MainGUI p_oForm, string p_osLabel)
        {
            return ((StatusStrip)p_oForm.Controls.Find("guiSS_Status", true).Single()).Items[p_osLabel].Text;
        }

        [Fact]
        public void OpeningALogFileShowsEachChannelWithTheNewestRow()
        {
            string osFile = writeLogFile(HEADER, line(0, 10, 50), line(1, 11, 51), line(2, 12, 52));
            using (UiThread oUi = new UiThread(() => new MainGUI()))
            {
                MainGUI oForm = (MainGUI)oUi.Form;
                oUi.invoke(() => oForm.openLogFile(osFile));
                // Of the three rows only the newest, levels 12 and 52, is shown.
                Assert.Equal(new[] { "CHANNEL 1 Level [mm] 12", "CHANNEL 2 Level [%] 52" }, oUi.invoke(() => shownChannels(oForm)));
            }
        }

        [Fact]
        public void ALogFileWithABadLineKeepsTheRowsBeforeIt()
        {
            // The second row's level becomes "x", which makes that line fail to decode.
            string osFile = writeLogFile(HEADER, line(0, 10, 50), line(1, 11, 51).Replace(";11;", ";x;"), line(2, 12, 52));
            using (UiThread oUi = new UiThread(() => new MainGUI()))
            {
                MainGUI oForm = (MainGUI)oUi.Form;
                // Posted, not invoked: the message box's modal loop would keep an invoke from
                // returning in time.
                oUi.post(() => oForm.openLogFile(osFile));
                Form oMessage = oUi.waitForDialog();
                Assert.Contains("MessageBox", oMessage.GetType().FullName);
                oUi.closeDialog(oMessage);
                Assert.True(oUi.waitFor(() => shownChannels(oForm).Count == 2), "channels not shown");
                // Only the first row, levels 10 and 50, is shown; the row after the bad line is
                // not.
                Assert.Equal(new[] { "CHANNEL 1 Level [mm] 10", "CHANNEL 2 Level [%] 50" }, oUi.invoke(() => shownChannels(oForm)));
            }
        }

        [Theory]
        [InlineData("RUN", SystemState.RUN, false, "", "")]
        [InlineData("STP A_MAX", SystemState.STOP, false, "", " A_MAX")]
        [InlineData("ERR-WAR[E12] DET", SystemState.ERROR, true, "E12", " DET")]
        [InlineData("N/A", SystemState.NOT_AVAILABLE, false, null, "")]
        public void DecoderReadsStateWarningDescriptorAndIndicators(string p_osStatus, SystemState p_enState, bool p_bWarning, string p_osDescriptor, string p_osIndicators)
        {
            LogDataAnalyser oAnalyser = new LogDataAnalyser();
            // The row holds only channel 2, yet it lands at index 1, the channel's number less
            // one. Channel 1 is left inactive.
            ChannelData[] aoRow = oAnalyser.decodeLogString("2026-12-01 10:00:00.5;2;1.5;2;3;" + p_osStatus + ";4");
            ChannelData oData = aoRow[1];
            // The ".5" after the seconds becomes 500 milliseconds.
            Assert.Equal(new DateTime(2026, 12, 1, 10, 0, 0, 500), oData.a_oDateTime);
            Assert.Equal(p_enState, oData.a_enSystemState);
            Assert.Equal(p_bWarning, oData.a_bWarning);
            // "N/A" gives a null descriptor, while the other states give an empty one. The
            // indicators keep the space after the state word, as in " A_MAX".
            Assert.Equal(p_osDescriptor, oData.a_osErrorDescriptor);
            Assert.Equal(p_osIndicators, oData.a_osStatusIndicators);
            Assert.Equal(4, oData.a_btActualCalibrationCurve);
            Assert.False(oAnalyser.isChannelActive(1));
            Assert.True(oAnalyser.isChannelActive(2));
        }

        [Fact]
        public void HeaderGivesTheUnitsInTheirOrderAndABadLineKeepsTheLastMask()
        {
            LogDataAnalyser oAnalyser = new LogDataAnalyser();
            ChannelMetaData[] aoUnits = oAnalyser.decodeLogHeaderString(HEADER);
            // Four entries come back in column order, and those beyond the header's two channels
            // are empty.
            Assert.Equal(new[] { "[mm]", "[%]", "", "" }, aoUnits.Select(m => m.a_osLevelValueUnit));
            Assert.Equal(new[] { "[CPS]", "[CPS]", "", "" }, aoUnits.Select(m => m.a_osDetectorValueUnit));
            Assert.Equal(new[] { "[°C]", "[°F]", "", "" }, aoUnits.Select(m => m.a_osTemperatureValueUnit));

            oAnalyser.decodeLogString(line(0, 10, 50));
            // The failed line adds no row, so the one good row remains. The active channels stay
            // as the last good line set them.
            Assert.ThrowsAny<Exception>(() => oAnalyser.decodeLogString(line(1, 11, 51).Replace(";11;", ";x;")));
            Assert.Single(oAnalyser.ChannelData);
            Assert.True(oAnalyser.isChannelActive(1) && oAnalyser.isChannelActive(2));
        }

        /// <summary>
        /// Lines of the single data log file in the directory; 0 while there is none.
        /// </summary>
        private static int loggedLines(string p_osLogDirectory)
        {
            string[] asFiles = Directory.GetFiles(p_osLogDirectory);
            // Counts 0 when there is no file or when there are several.
            return (asFiles.Length == 1) ? File.ReadAllLines(asFiles[0]).Length : 0;
        }

        /// <summary>
        /// A gauge in the test: sends the lines to the first client, the header and the first data
        /// line at once, each further one once the line before it stands in the data log and the
        /// interval has passed since, and closes. The data log drops a line that comes within its
        /// interval of the last one written, which on a busy machine lines sent one per interval
        /// can do.
        /// </summary>
        private static int startGauge(string[] p_asLines, string p_osLogDirectory, int p_iInterval)
        {
            // Port 0 lets the system pick a free port, which is read back on return.
            TcpListener oListener = new TcpListener(IPAddress.Loopback, 0);
            oListener.Start();
            new Thread(() =>
            {
                using (TcpClient oClient = oListener.AcceptTcpClient())
                using (StreamWriter oWriter = new StreamWriter(oClient.GetStream()))
                {
                    for (int i = 0; i < p_asLines.Length; i++)
                    {
                        // For i of 2 or more, this waits until the log holds i lines (the header
                        // and i minus one data lines), that is, until the previous line is
                        // written, for up to 20 seconds. Then the gauge sleeps the interval. A
                        // timeout sends the line anyway.
                        if (i > 1)
                        {
                            Stopwatch oWatch = Stopwatch.StartNew();
                            while ((loggedLines(p_osLogDirectory) < i) && (oWatch.ElapsedMilliseconds < 20000))
                                Thread.Sleep(20);
                            Thread.Sleep(p_iInterval);
                        }
                        oWriter.WriteLine(p_asLines[i]);
                        oWriter.Flush();
                    }
                }
                oListener.Stop();
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)oListener.LocalEndpoint).Port;
        }

        [Fact]
        public void LiveLinesFromTheGaugeShowAndAreLogged()
        {
            string osLogDirectory = Path.Combine(newHome(), "datalog");
            Directory.CreateDirectory(osLogDirectory);
            string[] asLines = { HEADER, line(0, 10, 50), line(1, 11, 51), line(2, 12, 52), line(3, 13, 53) };
            // Lines are spaced at least 600 ms after each one is logged, set against the data
            // log's LogInterval of 0.5 below.
            int iPort = startGauge(asLines, osLogDirectory, 600);

            ConnectionConfig oConnection = new ConnectionConfig();
            oConnection.IP_Address = "127.0.0.1";
            oConnection.Port = iPort.ToString();
            // Stored before MainGUI is built, so the form below connects to this port and logs
            // into this folder.
            ConnectionConfig.storeConfiguration(oConnection);
            DataLogManager oDataLog = new DataLogManager(4);
            oDataLog.DataLogFile.Directory = osLogDirectory;
            oDataLog.LogInterval = 0.5f;
            oDataLog.DataLogFile.start();
            oDataLog.storeConfiguration();

            using (UiThread oUi = new UiThread(() => new MainGUI()))
            {
                MainGUI oForm = (MainGUI)oUi.Form;
                oUi.invoke(() => oForm.connect());
                // The status shows the connection as soon as connect returns.
                Assert.Equal("Connected to 127.0.0.1:" + iPort, oUi.invoke(() => status(oForm, "guiSSL_Connection")));
                // The gauge closes after its last line, and the status is expected to fall back to
                // "Not connected".
                Assert.True(oUi.waitFor(() => status(oForm, "guiSSL_Connection") == "Not connected", 60000), "connection not closed");
                Assert.True(oUi.waitFor(() => shownChannels(oForm).SequenceEqual(new[] { "CHANNEL 1 Level [mm] 13", "CHANNEL 2 Level [%] 53" })),
                    string.Join(", ", oUi.invoke(() => shownChannels(oForm))));

                string osLogFile = Directory.GetFiles(osLogDirectory).Single();
                Assert.EndsWith("datalog.txt", osLogFile);
                Assert.Contains(Path.GetFileName(osLogFile), oUi.invoke(() => status(oForm, "guiSSL_DataLog")));
                // The log holds all five lines, header included, in their order; none was dropped
                // for coming too soon.
                Assert.Equal(asLines, File.ReadAllLines(osLogFile));
            }
        }

        [Fact]
        public void AConnectWhereNothingListensLeavesTheFormUsable()
        {
            newHome();
            // The port is taken free, then released, so nothing listens on it when connect runs.
            TcpListener oListener = new TcpListener(IPAddress.Loopback, 0);
            oListener.Start();
            ConnectionConfig oConnection = new ConnectionConfig();
            oConnection.IP_Address = "127.0.0.1";
            oConnection.Port = ((IPEndPoint)oListener.LocalEndpoint).Port.ToString();
            oListener.Stop();
            ConnectionConfig.storeConfiguration(oConnection);
            string osFile = writeLogFile(HEADER, line(0, 10, 50));

            using (UiThread oUi = new UiThread(() => new MainGUI()))
            {
                MainGUI oForm = (MainGUI)oUi.Form;
                oUi.post(() => oForm.connect());
                Form oMessage = oUi.waitForDialog();
                oUi.closeDialog(oMessage);
                // Once the error box is closed the form is still shown and not connected.
                Assert.True(oUi.waitFor(() => oForm.Visible && status(oForm, "guiSSL_Connection") == "Not connected"));
                oUi.invoke(() => oForm.openLogFile(osFile));
                // Opening a file afterwards still fills both channels.
                Assert.Equal(2, oUi.invoke(() => shownChannels(oForm).Count));
            }
        }
    }
}

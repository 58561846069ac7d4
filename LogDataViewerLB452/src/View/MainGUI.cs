/*
 * Main window that plots channel data either from a log file or from lines a device streams over
 * TCP, and passes the streamed lines to the data log. Both paths end in showLogData, which
 * replaces the shared LogDataAnalyser and rebuilds the ChannelOverview slots on it, while a timer
 * redraws the overviews and the status bar. A connection runs receiveLines on an AsyncWorker,
 * which hands each line through the synchronizer to lineReceived. There the first line of a
 * connection is the header, and later lines are decoded and logged and may add channels. The
 * ZedGraph point lists at the end turn one channel of the stored samples into plot points.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using DeviceUtilityLibrary.Processes;
using DeviceUtilityLibrary.Processes.AsyncWorker;
using LogDataViewerLB452.Control;
using ZedGraph;


namespace LogDataViewerLB452.View
{
    /// <summary>
    /// Main window: shows one ChannelOverview per active channel, of a log file that was opened or
    /// of the lines the gauge sends while connected, and records those lines in the data log.
    /// </summary>
    public partial class MainGUI : Form
    {
        /// <summary>
        /// Matches lineReceived so it can be passed through the synchronizer's Invoke.
        /// </summary>
        private delegate void LineReceivedHandler(string p_osLine);

        /// <summary>
        /// Replaced by showLogData; overviews are always built on the current analyser, because
        /// showLogData disposes the old ones first.
        /// </summary>
        private LogDataAnalyser a_oLogDataAnalyser = new LogDataAnalyser();
        /// <summary>
        /// Indexed by channel index; null where the channel is not shown.
        /// </summary>
        private ChannelOverview[] a_aoChannelOverviews = new ChannelOverview[4];

        private DataLogManager a_oDataLogManager;
        private ConnectionConfig a_oConnectionConfig;

        /// <summary>
        /// Given to the worker and used by receiveLines, so lines reach lineReceived through one
        /// synchronizer.
        /// </summary>
        private IInvokeSynchronizer a_oSynchronizer;
        private AsyncWorker a_oConnectionWorker;
        /// <summary>
        /// Set while connected; the first line received on it is the header.
        /// </summary>
        private TcpClient a_oTcpClient = null;
        /// <summary>
        /// Cleared on each connect; decides whether lineReceived treats a line as header or data.
        /// </summary>
        private bool a_bHeaderReceived = false;

        #region Constructor

        public MainGUI()
        {
            InitializeComponent();

            // DataLogManager loads its configuration here, so updateStatus below can already show
            // the data log state.
            a_oDataLogManager = new DataLogManager(a_aoChannelOverviews.Length);
            a_oConnectionConfig = ConnectionConfig.loadConfiguration();

            a_oSynchronizer = new MarshalingSyncInvokeSyncronizer(new WindowsControlSyncInvoker(this));
            a_oConnectionWorker = new AsyncWorker(a_oSynchronizer);
            a_oConnectionWorker.WorkerSupportsCancellation = true;

            updateStatus();
        }
        #endregion

        #region Channel overviews

        /// <summary>
        /// Loads the log file into a fresh analyser and shows its active channels.
        /// </summary>
        public void openLogFile(string p_osFileName)
        {
            // A new analyser per file, so data from an earlier file or connection is not mixed in.
            LogDataAnalyser oLogDataAnalyser = new LogDataAnalyser();
            oLogDataAnalyser.loadLogFile(p_osFileName);
            showLogData(oLogDataAnalyser);
        }

        private void showLogData(LogDataAnalyser p_oLogDataAnalyser)
        {
            // The panel is emptied and each old overview is disposed and nulled before the
            // analyser is swapped, because addActiveChannels only fills empty slots; without this,
            // overviews of the previous data would stay.
            guiP_Channels.Controls.Clear();
            for (int i = 0; i < a_aoChannelOverviews.Length; i++)
            {
                if (a_aoChannelOverviews[i] != null)
                {
                    a_aoChannelOverviews[i].Dispose();
                    a_aoChannelOverviews[i] = null;
                }
            }

            a_oLogDataAnalyser = p_oLogDataAnalyser;
            addActiveChannels();
        }

        /// <summary>
        /// Adds an overview for each active channel that has none yet; channel n is index n-1.
        /// </summary>
        private void addActiveChannels()
        {
            for (byte btChannelIndex = 0; btChannelIndex < a_aoChannelOverviews.Length; btChannelIndex++)
            {
                // The analyser counts channels from 1, so slot 2 asks isChannelActive(3). The null
                // check stops a second overview for a slot when this runs again after each
                // received line.
                if ((a_aoChannelOverviews[btChannelIndex] == null) && a_oLogDataAnalyser.isChannelActive((byte)(btChannelIndex + 1)))
                {
                    ChannelOverview oChannelOverview = new ChannelOverview(a_oLogDataAnalyser, btChannelIndex);
                    oChannelOverview.Dock = DockStyle.Top;
                    guiP_Channels.Controls.Add(oChannelOverview);
                    // Docking stacks the front-most control last, so the channels run top down in
                    // the order they were added.
                    oChannelOverview.BringToFront();
                    oChannelOverview.updateUnits();
                    oChannelOverview.update();
                    a_aoChannelOverviews[btChannelIndex] = oChannelOverview;
                }
            }
        }

        private void guiT_Update_Tick(object sender, EventArgs e)
        {
            // Received lines only decode data, so new samples appear in the overviews on the next
            // tick.
            foreach (ChannelOverview oChannelOverview in a_aoChannelOverviews)
            {
                if (oChannelOverview != null)
                {
                    oChannelOverview.update();
                }
            }
            updateStatus();
        }
        #endregion

        #region Connection

        /// <summary>
        /// Connects to the gauge at the configured address and port and receives its lines on the
        /// worker; a failed connect only says so.
        /// </summary>
        public void connect()
        {
            // One connection at a time: connect while connected does nothing.
            if (a_oTcpClient != null)
                return;

            TcpClient oTcpClient;
            try
            {
                // Int32.Parse sits inside the try, so a non-numeric port gives the same failure
                // message as an unreachable address.
                oTcpClient = new TcpClient(a_oConnectionConfig.IP_Address, Int32.Parse(a_oConnectionConfig.Port));
            }
            catch (Exception e)
            {
                MessageBox.Show(this, "Connection to " + a_oConnectionConfig.IP_Address + ":" + a_oConnectionConfig.Port
                    + " failed [" + e.Message + "]", Text);
                return;
            }

            // The client is stored only after a successful connect, and the header flag is cleared
            // so that the first line of this connection is decoded as the header.
            a_oTcpClient = oTcpClient;
            a_bHeaderReceived = false;
            // The stream is the worker's argument; connectionClosed gets the outcome, including
            // any error in e.Error.
            a_oConnectionWorker.RunWorkerAsync(oTcpClient.GetStream(), receiveLines, connectionClosed);
            updateStatus();
        }

        public void disconnect()
        {
            if (a_oTcpClient != null)
            {
                // The cancel request makes receiveLines stop at its next loop check even if a line
                // was already read.
                a_oConnectionWorker.CancelAsync();
                // Closing the connection ends the worker's wait for the next line.
                a_oTcpClient.Close();
            }
        }

        /// <summary>
        /// Runs on the worker: hands each line to the UI thread until the gauge closes the
        /// connection or a disconnect is asked for.
        /// </summary>
        private void receiveLines(object sender, DoWorkEventArgs e)
        {
            // The reader is not closed here; the stream belongs to the TcpClient, which
            // connectionClosed closes.
            StreamReader oReader = new StreamReader((Stream)e.Argument);
            string osLine;

            // ReadLine returns null when the device closes the connection, which ends the loop
            // normally.
            while (!a_oConnectionWorker.CancellationPending && ((osLine = oReader.ReadLine()) != null))
            {
                // lineReceived changes controls and the shared analyser, so it goes through the
                // synchronizer instead of running on this worker thread.
                a_oSynchronizer.Invoke(new LineReceivedHandler(lineReceived), osLine);
            }
        }

        /// <summary>
        /// The header starts a fresh analyser and becomes the data log header; each data line is
        /// decoded, logged, and shows a channel that became active.
        /// </summary>
        private void lineReceived(string p_osLine)
        {
            // Example: a connection sends H, D1, D2; H builds a fresh analyser and sets the
            // header, and D1 and D2 are decoded into that analyser.
            if (!a_bHeaderReceived)
            {
                a_bHeaderReceived = true;
                LogDataAnalyser oLogDataAnalyser = new LogDataAnalyser();
                oLogDataAnalyser.decodeLogHeaderString(p_osLine);
                a_oDataLogManager.DataLogHeader = p_osLine;
                showLogData(oLogDataAnalyser);
            }
            else
            {
                a_oLogDataAnalyser.decodeLogString(p_osLine);
                // Every line reaches doDataLog, which writes it only when the log interval has
                // passed.
                a_oDataLogManager.doDataLog(p_osLine);
                // A channel that first turns active in this line gets its overview now.
                addActiveChannels();
            }
        }

        private void connectionClosed(object sender, RunWorkerCompletedEventArgs e)
        {
            a_oTcpClient.Close();
            // Clearing the field lets connect open a new connection and makes updateStatus show
            // Not connected.
            a_oTcpClient = null;
            // An error is reported only if the run is not flagged as cancelled.
            if ((e.Error != null) && !e.Cancelled)
            {
                MessageBox.Show(this, "Connection closed [" + e.Error.Message + "]", Text);
            }
            updateStatus();
        }
        #endregion

        #region Status

        private void updateStatus()
        {
            if (a_oTcpClient != null)
                guiSSL_Connection.Text = "Connected to " + a_oConnectionConfig.IP_Address + ":" + a_oConnectionConfig.Port;
            else
                guiSSL_Connection.Text = "Not connected";

            DataLogFile oDataLogFile = a_oDataLogManager.DataLogFile;
            if (oDataLogFile.Enabled)
                guiSSL_DataLog.Text = "Data log: " + oDataLogFile.ActualLogFile + ", started " + oDataLogFile.Started
                    + ", " + oDataLogFile.RemainingSpace + " free";
            else
                guiSSL_DataLog.Text = "Data log: off";
        }
        #endregion

        #region Menu

        private void guiMI_OpenLogFile_Click(object sender, EventArgs e)
        {
            if (guiOFD_LogFile.ShowDialog(this) == DialogResult.OK)
            {
                openLogFile(guiOFD_LogFile.FileName);
            }
        }

        private void guiMI_Exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void guiMI_ConnectionSettings_Click(object sender, EventArgs e)
        {
            // Edits a freshly loaded copy, so Cancel leaves both the file and the active settings
            // unchanged; an open connection keeps its socket, and only the next connect uses the
            // new address.
            ConnectionConfig oConnectionConfig = ConnectionConfig.loadConfiguration();
            PropertyGrid oPropertyGrid = new PropertyGrid();
            oPropertyGrid.SelectedObject = oConnectionConfig;

            if (showSettingsDialog("Connection settings", oPropertyGrid) == DialogResult.OK)
            {
                ConnectionConfig.storeConfiguration(oConnectionConfig);
                a_oConnectionConfig = oConnectionConfig;
                updateStatus();
            }
        }

        private void guiMI_Connect_Click(object sender, EventArgs e)
        {
            connect();
        }

        private void guiMI_Disconnect_Click(object sender, EventArgs e)
        {
            disconnect();
        }

        private void guiMI_DataLogSettings_Click(object sender, EventArgs e)
        {
            // Cancelling the folder dialog ends here with nothing changed; the directory is
            // applied only if the interval dialog is also confirmed.
            FolderBrowserDialog oFolderBrowserDialog = new FolderBrowserDialog();
            oFolderBrowserDialog.Description = "Data log directory";
            oFolderBrowserDialog.SelectedPath = a_oDataLogManager.DataLogFile.Directory;
            if (oFolderBrowserDialog.ShowDialog(this) != DialogResult.OK)
                return;

            NumericUpDown oInterval = new NumericUpDown();
            oInterval.DecimalPlaces = 1;
            // The field allows up to 10000, but LogInterval clamps to 0.5..1000, so 0 is stored as
            // 0.5 and 5000 as 1000.
            oInterval.Maximum = 10000;
            oInterval.Value = (decimal)a_oDataLogManager.LogInterval;
            if (showSettingsDialog("Data log interval [s]", oInterval) == DialogResult.OK)
            {
                a_oDataLogManager.DataLogFile.Directory = oFolderBrowserDialog.SelectedPath;
                a_oDataLogManager.LogInterval = (float)oInterval.Value;
                // Saves the settings so the constructor loads them on the next start.
                a_oDataLogManager.storeConfiguration();
                updateStatus();
            }
        }

        private void guiMI_DataLogStart_Click(object sender, EventArgs e)
        {
            // Start and stop are each followed by storeConfiguration, then the status bar shows
            // the new state.
            a_oDataLogManager.DataLogFile.start();
            a_oDataLogManager.storeConfiguration();
            updateStatus();
        }

        private void guiMI_DataLogStop_Click(object sender, EventArgs e)
        {
            a_oDataLogManager.DataLogFile.stop();
            a_oDataLogManager.storeConfiguration();
            updateStatus();
        }

        /// <summary>
        /// Shows the given control above OK and Cancel in a small modal dialog.
        /// </summary>
        private DialogResult showSettingsDialog(string p_osTitle, System.Windows.Forms.Control p_oContent)
        {
            Form oDialog = new Form();
            oDialog.Text = p_osTitle;
            oDialog.FormBorderStyle = FormBorderStyle.FixedDialog;
            oDialog.StartPosition = FormStartPosition.CenterParent;
            oDialog.MinimizeBox = false;
            oDialog.MaximizeBox = false;
            // The 60 pixels below the content leave room for the two buttons docked at the bottom.
            oDialog.ClientSize = new System.Drawing.Size(320, p_oContent.Height + 60);

            Button oOK = new Button();
            oOK.Text = "OK";
            oOK.DialogResult = DialogResult.OK;
            oOK.Dock = DockStyle.Bottom;
            Button oCancel = new Button();
            oCancel.Text = "Cancel";
            oCancel.DialogResult = DialogResult.Cancel;
            oCancel.Dock = DockStyle.Bottom;
            p_oContent.Dock = DockStyle.Fill;

            // The add order sets the layout: controls added later dock first, so Cancel sits at
            // the very bottom, OK above it, and the content fills what is left.
            oDialog.Controls.Add(p_oContent);
            oDialog.Controls.Add(oOK);
            oDialog.Controls.Add(oCancel);
            // Enter chooses OK and Escape chooses Cancel.
            oDialog.AcceptButton = oOK;
            oDialog.CancelButton = oCancel;

            DialogResult enResult = oDialog.ShowDialog(this);
            // A form shown with ShowDialog is only hidden on close, so it is disposed here.
            oDialog.Dispose();
            return enResult;
        }

        private void MainGUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the receive loop and closes the socket before the form goes away.
            disconnect();
        }
        #endregion
    }

    /// <summary>
    /// ZedGraph reads points through Count and the indexer when it draws, so each point is built on
    /// demand from the shared sample list. Each list entry is one sample time holding a ChannelData
    /// per channel, and the stored index picks this channel's level.
    /// </summary>
    public class LevelPointList : IPointList, ICloneable
    {
        private List<ChannelData []> a_oChannelDataList;
        private byte a_btChannelIndex;
        
        public LevelPointList(List<ChannelData[]> p_oChannelDataList, byte p_btChannelIndex)
        {
            // Keeps a reference to the list, so samples added to it later are included in Count.
            a_oChannelDataList = p_oChannelDataList;
            a_btChannelIndex = p_btChannelIndex;
        }

        #region IPointList Members

        // Number of data entries
        public int Count
        {
            get { return a_oChannelDataList.Count; }
        }

        // Get the data point
        public PointPair this[int index]
        {
            get
            {
                ChannelData _data = a_oChannelDataList[index][a_btChannelIndex];
                // XDate turns the sample time into a ZedGraph date value for the x axis.
                return new PointPair(new XDate(_data.a_oDateTime), _data.a_fLevel);
            }
        }
        #endregion

        #region ICloneable Members

        public object Clone()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }


    /// <summary>
    /// Same layout as LevelPointList, plotting the detector temperature.
    /// </summary>
    public class TempPointList : IPointList, ICloneable
    {
        private List<ChannelData[]> a_oChannelDataList;
        private byte a_btChannelIndex;

        public TempPointList(List<ChannelData[]> p_oChannelDataList, byte p_btChannelIndex)
        {
            a_oChannelDataList = p_oChannelDataList;
            a_btChannelIndex = p_btChannelIndex;
        }

        #region IPointList Members

        // Number of data entries
        public int Count
        {
            get { return a_oChannelDataList.Count; }
        }

        // Get the data point
        public PointPair this[int index]
        {
            get
            {
                ChannelData _data = a_oChannelDataList[index][a_btChannelIndex];
                return new PointPair(new XDate(_data.a_oDateTime), _data.a_fDetectorTemperature);
            }
        }
        #endregion

        #region ICloneable Members

        public object Clone()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }

    /// <summary>
    /// Same layout as LevelPointList, plotting the detector value.
    /// </summary>
    public class DetValPointList : IPointList, ICloneable
    {
        private List<ChannelData[]> a_oChannelDataList;
        private byte a_btChannelIndex;

        public DetValPointList(List<ChannelData[]> p_oChannelDataList, byte p_btChannelIndex)
        {
            a_oChannelDataList = p_oChannelDataList;
            a_btChannelIndex = p_btChannelIndex;
        }

        #region IPointList Members

        // Number of data entries
        public int Count
        {
            get { return a_oChannelDataList.Count; }
        }

        // Get the data point
        public PointPair this[int index]
        {
            get
            {
                ChannelData _data = a_oChannelDataList[index][a_btChannelIndex];
                return new PointPair(new XDate(_data.a_oDateTime), _data.a_fDetectorValue);
            }
        }
        #endregion

        #region ICloneable Members

        public object Clone()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }

    /// <summary>
    /// Same layout; y is 1 while the sample's state is RUN and 0 for STOP, ERROR or NOT_AVAILABLE.
    /// </summary>
    public class RunPointList : IPointList, ICloneable
    {
        private List<ChannelData[]> a_oChannelDataList;
        private byte a_btChannelIndex;

        public RunPointList(List<ChannelData[]> p_oChannelDataList, byte p_btChannelIndex)
        {
            a_oChannelDataList = p_oChannelDataList;
            a_btChannelIndex = p_btChannelIndex;
        }

        #region IPointList Members

        // Number of data entries
        public int Count
        {
            get { return a_oChannelDataList.Count; }
        }

        // Get the data point
        public PointPair this[int index]
        {
            get
            {
                ChannelData _data = a_oChannelDataList[index][a_btChannelIndex];
                return new PointPair(new XDate(_data.a_oDateTime), _data.a_enSystemState == SystemState.RUN ? 1 : 0);
            }
        }
        #endregion
        #region ICloneable Members

        public object Clone()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }

    /// <summary>
    /// Same layout; y is 1 for samples in ERROR state and 0 for any other state.
    /// </summary>
    public class ErrorPointList : IPointList, ICloneable
    {
        private List<ChannelData[]> a_oChannelDataList;
        private byte a_btChannelIndex;

        public ErrorPointList(List<ChannelData[]> p_oChannelDataList, byte p_btChannelIndex)
        {
            a_oChannelDataList = p_oChannelDataList;
            a_btChannelIndex = p_btChannelIndex;
        }

        #region IPointList Members

        // Number of data entries
        public int Count
        {
            get { return a_oChannelDataList.Count; }
        }

        // Get the data point
        public PointPair this[int index]
        {
            get
            {
                ChannelData _data = a_oChannelDataList[index][a_btChannelIndex];
                return new PointPair(new XDate(_data.a_oDateTime), 
                    _data.a_enSystemState == SystemState.ERROR ? 1 : 0);
            }
        }
        #endregion
        #region ICloneable Members

        public object Clone()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}

/*
 * Keeps the data log settings, persists them as XML, and throttles the lines passed to the data
 * log file. DataLogManager loads DataLogConfig from DataLogOptions.xml when it is constructed,
 * falls back to defaults that it writes back, and then builds its DataLogFile from that config.
 * Callers hand every received line to doDataLog, which forwards it with the header only once the
 * interval has elapsed. They call storeConfiguration to save a change.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace LogDataViewerLB452.Control
{
    //==========================Start of DataLogConfig=============================
    /* DataLogConfig used to save current data log settings */
    //=========================================================

    public class DataLogConfig
    {
        private string a_osDataLogFileName = DataLogFile.DATALOG_FILE_NAME;
        private string a_osDataLogDirectory = DataLogFile.DEFAULT_LOG_DIRECTORY;
        private bool a_bDataLogEnabled = DataLogFile.DEFAULT_LOG_ENABLED;
        /// <summary>
        /// Seconds, since doDataLog multiplies it by 1000 to compare it with milliseconds.
        /// </summary>
        private float a_fDataLogInterval = DataLogManager.DEFAULT_LOG_INTERVAL;       // Time interval between data log

        /// <summary>
        /// XmlSerializer reads and writes these public properties, not the private fields behind
        /// them.
        /// </summary>
        public string DataLogFileName
        {
            get { return a_osDataLogFileName; }
            set { a_osDataLogFileName = value; }
        }

        public string DataLogDirectory
        {
            get { return a_osDataLogDirectory; }
            set { a_osDataLogDirectory = value; }
        }

        public bool DataLogEnabled
        {
            get { return a_bDataLogEnabled; }
            set { a_bDataLogEnabled = value; }
        }

        public float DataLogInterval
        {
            get { return a_fDataLogInterval; }
            set { a_fDataLogInterval = value; }
        }


    }

    //==========================End of DataLogConfig=============================

    //==========================Start of DataLogManager=============================
    /* Management of data log configuration and data logging */
    //==============================================================================

    public class DataLogManager
    {

        #region Private Fields...
        protected const string CONFIG_FILE = "DataLogOptions.xml";
        protected const float MIN_LOG_INTERVAL = 0.5f;            // Allow minimum interval of log (floating point)
        /// <summary>
        /// Also serves in doDataLog as the seconds-to-milliseconds factor, so changing this limit
        /// also changes the timing.
        /// </summary>
        protected const float MAX_LOG_INTERVAL = 1000;              // Maximum interval allowed
        public const float DEFAULT_LOG_INTERVAL = 5;      // Default log interval

        /// <summary>
        /// Passed with every forwarded line to DataLogFile.doDataLog; the view sets it from the
        /// first line of a connection.
        /// </summary>
        private string a_osDataLogHeader = "";
        private DataLogConfig a_oDataLogConfig = new DataLogConfig();

        /* Ref of data log file handler */
        private DataLogFile a_oDataLogFile;

        #endregion Private Fields...

        #region Constructor

        /// <summary>
        /// Loads the configuration first, because the DataLogFile is built from the loaded
        /// DataLogConfig.
        /// </summary>
        public DataLogManager(int p_iSize)
        {
            loadConfiguration();
            this.a_oDataLogFile = new DataLogFile(this.a_oDataLogConfig);
        }

        #endregion Constructor

        #region Public Methods

        public string DataLogHeader
        {
            get { return a_osDataLogHeader; }
            set { a_osDataLogHeader = value; }
        }

        public DataLogFile DataLogFile
        {
            get { return a_oDataLogFile; }
        }

        /// <summary>
        /// Clamps to 0.5..1000 seconds: 0.2 is stored as 0.5, 2000 as 1000, and 7.5 stays 7.5. The
        /// change is written to disk only by storeConfiguration.
        /// </summary>
        public float LogInterval
        {
            get { return a_oDataLogConfig.DataLogInterval; }
            set
            {
                if (value < MIN_LOG_INTERVAL)
                    a_oDataLogConfig.DataLogInterval = MIN_LOG_INTERVAL;
                else if (value > MAX_LOG_INTERVAL)
                    a_oDataLogConfig.DataLogInterval = MAX_LOG_INTERVAL;
                else
                    a_oDataLogConfig.DataLogInterval = value;
            }
        }


        /* Performs the datalog tasks */
        public void doDataLog(string p_osDataLogLine)
        {
                // TickCount is in milliseconds, so with the default 5 s a line passes only once
                // 5000 ms have gone by since the last written one; lines in between are dropped,
                // not queued.
                if (System.Environment.TickCount - a_iLastTickCount >= a_oDataLogConfig.DataLogInterval * MAX_LOG_INTERVAL)
                    {
                        a_iLastTickCount = System.Environment.TickCount;
                        a_oDataLogFile.doDataLog(p_osDataLogLine, this.a_osDataLogHeader);
                    }
        }
        #region Data Configuration Persistency Handling

        /* Store configuration into data log configuration file */
        public void storeConfiguration()
        {
            /* Serialize the data log config and save into file */
            XmlSerializer _oXmlSerializer = new XmlSerializer(typeof(DataLogConfig));
            FileStream _oFileStream = new FileStream(
            Application.UserAppDataPath + "\\" + CONFIG_FILE, FileMode.Create);
            _oXmlSerializer.Serialize(_oFileStream, a_oDataLogConfig);
            _oFileStream.Close();
        }

        #endregion Data Configuration Persistency Handling
        #endregion Public Methods

        #region Protected Methods
        protected int a_iLastTickCount = 0;

        /* Load datalog config from data log configuration file */
        protected void loadConfiguration()
        {
            XmlSerializer _oXmlSerializer = new XmlSerializer(typeof(DataLogConfig));
            try
            {
                /* Load the data log config from file */
                FileStream _oFileStream = new FileStream(
                    Application.UserAppDataPath + "\\" + CONFIG_FILE,
                    FileMode.Open);

                // The inner try closes the stream before rethrowing, so the outer handler can
                // recreate the file without this stream still holding it open.
                try
                {
                    a_oDataLogConfig =
                        (DataLogConfig)_oXmlSerializer.Deserialize(_oFileStream);
                    _oFileStream.Close();
                    // A null result is turned into an exception so it takes the same recovery path
                    // as a missing or unreadable file.
                    if (a_oDataLogConfig == null)
                        throw new System.Exception("null object read!");
                }
                catch (Exception e)
                {
                    _oFileStream.Close();
                    throw e;
                }
            }
            catch (Exception)
            {

                /* Re creates new one */
                a_oDataLogConfig = new DataLogConfig();
                // Writing the defaults back means the next start finds a readable file.
                storeConfiguration();
            }
        }
        #endregion Protected Methods
    }

    //==========================End of DataLogManager=============================
}

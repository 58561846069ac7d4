using System;
using System.IO;

using DeviceUtilityLibrary.IO;

using LogDataViewerLB452.View;

namespace LogDataViewerLB452.Control
{
    public class DataLogFile
    {
        public const string DATALOG_FILE_NAME = "datalog.txt";
        public const string DEFAULT_LOG_DIRECTORY = "C:";
        public const bool DEFAULT_LOG_ENABLED = false;

        /// <summary>
        /// 28800 lines, one file for eight hours at one line per second.
        /// </summary>
        protected const int MAX_DATALOG_LINES = (60 * 60 * 8);

        protected System.IO.StreamWriter a_oLogDataFile = null;

        private DataLogConfig a_oDataLogConfig;

        protected int a_iActualFileLine = 0;

        protected DateTime a_oDataLogStarted;
        protected String a_osActualDataLogFileName;
        protected DateTime a_oDataLogFileCreated;

        public String ActualLogFile { get { return a_osActualDataLogFileName; } }

        public String Directory { get { return a_oDataLogConfig.DataLogDirectory; } set { a_oDataLogConfig.DataLogDirectory = value; } }
        public bool Enabled { get { return a_oDataLogConfig.DataLogEnabled; } }
        public DateTime Started { get { return a_oDataLogStarted; } }
        public String RemainingSpace { get { return DirectoryUtil.getFreeDirectorySpace(a_oDataLogConfig.DataLogDirectory); } }


        public DataLogFile(DataLogConfig p_oDataLogConfig)
        {
            a_oDataLogConfig = p_oDataLogConfig;
           
            // Cleared first because start() only acts when logging is not already enabled.
            if (a_oDataLogConfig.DataLogEnabled)
            {
                //Someone has previously set the log file to enabled before the log directory was set so disable it here and 
                //then run it through the start function again.
                a_oDataLogConfig.DataLogEnabled = false;

                start();
            }
        }

        public void start()
        {
            // If the directory does not exist, logging stays disabled and Started keeps its old
            // value.
            if (System.IO.Directory.Exists(a_oDataLogConfig.DataLogDirectory) && (!a_oDataLogConfig.DataLogEnabled))
            {
                a_oDataLogConfig.DataLogEnabled = true;

                a_oDataLogStarted = DateTime.Now;
            }
        }

        public void stop()
        {
            a_oDataLogConfig.DataLogEnabled = false;
            // The file is closed; the next start opens a new one.
            if (a_oLogDataFile != null)
            {
                a_oLogDataFile.Close();
                a_oLogDataFile = null;
            }
        }

        public void doDataLog(String p_osDataLine, String p_osHeaderLine)
        {
            if (a_oDataLogConfig.DataLogEnabled)
            {
                printLogData(p_osDataLine, p_osHeaderLine);
            }
        }

        private void printLogData(String p_osDataLine, String p_osHeaderLine)
        {
            if (a_oLogDataFile != null)
            {
                // Compares only the day of month, so any change of calendar day starts a new file.
                if ((a_iActualFileLine >= MAX_DATALOG_LINES) || (DateTime.Now.Day != a_oDataLogFileCreated.Day))
                {
                    try
                    {
                        a_oLogDataFile.Flush();
                        a_oLogDataFile.Close();
                        // Set to null even on success so the block below opens a fresh file.
                        a_oLogDataFile = null;

                        a_iActualFileLine = 0;
                    }
                    catch (Exception e) { }
                }
            }


            if (a_oLogDataFile == null)
            {
                try
                {
                    a_oDataLogFileCreated = DateTime.Now;
                    
                    // A timestamp prefix keeps file names unique unless two files are created
                    // within the same second.
                    a_osActualDataLogFileName = a_oDataLogFileCreated.ToString("yyyyMMddHHmmss") + a_oDataLogConfig.DataLogFileName;
                    a_oLogDataFile = System.IO.File.CreateText(a_oDataLogConfig.DataLogDirectory + '\\' + a_osActualDataLogFileName);

                    //We need to copy the header line out so that we can post it at the head of each new datalog file
                    a_oLogDataFile.WriteLine(p_osHeaderLine);

                    a_iActualFileLine = 0;
                }
                // A file that cannot be created stops the data log, so it no longer shows as on.
                catch (Exception e) { stop(); }
            }

            try
            {
                // If creating the file failed, the writer is still null and this throws; the empty
                // catch drops the line, and nothing more is logged until the log is started again.
                a_oLogDataFile.WriteLine(p_osDataLine);
                a_iActualFileLine ++;
                // Flushed on every line so the file holds all written data if the program stops
                // without closing it.
                a_oLogDataFile.Flush();
            }
            catch (Exception e)
            {
            }
        }
    }
}

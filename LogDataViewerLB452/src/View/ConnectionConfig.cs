/*
 * Keeps the address and port used to reach the LB452 plate and saves them as XML in the per-user
 * application data folder. loadConfiguration reads that file. If the file is missing, unreadable
 * or deserializes to null, it falls back to a new instance with the default values and writes that
 * back, so later loads find a file. storeConfiguration overwrites the file with whatever instance
 * it is given.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;

namespace LogDataViewerLB452.View
{
    public class ConnectionConfig
    {
        protected const string CONFIG_FILE = "ConnectionOptions.xml";
        private string a_osIP_Address = "192.168.0.1"; // Ip Address of LB452 plate
        /// <summary>
        /// Default port, kept as text, used until a stored file supplies another value.
        /// </summary>
        private string a_osPort = "2000";

        /// <summary>
        /// Ip Address of LB452 plate
        /// </summary>
        public  string IP_Address
        {
            get { return a_osIP_Address; } 
            set { a_osIP_Address = value; }
        }

        /// <summary>
        /// Lb452 Port Value
        /// </summary>
        public string Port
        {
            get { return a_osPort; }
            set { a_osPort = value; }
        }


        public static void storeConfiguration(ConnectionConfig p_oConnectionConfig)
        {
           // Only the public read/write properties IP_Address and Port end up in the XML; the file
           // name constant is not serialized.
           XmlSerializer l_oXmlSerializer = new XmlSerializer(typeof(ConnectionConfig));
           // FileMode.Create truncates any existing file, so each store fully replaces the
           // previous settings.
           FileStream l_FileStream = new System.IO.FileStream(
                    Application.UserAppDataPath + "\\" + ConnectionConfig.CONFIG_FILE, System.IO.FileMode.Create);

            l_oXmlSerializer.Serialize(l_FileStream , p_oConnectionConfig   );
            l_FileStream.Close();
        }

        public static ConnectionConfig loadConfiguration()
        {
           XmlSerializer l_oXmlSerializer =
                new XmlSerializer(typeof(ConnectionConfig));
            
            ConnectionConfig l_connectionConfig = null;

                try
                {

                    // FileMode.Open throws when the file does not exist, which sends control to
                    // the outer catch and the defaults.
                    FileStream l_FileStream = new System.IO.FileStream(
                        Application.UserAppDataPath + "\\" + ConnectionConfig.CONFIG_FILE, System.IO.FileMode.Open);
                    try
                    {

                        l_connectionConfig = (ConnectionConfig)l_oXmlSerializer.Deserialize(l_FileStream);

                        l_FileStream.Close();
                        if (l_connectionConfig == null)
                            throw new Exception("null object read!");
                    }
                    catch (Exception x)
                    {
                        l_FileStream.Close();
                        // The stream is closed first, then the error is rethrown so the outer
                        // catch applies the same fallback as a missing file.
                        throw x;
                    }
                }
                catch (Exception)
                {
                    l_connectionConfig = new ConnectionConfig();
                    // Any failure while writing the defaults is not caught here and reaches the
                    // caller.
                    storeConfiguration(l_connectionConfig);
                  

                }

           return l_connectionConfig;
        }
    }
}

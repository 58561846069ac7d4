/*
 * Reads a data log text file back into memory. The first line is a header whose unit labels are
 * assigned to channels in order, and each later line is split on semicolons into up to four
 * per-channel records. loadLogFile drives the flow: it clears the list, decodes the header, then
 * decodes each data line, and decodeLogString appends each result to the shared list. The
 * active-channel bit mask is replaced by each decoded line, so isChannelActive answers for the
 * last line decoded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using LogDataViewerLB452.View;
using System.Globalization;

namespace LogDataViewerLB452.Control
{
	public class LogDataAnalyser
	{
        /// <summary>
        /// Bit n-1 is set when channel n appeared in the last decoded line, so channel 3 sets the
        /// value 4.
        /// </summary>
        private uint a_uiActiveChannels=0;
        private List<ChannelData[]> a_oDataList = new List<ChannelData[]>();
        /// <summary>
        /// Indexed by channel number minus one; the header decoder fills this array in place and
        /// returns the same array.
        /// </summary>
        private ChannelMetaData[] a_aoMetaData = new ChannelMetaData[4];

        public List<ChannelData[]> ChannelData { get { return a_oDataList; } }
        public ChannelMetaData[] ChannelMetaData { get { return a_aoMetaData; } }

        public LogDataAnalyser()
		{ 
		}

        public bool isChannelActive(byte p_btChannelNumber)
        {
            // Subtraction binds tighter than the shift, so channel 1 tests bit 0.
            return ((a_uiActiveChannels & (1 << p_btChannelNumber-1)) != 0);
        }

        public ChannelData[] decodeLogString(string p_osLogDataString)
        {
            string sStatus;

            UInt32 uiChannelNumber;
            float fLevelValue;
            float fDetectorValue;
            float fDetectorTemperature;
            byte btCalCurveNumber;

            string[] sLogValues = p_osLogDataString.Split(';');

            // Field 0 is the timestamp, and each channel takes six more fields: number, level,
            // detector value, temperature, status and calibration curve. Thirteen fields give two
            // channels, and one extra trailing field is dropped by the integer division. A blank
            // line gives zero channels, so an array of nulls is stored.
            int iNumChannelsInLine = (sLogValues.Length - 1) / 6;

            ChannelData[] aoChannelDatas = new ChannelData[4];

            //Reset channel activity records
            UInt32 uiActiveChannels = 0;

            for (int i = 0; i < iNumChannelsInLine; i++)
            {
                ChannelData oCD = new ChannelData();

                // Every channel in the line gets the same timestamp, and a field that fails to
                // parse throws out to the caller.
                oCD.a_oDateTime = DateTime.ParseExact(sLogValues[0], "yyyy-MM-dd HH:mm:ss.f",CultureInfo.InvariantCulture);
                uiChannelNumber = UInt32.Parse(sLogValues[1 + (i * 6)]);
                fLevelValue = Single.Parse(sLogValues[2 + (i * 6)], CultureInfo.InvariantCulture);
                fDetectorValue = Single.Parse(sLogValues[3 + (i * 6)], CultureInfo.InvariantCulture);
                fDetectorTemperature = Single.Parse(sLogValues[4 + (i * 6)], CultureInfo.InvariantCulture);
                btCalCurveNumber = Byte.Parse(sLogValues[6 + (i * 6)]);

                sStatus = sLogValues[5 + (i*6)];

                // An N/A status sets only the state; the warning flag and error descriptor keep
                // their defaults.
                if (sStatus.Contains("N/A"))
                {
                    sStatus = sStatus.Replace("N/A", "");
                    oCD.a_enSystemState = SystemState.NOT_AVAILABLE;
                }
                else
                {
                    if (sStatus.Contains("RUN"))
                    {
                        sStatus = sStatus.Replace("RUN", "");
                        oCD.a_enSystemState = SystemState.RUN;
                    }                   
                    else if (sStatus.Contains("ERR"))
                    {
                        sStatus = sStatus.Replace("ERR", "");
                        oCD.a_enSystemState = SystemState.ERROR;
                    }
                    else if (sStatus.Contains("STP"))
                    {
                        sStatus = sStatus.Replace("STP", "");
                        oCD.a_enSystemState = SystemState.STOP;
                    }

                    if (sStatus.Contains("-WAR"))
                    {
                        sStatus = sStatus.Replace("-WAR", "");
                        oCD.a_bWarning = true;
                    }
                    else
                    {
                        oCD.a_bWarning = false;
                    }

                    // Example: RUN-WAR[E12]X loses RUN and -WAR, yields the descriptor E12, and
                    // leaves X as the status indicators.
                    if (sStatus.Contains("["))
                    {
                        oCD.a_osErrorDescriptor = sStatus.Substring(sStatus.IndexOf("[") + 1, sStatus.IndexOf("]") - sStatus.IndexOf("[") - 1);
                        sStatus = sStatus.Replace("[" + oCD.a_osErrorDescriptor + "]", "");
                    }
                    else
                    {
                        oCD.a_osErrorDescriptor = "";
                    }                    
                }

                oCD.a_osStatusIndicators = sStatus;

                oCD.a_fLevel = fLevelValue;
                oCD.a_fDetectorValue = fDetectorValue;
                oCD.a_fDetectorTemperature = fDetectorTemperature;
                oCD.a_btActualCalibrationCurve = btCalCurveNumber;                
                // Channel numbers must be 1 to 4; any other number throws, so the line is neither
                // stored nor counted. A repeated channel number in one line overwrites the earlier
                // record.
                aoChannelDatas[uiChannelNumber-1] = oCD;

                uiActiveChannels |= (UInt32)(1 << (byte)(uiChannelNumber-1));
            }
            
            // Taken over only with the line, so a line that fails to decode leaves the mask of the
            // last decoded line.
            a_uiActiveChannels = uiActiveChannels;
            a_oDataList.Add(aoChannelDatas);

            return aoChannelDatas;
        }

        public ChannelMetaData[] decodeLogHeaderString(string p_osLogHeaderString)
        {
            //Reset Metadata
            for (int i = 0; i < 4; i++)
            {
                a_aoMetaData[i].a_osLevelValueUnit = "";
                a_aoMetaData[i].a_osDetectorValueUnit = "";
                a_aoMetaData[i].a_osTemperatureValueUnit = "";
            }


            int iIndex = 0;

            try
            {
                iIndex = 0;
                // The nth match goes to channel n, and the stored unit keeps its brackets, so
                // "Level [mm];" stores [mm]. A fifth match throws past the array and ends only
                // this loop; the first four units are kept.
                foreach (Match oM in  Regex.Matches(p_osLogHeaderString, "Level \\[[^\\]]*\\];"))
                {
                    Match oInnerM = Regex.Match(oM.Value, "\\[[^\\]]*\\]");
                    a_aoMetaData[iIndex++].a_osLevelValueUnit = oInnerM.Value;
                }
            }
            catch (Exception e) { }

            try
            {
                iIndex = 0;
                foreach (Match oM in Regex.Matches(p_osLogHeaderString, "Det Value \\[[^\\]]*\\];"))
                {
                    Match oInnerM= Regex.Match(oM.Value, "\\[[^\\]]*\\]");
                    a_aoMetaData[iIndex++].a_osDetectorValueUnit = oInnerM.Value;
                }
            }
            catch (Exception e) { }

            try
            {
                iIndex = 0;
                foreach (Match oM in Regex.Matches(p_osLogHeaderString, "Det Temperature \\[[^\\]]*\\];"))
                {
                    Match oInnerM= Regex.Match(oM.Value, "\\[[^\\]]*\\]");
                    a_aoMetaData[iIndex++].a_osTemperatureValueUnit = oInnerM.Value;
                }
            }
            catch (Exception e) { }

            return a_aoMetaData;                
        }

        /// <summary>
        /// Replaces the loaded list rather than adding to it. An empty file hands null to the
        /// header decoder, whose regex calls throw inside their own catches, so all units stay
        /// blank.
        /// </summary>
        public void loadLogFile(string p_osFileName)
        {
            System.IO.StreamReader oLogDataFile = null;

            a_oDataList.Clear();            

            try
            {
                //Open Log File for reading
                oLogDataFile = new System.IO.StreamReader(p_osFileName);

                //First Line contains log meta data
                decodeLogHeaderString(oLogDataFile.ReadLine());

                //All further lines make up a data logline
                while (!oLogDataFile.EndOfStream)
                {
                    decodeLogString(oLogDataFile.ReadLine());
                }

            }
            catch (Exception e)
            {
                // Reading stops at the first bad line, and the lines decoded before it stay in
                // ChannelData.
                System.Windows.Forms.MessageBox.Show("Error decoding data log line [" + e.Message + "]");
            }
            finally
            {
                if (oLogDataFile != null)
                {
                    // Runs after both success and failure, so the file handle is released either
                    // way.
                    oLogDataFile.Close();
                }
            }
        }
	}
}

/*
 * Value types for decoded log data: ChannelData is one channel's sample at one time,
 * ChannelMetaData the units of its values, and SystemState the state recorded in each sample.
 */
using System;

namespace LogDataViewerLB452.Control
{
    #region Different Structs Used to Hold Info about File



    public struct ChannelData
    {
        public DateTime a_oDateTime;
        public float a_fLevel;
        public float a_fDetectorValue;
        public float a_fDetectorTemperature;
        public byte a_btActualCalibrationCurve;
        public SystemState a_enSystemState;
        public bool a_bWarning;
        public string a_osErrorDescriptor;
        public string a_osStatusIndicators;
    }

    public struct ChannelMetaData
    {
        
        public string a_osLevelValueUnit;
        public string a_osDetectorValueUnit;
        public string a_osTemperatureValueUnit;
    }

    /// <summary>
    /// A new ChannelData holds 0 here, which is NOT_AVAILABLE.
    /// </summary>
    public enum SystemState
    {
        NOT_AVAILABLE = 0,
        RUN = 1,
        STOP = 2,
        ERROR = 3
    }
    
    #endregion
}

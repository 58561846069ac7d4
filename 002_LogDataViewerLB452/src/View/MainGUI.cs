using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Collections.Generic;
using LogDataViewerLB452.Control;
using SysCommon.DccFiles;
using ZedGraph;
using SysCommon;


namespace LogDataViewerLB452.View
{
    /// <summary>
    /// Exposes one channel's level readings to ZedGraph as points without copying them. It holds
    /// the list by reference, so rows added to it later show up in the curve on the next redraw.
    /// </summary>
    public class LevelPointList : IPointList, ICloneable
    {
        private List<ChannelData []> a_oChannelDataList;
        private byte a_btChannelIndex;
        
        public LevelPointList(List<ChannelData[]> p_oChannelDataList, byte p_btChannelIndex)
        {
            a_oChannelDataList = p_oChannelDataList;
            a_btChannelIndex = p_btChannelIndex;
        }

        #region IPointList Members

        // Number of data entries
        public int Count
        {
            // The count is the number of logged rows, not channels. Every row must contain an
            // entry at the stored channel index.
            get { return a_oChannelDataList.Count; }
        }

        // Get the data point
        public PointPair this[int index]
        {
            get
            {
                // Each point is built fresh on every access. An out-of-range row or channel index
                // throws here, during plotting.
                ChannelData _data = a_oChannelDataList[index][a_btChannelIndex];
                // XDate turns the timestamp into ZedGraph's date axis value, so the X axis must be
                // set to date type.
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
    /// This is the same live view as LevelPointList, but it plots the detector temperature.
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
    /// This is the same live view as LevelPointList, but it plots the detector value.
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
    /// Plots the run state as a 0/1 step signal so it can share a graph with the error curve.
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
                // Only RUN maps to 1. STOP, ERROR and NOT_AVAILABLE all plot as 0.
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
    /// Plots the error state as a 0/1 signal, mirroring RunPointList.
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
                // Only ERROR maps to 1. A warning flag alone does not raise this curve.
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

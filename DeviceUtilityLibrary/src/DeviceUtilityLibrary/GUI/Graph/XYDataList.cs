/*
 * Stores a growable list of float X/Y pairs and serves them to graph code through IXYData by
 * index. Count tracks the list as it is now, and a read at an index that fails, such as -1 or
 * Count, returns 0.0f instead of throwing.
 */
using System;
using System.Collections.Generic;

namespace DeviceUtilityLibrary.GUI.Graph
{
    public struct XYPoint
    {
        public float X;
        public float Y;

        public XYPoint(float p_fX, float p_fY)
        {
            this.X = p_fX;
            this.Y = p_fY;
        }
    }

    public class XYDataList : IXYData
    {
        private List<XYPoint> a_oDataList = new List<XYPoint>();
        /// <summary>
        /// Returns the live list itself, so points added here show up at once in Count, getX and
        /// getY.
        /// </summary>
        public List<XYPoint> DataList { get { return a_oDataList; } }

        public XYDataList()
        {
        }

        #region IXYData Members

        public int Count
        {
            get { return a_oDataList.Count; }
        }

        /// <summary>
        /// Returns the float boxed as object, so a failed index yields a boxed 0.0f.
        /// </summary>
        public object getX(int p_iIndex)
        {
            try
            {
                return a_oDataList[p_iIndex].X;
            }
            catch (Exception)
            {
                return 0.0f;
            }
        }

        public float getY(int p_iIndex)
        {
            try
            {
                return a_oDataList[p_iIndex].Y;
            }
            catch (Exception)
            {
                return 0.0f;
            }
        }

        #endregion
    }
}

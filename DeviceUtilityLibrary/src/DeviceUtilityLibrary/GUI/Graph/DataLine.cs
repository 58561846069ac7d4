/*
 * Holds one data series for a graph: its IXYData source, its drawing attributes and its own
 * numeric vertical axis. autoScaleYAxis sets that axis to the Y range of the data, widened above
 * and below by AutoScaleSpacing times the range, unless the axis is zoomed.
 */
using System;
using System.Drawing;

namespace DeviceUtilityLibrary.GUI.Graph
{
    /// <summary>
    /// This class represents samples of data that can be drawn as curve.
    /// </summary>
    public class DataLine
    {
        string a_osDescription = "";
        Color a_oColor = Color.Red;
        System.Drawing.Drawing2D.DashStyle a_oStyle = System.Drawing.Drawing2D.DashStyle.Solid;
        float a_fLineWidth = 1.0f;
        bool a_bVisible = true;
        IXYData a_oXYDataSet = null;
        /// <summary>
        /// Each line owns its vertical axis, so every series is scaled independently of the others.
        /// </summary>
        AxisNumeric a_oYAxis = new AxisNumeric(AxisOrientation.VERTICAL, AxisPosition.LEFT);
        /// <summary>
        /// Fraction of the Y range that autoScaleYAxis adds on each side; 0.1 adds ten percent
        /// above and ten percent below.
        /// </summary>
        float a_fAutoScaleSpacing = 0.1f;
        bool a_bAutomaticAutoScale = false;

        public string Description
        {
            set { a_osDescription = value; }
            get { return a_osDescription; }
        }

        public Axis YAxis
        {
            get { return a_oYAxis; }
        }

        public IXYData Data
        {
            get { return a_oXYDataSet; }
        }

        public Color Color
        {
            set { a_oColor = value; }
            get { return a_oColor; }
        }

        public System.Drawing.Drawing2D.DashStyle Style
        {
            set { a_oStyle = value; }
            get { return a_oStyle; }
        }

        public float LineWidth
        {
            set { a_fLineWidth = value; }
            get { return a_fLineWidth; }
        }

        public bool Visible
        {
            set { a_bVisible = value; }
            get { return a_bVisible; }
        }

        public float AutoScaleSpacing
        {
            set
            {
                a_fAutoScaleSpacing = value;
            }
            get
            {
                return a_fAutoScaleSpacing;
            }
        }

        public bool AutomaticAutoScale
        {
            set { a_bAutomaticAutoScale = value; }
            get { return a_bAutomaticAutoScale; }
        }

        
        public DataLine(IXYData p_oXYDataSet)
        {
            a_oXYDataSet = p_oXYDataSet;
        }

        public void autoScaleYAxis()
        {
            // A zoomed axis keeps its current range.
            if (!a_oYAxis.Zoomed)
            {
                float fY;
                float fMin = 0;
                float fMax = 0;

                // With no samples, min and max stay 0 and the axis becomes 0 to 0.
                if (a_oXYDataSet.Count > 0)
                {
                    fY = a_oXYDataSet.getY(0);
                    fMin = fY;
                    fMax = fY;
                }

                for (int i = 1; i < a_oXYDataSet.Count; i++)
                {
                    fY = a_oXYDataSet.getY(i);
                    fMin = Math.Min(fY, fMin);
                    fMax = Math.Max(fY, fMax);
                }

                // Example: samples from 2 to 12 with spacing 0.1 give a range of 10 and an axis
                // from 1 to 13.
                a_oYAxis.MaxValue = fMax + (fMax - fMin) * (a_fAutoScaleSpacing);
                a_oYAxis.MinValue = fMin - (fMax - fMin) * (a_fAutoScaleSpacing);
            }
        }
    }
}

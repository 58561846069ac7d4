/*
 * Checks the graph, meter, menu and field controls by the values they compute and the pixels they
 * paint. Axis labels and zoom ranges are read through the axis methods. Drawing is checked by
 * rendering a control to a bitmap with Paint.toBitmap and looking for a colour inside a rectangle.
 * The asserts expect curves in red, meter bars in aqua and axes in black. Tests that raise control
 * events run the control on a form owned by UiThread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DeviceUtilityLibrary.GUI.Graph;
using DeviceUtilityLibrary.GUI.Indicator;
using DeviceUtilityLibrary.GUI.Menu;
using Dratalin.HMI;
using Xunit;

namespace LogDataViewer.Tests
{
    public class GraphTests
    {
        /// <summary>
        /// The labels an axis of the given length shows, in the order Axis.Paint walks them.
        /// </summary>
        private static List<string> labels(Axis p_oAxis, int p_iLength)
        {
            // The axis is laid out for the given length on a throwaway 10x10 bitmap because
            // setPosition takes a Graphics.
            using (Bitmap oBitmap = new Bitmap(10, 10))
            using (Graphics oGraphics = Graphics.FromImage(oBitmap))
                p_oAxis.setPosition(0, 0, p_iLength, oGraphics);
            List<string> aosLabels = new List<string>();
            // fIncreasing is 1 or -1 so one loop serves both directions: multiplying both sides of
            // the test by -1 turns "v <= max" into "v >= max". For 8.6 to 1.4 the expected labels
            // "8 … 2" mean an offset of 0.6 and a step of 1, counting down while v >= 1.4.
            float fIncreasing = p_oAxis.MinValue < p_oAxis.MaxValue ? 1 : -1;
            float fWidth = p_oAxis.getScaleWidth(p_iLength);
            for (float v = p_oAxis.MinValue + fIncreasing * p_oAxis.getOffset(p_iLength); fIncreasing * v <= fIncreasing * p_oAxis.MaxValue; v += fIncreasing * fWidth)
                aosLabels.Add(p_oAxis.getScaleValue(v));
            return aosLabels;
        }

        /// <summary>
        /// The points get x values 10, 20, 30 and so on, so five points span x 10 to 50, the X
        /// range the tests set.
        /// </summary>
        private static XYDataList data(params float[] p_afY)
        {
            XYDataList oData = new XYDataList();
            for (int i = 0; i < p_afY.Length; i++)
                oData.DataList.Add(new XYPoint(10 * (i + 1), p_afY[i]));
            return oData;
        }

        /// <summary>
        /// Labels fall on whole multiples of the step, not on the range ends: 1.4 to 8.6 gives 2
        /// through 8. Over 0 to 5 the step is 0.5, which gives eleven labels.
        /// </summary>
        [Theory]
        [InlineData(1.4f, 8.6f, "2 3 4 5 6 7 8")]
        [InlineData(-8.6f, -1.4f, "-8 -7 -6 -5 -4 -3 -2")]
        [InlineData(8.6f, 1.4f, "8 7 6 5 4 3 2")]
        [InlineData(0f, 5f, "0 0.5 1 1.5 2 2.5 3 3.5 4 4.5 5")]
        public void NumericAxisLabelsFallOnMultiplesOfTheStep(float p_fMin, float p_fMax, string p_osLabels)
        {
            NumericGraph oGraph = new NumericGraph();
            oGraph.XAxis.MinValue = p_fMin;
            oGraph.XAxis.MaxValue = p_fMax;
            // The invariant culture makes fractional labels print with a point, as in "0.5".
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Assert.Equal(p_osLabels, string.Join(" ", labels(oGraph.XAxis, 400)));
        }

        [Fact]
        public void NumericGraphDrawsWithItsOwnFontItsLegendColourAndHidesTheXAxis()
        {
            NumericGraph oGraph = new NumericGraph();
            oGraph.Size = new Size(400, 300);
            oGraph.BackColor = Color.White;
            oGraph.ForeColor = Color.Black;
            oGraph.XAxis.MinValue = 10;
            oGraph.XAxis.MaxValue = 50;
            DataLine oLine = oGraph.addDataLine(data(1, 3, 2, 5, 4));
            oLine.YAxis.MaxValue = 6;
            oLine.Description = "line";
            // The axis font is expected to be the very same instance as the graph's Font.
            Assert.Same(oGraph.Font, oGraph.AxisFont);

            oGraph.Legend.Visible = true;
            oGraph.Legend.BackColor = Color.Yellow;
            Bitmap oShown = Paint.toBitmap(oGraph);
            // The rectangle leaves out two pixels at each edge, so only the graph's inside is
            // searched for the curve and legend colours.
            Rectangle oInside = new Rectangle(2, 2, 396, 296);
            Assert.True(Paint.hasColor(oShown, Color.Red, oInside), "no curve drawn");
            Assert.True(Paint.hasColor(oShown, Color.Yellow, oInside), "legend not filled with its BackColor");

            // Hiding the X axis must change at least one pixel in the band below the grid; the
            // negated All fails only when every pixel there stays the same.
            oGraph.XAxis.Visible = false;
            Bitmap oHidden = Paint.toBitmap(oGraph);
            Rectangle oBelowGrid = new Rectangle(2, 240, 396, 56);
            Assert.False(Enumerable.Range(oBelowGrid.Left, oBelowGrid.Width).All(x =>
                Enumerable.Range(oBelowGrid.Top, oBelowGrid.Height).All(y => oShown.GetPixel(x, y) == oHidden.GetPixel(x, y))),
                "hiding the X axis changed nothing");
        }

        [Fact]
        public void DataGraphLabelsEachPointOnceAndPlotsAcrossTheWholeGrid()
        {
            DataGraph oGraph = new DataGraph();
            oGraph.Size = new Size(400, 300);
            oGraph.BackColor = Color.White;
            // In numeric mode with format "0", the five points must give one label each, 10
            // through 50, with none repeated.
            oGraph.XAxis.DataMode = AxisDataMode.NUMERIC;
            oGraph.XAxis.NumberFormat = "0";
            oGraph.addDataLine(data(0, 1, 0, 1, 0)).YAxis.Position = AxisPosition.LEFT;
            Assert.Equal("10 20 30 40 50", string.Join(" ", labels(oGraph.XAxis, 300)));

            Bitmap oBitmap = Paint.toBitmap(oGraph);
            // The rightmost pixel column that contains red must lie beyond 360 of the 400, so the
            // curve reaches almost to the right edge of the grid.
            int iRightmostCurve = Enumerable.Range(0, 400).Where(x => Paint.hasColor(oBitmap, Color.Red, new Rectangle(x, 0, 1, 300))).Max();
            Assert.True(iRightmostCurve > 360, "curve ends at " + iRightmostCurve);
        }

        [Fact]
        public void BarMeterClampsTheValueAndRepaintsAWiderReadoutWhole()
        {
            BarMeter oMeter = null;
            using (UiThread oUi = new UiThread(() =>
            {
                Form oForm = new Form();
                oMeter = new BarMeter();
                oMeter.SetBounds(0, 0, 120, 250);
                oForm.Controls.Add(oMeter);
                return oForm;
            }))
            {
                oUi.invoke(() =>
                {
                    oMeter.MinValue = 0;
                    oMeter.MaxValue = 100;
                    // The value is expected to clamp to the range: 150 becomes 100 and -5 becomes
                    // 0. An array is clamped like a single value, and an empty array leaves the
                    // value at 100. With MinValue above MaxValue, 150 still becomes 100.
                    oMeter.Value = 150;
                    Assert.Equal(100.0, (double)oMeter.Value);
                    oMeter.Value = -5;
                    Assert.Equal(0.0, (double)oMeter.Value);
                    oMeter.Value = new double[] { 150, 250 };
                    Assert.Equal(100.0, (double)oMeter.Value);
                    oMeter.Value = new double[0];
                    Assert.Equal(100.0, (double)oMeter.Value);
                    oMeter.MinValue = 100;
                    oMeter.MaxValue = 0;
                    oMeter.Value = 150;
                    Assert.Equal(100.0, (double)oMeter.Value);

                    oMeter.MinValue = 0;
                    oMeter.MaxValue = 2000;
                    oMeter.Value = 5;
                    // Refresh paints the one-digit readout first; moving to 1000 makes the readout
                    // four digits wide, and the union of every rectangle invalidated must then be
                    // the whole client area.
                    oMeter.Refresh();
                    Rectangle oInvalid = Rectangle.Empty;
                    oMeter.Invalidated += (s, e) => oInvalid = Rectangle.Union(oInvalid, e.InvalidRect);
                    oMeter.Value = 1000;
                    Assert.Equal(oMeter.ClientRectangle, oInvalid);
                });
            }
        }

        [Fact]
        public void ZoomShowsTheScaledPartOfTheRangeAndTheButtonsZoomInAndOut()
        {
            NumericGraph oGraph = new NumericGraph();
            oGraph.XAxis.MinValue = 0;
            oGraph.XAxis.MaxValue = 1;
            // zoom(0.5) keeps the middle half of 0 to 1, giving 0.25 to 0.75. unZoom restores the
            // full range before each button test, so zoomIn(0.1) must give a span of 0.9 and
            // zoomOut(0.1) a span of 1.1.
            oGraph.XAxis.zoom(0.5f);
            Assert.Equal(0.25, oGraph.XAxis.MinValue, 3);
            Assert.Equal(0.75, oGraph.XAxis.MaxValue, 3);
            oGraph.unZoom();
            oGraph.zoomIn(0.1f);
            Assert.Equal(0.9, oGraph.XAxis.MaxValue - oGraph.XAxis.MinValue, 3);
            oGraph.unZoom();
            oGraph.zoomOut(0.1f);
            Assert.Equal(1.1, oGraph.XAxis.MaxValue - oGraph.XAxis.MinValue, 3);
        }

        [Fact]
        public void ALeftVerticalAxisDrawsItsTicksBesideItsLine()
        {
            NumericGraph oGraph = new NumericGraph();
            Axis oAxis = oGraph.addDataLine(data(1, 2)).YAxis;
            using (Bitmap oBitmap = new Bitmap(400, 300))
            using (Graphics oGraphics = Graphics.FromImage(oBitmap))
            {
                oGraphics.Clear(Color.White);
                // The axis is placed at x 100 with length 200. Black must appear in the band as
                // wide as the axis starting at x 100, and nowhere to the right of it.
                oAxis.setPosition(100, 20, 200, oGraphics);
                Paint.call(oAxis, "Paint", oGraphics);
                Assert.True(Paint.hasColor(oBitmap, Color.Black, new Rectangle(100, 0, oAxis.Width, 300)), "no axis drawn");
                Assert.False(Paint.hasColor(oBitmap, Color.Black, new Rectangle(100 + oAxis.Width, 0, 300 - oAxis.Width, 300)), "ticks drawn right of the axis");
            }
        }

        [Fact]
        public void ALinearScaleAtItsDefaultPlacementIsDrawn()
        {
            LinearScale oScale = new LinearScale();
            using (Bitmap oBitmap = new Bitmap(200, 60))
            using (Graphics oGraphics = Graphics.FromImage(oBitmap))
            {
                oGraphics.Clear(Color.White);
                // The scale is drawn into a 180x40 rectangle with its default placement; any black
                // pixel in the bitmap counts as drawn.
                Paint.call(oScale, "Draw", oGraphics, new Rectangle(10, 10, 180, 40));
                Assert.True(Paint.hasColor(oBitmap, Color.Black, new Rectangle(0, 0, 200, 60)));
            }
        }

        [Fact]
        public void ABarMeterWiderInsideThanTallDrawsTheBarToItsValue()
        {
            BarMeter oMeter = new BarMeter();
            oMeter.SetBounds(0, 0, 100, 110);
            oMeter.CaptionVisible = true;
            oMeter.CaptionText = "Level";
            oMeter.MinValue = 0;
            oMeter.MaxValue = 100;
            // The lambda returns the rightmost column with aqua; the bar end must move right by
            // more than 40 pixels between values 10 and 90.
            Func<int> rightmostBar = () =>
            {
                Bitmap oBitmap = Paint.toBitmap(oMeter);
                return Enumerable.Range(0, 100).Where(x => Paint.hasColor(oBitmap, Color.Aqua, new Rectangle(x, 0, 1, 110))).Max();
            };
            oMeter.Value = 10;
            int iLow = rightmostBar();
            oMeter.Value = 90;
            int iHigh = rightmostBar();
            Assert.True(iHigh - iLow > 40, "bar ends at " + iLow + " for 10 and at " + iHigh + " for 90");
        }

        /// <summary>
        /// The access stub reports SERVICE as the active level on every call.
        /// </summary>
        private class Access : IMenuAccess
        {
            public UserLevel ActiveUserLevel { get { return UserLevel.SERVICE; } }
        }

        [Fact]
        public void AMenuIsDrawnInItsForeColourAndWhenDisabledInItsInactiveColour()
        {
            MenuControl oMenu = new MenuControl(new MenuControlItem("MAIN", null), new Access());
            oMenu.Size = new Size(200, 300);
            oMenu.BackColor = Color.Black;
            oMenu.ForeColor = Color.Yellow;
            Rectangle oAll = new Rectangle(0, 0, 200, 300);
            Bitmap oEnabled = Paint.toBitmap(oMenu);
            Assert.True(Paint.hasColor(oEnabled, Color.Yellow, oAll), "enabled menu not in its ForeColor");
            // When disabled, no pixel may be in the ForeColor yellow, and some pixel must be in
            // InactiveColor.
            oMenu.Enabled = false;
            Bitmap oDisabled = Paint.toBitmap(oMenu);
            Assert.False(Paint.hasColor(oDisabled, Color.Yellow, oAll), "disabled menu in its ForeColor");
            Assert.True(Paint.hasColor(oDisabled, oMenu.InactiveColor, oAll), "disabled menu not in its inactive colour");
        }

        [Fact]
        public void FieldShowsItsBorder()
        {
            Field oField = new Field();
            oField.Size = new Size(60, 30);
            oField.BackColor = Color.White;
            oField.ForeColor = Color.Blue;
            oField.BorderWidth = 2;
            // Pixel (0, 15) lies on the left edge at mid height: a 2-pixel border shows the blue
            // ForeColor there, and with no border the white BackColor shows instead.
            Assert.Equal(Color.Blue.ToArgb(), Paint.toBitmap(oField).GetPixel(0, 15).ToArgb());
            oField.BorderWidth = 0;
            Assert.Equal(Color.White.ToArgb(), Paint.toBitmap(oField).GetPixel(0, 15).ToArgb());
        }
    }
}

/*
 * Checks two things against the host. The free and total space that DirectoryUtil reports for the
 * temp directory are compared with the figures df prints. A drag across a NumericGraph is checked
 * to zoom its X axis to the dragged range. The graph is built and driven only inside UiThread
 * calls.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DeviceUtilityLibrary.GUI.Graph;
using DeviceUtilityLibrary.IO;
using Xunit;

namespace LogDataViewer.Tests
{
    public class Win32StandInTests
    {
        [Fact]
        public void DirectorySpaceIsTheFileSystemsFigure()
        {
            string osDirectory = Path.GetTempPath();
            // -B1 makes df print plain byte counts, and --output keeps only the available and
            // total size columns, in that order.
            Process oDf = Process.Start(new ProcessStartInfo("df", "-B1 --output=avail,size \"" + osDirectory + "\"") { RedirectStandardOutput = true, UseShellExecute = false });
            // Index [1] skips df's header line; in the second line, figure 0 is available bytes
            // and figure 1 is total bytes.
            string[] asFigures = oDf.StandardOutput.ReadToEnd().Split('\n')[1].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            oDf.WaitForExit();

            ulong ulFree = DirectoryUtil.getFreeSpace(osDirectory);
            // Free space can change between the df run and this call, so it need only be within
            // 50e6 bytes either way; the total must match exactly.
            Assert.InRange(ulFree, double.Parse(asFigures[0]) - 50e6, double.Parse(asFigures[0]) + 50e6);
            Assert.Equal(ulong.Parse(asFigures[1]), DirectoryUtil.getTotalSpace(osDirectory));
        }

        [Fact]
        public void DraggingOverTheGraphZoomsToTheDraggedRange()
        {
            NumericGraph oGraph = null;
            DataLine oLine = null;
            using (UiThread oUi = new UiThread(() =>
            {
                Form oForm = new Form();
                oForm.ClientSize = new Size(420, 320);
                oGraph = new NumericGraph();
                oGraph.SetBounds(0, 0, 400, 300);
                oGraph.XAxis.MinValue = 0;
                oGraph.XAxis.MaxValue = 100;
                XYDataList oData = new XYDataList();
                oData.DataList.Add(new XYPoint(0, 0));
                oData.DataList.Add(new XYPoint(100, 1));
                oLine = oGraph.addDataLine(oData);
                oLine.YAxis.Position = AxisPosition.LEFT;
                oForm.Controls.Add(oGraph);
                return oForm;
            }))
            {
                oUi.invoke(() =>
                {
                    // Refresh forces an immediate repaint before the axis width is read and the
                    // mouse events are sent.
                    oGraph.Refresh();
                    // The grid starts right of the left Y axis and ends at the right border.
                    int iGridLeft = 10 + oLine.YAxis.Width;
                    // With a Y axis 40 pixels wide, the grid starts at 50 and is 335 wide, so the
                    // drag runs from 50 + 83 = 133 to 50 + 1005 / 4 = 301.
                    int iGridWidth = 400 - iGridLeft - 15;
                    Paint.call(oGraph, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, iGridLeft + iGridWidth / 4, 50, 0));
                    Paint.call(oGraph, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, iGridLeft + iGridWidth / 2, 100, 0));
                    Paint.call(oGraph, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, iGridLeft + iGridWidth * 3 / 4, 150, 0));
                    Paint.call(oGraph, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, iGridLeft + iGridWidth * 3 / 4, 150, 0));
                    Assert.True(oGraph.XAxis.Zoomed);
                    // The X data spans 0 to 100, so the quarter and three-quarter points map to
                    // about 25 and 75; the ±2 band absorbs integer pixel division.
                    Assert.InRange(oGraph.XAxis.MinValue, 23, 27);
                    Assert.InRange(oGraph.XAxis.MaxValue, 73, 77);
                });
                // After the drag, the graph must still be visible after a forced collection and
                // finalizer pass.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                Assert.True(oUi.invoke(() => oGraph.Visible));
            }
        }
    }
}

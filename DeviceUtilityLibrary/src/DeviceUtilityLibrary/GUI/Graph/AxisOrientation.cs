/*
 * Direction in which an axis runs: vertical or horizontal.
 */
namespace DeviceUtilityLibrary.GUI.Graph
{
    public enum AxisOrientation
    {
        VERTICAL,
        HORIZONTAL
    }
}

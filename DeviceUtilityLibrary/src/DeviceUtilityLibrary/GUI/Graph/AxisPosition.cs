/*
 * Side on which an axis is placed: left or right.
 */
namespace DeviceUtilityLibrary.GUI.Graph
{
    public enum AxisPosition
    {
        LEFT,
        RIGHT
    }
}

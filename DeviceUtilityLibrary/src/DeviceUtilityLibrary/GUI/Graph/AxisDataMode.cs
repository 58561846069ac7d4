/*
 * Kinds of values an axis can label: text, numbers or times.
 */
namespace DeviceUtilityLibrary.GUI.Graph
{
    public enum AxisDataMode
    {
        TEXT,
        NUMERIC,
        TIME
    }
}

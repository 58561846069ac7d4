/*
 * Enumerations for placing chart axes and captions and for choosing default or custom label
 * formatting.
 */
namespace Dratalin.HMI
{
    public enum AxisPlacement {Top, Bottom, Right, Left}
    public enum CaptionPlacement { Top, Bottom }
    public enum LabelFormat {Default, Custom}
}

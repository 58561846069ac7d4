/*
 * Scroll actions a menu can be in: none, up, down or slide.
 */
namespace DeviceUtilityLibrary.GUI.Menu
{
    internal enum ScrollActivity
    {
        NONE,
        UP,
        DOWN,
        SLIDE
    }
}

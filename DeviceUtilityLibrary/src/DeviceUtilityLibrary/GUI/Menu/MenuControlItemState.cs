/*
 * Display states of a menu item: normal, disabled or invisible.
 */
namespace DeviceUtilityLibrary.GUI.Menu
{
    public enum MenuControlItemState
    {
        NORMAL,
        DISABLED,
        INVISIBLE
    }
}

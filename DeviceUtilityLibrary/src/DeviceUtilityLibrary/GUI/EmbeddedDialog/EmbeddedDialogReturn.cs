/*
 * Results an embedded dialog can report, from NOTHING to navigation choices.
 */
namespace DeviceUtilityLibrary.GUI.EmbeddedDialog
{
    public enum EmbeddedDialogReturn
    {
        NOTHING,
        OK,
        CANCEL,
        YES,
        NO,
        NEXT,
        BACK
    }
}

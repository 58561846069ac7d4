namespace DeviceUtilityLibrary.GUI.OnScreenKeyboard
{
    /// <summary>
    /// This enum describes the different possible layout for the onscreen keyboard.
    /// </summary>
    public enum eOnScreenKeyboardLayout
    {
        NUMERIC,
        TEXT
    }
}

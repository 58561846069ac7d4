namespace DeviceUtilityLibrary.GUI.UnitLabel
{
    /// <summary>
    /// Interface to user settings of "temperature unit".
    /// </summary>
    public interface IUnitHandler
    {
        /// <summary>
        /// Returns a unit string according to "temperature unit"-setting.
        /// </summary>
        /// <param name="p_osUnitId">ID of unit string</param>
        /// <returns>Current unit string for the specified unit</returns>
        string getUnit(string p_osUnitId);

        /// <summary>
        /// Converts between original and displayed values for the given unit id.
        /// </summary>
        float convertToUnit(string p_osUnitId, float p_fOriginalValue);
        float convertFromUnit(string p_osUnitId, float p_fConvertedValue);
    }
}

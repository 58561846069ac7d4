namespace DeviceUtilityLibrary.GUI.Menu
{
    /// <summary>
    /// The different possible user levels. 
    /// </summary>
    /// <remarks>
    /// It is assumed, but not forced, that the number of the items reflect
    /// the hierarchy of the user levels (e.g. STANDARD has more rights than BASIC, but less or
    /// equal rights than SERVICE)
    /// </remarks>
    public enum UserLevel
    {
        /// <summary>
        /// NONE is the lowest level.
        /// </summary>
        NONE,
        BASIC,
        STANDARD,
        SERVICE
    }
}

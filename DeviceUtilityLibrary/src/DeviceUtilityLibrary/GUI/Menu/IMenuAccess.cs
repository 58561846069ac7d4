namespace DeviceUtilityLibrary.GUI.Menu
{
    /// <summary>
    /// This I/F is needed by a page on the menu.
    /// </summary>
    public interface IMenuAccess
    {
        /// <summary>
        /// The current user level.
        /// </summary>
        UserLevel ActiveUserLevel 
        { 
            // Pages read this level to decide what is accessible.
            get;
        }
    }
}

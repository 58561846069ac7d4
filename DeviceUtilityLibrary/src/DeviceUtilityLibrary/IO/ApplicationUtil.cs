using System.Windows.Forms;

namespace DeviceUtilityLibrary.IO
{
	public class ApplicationUtil
	{
    /// <summary>
    /// returns the path where the parent application resides
    /// </summary>
    public static string getApplicationPath() {
      // The folder the executable started from, not the current working directory.
      return System.Windows.Forms.Application.StartupPath;
    }
	}
}

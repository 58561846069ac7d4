/*
 * Wraps a file system entry so that ToString gives its short name and Path gives its full path;
 * with a null entry, both throw.
 */
using System.Windows;
using System.IO;

namespace DeviceUtilityLibrary.GUI.EmbeddedDialog
{
    class FileInformation
    {
        private FileSystemInfo a_oFileSystemInfo = null;

        public string Path
        {
            get { return a_oFileSystemInfo.FullName; }
        }


        public FileInformation(FileSystemInfo p_oFileSystemInfo)
        {
            a_oFileSystemInfo = p_oFileSystemInfo;
        }

        public override string ToString()
        {
            return a_oFileSystemInfo.Name;
        }
    }
}

using System.IO;

namespace Com.TalmeRex.Launcher.WinX.Utility
{
    public static class MethodExtensions
    {
        /// <summary>
        /// Checks if the given FileSystemInfo is a directory or not.
        /// </summary>
        /// <param name="fsi">Any object of the FileInfo or DirectoryInfo class</param>
        /// <returns>true-if fsi is of a directory type, false-otherwise</returns>
        public static bool IsDirectory(this FileSystemInfo fsi)
        {
            // A missing or null entry counts as not a directory. Exists reflects state cached by
            // the FileSystemInfo object and may need Refresh.
            if (fsi == null || !fsi.Exists)
            {
                return false;
            }

            return (fsi.Attributes & FileAttributes.Directory) == FileAttributes.Directory;
        }

        /// <summary>
        /// Checks if the given FileSystemInfo is First class citizen of application or it is hidden
        /// </summary>
        public static bool IsVisible(this FileSystemInfo fsi)
        {
            // A missing or null entry counts as not visible. Only the Hidden attribute is checked.
            if (fsi == null || !fsi.Exists)
            {
                return false;
            }

            return (fsi.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden;
        }
    }
}

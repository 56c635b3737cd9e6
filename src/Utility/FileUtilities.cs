/*
 * Reads, writes and clears files through the Java.IO API, turning read and write failures into
 * toasts built from string resources and the file name instead of throwing. Writing replaces the
 * whole file, reading joins every line into one string, and clearing deletes the entries of a
 * directory while ignoring any error.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Java.IO;
using Java.Lang;
using Java.Util;

namespace Com.TalmeRex.Launcher.WinX.Utility
{
    class FileUtilities
    {
        /// <summary>
        /// Write string to file (overwrites file if already exists)
        /// </summary>
        public static async Task<bool> WriteToFileAsync(MainActivity mainActivity, string directory, string fileName, string content)
        {
            try
            {
                // The file is resolved as fileName inside directory; creating it first means a
                // missing file is not an error, but a missing directory makes CreateNewFile throw
                // and ends in the catch.
                var file = new Java.IO.File(directory, fileName);
                if(!file.Exists())
                {
                    file.CreateNewFile();
                }

                using (FileWriter fileWriter = new FileWriter(file))
                {
                    await fileWriter.WriteAsync(content);
                    fileWriter.Flush();
                    return true;
                }
            }
            catch
            {
                // Any failure, whether creating, opening or writing, gives a toast plus false, so
                // callers only need to check the returned flag.
                string message = string.Format(mainActivity.GetString(Resource.String.error_writing_string_to_file), fileName);
                Utilities.ShowToast(mainActivity, message);
                return false;
            }
        }

        public static string ReadFromFile(MainActivity mainActivity, string directory, string fileName)
        {
            string text = string.Empty;
            try
            {
                var file = new Java.IO.File(directory, fileName);

                // Check file existence
                if (!file.Exists())
                {
                    string message = string.Format(mainActivity.GetString(Resource.String.file_not_exists), fileName);
                    Utilities.ShowToast(mainActivity, message);
                    return text;
                }

                // Scanner.NextLine strips line terminators and the pieces are appended with
                // nothing between them, so a file holding "ab", a newline, then "cd" reads back as
                // "abcd".
                using (Scanner scanner = new Scanner(file))
                {
                    while (scanner.HasNextLine)
                    {
                        text += scanner.NextLine();
                    }
                }
            }
            catch
            {
                string message = string.Format(mainActivity.GetString(Resource.String.error_reading_file), fileName);
                Utilities.ShowToast(mainActivity, message);
            }

            return text;
        }

        internal static async Task ClearDirectoryAsync(string directoryPath)
        {
            try
            {
                var file = new Java.IO.File(directoryPath);

                if(file.Exists())
                {
                    var files = await file.ListFilesAsync();
                    foreach (var item in files.ToList())
                    {
                        // Java's delete removes only files and empty directories, so non-empty
                        // subdirectories stay; any exception is swallowed by the empty catch.
                        item.Delete();
                    }
                }
            }
            catch { }
        }
    }
}

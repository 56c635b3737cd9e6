/*
 * Wraps SharpZipLib's FastZip to extract an archive beside itself or to archive a whole directory
 * recursively, and reports any exception as false instead of throwing.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;

namespace Com.TalmeRex.Launcher.WinX.Utility
{
    public class ZipUtility
    {
        public static bool TryUnzip(string zipFileName)
        {
            try
            {
                FastZip fastZip = new();
                var lastIndex = zipFileName.LastIndexOf(".zip");
                var destinationFolder = zipFileName;
                // Cuts at the last '.zip', so '/data/themes.zip' extracts into '/data/themes';
                // with no '.zip' after the first character, the destination is the file name
                // itself.
                if (lastIndex > 0)
                {
                    destinationFolder = zipFileName.Substring(0, lastIndex);
                }
                fastZip.ExtractZip(zipFileName, destinationFolder, null);
                return true;
            }
            catch 
            {
                return false;
            }
        }

        public static bool TryZip(string sourceDirectory)
        {
            try
            {
                // The archive is written next to the folder, e.g. '/data/themes' becomes
                // '/data/themes.zip'.
                var zipFileName = sourceDirectory + ".zip";
                FastZip fastZip = new();
                bool recurse = true;
                string filter = String.Empty;
                fastZip.CreateZip(zipFileName, sourceDirectory, recurse, filter, filter);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}

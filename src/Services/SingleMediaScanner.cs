/*
 * Asks Android's media scanner to index either one file or the direct contents of one folder. The
 * constructor records the single path or lists the folder's files. Scan connects, and
 * OnMediaScannerConnected then scans the stored path through the connection, or the listed files
 * through the static ScanFile. OnScanCompleted disconnects.
 */
using System.Linq;
using Android.Media;
using Android.Net;
using Com.TalmeRex.Launcher.WinX.FileExplorer;
using Java.IO;

namespace Com.TalmeRex.Launcher.WinX.Services
{
    public class SingleMediaScanner : Java.Lang.Object, MediaScannerConnection.IMediaScannerConnectionClient, MediaScannerConnection.IOnScanCompletedListener
    {
        private readonly MainActivity mainActivity;
        private MediaScannerConnection scannerConnection;
        private string fileOrFolderAbsolutePath;
        private File[] filesToScan;

        public SingleMediaScanner(MainActivity mainActivity, string fileOrFolderAbsolutePath, bool isFolder = false)
        {
            this.mainActivity = mainActivity;
            scannerConnection = new MediaScannerConnection(mainActivity, this);

            if (!isFolder)
            {
                this.fileOrFolderAbsolutePath = fileOrFolderAbsolutePath;
            }
            else
            {
                File file = new File(fileOrFolderAbsolutePath);
                // Only direct children are listed; ListFiles gives null when the path cannot be
                // listed, and then nothing is scanned.
                filesToScan = file.ListFiles();
            }
        }

        public void Scan()
        {
            try
            {
                scannerConnection.Connect();
            }
            catch
            {
            }
        }

        public void OnMediaScannerConnected()
        {
            try
            {
                // A single path takes precedence. Folder scans go through the static
                // MediaScannerConnection.ScanFile with no completion listener, so OnScanCompleted
                // is not called for them.
                if (!string.IsNullOrEmpty(fileOrFolderAbsolutePath))
                {
                    var fileMimeType = MimeHelper.GetMimeType(fileOrFolderAbsolutePath);
                    scannerConnection.ScanFile(fileOrFolderAbsolutePath, fileMimeType);
                }
                else if (filesToScan != null && filesToScan.Length > 0)
                {
                    var paths = filesToScan.Select(t => t.AbsolutePath).ToList();
                    var pathsArray = paths.ToArray();

                    // MIME types are built in the same order as the paths, so index i of both
                    // arrays refers to the same file.
                    var filesMimeTypes = paths.Select(t => MimeHelper.GetMimeType(t)).ToList();
                    var filesMimeTypesArray = filesMimeTypes.ToArray();

                    MediaScannerConnection.ScanFile(mainActivity, pathsArray, filesMimeTypesArray, null);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Disconnects once the single-file scan reports completion, whatever the resulting uri.
        /// </summary>
        public void OnScanCompleted(string path, Uri uri)
        {
            try
            {
                scannerConnection.Disconnect();
            }
            catch
            {
            }
        }
    }
}

/*
 * Result of a file action: the state it ended in and the final file name.
 */
using Com.TalmeRex.Launcher.WinX.Utility;

namespace Com.TalmeRex.Launcher.WinX.Data
{
    public class FileCopyResultData
    {
        public FileActionState FileActionState { get; set; }

        public string FinalFileName { get; set; }
    }
}

using System.IO;
using Com.TalmeRex.Launcher.WinX.Utility;
using Xunit;

namespace WinX.Tests
{
    /// <summary>J60's error path: an archive that is not there is not extracted.</summary>
    public class ZipUtilityTests
    {
        [Fact]
        public void UnzipOfAMissingArchiveFails()
        {
            string root = Directory.CreateTempSubdirectory("winx-zip").FullName;
            Assert.False(ZipUtility.TryUnzip(Path.Combine(root, "none.zip")));
        }
    }
}

using System.IO;
using Com.TalmeRex.Launcher.WinX.Utility;
using Xunit;

namespace WinX.Tests
{
    /// <summary>J60's core: a folder zipped beside itself comes back whole when the archive is extracted.</summary>
    public class ZipUtilityTests
    {
        [Fact]
        public void J60_ZipThenUnzipRestoresTheFolder()
        {
            string root = Directory.CreateTempSubdirectory("winx-zip").FullName;
            string folder = Path.Combine(root, "Photos");
            Directory.CreateDirectory(Path.Combine(folder, "2026"));
            File.WriteAllText(Path.Combine(folder, "2026", "note.txt"), "hello");

            Assert.True(ZipUtility.TryZip(folder));
            Assert.True(File.Exists(folder + ".zip"));

            Directory.Delete(folder, true);
            Assert.True(ZipUtility.TryUnzip(folder + ".zip"));
            Assert.Equal("hello", File.ReadAllText(Path.Combine(folder, "2026", "note.txt")));
        }

        [Fact]
        public void UnzipOfAMissingArchiveFails()
        {
            string root = Directory.CreateTempSubdirectory("winx-zip").FullName;
            Assert.False(ZipUtility.TryUnzip(Path.Combine(root, "none.zip")));
        }
    }
}

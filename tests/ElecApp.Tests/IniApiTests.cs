/*
 * Checks that IniApi writes a key, reads it back, and replaces it in place. The file is written
 * under a folder built by GetFilePath, and the file's exact text is checked at the end. Read wraps
 * GetPrivateProfileString with a 256-character buffer.
 */
namespace ElecApp.Tests
{
    using System.IO;
    using System.Text;
    using Xunit;

    public class IniApiTests
    {
        private static string Read(string section, string key, string def, string path)
        {
            StringBuilder value = new StringBuilder(256);
            IniApi.GetPrivateProfileString(section, key, def, value, value.Capacity, path);
            return value.ToString();
        }

        [Fact]
        public void WrittenValueReadsBackAndIsReplaced()
        {
            string folder = IniApi.GetFilePath("IniTest");
            Directory.CreateDirectory(folder);
            // Removes any file left by an earlier run, so the final text starts from nothing;
            // File.Delete does not throw when the file is absent.
            File.Delete(Path.Combine(folder, "elecapp.ini"));
            string path = IniApi.GetFullPath("IniTest", "elecapp.ini");

            Assert.NotEqual(0, IniApi.WritePrivateProfileString("Port", "Name", "/dev/ttyUSB0", path));
            Assert.NotEqual(0, IniApi.WritePrivateProfileString("Baud", "Rate", "9600", path));
            Assert.Equal("/dev/ttyUSB0", Read("Port", "Name", "", path));

            Assert.NotEqual(0, IniApi.WritePrivateProfileString("Port", "Name", "中继器", path));
            Assert.Equal("中继器", Read("Port", "Name", "", path));
            Assert.Equal("9600", Read("Baud", "Rate", "", path));
            Assert.Equal("无", Read("Port", "Type", "无", path));
            // Replacing a value keeps its line where it was, sections stay in the order they were
            // first written, and lines end with \n. Reading with a default value, as for
            // Port/Type, adds nothing to the file.
            Assert.Equal("[Port]\nName=中继器\n[Baud]\nRate=9600\n", File.ReadAllText(Path.Combine(folder, "elecapp.ini")));
        }
    }
}

/*
 * Tests MyUntil's settings reading and writing, and its signature hash. The constructor copies the
 * shipped config/setting.ini into a unique temp folder and points MyUntil's private static path at
 * that folder through reflection. Dispose restores the path and deletes the folder, so each test
 * starts from an unmodified copy. The tests check that a value written can be read back, that a
 * second write replaces it without touching other groups, that unwritten entries read as null, and
 * that MD5Encrypt returns uppercase hex.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace 酒店叫醒系统.Tests
{
    public class SettingsTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "wakeup-settings-" + Guid.NewGuid().ToString("N"));
        private readonly FieldInfo path = typeof(MyUntil).GetField("path", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly string oldPath;

        public SettingsTests()
        {
            // Application.StartupPath is the test host's folder: point MyUntil at a copy of the shipped file.
            Directory.CreateDirectory(Path.Combine(dir, "config"));
            // The shipped file must be in the test output folder; if it is absent, File.Copy
            // throws and every test fails in the constructor.
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "setting.ini");
            File.Copy(shipped, Path.Combine(dir, "config", "setting.ini"));
            oldPath = (string)path.GetValue(null);
            // path holds the folder that contains config/setting.ini, not the file itself.
            path.SetValue(null, dir);
        }

        public void Dispose()
        {
            path.SetValue(null, oldPath);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void WrittenValueIsReadBackAndReplacedBySecondWrite()
        {
            MyUntil.setXmlFileValue(MyUntil.agcControlNode, MyUntil.enable, "1");
            MyUntil.setXmlFileValue(MyUntil.echoControlNode, MyUntil.mode, "3");
            Assert.Equal("1", MyUntil.getXmlFileValue(MyUntil.agcControlNode, MyUntil.enable));

            MyUntil.setXmlFileValue(MyUntil.agcControlNode, MyUntil.enable, "0");
            Assert.Equal("0", MyUntil.getXmlFileValue(MyUntil.agcControlNode, MyUntil.enable));
            // Rewriting the agc group left the echo group's value untouched.
            Assert.Equal("3", MyUntil.getXmlFileValue(MyUntil.echoControlNode, MyUntil.mode));
        }

        [Fact]
        public void MissingGroupOrKeyReadsAsNull()
        {
            MyUntil.setXmlFileValue(MyUntil.noiseSupNode, MyUntil.enable, "1");
            // Each test gets a fresh copy, so writes from other tests are not visible here.
            Assert.Null(MyUntil.getXmlFileValue(MyUntil.agcControlNode, MyUntil.enable));
            Assert.Null(MyUntil.getXmlFileValue(MyUntil.noiseSupNode, MyUntil.mode));
        }

        [Fact]
        public void SignatureIsUpperCaseMd5Hex()
        {
            // The MD5 digest of "abc" as 32 uppercase hex digits.
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", MyUntil.MD5Encrypt("abc"));
        }
    }
}

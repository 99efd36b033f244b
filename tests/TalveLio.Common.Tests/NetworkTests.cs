/*
 * Checks the share and window helpers on a runtime without the Windows DLLs they call. ConnectDisk
 * wraps the load failure in MainException, the disconnect and map helpers return -1, and
 * ForegroundWindow lets the TypeLoadException through. Share names and empty arguments are checked
 * before any DLL call is reached. The write-permission probe is checked on a local folder, along
 * with the address and host name parsing of Network.
 */
using System;
using System.IO;
using TalveLio.Common.Exceptions;
using TalveLio.Common.Util;
using Xunit;

namespace TalveLio.Common.Tests
{
    /// <summary>Util Network, NetUse and WindowUtil: their Windows DLL calls fail under Mono the way their code handles it.</summary>
    [Collection("lib")]
    public class NetworkTests
    {
        [Fact]
        public void ShareConnectionFailsAsItsCodeHandlesAMissingDll()
        {
            // The inner exception only has to be some TypeLoadException. DllNotFoundException and
            // EntryPointNotFoundException both derive from it, so the assertion holds whichever
            // one the runtime raises.
            var e = Assert.Throws<MainException>(() => NetUse.ConnectDisk("srv", "share", "user", "pw"));
            Assert.IsAssignableFrom<TypeLoadException>(e.InnerException);
            Assert.Equal(-1, NetUse.DisConnectDisk(@"\\srv\share"));
            Assert.Equal(-1, NetUse.DisConnectMapDisk("Z:", @"\\srv\share"));
            Assert.Equal(-1, NetUse.MapDisk("Z:", @"\\srv\share"));
            Assert.ThrowsAny<TypeLoadException>(() => WindowUtil.ForegroundWindow(IntPtr.Zero));
        }

        [Fact]
        public void ShareNamesAreCheckedBeforeConnecting()
        {
            // A name without the leading double backslash, one with no share, and one with an
            // extra folder level are each rejected with an ArgumentException whose message says
            // which part is wrong.
            Assert.Contains("指定されていません", Assert.Throws<ArgumentException>(() => NetUse.ConnectDisk("share")).Message);
            Assert.Contains("指定が不正", Assert.Throws<ArgumentException>(() => NetUse.ConnectDisk(@"\\srv")).Message);
            Assert.Contains("指定が不正", Assert.Throws<ArgumentException>(() => NetUse.ConnectDisk(@"\\srv\share\sub")).Message);
            Assert.Contains("サーバ名", Assert.Throws<ArgumentException>(() => NetUse.ConnectDisk(@"\\\share")).Message);
            // Assert.Throws matches the exact type, so an empty share or drive name must raise
            // ArgumentNullException itself, not just any ArgumentException.
            Assert.Throws<ArgumentNullException>(() => NetUse.ConnectDisk("srv", "", "u", "p"));
            Assert.Throws<ArgumentNullException>(() => NetUse.MapDisk("", @"\\srv\share"));
            string sep = Path.DirectorySeparatorChar.ToString();
            // GetPath puts two separators before the server and one before the share. GetUser adds
            // the domain prefix only when a domain is given.
            Assert.Equal(sep + sep + "srv" + sep + "share", NetUse.GetPath("srv", "share"));
            Assert.Equal(new[] { "DOM" + sep + "u", "u" }, new[] { NetUse.GetUser("u", "DOM"), NetUse.GetUser("u", "") });
        }

        [Fact]
        public void WriteCheckCreatesAndDeletesATestFile()
        {
            string dir = TestDir.Fresh("share");
            // IsKakikomiKengen proves write access by creating a test file in the folder and
            // deleting it, so the folder is empty afterwards. Given a file path, it answers false.
            Assert.True(NetUse.IsKakikomiKengen(dir));
            Assert.Empty(Directory.GetFiles(dir));
            File.WriteAllText(Path.Combine(dir, "file"), "");
            Assert.False(NetUse.IsKakikomiKengen(Path.Combine(dir, "file")));
            Assert.True(NetUse.IsExist(dir));
            Assert.False(NetUse.IsExist(Path.Combine(dir, "none")));
        }

        [Fact]
        public void IpAddressesAreTakenAsTheyAreAndHostNamesPassThrough()
        {
            // Surrounding spaces are trimmed before parsing, so a padded address counts as an IP
            // address and GetIpString returns it trimmed.
            Assert.True(Network.IsIPAddress(" 10.0.0.1 "));
            Assert.False(Network.IsIPAddress("host"));
            Assert.False(Network.IsIPAddress(""));
            Assert.Equal("10.0.0.1", Network.GetIpString(" 10.0.0.1"));
            Assert.Equal("host", Network.GetHost("host "));
            // A blank name gives null, while a malformed numeric address fails with CPUT_0108.
            Assert.Null(Network.GetIPAddress(" "));
            Assert.Equal("CPUT_0108", Assert.Throws<MainException>(() => Network.GetIPAddress("999.1")).ErrorCode);
        }
    }
}

/*
 * Exercises the two per-process singletons LoginEnv and Tanmatu against the shipped environment
 * files. It also covers the Tanmatu settings file round trip, the VirtualDesktop folder remapping
 * and the Proxy address remapping. LoginEnvTests ends DbManager and LoginEnv before each test, and
 * LoginEnv and Tanmatu after it, so every test gets a fresh instance from GetInstance.
 * TanmatuTests ends DbManager around each test and saves to its own temp file. Both classes are in
 * the "lib" collection, so xUnit runs them one after another with the rest of that collection,
 * which matters because they change shared singletons and files on disk.
 */
using System;
using System.IO;
using TalveLio.Common.DaoBase;
using Xunit;

namespace TalveLio.Common.Tests
{
    /// <summary>
    /// The login environment (LoginEnv) of the shipped environment: CNF/Login.xml compiled into RUN/Login.dat,
    /// read by a process of one application type (as is Tanmatu). No DbManager runs: the singletons are ended
    /// around each test.
    /// </summary>
    [Collection("lib")]
    public class LoginEnvTests : IDisposable
    {
        /// <summary>
        /// Path of the compiled login file. Tests delete or overwrite it and rely on GetInstance to
        /// build it again from Login.xml.
        /// </summary>
        private static readonly string LoginDat = ConstData.GetLoginFolder() + "/Login.dat";

        public LoginEnvTests()
        {
            // Both singletons are ended before each test, so GetInstance builds a new LoginEnv
            // instead of returning one left by an earlier test.
            DbManager.End();
            LoginEnv.End();
        }

        public void Dispose()
        {
            LoginEnv.End();
            // Tanmatu is ended as well because OneApplicationTypePerProcess creates it. Otherwise
            // its Normal application type would stay fixed for the rest of the collection.
            Tanmatu.End();
        }

        [Fact]
        public void LoginXmlCompiledIntoLoginDat()
        {
            // Deleting the compiled file forces GetInstance to compile Login.xml again, so the
            // File.Exists check that follows proves the compile step ran.
            File.Delete(LoginDat);
            LoginEnv env = LoginEnv.GetInstance(ApplicationType.Normal);
            Assert.True(File.Exists(LoginDat));
            Assert.Equal(new[] { "talvelio", "01", "001", "01" },
                new[] { env.UserId, env.SyozokuKyokuCode, env.SyozokuJigyosyoCode, env.SyozokuShisyoCode });
            Assert.Equal(OnLineMode.On, env.OnLine);
            // GetKinouSeigen(menu, n) reads one permission character of the menu. '1' grants, '0'
            // refuses, and '2' grants only while OnLine is On.
            Assert.True(env.GetKinouSeigen(100, 1));    // '1'
            Assert.False(env.GetKinouSeigen(100, 2));   // '0'
            Assert.True(env.GetKinouSeigen(100, 3));    // '2' on line
        }

        [Fact]
        public void OnLineOnlyFunctionIsRefusedOffLine()
        {
            LoginEnv env = LoginEnv.GetInstance(ApplicationType.Normal);
            // Switching the instance to Off changes the answer only for the '2' entry; the '1'
            // entry still grants.
            env.OnLine = OnLineMode.Off;
            Assert.False(env.GetKinouSeigen(100, 3));
            Assert.True(env.GetKinouSeigen(100, 1));
        }

        [Fact]
        public void FunctionsNotGrantedAreRefused()
        {
            LoginEnv env = LoginEnv.GetInstance(ApplicationType.Normal);
            Assert.False(env.GetKinouSeigen(999, 1));       // no such menu
            Assert.False(env.GetKinouSeigen(100, 4));       // beyond the menu's permissions
            Assert.False(env.GetKinouSeigen(100, 1001));    // beyond its ten strings
            // KinouSeigenWithCache keeps the permission of the menu it was asked about. Asking for
            // menu 999 after menu 100 must not reuse menu 100's grant.
            Assert.True(env.KinouSeigenWithCache(100, 1));
            Assert.False(env.KinouSeigenWithCache(999, 1)); // not the permission of the menu asked before
        }

        [Fact]
        public void OneApplicationTypePerProcess()
        {
            // The first GetInstance of each singleton fixes its application type for the process.
            // A later call with another type throws instead of returning the existing instance.
            LoginEnv.GetInstance(ApplicationType.Normal);
            Tanmatu.GetInstance(ApplicationType.Normal);
            var login = Assert.Throws<DaoBaseException>(() => LoginEnv.GetInstance(ApplicationType.Batch));
            var tanmatu = Assert.Throws<DaoBaseException>(() => Tanmatu.GetInstance(ApplicationType.Batch));
            // The two singletons report the same refusal with different codes, and the LoginEnv
            // message names the refused type.
            Assert.Equal(new[] { "DAO_00001", "DAO_00032" }, new[] { login.ErrorCode, tanmatu.ErrorCode });
            Assert.Equal("LoginEnvは既に別のアプリケーション種別で作成されているため、アプリケーション種別(Batch)では取得できません。", login.Message);
            Assert.StartsWith("Tanmatuは既に別の", tanmatu.Message);
        }

        [Fact]
        public void UnreadableLoginDatIsRefused()
        {
            // Text that is not a compiled login makes the read fail with DAO_00001, and the
            // message carries the file path.
            File.WriteAllText(LoginDat, "no login");
            try
            {
                var e = Assert.Throws<DaoBaseException>(() => LoginEnv.GetInstance(ApplicationType.Normal));
                Assert.Equal("DAO_00001", e.ErrorCode);
                Assert.StartsWith("ログイン情報ファイル(" + LoginDat + ")の読込みに失敗しました。", e.Message);
            }
            finally
            {
                File.Delete(LoginDat);      // compiled again from Login.xml by the next start
            }
        }
    }

    /// <summary>
    /// The terminal settings (Tanmatu) of the shipped environment, CNF/TalveLio.Common.Tanmatu.env, and the
    /// remapping read from its own settings files: RUN/VirtualDesktop.cnf beside the library and CNF/Proxy.xml.
    /// </summary>
    [Collection("lib")]
    public class TanmatuTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own temp file, so Save never overwrites the shipped env file
        /// or another test's file.
        /// </summary>
        private readonly string mFile = Path.Combine(Path.GetTempPath(), "tanmatu_" + Guid.NewGuid().ToString("N") + ".env");

        public TanmatuTests()
        {
            DbManager.End();
        }

        public void Dispose()
        {
            File.Delete(mFile);
            DbManager.End();
        }

        [Fact]
        public void LoadCheckSaveAndTheImportYears()
        {
            Tanmatu tm = Tanmatu.Load(Tanmatu.XMLFile);
            // Check(true) returns an empty string when every value passes; otherwise it returns a
            // message naming a bad value.
            Assert.Equal("", tm.Check(true));
            Assert.Equal(new object[] { (short)1, "127.0.0.1", "***34544", "01" }, new object[] { tm.MachineType, tm.DbServerIp, tm.SockPort, tm.KyokuCd });

            // Adding 2025 with true makes it an import year, and IsNendo also answers true for it.
            // 2024 was never added, so it is not an import year.
            tm.AddTorikomiYear(2025, true);
            Assert.True(tm.IsTorikomi(2025));
            Assert.True(tm.IsNendo(2025));
            Assert.False(tm.IsTorikomi(2024));

            tm.DbPort = "5432";
            // Save takes the instance and the target path. The port is encrypted only in the file:
            // the in-memory DbPort stays plain, and Load decrypts it again.
            tm.Save(tm, mFile);
            Assert.DoesNotContain("5432", File.ReadAllText(mFile));     // the port is written encrypted
            Assert.Equal("5432", tm.DbPort);
            Tanmatu back = Tanmatu.Load(mFile);
            Assert.Equal(new[] { "5432", "***34544", "127.0.0.1" }, new[] { back.DbPort, back.SockPort, back.DbServerIp });
            // The added year survives the round trip and comes back as the TorikomiYear array.
            Assert.Equal(new short[] { 2025 }, back.TorikomiYear);
        }

        [Fact]
        public void CheckRefusesASettingOutOfRange()
        {
            Tanmatu tm = Tanmatu.Load(Tanmatu.XMLFile);
            // A site level of 4 is out of range. Once 2 is set, the check passes that value and
            // reports the bad ServerType instead.
            tm.KyotenLevel = 4;
            Assert.Equal("拠点レベルの値が不正", tm.Check(true));
            tm.KyotenLevel = 2;
            tm.ServerType = "9";
            Assert.Equal("サーバタイプの値が不正", tm.Check(true));
            tm.MachineType = 3;                             // stand-alone: no server settings checked
            Assert.Equal("", tm.Check(true));
            // 4 is not a valid machine type, so the machine type itself is refused.
            tm.MachineType = 4;
            Assert.Equal("マシンタイプの値が不正", tm.Check(true));
        }

        [Fact]
        public void AddTorikomiYearSwitchesAListedYear()
        {
            // The shipped file has an empty UseYearList. Replacing it lists 2024 with flag 0, so
            // the year is known but not switched on.
            File.WriteAllText(mFile, File.ReadAllText(Tanmatu.XMLFile).Replace("<UseYearList />", "<UseYearList><string>2024,0</string></UseYearList>"));
            Tanmatu tm = Tanmatu.Load(mFile);
            Assert.False(tm.IsTorikomi(2024));
            // For a year already listed, AddTorikomiYear flips its flag rather than adding a
            // second entry, so UseYearList keeps a single 2024 line.
            tm.AddTorikomiYear(2024, true);
            Assert.True(tm.IsTorikomi(2024));
            tm.AddTorikomiYear(2024, false);
            Assert.False(tm.IsTorikomi(2024));
            Assert.Equal(new[] { "2024,0" }, tm.UseYearList);     // still listed, switched off
        }

        [Fact]
        public void UnreadableSettingsAreRefused()
        {
            // A non-numeric MachineType makes Load fail with DAO_00032. The message gives the path
            // and the step that failed.
            File.WriteAllText(mFile, "<Tanmatu><MachineType>one</MachineType></Tanmatu>");
            var e = Assert.Throws<DaoBaseException>(() => Tanmatu.Load(mFile));
            Assert.Equal("DAO_00032", e.ErrorCode);
            Assert.StartsWith("端末設定ファイル(" + mFile + ")の読込みに失敗しました。 step=file Load", e.Message);
        }

        [Fact]
        public void VirtualDesktopMovesTheSettingsFolder()
        {
            string cnf = ConstData.GetCnfFolder();
            // VirtualDesktop is another singleton. Its InOperation flag and DriveName decide which
            // folder ConstData returns for CNF.
            VirtualDesktop vd = VirtualDesktop.GetInstance();
            Assert.False(vd.InOperation);
            vd.InOperation = true;
            vd.DriveName = "X";
            vd.Save();                                      // RUN/VirtualDesktop.cnf beside the library
            // Ending the singleton makes the next GetInstance read the saved file back, which
            // proves the settings were persisted.
            VirtualDesktop.End();
            try
            {
                Assert.True(VirtualDesktop.GetInstance().InOperation);
                // While in operation, the settings folder moves to the CNF folder on drive X.
                Assert.Equal("X:/CNF", ConstData.GetCnfFolder());
            }
            finally
            {
                // The reset runs in finally so that a failed assertion never leaves the remapped
                // folder in place for later tests.
                VirtualDesktop.GetInstance().InOperation = false;
                VirtualDesktop.GetInstance().Save();        // not in operation: the file is removed
                VirtualDesktop.End();
            }
            // Once the file is removed and the singleton ended, CNF resolves to its original
            // folder again.
            Assert.Equal(cnf, ConstData.GetCnfFolder());
        }

        [Fact]
        public void ProxyRemapsTheDatabaseAddress()
        {
            var proxy = new Proxy();
            proxy.DbItemList.Add(new DbItem { Key = "127.0.0.1", IP = "localhost", Port = "5432", DbName = "talvelio" });
            proxy.Save();                                   // CNF/Proxy.xml, read by the start under DEBUG_CONNECT
            try
            {
                // Starting the manager reads Proxy.xml, and an empty ErrMsg means the start
                // reported no error.
                DbManager mgr = DbManager.GetInstance("", ApplicationType.Normal);
                Assert.Equal("", mgr.ErrMsg);
                ConnectInfo info = mgr.DbEnv.DbConnectInfo.GetConnectInfo(0, null, DbServer.Server);
                // The connection info keeps the original address in IpOrg and the remapped one in
                // Ip, and the server connection opens with the remapped values.
                Assert.Equal(new[] { "localhost", "127.0.0.1", "5432", "talvelio" }, new[] { info.Ip, info.IpOrg, info.Port, info.DbName });
                Assert.True(mgr.GetCtrl(DbServer.Server).IsOpen());
            }
            finally
            {
                // Removing Proxy.xml in finally keeps later manager starts on the unmapped
                // address.
                File.Delete(Proxy.XMLFile);
            }
        }
    }
}

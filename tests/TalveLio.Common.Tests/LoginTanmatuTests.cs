using System;
using System.IO;
using System.Linq;
using TalveLio.Common.DaoBase;
using Xunit;

namespace TalveLio.Common.Tests
{
    /// <summary>
    /// The login environment (LoginEnv) of the shipped environment: CNF/Login.xml compiled into RUN/Login.dat,
    /// read by a process of one application type. No DbManager runs: the singletons are ended around each test.
    /// </summary>
    [Collection("lib")]
    public class LoginEnvTests : IDisposable
    {
        private static readonly string LoginDat = ConstData.GetLoginFolder() + "/Login.dat";

        public LoginEnvTests()
        {
            DbManager.End();
            LoginEnv.End();
        }

        public void Dispose()
        {
            LoginEnv.End();
        }

        [Fact]
        public void LoginXmlCompiledIntoLoginDat()
        {
            File.Delete(LoginDat);
            LoginEnv env = LoginEnv.GetInstance(ApplicationType.Normal);
            Assert.True(File.Exists(LoginDat));
            Assert.Equal(new[] { "talvelio", "01", "001", "01" },
                new[] { env.UserId, env.SyozokuKyokuCode, env.SyozokuJigyosyoCode, env.SyozokuShisyoCode });
            Assert.Equal(OnLineMode.On, env.OnLine);
            Assert.True(env.GetKinouSeigen(100, 1));    // '1'
            Assert.False(env.GetKinouSeigen(100, 2));   // '0'
            Assert.True(env.GetKinouSeigen(100, 3));    // '2' on line
        }

        [Fact]
        public void OnLineOnlyFunctionIsRefusedOffLine()
        {
            LoginEnv env = LoginEnv.GetInstance(ApplicationType.Normal);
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
            Assert.True(env.KinouSeigenWithCache(100, 1));
            Assert.False(env.KinouSeigenWithCache(999, 1)); // not the permission of the menu asked before
        }

        [Fact]
        public void OneApplicationTypePerProcess()
        {
            LoginEnv.GetInstance(ApplicationType.Normal);
            var e = Assert.Throws<DaoBaseException>(() => LoginEnv.GetInstance(ApplicationType.Batch));
            Assert.Equal("DAO_00001", e.ErrorCode);
            Assert.Equal("LoginEnvは既に別のアプリケーション種別で作成されているため、アプリケーション種別(Batch)では取得できません。", e.Message);
        }

        [Fact]
        public void UnreadableLoginDatIsRefused()
        {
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
}

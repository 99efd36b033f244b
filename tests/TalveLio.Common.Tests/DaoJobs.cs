using System;
using System.Data;
using System.IO;
using System.Linq;
using TalveLio.Common.DaoAdapter;
using TalveLio.Common.DaoBase;
using Xunit;

namespace TalveLio.Common.Tests
{
    /// <summary>
    /// One start of DbManager on the shipped environment (TalveLio.Common/env, laid beside the test
    /// assembly by the build), shared by the tests of one database: the manager is a process singleton.
    /// </summary>
    public abstract class DaoStart : IDisposable
    {
        public readonly DbManager Mgr;

        protected DaoStart(ApplicationType applType)
        {
            DbManager.End();
            Mgr = DbManager.GetInstance("", applType);
        }

        public void Dispose()
        {
            DbManager.End();
        }
    }

    /// <summary>
    /// The DAO jobs (README "DAO environment"), run by DaoPostgresTests and DaoSqliteTests on their database.
    /// </summary>
    public abstract class DaoJobs
    {
        protected const short Nendo = 2024;
        protected readonly DbManager Mgr;

        protected DaoJobs(DaoStart start)
        {
            Mgr = start.Mgr;
        }

        /// <summary>The control the start opened for every area.</summary>
        protected abstract DbServer Server { get; }

        /// <summary>The schema of the system tables (group 7).</summary>
        protected abstract string SysSchema { get; }

        protected DbControl Ctrl => Mgr.GetCtrl(Server);

        [Fact]
        public void StartOnTheShippedEnvironment()
        {
            bool local = Server == DbServer.Local;      // all-local: the start created the SQLite files it opens
            Assert.Equal("", Mgr.ErrMsg);
            Assert.Null(Mgr.ErrException);
            Assert.Equal(Server, Mgr.GetDefConnect("1"));
            Assert.Equal(local ? DbSystem.SQLite : DbSystem.Npgsql, Ctrl.DbSystem);
            Assert.True(Ctrl.IsOpen());
            Assert.True(Mgr.BinCtrl.IsOpen());
            Assert.Equal(local ? RootPath.BinRunPath + "/bin.dbf" : "", Ctrl.DbFile);
            Assert.Equal(local ? RootPath.Path + "/SYS/MNG/sys.dbf" : "", Ctrl.GetAttchDbFile("MNG_sys"));
        }
    }
}

using TalveLio.Common.DaoBase;
using TalveLio.Common.Exceptions;
using Xunit;

namespace TalveLio.Common.Tests
{
    /// <summary>The shipped environment all-server (Tanmatu MachineType 1): PostgreSQL on 127.0.0.1, set up by .ci/run.</summary>
    public class PgStart : DaoStart
    {
        public PgStart() : base(ApplicationType.Normal) { }
    }

    [Collection("lib")]
    public class DaoPostgresTests : DaoJobs, IClassFixture<PgStart>
    {
        public DaoPostgresTests(PgStart start) : base(start) { }

        protected override DbServer Server => DbServer.Server;
        protected override string SysSchema => "sys";

        [Fact]
        public void MissingDatabaseIsDatabaseNotFound()
        {
            var ctrl = new DbControl(DbServer.RemoteServer) { ConnectInfo = new ConnectInfo { Ip = "127.0.0.1", DbName = "dao_none" } };
            var e = Assert.Throws<MainException>(() => ctrl.Open());
            Assert.Equal(35808, e.MessageId);     // ADP_00061: SQLSTATE 3D000
        }
    }
}

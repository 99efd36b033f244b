/*
 * Checks TableListInfo, which decides whether a table number is in scope for a function. It reads
 * the code stored for that table and function in a bin_TableList table. The PgStart fixture starts
 * one manager for the whole class, and tests take either its server connection or its SQLite
 * program connection, because some codes apply to only one of them. Constructor overloads pick the
 * kind, site level and office code, and with them which table and column are read. IsTaisyo with
 * one argument uses the function given to the constructor; the two-argument form names the
 * function first.
 */
using TalveLio.Common.DaoBase;
using Xunit;

namespace TalveLio.Common.Tests
{
    /// <summary>
    /// Table eligibility (TableListInfo) per function from the bin_TableList tables of the shipped program
    /// database (env/BIN/TalveLio.Common.System.sql), the manager started all-server. The shipped terminal is at
    /// site level 2 with 局コード 01, the login 国営 (KokueiHojyoKbn 0): bin_TableList_K, column ListAry2.
    /// </summary>
    [Collection("lib")]
    public class TableListInfoTests : IClassFixture<PgStart>
    {
        private readonly DbControl mServer;
        private readonly DbControl mLocal;       // the program database, SQLite

        public TableListInfoTests(PgStart start)
        {
            // Both connections come from the fixture's manager, so the class never starts a
            // manager of its own.
            mServer = start.Mgr.GetCtrl(DbServer.Server);
            mLocal = start.Mgr.GetCtrl(DbServer.Program);
        }

        [Fact]
        public void TablesOfAFunction()
        {
            // For function 1, table 703 is both in scope and primary in scope, while table 715 is
            // not in scope.
            var list = new TableListInfo(mServer, 1);
            Assert.True(list.IsTaisyo(703));
            Assert.True(list.IsPimaryTaisyo(703));
            Assert.False(list.IsTaisyo(715));
        }

        [Fact]
        public void ServerOnlyAndLocalOnly()
        {
            var server = new TableListInfo(mServer, 2);
            var local = new TableListInfo(mLocal, 2);
            // Code '2' holds only on the server connection and code '3' only on the local program
            // database, so the same table answers differently per connection.
            Assert.Equal(new[] { true, false }, new[] { server.IsTaisyo(703), local.IsTaisyo(703) });      // '2'
            Assert.Equal(new[] { false, true }, new[] { server.IsTaisyo(3, 703), local.IsTaisyo(3, 703) });  // '3'
        }

        [Fact]
        public void PrimaryOnly()
        {
            // Code '8' makes the table primary only: IsPimaryTaisyo is true while IsTaisyo is
            // false.
            var list = new TableListInfo(mServer, 4);        // '8'
            Assert.False(list.IsTaisyo(703));
            Assert.True(list.IsPimaryTaisyo(703));
        }

        [Fact]
        public void ServerTypeCodes()
        {
            var list = new TableListInfo(mServer, 5);
            Assert.Equal(new[] { false, false }, new[] { list.IsTaisyo(5, 703), list.IsTaisyo(6, 703) });
            // Functions 5 and 6 stay out of scope until ServerType is set. With type 1, function 5
            // qualifies and function 6 still does not.
            list.ServerType = "1";
            Assert.Equal(new[] { true, false }, new[] { list.IsTaisyo(5, 703), list.IsTaisyo(6, 703) });
        }

        [Fact]
        public void OtherCodesAndTablesNotListed()
        {
            // Function 7's codes are read by position. Only the granting codes answer true; other
            // codes, a position past the end of the list, and a table without a row all answer
            // false.
            var list = new TableListInfo(mServer, 7);
            Assert.True(list.IsTaisyo(703));                // '9'
            Assert.False(list.IsTaisyo(8, 703));            // 'A'
            Assert.False(list.IsTaisyo(9, 703));            // '0'
            Assert.False(list.IsTaisyo(13, 703));           // beyond the list
            Assert.False(list.IsTaisyo(801));               // no row
        }

        [Fact]
        public void InstallReadsFunction12OfListAry2()
        {
            // Even though site level 3 is passed, function 20 is answered from function 12 of
            // ListAry2.
            var list = new TableListInfo(0, 3, mServer, 20);  // site level 3 would read ListAry3
            Assert.True(list.IsTaisyo(703));
            Assert.False(list.IsTaisyo(715));
            Assert.True(list.IsTaisyo(301));                // 301 and 304 always
        }

        [Fact]
        public void ListOfTheSiteLevelAndKind()
        {
            // With office code 99 and site level 1, the lookup reads ListAry1 of the K table.
            Assert.Equal("1", new TableListInfo(0, 1, "99", mServer, 8).GetTaisyo(8, 703));    // K, ListAry1
            Assert.Equal("9", new TableListInfo(1, -1, mServer, 1).GetTaisyo(1, 703));         // 補助: H
            // The two Briladex modes read the A table, each at its own level, so they return
            // different codes for the same table and function.
            var kijyun = new TableListInfo(1, -1, mServer, 1) { Briladex = TableListInfo.BriladexMode.基準管理サーバ };
            var aric = new TableListInfo(1, -1, mServer, 1) { Briladex = TableListInfo.BriladexMode.ARICツール };
            Assert.Equal(new[] { "8", "2" }, new[] { kijyun.GetTaisyo(1, 703), aric.GetTaisyo(1, 703) });   // A, at their own level

            Tanmatu tm = Tanmatu.GetInstance();
            string debug = tm.DebugString;
            // Adding TABLELIST_D to the terminal's debug string makes the lookup read the D table.
            // The old string is restored in finally because the Tanmatu instance is shared by the
            // whole collection.
            tm.DebugString += " TABLELIST_D";
            try
            {
                Assert.Equal("A", new TableListInfo(mServer, 1).GetTaisyo(1, 703));               // D
            }
            finally
            {
                tm.DebugString = debug;
            }
        }

        [Fact]
        public void SiteLevelAndOfficeMustAgree()
        {
            // Site level 1 does not agree with the shipped office code 01, and the lookup throws
            // DAO_00001 with both values in the message.
            var e = Assert.Throws<DaoBaseException>(() => new TableListInfo(0, 1, mServer, 1).IsTaisyo(703));
            Assert.Equal("DAO_00001", e.ErrorCode);
            Assert.Equal("拠点レベルと局コードが一致しません。局レベル=1,局コード=01", e.Message);
            // Site level 4 is rejected, with the bad value in the message.
            Assert.Equal("拠点レベルが不正です。値=4", Assert.ThrowsAny<System.Exception>(() => new TableListInfo(0, 4, mServer)).Message);
        }

        [Fact]
        public void FunctionIdIsNeeded()
        {
            // When the constructor was given no function ID, asking with function 0 throws instead
            // of answering false.
            var e = Assert.Throws<DaoBaseException>(() => new TableListInfo(mServer).IsTaisyo(0, 703));
            Assert.Equal("機能IDが設定されていません。", e.Message);
        }
    }
}

namespace TalveLio.Common.DaoAdapter
{
    /// <summary>
    /// SQLiteファイルのロック種別（SQLiteDbLock.DebugLock）
    /// 既定値(0)のNoLockの時はロック／アンロックを行いません。
    /// </summary>
    public enum LockType
    {
        /// <summary>ロック／アンロックを行わない（SQLITE_NOLOCK）</summary>
        NoLock = 0,
        /// <summary>ロック／アンロックを行う</summary>
        Lock = 1,
        /// <summary>アンロックのみ行う（SQLITE_UNLOCKONLY）</summary>
        UnLockOnly = 2
    }

    /// <summary>
    /// DBアクセス結果出力モード（ConnectionAdapter.DebugMode）
    /// </summary>
    public enum Debug
    {
        /// <summary>なし</summary>
        None = 0,
        /// <summary>ログ出力</summary>
        LogPrint = 1,
        /// <summary>ログファイル出力</summary>
        LogFile = 2
    }
}

// 参照（using）のみされている名前空間
namespace TalveLio.Common.DaoAdapter.DaoRdb { }
namespace TalveLio.Common.DaoAdapter.Common { }
namespace TalveLio.Common.DaoAdapter.Partner { }
namespace TalveLio.Common.DaoAdapter.DaoHttp.common { }

/*
 * Holds one table master entry as plain public fields, each starting at zero, an empty string or
 * false. Initialize puts an existing instance back to exactly those starting values, so one object
 * can be filled again for another entry without leftovers from the last.
 */
using System.Data.Common;
namespace TalveLio.Common.DaoBase
{
    /// <summary>
    /// テーブルマスタ情報クラス
    /// </summary>
    public class TableInfo
    {
        // グループＩＤ
        public short GroupId = 0;
        // テーブルＩＤ
        public short TableId = 0;
        // 名称
        public string Name = "";
        // テーブル名
        public string TableName = "";
        // 表示名
        public string DspName = "";
        // 表示名（主キー用）
        public string DspNamePri = "";
        // 入力オプション
        public string Opt = "";
        // バージョン
        public int Ver = 0;
        // 並び順
        public int Sort = 0;
        // 主キーフィールドＩD
        public short PrimaryId = 0;
        // 履歴主キーフィールドＩD
        public short HPrimaryId = 0;
        // 経過主キーフィールドＩD
        public short KPrimaryId = 0;
        // テーブル種別
        public string Syubetsu = "";
        // バージョン情報転送テーブルカタログＩＤ
        public short VerCatlogId = 0;

        public short TestFlag = 0;

        public bool TempTable = false;

        /// <summary>
        /// クラスの初期値設定
        /// </summary>
        public void Initialize()
        {
            // Every field is reset here, including TestFlag and TempTable. A field added to the
            // class but not to this list would keep its old value across reuse.
            this.GroupId = 0;
            this.TableId = 0;
            this.Name = "";
            this.DspName = "";
            this.DspNamePri = "";
            this.TableName = "";
            this.Opt = "";
            this.Ver = 0;
            this.Sort = 0;
            this.PrimaryId = 0;
            this.HPrimaryId = 0;
            this.KPrimaryId = 0;
            this.Syubetsu = "";
            this.VerCatlogId = 0;
            this.TestFlag = 0;
            this.TempTable = false;
        }
    }
}

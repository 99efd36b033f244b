/*
 * Carries the key values passed as SQL parameters. Initialize restores the defaults, and NewCopy
 * returns a separate instance holding the same values.
 */
namespace TalveLio.Common.DaoBase
{
    /// <summary>
    /// SQLパラメータクラス
    /// </summary>
    public class TableParam
    {
        public string 領域区分 = "1";
        public short 年度 = 0;
        public long 積算書ＩＤ = 0;
        public int 積算書整理番号 = 0;
        public string 局コード = "";
        public short 工事別工事連番 = 0;

        /// <summary>
        /// クラスの初期値設定
        /// </summary>
        public void Initialize()
        {
            this.領域区分 = "1"; // 積算本体として常に「1」をセットしておく
            this.年度 = 0;
            this.積算書ＩＤ = 0;
            this.積算書整理番号 = 0;
            this.局コード = "";
            this.工事別工事連番 = 0;
        }

        public TableParam NewCopy()
        {
            // Every field is either a value type or an immutable string. Copying them one by one
            // therefore gives a copy that can be changed without affecting this instance.
            TableParam Prm = this;
            TableParam NewPrm = new TableParam();
            NewPrm.領域区分 = Prm.領域区分;
            NewPrm.年度 = Prm.年度;
            NewPrm.積算書ＩＤ = Prm.積算書ＩＤ;
            NewPrm.積算書整理番号 = Prm.積算書整理番号;
            NewPrm.局コード = Prm.局コード;
            NewPrm.工事別工事連番 = Prm.工事別工事連番;

            return NewPrm;

        }
    }
}

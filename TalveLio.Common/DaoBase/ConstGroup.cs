/*
 * Defines the short group IDs and converts between them, their short text codes and the 分類 codes.
 * GetName maps an ID to a code such as "SKC", and GetIndex reverses it by scanning indexes 1 to 50
 * through GetId, which maps the slots 22 to 24 onto the IDs 18, 33 and 40. BunruiToGroup and
 * GroupToBunrui translate to and from 分類, where 基準データ needs the table ID to pick one of four
 * codes. 名称 reads the field names by reflection, and the Is methods classify IDs.
 */
using System;
using System.Reflection;

namespace TalveLio.Common.DaoBase
{
    /// <summary>
    /// グループ定数クラス
    /// </summary>
    public static class ConstGroup
    {
        //基本ファイル
        public const short マスタ系 = 0;
        public const short システムマスタ = 1;
        public const short 基準マスタ = 2;
        public const short アカウント = 3;
        public const short 環境データ = 4;
        public const short 変換データ = 5;
        public const short プログラム = 6;
        public const short 制御データ = 7;
        public const short 実行データ = 8;
        public const short 基準データ = 10;     //旧:カレントデータ
        public const short 積算体系 = 11;
        public const short 工事工種体系 = 12;
        public const short 明細ブロック = 13;
        public const short 施工単価 = 14;
        public const short 基礎単価 = 15;
        public const short 基準データソート = 16;
        public const short 積算書データ = 17;
        public const short 積算書コンテナ = 18;
        public const short 業務支援 = 19;
        public const short 業務支援２層 = 20;
        public const short 施工条件集計 = 34;
        public const short 施工条件集計基準データ = 35;
        public const short 施工条件集計統計データ = 36;
        /// <summary>
        /// The highest ID; GetIndex scans up to this value, so the IDs 33 to 50 are also reached
        /// directly by their own number.
        /// </summary>
        public const short R3データ = 50;

        public const short 基礎単価ワーク = 33;
        public const short 外部連動データ = 40;
        /// <summary>
        /// GroupId_Max (21) lies just above the contiguous IDs 0 to 20. The _IDX values 22 to 24
        /// give 積算書コンテナ, 基礎単価ワーク and 外部連動データ slots after it; GetId(short) turns each back into its
        /// ID, e.g. 23 → 33.
        /// </summary>
        public const short GroupId_Max = 21;
        public const short 積算書コンテナ_IDX = 22;
        public const short 基礎単価ワーク_IDX = 23;
        public const short 外部連動データ_IDX = 24;
        //
        // グループ名称取得
        //
        public static string GetName(short groupId)
        {
            // Starts empty: IDs without a case, such as マスタ系 (0), 21 or any _IDX value, return "".
            // All codes are upper case, which GetIndex relies on after upper-casing its input.
            string name = "";
            switch (groupId)
            {
                case ConstGroup.システムマスタ:
                    name = "SMT";
                    break;
                case ConstGroup.基準マスタ:
                    name = "KMT";
                    break;
                case ConstGroup.基礎単価:
                    name = "BMT";
                    break;
                case ConstGroup.基準データ:
                    name = "STD";
                    break;
                case ConstGroup.積算体系:
                    name = "SST";
                    break;
                case ConstGroup.工事工種体系:
                    name = "KKT";
                    break;
                case ConstGroup.明細ブロック:
                    name = "MBK";
                    break;
                case ConstGroup.施工単価:
                    name = "SKT";
                    break;
                case ConstGroup.アカウント:
                    name = "ACT";
                    break;
                case ConstGroup.環境データ:
                    name = "ENV";
                    break;
                case ConstGroup.積算書データ:
                    name = "SKS"; //積算書データ
                    break;
                case ConstGroup.プログラム:
                    name = "PRG";
                    break;
                case ConstGroup.業務支援:
                    name = "GMT";
                    break;
                case ConstGroup.業務支援２層:
                    name = "GMT2";
                    break;
                case ConstGroup.制御データ:
                    name = "CTL";
                    break;
                case ConstGroup.積算書コンテナ:
                    name = "SKC";
                    break;
                case ConstGroup.実行データ:
                    name = "BIN";
                    break;
                case ConstGroup.基準データソート:
                    name = "KSO";
                    break;
                case ConstGroup.変換データ:
                    name = "CNV";
                    break;
                case ConstGroup.基礎単価ワーク:
                    name = "BTP";
                    break;
                case ConstGroup.外部連動データ:
                    name = "EXT";
                    break;
                case ConstGroup.施工条件集計:
                    name = "SJSG";
                    break;
                case ConstGroup.施工条件集計基準データ:
                    name = "SJSGK";
                    break;
                case ConstGroup.施工条件集計統計データ:
                    name = "SJSGT";
                    break;
                case ConstGroup.R3データ:
                    name = "R3DATA";
                    break;
                default:
                    break;
            }
            return name;
        }

        /// <summary>
        /// コード「分類」を「グループID」に変換
        /// </summary>
        /// <param name="id">コード</param>
        /// <returns>グループID</returns>
        public static short BunruiToGroup(short id)
        {
            // Not one-to-one: 分類 3, 4, 5 and 6 all give 基準データ (10), so GroupToBunrui needs a table
            // ID to go back. Codes without a case, e.g. 0 or 17, return -1.
            switch (id)
            {
                case 1: return ConstGroup.システムマスタ;
                case 2: return ConstGroup.基準マスタ;
                case 8: return ConstGroup.基礎単価;
                case 3: return ConstGroup.基準データ;
                case 4: return ConstGroup.基準データ;
                case 5: return ConstGroup.基準データ;
                case 6: return ConstGroup.基準データ;
                case 9: return ConstGroup.アカウント;
                case 10: return ConstGroup.環境データ;
                case 12: return ConstGroup.積算書データ;
                case 11: return ConstGroup.プログラム;
                case 14: return ConstGroup.業務支援;
                case 7: return ConstGroup.基準データソート;
                case 15: return ConstGroup.制御データ;
                case 13: return ConstGroup.変換データ;
                case 16: return ConstGroup.外部連動データ;
                default: return -1;
            }
        }

        /// <summary>
        /// [グループ]と[テーブル]から「分類」を検索する
        /// </summary>
        /// <param name="groupId">[グループ]</param>
        /// <param name="tableId">[テーブル]</param>
        /// <returns>「分類」</returns>
        public static short GroupToBunrui(short groupId, short tableId)
        {
            // Groups that map to a single 分類 ignore tableId; groups with no case here, such as
            // 積算体系 (11), return -1.
            switch (groupId)
            {
                case ConstGroup.システムマスタ: return 1;
                case ConstGroup.基準マスタ: return 2;
                case ConstGroup.基礎単価: return 8;
                case ConstGroup.アカウント: return 9;
                case ConstGroup.環境データ: return 10;
                case ConstGroup.積算書データ: return 12;
                case ConstGroup.プログラム: return 11;
                case ConstGroup.業務支援: return 14;
                case ConstGroup.基準データソート: return 7;
                case ConstGroup.制御データ: return 15;
                case ConstGroup.変換データ: return 13;
                case ConstGroup.外部連動データ: return 16;
                case ConstGroup.基準データ:
                    // Only 基準データ depends on the table ID: its tens digit 1 to 4 picks 分類 3 to 6,
                    // e.g. 1032 → 5 and 1044 → 6, and BunruiToGroup(5) gives 10 again. Any other
                    // table ID, such as 1036 or 1014, breaks out and returns -1.
                    switch (tableId)
                    {
                        case 1011:
                        case 1012:
                        case 1013:
                            return 3;
                        case 1021:
                        case 1022:
                        case 1023:
                            return 4;
                        case 1031:
                        case 1032:
                        case 1033:
                        case 1035:
                        case 1034:
                            return 5;
                        case 1041:
                        case 1042:
                        case 1043:
                        case 1045:
                        case 1044:
                            return 6;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
            return -1;
        }

        /// <summary>
        /// groupId引数（文字列型）の逆引き
        /// </summary>
        /// <param name="groupId">groupId</param>
        /// <returns>groupName</returns>
        public static string GetName2(short groupId)
        {
            // Passes GetName's result through UtilDao.ToUpper2, so for an unknown ID it passes ""
            // along.
            return UtilDao.ToUpper2(GetName(groupId));
        }

        //
        // 指定インデックスのグループIDを取得
        //
        public static short GetId(short index)
        {
            // Only the three _IDX slots are remapped; every other value, including IDs such as 18
            // or 33 and -1, comes back unchanged.
            switch (index)
            {
                case ConstGroup.積算書コンテナ_IDX: return ConstGroup.積算書コンテナ;
                case ConstGroup.基礎単価ワーク_IDX: return ConstGroup.基礎単価ワーク;
                case ConstGroup.外部連動データ_IDX: return ConstGroup.外部連動データ;
                default: return index;
            }
        }

        //
        // 指定したグループ名のグループIDを取得
        //
        public static short GetId(string grpName)
        {
            // GetIndex already returns a group ID, and none it can return lies in 22 to 24, so
            // this outer GetId leaves it as is: GetId("btp") → 33, and an unknown name → -1.
            return GetId(ConstGroup.GetIndex(grpName));
        }

        //
        // 指定したグループ名のインデックスを取得
        //
        public static short GetIndex(string grpName)
        {
            // Upper-casing makes the match case-insensitive; a null name throws here. Example:
            // "skc" becomes "SKC", matches at i = 18 and returns 18 before slot 22 is reached;
            // "BTP" first matches at i = 23, where GetId gives 33.
            string upGrpName = grpName.ToUpper();        // 大文字に変換
            short groupId = 0;                            // グループID
            // グループ数分チェック
            for (short i = 1; i <= ConstGroup.R3データ; i++)
            {
                groupId = ConstGroup.GetId(i);
                if (upGrpName.Equals(ConstGroup.GetName(groupId)))
                {
                    // 一致したらグループIDを返す
                    return groupId;
                }
            }
            // 一致しなかったら負数を返す
            return -1;
        }

        public static string 名称(short groupId)
        {
            // 基準データソート gets a fixed label instead of its field name. For the rest, Type.GetType
            // with a bare name finds the type in this assembly, GetFields lists its public fields
            // (all short constants here, so the unboxing cast holds), and the first field with an
            // equal value names the group, e.g. 12 → "工事工種体系". Values are distinct, so field order
            // does not matter; 21 yields "GroupId_Max" and an unknown ID yields "".
            if (groupId == ConstGroup.基準データソート) return "インデックス";
            Type grp = Type.GetType("TalveLio.Common.DaoBase.ConstGroup");
            if (grp == null) throw new Exception("TalveLio.Common.DaoBase.ConstGroupが見つからない");
            FieldInfo[] groups = grp.GetFields();
            foreach (FieldInfo fi in groups)
            {
                if ((short)fi.GetValue(null) == groupId) return fi.Name;
            }
            return "";
        }

        //
        // マスタ系グループかを判定
        //
        public static bool IsMstGroup(short group)
        {
            // Defaults to true, so any ID not among the seven listed, including unknown IDs and
            // -1, counts as a master group.
            bool ret = true;
            switch (group)
            {
                case ConstGroup.基準データ:
                case ConstGroup.基準データソート:
                case ConstGroup.基礎単価:
                case ConstGroup.基礎単価ワーク:
                case ConstGroup.業務支援:
                case ConstGroup.積算書データ:
                case ConstGroup.積算書コンテナ:
                    ret = false;
                    break;
                default:
                    break;
            }
            return ret;
        }
        public static bool IsKjnGroup(short group)
        {
            // True only for 基準データ, 基礎単価 and 基礎単価ワーク.
            bool ret = false;
            switch (group)
            {
                case ConstGroup.基準データ:
                case ConstGroup.基礎単価:
                case ConstGroup.基礎単価ワーク:
                    ret = true;
                    break;
                default:
                    break;
            }
            return ret;
        }
        /// <summary>
        /// 年度の判定
        /// </summary>
        /// <param name="group">グループ</param>
        /// <returns>判定結果</returns>
        public static bool IsNendo(short group)
        {
            // Unlike IsKjnGroup, 基礎単価ワーク is not included, while 基準データソート, 業務支援 and 積算書コンテナ are;
            // unknown IDs give false.
            bool ret = false;
            switch (group)
            {
                case ConstGroup.基準データ:
                case ConstGroup.基準データソート:
                case ConstGroup.基礎単価:
                case ConstGroup.業務支援:
                case ConstGroup.積算書コンテナ:
                    ret = true;
                    break;
                default:
                    break;
            }
            return ret;
        }
    }

}

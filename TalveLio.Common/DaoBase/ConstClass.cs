/*
 * Holds constants shared by the record, table and view classes and turns a ClassType into its name
 * part. ClassTypeName returns "Rec", "Table" or "View" for the three enum members; any other
 * value, such as a short cast to ClassType, falls to the default branch and yields an empty
 * string.
 */
namespace TalveLio.Common.DaoBase
{
    //==========================================================
    //  レコード、テーブル、ビュー クラスの関連定数
    //==========================================================
    /// <summary>
    /// レコード、テーブル、ビュー クラスの関連定数
    /// </summary>
    public static class ConstClass
    {
        //==========================================================
        //  レコード、テーブル、ビュー　クラスで定義されている定数
        //==========================================================
        public const string STANDERD_NAMESPACE = "TalveLio.Common.DaoStandard";     //基準データ系
        public const string ASB_GROUP = "Group";                        //グループ系
        /// <summary>
        /// クラスタイプ 最大値
        /// </summary>
        public const short ClassType_Max = 4;
        //
        // クラスタイプ名称取得
        //
        public static string ClassTypeName(ClassType clsType)
        {
            // Starts empty so an undefined value, e.g. (ClassType)3, returns "" instead of
            // throwing; callers have to treat "" as no match.
            string name = "";
            switch (clsType)
            {
                case ClassType.REC:
                    name = "Rec";
                    break;
                case ClassType.TABLE:
                    name = "Table";
                    break;
                case ClassType.VIEW:
                    name = "View";
                    break;
                default:
                    break;
            }
            return name;
        }
        /// <summary>
        /// クラスの種類
        /// </summary>
        public enum ClassType : short
        {
            /// <summary>
            /// レコード
            /// </summary>
            REC = 0,
            /// <summary>
            /// テーブル
            /// </summary>
            TABLE = 1,
            /// <summary>
            /// ビュー
            /// </summary>
            VIEW = 2,
        }
    }
}

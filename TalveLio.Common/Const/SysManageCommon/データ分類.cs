/*
 * Numbers data categories from 1 to 16 and gives each one a display name. データ分類名称 first handles
 * two values whose displayed label differs from the field identifier, then falls back to
 * reflecting over the class's fields and returning the matching field name. For example, 12 gives
 * "積算書データ", while 7 gives "インデックス" rather than "基準データソート".
 */
using System;
using System.Reflection;

namespace TalveLio.Common.Const.SysManageCommon
{
    /// <summary>
    /// データ分類
    /// </summary>
    public static class データ分類
    {
        /// <summary>システムマスタ</summary>
        public const short システムマスタ = 1;
        /// <summary>基準マスタ</summary>
        public const short 基準マスタ = 2;
        /// <summary>積算体系</summary>
        public const short 積算体系 = 3;
        /// <summary>工事工種体系</summary>
        public const short 工事工種体系 = 4;
        /// <summary>明細ブロック</summary>
        public const short 明細ブロック = 5;
        /// <summary>施工単価</summary>
        public const short 施工単価 = 6;
        /// <summary>インデックス</summary>
        public const short 基準データソート = 7;
        /// <summary>基礎単価</summary>
        public const short 基礎単価 = 8;
        /// <summary>アカウント</summary>
        public const short アカウントデータ = 9;
        /// <summary>環境データ</summary>
        public const short 環境データ = 10;
        /// <summary>プログラム</summary>
        public const short プログラム = 11;
        /// <summary>積算書データ</summary>
        public const short 積算書データ = 12;
        /// <summary>変換データ</summary>
        public const short 変換データ = 13;
        /// <summary>業務支援</summary>
        public const short 業務支援 = 14;
        /// <summary>制御データ</summary>
        public const short 制御データ = 15;
        /// <summary>外部連動データ</summary>
        public const short 外部連動データ = 16;

        /// <summary>
        /// 指定したデータ分類より該当する分類名を取得する。
        /// </summary>
        /// <param name="bunrui"></param>
        /// <returns></returns>
        public static string データ分類名称(short bunrui)
        {
            // This check must run before the reflection loop, which would otherwise return the
            // identifier "基準データソート".
            if (bunrui == データ分類.基準データソート)
            {
                return "インデックス";
            }
            
            // The same applies here: 9 shows as "アカウント", not "アカウントデータ".
            if (bunrui == データ分類.アカウントデータ)
            {
                return "アカウント";
            }
				
            Type type = Type.GetType("TalveLio.Common.Const.SysManageCommon.データ分類");

            if (type == null)
            {
                throw new Exception("TalveLio.Common.Const.SysManageCommon.データ分類が見つからない");
            }

            foreach (FieldInfo fi in type.GetFields())
            {
                // Each public field must be a short for this unboxing cast to succeed.
                if ((short)fi.GetValue(null) == bunrui)
                {
                    return fi.Name;
                }
            }

            // Returned for 0, 17 and any other value that has no constant.
            return "";
        }

    }
}

/*
 * Detail categories for totalling supplied goods, numbered 0 for unspecified through 4. The class
 * offers a full display name, a shortened name for printing, and the list of real categories. None
 * of the three produces an entry for 指定無し, so unspecified rows get a blank name and are left out
 * of the list.
 */
using System;
using System.Collections.Generic;

namespace TalveLio.Common.Const.SysazaCommon
{
    /// <summary>
    /// 支給品集計詳細区分
    /// </summary>
    public static class 支給品集計詳細区分
    {
        /// <summary>指定無し</summary>
        public const int 指定無し = 0;

        /// <summary>直接材料</summary>
        public const int 直接材料 = 1;

        /// <summary>電力</summary>
        public const int 電力 = 2;

        /// <summary>機器単体品</summary>
        public const int 機器単体品 = 3;

        /// <summary>製作品</summary>
        public const int 製作品 = 4;

        /// <summary>
        /// 支給品集計詳細区分の名称を取得する
        /// </summary>
        /// <param name="syosaiKbn"></param>
        /// <returns></returns>
        public static string GetName(int syosaiKbn)
        {
            // A new category constant needs a case here, in GetPrintName and in GetList, or it
            // will show blank and be missing from the list.
            switch (syosaiKbn)
            {
                case 支給品集計詳細区分.直接材料:
                    return "直接材料";
                case 支給品集計詳細区分.電力:
                    return "電力";
                case 支給品集計詳細区分.機器単体品:
                    return "機器単体品";
                case 支給品集計詳細区分.製作品:
                    return "製作品";
                default:
                    // This branch handles 0 and any unknown number.
                    return "";
            }
        }

        /// <summary>
        /// 印刷用の名前を取得する
        /// </summary>
        /// <param name="syosaiKbn"></param>
        /// <returns></returns>
        public static string GetPrintName(int syosaiKbn)
        {
            switch (syosaiKbn)
            {
                case 支給品集計詳細区分.直接材料:
                    // The print form is shorter than the display form: 1 prints as "直接材" and 3 as
                    // "単体品". Categories 2 and 4 print unchanged.
                    return "直接材";
                case 支給品集計詳細区分.電力:
                    return "電力";
                case 支給品集計詳細区分.機器単体品:
                    return "単体品";
                case 支給品集計詳細区分.製作品:
                    return "製作品";
                default:
                    return "";
            }
        }

        /// <summary>
        /// 支給品集計詳細区分のリストを取得する
        /// </summary>
        /// <returns></returns>
        public static List<int> GetList()
        {
            // Only the four real categories are listed, so 0 is excluded.
            List<int> list = new List<int>(){
                支給品集計詳細区分.直接材料,
                支給品集計詳細区分.電力,
                支給品集計詳細区分.機器単体品,
                支給品集計詳細区分.製作品};
            // Sorting keeps the result ascending at 1, 2, 3, 4 even if the initializer order
            // changes.
            list.Sort();

            // Each call builds a new list, so a caller can change it without affecting others.
            return list;
        }
    }
}

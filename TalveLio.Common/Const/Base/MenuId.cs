/*
 * Holds menu IDs as short constants, grouped by hundreds: 0 for common, 100 for 積算書作成, 2xx for
 * tools, 3xx for editors, 4xx for conversion and maintenance, 5xx for system management, 6xx for
 * business support and 7xx for output tools. GetName turns an ID back into a name by reflecting
 * over the class's own public fields instead of using a hand-written switch, so a newly added
 * constant is found without further edits as long as it is a short. The returned text is the field
 * identifier, not the wording in the summary comments. For example, 204 yields "使用手引書ツール", not
 * "使用手引書作成ツール".
 */
using System;

namespace TalveLio.Common.Const.Base
{
    /// <summary>
    /// メニューＩＤ
    /// </summary>
    public static class MenuId
    {
        /// <summary>システム共通</summary>
        public const short システム共通 = 0;

        /// <summary>積算書作成</summary>
        public const short 積算書作成 = 100;

        /// <summary>積算資料作成</summary>
        public const short 積算資料作成 = 200;

        /// <summary>積算書管理ツール</summary>
        public const short 積算書管理ツール = 201;

        /// <summary>土木工事数量表作成ツール</summary>
        public const short 土木工事数量表作成ツール = 202;

        /// <summary>使用手引書作成ツール</summary>
        public const short 使用手引書ツール = 204;

        /// <summary>工事費内訳書雛型作成ツール</summary>
        public const short 工事費内訳書雛型作成ツール = 205;

        /// <summary>補助版工事費内訳書雛形作成ツール</summary>
        public const short 補助版工事費内訳書雛形作成ツール = 206;

        /// <summary>単価協議資料作成ツール</summary>
        public const short 単価協議資料作成ツール = 207;

        /// <summary>基礎単価印刷ツール</summary>
        public const short 基礎単価印刷ツール = 208;

        /// <summary>契約予定価格計算ツール</summary>
        public const short 契約予定価格計算ツール = 209;

        /// <summary>補助山梨公共システム連携ツール</summary>
        public const short 補助山梨公共システム連携ツール = 210;

        /// <summary>補助工事費内訳書雛形作成ツール</summary>
        public const short 補助工事費内訳書雛形作成ツール = 211;

        /// <summary>工期設定支援</summary>
        public const short 工期設定支援 = 212;

        /// <summary>栃木県施設台帳数量集計ツール</summary>
        public const short 栃木県施設台帳数量集計ツール = 213;

        /// <summary>積算体系エディタ</summary>
        public const short 積算体系エディタ = 300;

        /// <summary>積算体系エディタ参照</summary>
        public const short 積算体系エディタ参照 = 310;

        /// <summary>工事工種体系エディタ</summary>
        public const short 工事工種体系エディタ = 301;

        /// <summary>明細ブロックエディタ</summary>
        public const short 明細ブロックエディタ = 302;

        /// <summary>施工単価エディタ</summary>
        public const short 施工単価エディタ = 303;

        /// <summary>基礎単価エディタ</summary>
        public const short 基礎単価エディタ = 304;

        /// <summary>統一施工単価表作成ツール</summary>
        public const short 統一施工単価表作成ツール = 305;

        /// <summary>施工単価比較ツール</summary>
        public const short 施工単価比較ツール = 306;

        /// <summary>施工パッケージ単価エディタ</summary>
        public const short 施工パッケージ単価エディタ = 307;

        /// <summary>標準代表規格単価取り込みツール</summary>
        public const short 標準代表規格単価取り込みツール = 308;

        /// <summary>基礎単価平均化ツール</summary>
        public const short 基礎単価平均化ツール = 309;

        /// <summary>基準データ比較ツール</summary>
        public const short 基準データ比較ツール = 306;

        /// <summary>基礎単価更新ファイル作成ツール</summary>
        public const short 基礎単価更新ファイル作成ツール = 311;

        /// <summary>基礎単価コンバージョン</summary>
        public const short 基礎単価コンバージョンツール = 400;

        /// <summary>一括シミュレーションツール</summary>
        public const short 一括シミュレーションツール = 401;

        /// <summary>基準コードメンテナンス</summary>
        public const short 基準コードメンテナンス = 402;

        /// <summary>施工単価丸めツール</summary>
        public const short 施工単価丸めツール = 403;

        /// <summary>ユーザ認証</summary>
        public const short ユーザ認証 = 500;

        /// <summary>メニュー</summary>
        public const short メニュー = 501;

        /// <summary>システム管理ツール</summary>
        public const short システム管理ツール = 502;

        /// <summary>システムコードメンテナンス</summary>
        public const short システムコードメンテナンス = 503;

        /// <summary>プログラム管理ツール</summary>
        public const short プログラム管理ツール = 504;

        /// <summary>配布管理ツール</summary>
        public const short 配布管理ツール = 505;

        /// <summary>利用者管理ツール</summary>
        public const short 利用者管理ツール = 506;

        /// <summary>端末設定ツール</summary>
        public const short 端末設定ツール = 507;

        /// <summary>環境設定ツール</summary>
        public const short 環境設定ツール = 508;

        /// <summary>インストール管理ツール</summary>
        public const short インストール管理ツール = 509;

        /// <summary>機能制限管理ツール</summary>
        public const short 機能制限管理ツール = 510;

        /// <summary>環境比較ツール</summary>
        public const short 環境比較ツール = 511;

        /// <summary>スタンドアロン端末管理ツール</summary>
        public const short スタンドアロン端末管理ツール = 512;

        /// <summary>システム管理ＡＲＩＣツール</summary>
        public const short システム管理ＡＲＩＣツール = 513;

        /// <summary>サーバ管理ツール</summary>
        public const short サーバ管理ツール = 514;

        /// <summary>バックグラウンドデータ更新</summary>
        public const short バックグラウンドデータ更新 = 515;

        /// <summary>積算書集約ツール</summary>
        public const short 積算書集約ツール = 600;

        /// <summary>障害単価検索ツール</summary>
        public const short 障害単価検索ツール = 601;

        /// <summary>単価使用調査ツール</summary>
        public const short 単価使用調査ツール = 602;

        /// <summary>単価関連チェックツール</summary>
        public const short 単価関連チェックツール = 603;

        /// <summary>公表用資料作成ツール</summary>
        public const short 公表用資料作成ツール = 604;

        /// <summary>スケジュール設定ツール</summary>
        public const short スケジュール設定ツール = 606;

        /// <summary>金抜き設定ツール</summary>
        public const short 金抜き設定ツール = 607;

        /// <summary>不要単価非表示ツール</summary>
        public const short 不要単価非表示ツール = 608;

        /// <summary>積算書ＰＤＦ出力ツール</summary>
        public const short 積算書PDF出力ツール = 700;

        /// <summary>工事費内訳書作成ツール</summary>
        public const short 工事費内訳書作成ツール = 701;

        /// <summary>工事費内訳書一覧表示ツール</summary>
        public const short 工事費内訳書一覧表示ツール = 702;

        /// <summary>
        /// メニューIDによって名称を返す
        /// </summary>
        /// <param name="menuId"></param>
        /// <returns></returns>
        public static string GetName(short menuId)
        {
            // The unqualified name is looked up in the assembly making the call, which is the one
            // declaring this class, so the type is found. Renaming the class or moving it to
            // another namespace without updating this string makes the lookup return null.
            Type type = Type.GetType("TalveLio.Common.Const.Base.MenuId");

            // A missing type does not throw here, unlike the other lookups in this namespace.
            if (type == null)
            {
                // This diagnostic text comes back through the normal return path, so callers
                // receive it as though it were a menu name.
                return "GetName():TalveLio.Common.Const.Base.MenuId == null";
            }

            // GetFields with no arguments returns the public fields, which here means every
            // constant, and it does not promise declaration order.
            foreach (System.Reflection.FieldInfo fi in type.GetFields())
            {
                // The unboxing cast requires every public field to be a short, so adding a field
                // of any other type would throw InvalidCastException on every call. 基準データ比較ツール and
                // 施工単価比較ツール both hold 306, so for 306 this returns whichever of the two GetFields
                // lists first.
                if ((short)fi.GetValue(null) == menuId)
                {
                    // The identifier is returned as written, for example 500 gives "ユーザ認証".
                    return fi.Name;
                }
            }

            // This is reached for any ID with no matching constant, such as 999 or a negative
            // number.
            return "該当するメニューIDがありません。";
        }
    }
}

/*
 * Declares the serializable records of the connection definition file: one connection target with
 * its server, user and cache fields, and an empty table space entry. All fields start as empty
 * strings, so an item missing from the file reads as "".
 */
using System;

namespace TalveLio.Common.DaoBase
{
	/// <summary>
	/// 接続情報定義ファイルの接続先（DbConnectInfo.Id の要素：[0]通常、[1]切替用）
	/// </summary>
	[Serializable()]
	public class DbConnectItem
	{
		public string No = "", 接続識別 = "";
		// ＤＢサーバ
		public string DB接続IP = "", DBサーバ名 = "", DB名 = "", DBポート番号 = "";
		// コントロール（ソケット）サーバ
		public string コントロールIP = "", コントロールサーバ名 = "", コントロールポート番号 = "";
		public string 業務支援DB名 = "", ユーザグループ = "";
		// ユーザ
		public string 通常ユーザID = "", 通常パスワード = "", 運用ユーザID = "", 運用パスワード = "";
		/// <summary>
		/// Each role keeps its own user ID and password pair.
		/// </summary>
		public string 管理者ユーザID = "", 管理者パスワード = "", サービスユーザID = "", サービスパスワード = "";
		// キャッシュサーバ
		public string キャッシュユーザID = "", キャッシュパスワード = "", キャッシュフォルダー = "";
	}

	/// <summary>
	/// 接続情報定義ファイルのテーブルスペース（DbConnectInfo の 基準・積算・業務支援TableSpace の要素）
	/// </summary>
	[Serializable()]
	public class DbTableSpace
	{
	}
}

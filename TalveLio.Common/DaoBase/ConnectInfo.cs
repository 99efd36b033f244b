using System;

namespace TalveLio.Common.DaoBase
{
	/// <summary>
	/// DB・ソケット接続情報（DbConnectInfo.GetConnectInfo 等で作成し、Proxyで変換する）
	/// </summary>
	public class ConnectInfo
	{
		/// <summary>接続先IP</summary>
		public string Ip { get; set; } = "";
		/// <summary>変換前のIP（Proxy変換のキー）</summary>
		public string IpOrg { get; set; } = "";
		/// <summary>サーバ名</summary>
		public string ServerName { get; set; } = "";
		/// <summary>ポート番号</summary>
		public string Port { get; set; } = "";
		/// <summary>DB名</summary>
		public string DbName { get; set; } = "";
		/// <summary>ユーザID</summary>
		public string UserId { get; set; } = "";
		/// <summary>パスワード</summary>
		public string Password { get; set; } = "";
		/// <summary>接続タイプ（1:Http接続）</summary>
		public int ConnectType { get; set; }
	}

	/// <summary>
	/// キャッシュサーバ接続情報（DbConnectInfo.GetCacheConnectInfo で作成し、Proxyで変換する）
	/// </summary>
	public class CacheInfo
	{
		/// <summary>キャッシュサーバIP</summary>
		public string Ip { get; set; } = "";
		/// <summary>サーバ名</summary>
		public string ServerName { get; set; } = "";
		/// <summary>ユーザID</summary>
		public string UserId { get; set; } = "";
		/// <summary>パスワード</summary>
		public string Password { get; set; } = "";
		/// <summary>共有フォルダー</summary>
		public string ShareFolder { get; set; } = "";
	}
}

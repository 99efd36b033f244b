namespace TalveLio.Common.DaoBase
{
	/// <summary>
	/// DbControlのトレースレベル（Trace の level）
	/// </summary>
	public static class Level
	{
		/// <summary>スキーマ（ファイルのOPEN・アタッチ）</summary>
		public const short SCHEMA = 5;
		/// <summary>接続（トランザクション）</summary>
		public const short CONNECT = 6;
	}

	/// <summary>
	/// DbControlが ConstData.GetLocalSchema に渡すスキーマの種類（ConstData のデータID）
	/// </summary>
	public static class SchemaType
	{
		/// <summary>基準データ（stdyNN）</summary>
		public const short STDY = ConstData.基準データ;
		/// <summary>積算書データ（sks）：領域がOPENされているか</summary>
		public const short EDY = ConstData.積算書データ;
		/// <summary>システムマスタ（sys）：全デタッチで除外する</summary>
		public const short L_DATA = ConstData.システムマスタ;
	}

	/// <summary>
	/// DbControlが ConstData.GetDbFile に渡すＤＢファイルの種類
	/// </summary>
	public static class DbFileType
	{
		/// <summary>指定なし（sys.dbf）</summary>
		public const short Undefined = ConstData.マスタ系;
	}
}

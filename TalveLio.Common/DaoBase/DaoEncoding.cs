using System.Text;

namespace TalveLio.Common.DaoBase
{
	/// <summary>
	/// ｸﾗｽ :DaoEncoding
	/// <p>
	/// DESCRIPTION :ファイル入出力で使用する既定の文字コード（Shift_JIS）
	/// </p>
	/// </summary>
	public static class DaoEncoding
	{
		/// <summary>既定の文字コード</summary>
		public static readonly Encoding DefEncoding = Encoding.GetEncoding(932);
	}
}

using System;

namespace TalveLio.Common.Util
{
	/// <summary>
	/// 圧縮・解凍中の画面処理（プログレスバーの表示、中断処理）
	/// </summary>
	/// <param name="msg">処理中のファイル名</param>
	/// <param name="iX">処理中のファイル番号</param>
	/// <returns>処理を続ける場合はtrue</returns>
	public delegate Boolean GamenMethod(String msg, Int32 iX);
}

/*
 * Holds one row of the database management table, with fields that reset to zero or empty.
 */
using System;

namespace TalveLio.Common.DaoBase
{
	/// <summary>
	/// ＤＢ管理テーブルレコードクラス（CTL_DataBaseKanriTable2）
	/// </summary>
	public class CTL_DataBaseKanriRec2 : RecBase
	{
		public short ＩＤ;
		public string 局コード = "";
		public string 事業所コード = "";
		public string 支所コード = "";
		public string サーバタイプ = "";
		public short 国営補助区分;
		public string 備考 = "";

		/// <summary>
		/// 初期化する。
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			ＩＤ = 0;
			// Resets to the same values the field initializers give, after the base record has
			// been reset.
			局コード = 事業所コード = 支所コード = サーバタイプ = 備考 = "";
			国営補助区分 = 0;
		}
	}
}

/*
 * 開始, 終了 and データ are aliases that share the values 0, 1 and 2.
 */
namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeCommon
{
	/// <summary>
	/// XMLタグの種類
	/// </summary>
	public enum XMLタグ種類
	{
		ヘッダ = 0,
		フッタ = 1,
		パラメータ = 2,
		開始 = ヘッダ,
		終了 = フッタ,
		データ = パラメータ
	}
}

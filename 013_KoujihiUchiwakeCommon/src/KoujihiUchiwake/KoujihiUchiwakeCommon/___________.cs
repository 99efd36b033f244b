namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeCommon
{

	/// <summary>
	/// 工事費内訳計算 工事情報ツリーのレベル列挙型
	/// </summary>
	public enum  工事費内訳ツリーレベル
	{
		総工事価格  = -1,
		工事別工事 = 0,
		費目1  = 1,
		費目2  = 2,
		費目3  = 3,
		費目4  = 4,
		費目5  = 5,
		費目6  = 6,
		費目7  = 7,
		明細B0 = 8,
		明細B1 = 9,
		明細B2 = 10,
		明細B3 = 11,
		明細C1 = 12
	}
}

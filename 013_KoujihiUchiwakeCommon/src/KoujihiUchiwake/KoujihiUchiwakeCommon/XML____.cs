namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeCommon
{
	/// <summary>
	/// XMLタグの種類
	/// </summary>
	public enum XMLタグ種類
	{
		ヘッダ = 0,
		フッタ = 1,
		パラメータ = 2
	}
}

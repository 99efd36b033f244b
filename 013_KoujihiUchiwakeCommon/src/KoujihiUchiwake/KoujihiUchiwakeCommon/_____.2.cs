namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeCommon
{
	/// <summary>
	/// 積算方法値
	/// </summary>
    public enum 積算方法値
    {
        市販ソフト = 1,
        自社ソフト = 2,
        積上げ = 3
    }
}

/*
 * Three aliases repeat the values 1 to 3, and レベル1 is 0, the enum's default value.
 */
namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeCommon
{
	/// <summary>
	/// 積算方法値
	/// </summary>
    public enum 積算方法値
    {
        市販ソフト = 1,
        自社ソフト = 2,
        積上げ = 3,
        レベル1 = 0,
        市販ソフト名出力 = 市販ソフト,
        自社ソフト名出力 = 自社ソフト,
        積み上げ = 積上げ
    }
}

namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeCommon
{
	/// <summary>
	/// 工事費内訳書の画面起動時のモード指定
	/// </summary>
	public enum 工事費内訳書実行モード
	{

		/// <summary>
		/// 工事費内訳書作成ツール_発注者用
		/// </summary>
		工事費内訳書作成ツール_発注者用 = 1, 

		/// <summary>
		/// 工事費内訳書作成ツール_応札者用
		/// </summary>
		工事費内訳書作成ツール_応札者用 = 2
        
		
	}
}

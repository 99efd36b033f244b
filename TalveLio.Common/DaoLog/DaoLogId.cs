namespace TalveLio.Common.DaoLog
{
	/// <summary>
	/// DaoBaseのログＩＤ（LogService.Debug の logId）
	/// </summary>
	public enum DaoLogId : short
	{
		/// <summary>ＧＣ・メモリ情報（トレースログＩＤ.共通パッケージデータ共通）</summary>
		GC = 1
	}

	/// <summary>
	/// DaoBaseのログ区分（LogService.Debug の level）
	/// </summary>
	public enum DaoLogKbn : short
	{
		/// <summary>Dispose時のＧＣ・メモリ情報表示（ログレベル.DEBUG_REC）</summary>
		GCDISP = 9
	}
}

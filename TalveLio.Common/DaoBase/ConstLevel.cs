namespace TalveLio.Common.DaoBase
{
	/// <summary>
	/// Areaのトレースのレベル（LogService.Debug の logId・level）
	/// </summary>
	public static class ConstLevel
	{
		/// <summary>
		/// Trace levels passed as the level argument of LogService.Debug.
		/// </summary>
		public const short Level1 = 1;
		public const short Level5 = 5;
	}
}

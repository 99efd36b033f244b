/*
 * Holds the numeric log levels and log kind used for debug logging in the data layer.
 */
namespace TalveLio.Common.DaoBase
{
	/// <summary>
	/// ログレベル（TableBaseのデバッグログ）
	/// </summary>
	public static class LogLevel
	{
		public const short LOG_LV1 = 1;
		public const short LOG_LV9 = 9;
	}

	/// <summary>
	/// ログ種別（TableBaseのデバッグログ）
	/// </summary>
	public static class LogKind
	{
		public const short LOG_KIND10 = 10;
	}
}

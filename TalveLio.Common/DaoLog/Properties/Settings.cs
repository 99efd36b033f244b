/*
 * Exposes four integer log settings from the application configuration as one shared instance.
 * They are application-scoped and have only getters, so code can read them but not change them at
 * run time.
 */
using System.Configuration;

namespace TalveLio.Common.DaoLog.Properties
{
    /// <summary>
    /// LogWriterの設定値（app.config の applicationSettings）。
    /// 0 の場合は LogWriter の既定値（50回 / 5000KB / MaxSize と同じ / 9世代）を使用します。
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that access from several threads is serialized.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default { get { return defaultInstance; } }

        /// <summary>フラッシュ回数</summary>
        [ApplicationScopedSetting, DefaultSettingValue("0")]
        public int FlushCount { get { return (int)this["FlushCount"]; } }

        /// <summary>ログファイルの最大サイズKByte</summary>
        [ApplicationScopedSetting, DefaultSettingValue("0")]
        public int MaxSize { get { return (int)this["MaxSize"]; } }

        /// <summary>ログファイルの最大サイズKByte（２番目）</summary>
        [ApplicationScopedSetting, DefaultSettingValue("0")]
        public int MaxSize2 { get { return (int)this["MaxSize2"]; } }

        /// <summary>バックアップ世代数</summary>
        [ApplicationScopedSetting, DefaultSettingValue("0")]
        public int RollBackups { get { return (int)this["RollBackups"]; } }
    }
}

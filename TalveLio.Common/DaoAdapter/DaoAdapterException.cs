/*
 * Defines the error types the data-access adapter throws, each carrying an error code through
 * MainException. AdpDuplicateException derives from DaoAdapterException, so a catch of
 * DaoAdapterException also takes duplicate-key errors. AdpConnectionException and
 * AdpEnvironmentException derive straight from MainException and need their own catch clauses.
 */
namespace TalveLio.Common.DaoAdapter
{
    using System;
    using TalveLio.Common.Exceptions;

    /// <summary>
    /// DaoAdapterの例外（ErrorCode に ADP_xxxxx を保持）
    /// </summary>
    public class DaoAdapterException : MainException
    {
        /// <summary>
        /// Code and message only, with no inner exception.
        /// </summary>
        public DaoAdapterException(string errorCode, string message) : base(errorCode, message) { }
        /// <summary>
        /// The message is copied from e.Message and e is kept as the inner exception; e must not be
        /// null, because e.Message is read before the base constructor runs.
        /// </summary>
        public DaoAdapterException(string errorCode, Exception e) : base(errorCode, e.Message, e) { }
        public DaoAdapterException(string errorCode, string message, Exception e) : base(errorCode, message, e) { }
    }

    /// <summary>
    /// データベース接続の例外
    /// </summary>
    public class AdpConnectionException : MainException
    {
        public AdpConnectionException(string errorCode, string message) : base(errorCode, message) { }
        /// <summary>
        /// Same pattern as in DaoAdapterException: the message comes from e.Message, e is kept as
        /// the inner exception, and e must not be null.
        /// </summary>
        public AdpConnectionException(string errorCode, Exception e) : base(errorCode, e.Message, e) { }
        public AdpConnectionException(string errorCode, string message, Exception e) : base(errorCode, message, e) { }
    }

    /// <summary>
    /// 接続環境（接続情報設定）の例外
    /// </summary>
    public class AdpEnvironmentException : MainException
    {
        public AdpEnvironmentException(string errorCode, string message) : base(errorCode, message) { }
        public AdpEnvironmentException(string errorCode, Exception e) : base(errorCode, e.Message, e) { }
        public AdpEnvironmentException(string errorCode, string message, Exception e) : base(errorCode, message, e) { }
    }

    /// <summary>
    /// 一意制約違反（データ重複）の例外
    /// </summary>
    public class AdpDuplicateException : DaoAdapterException
    {
        /// <summary>
        /// In a try with several catch clauses, this one must come before DaoAdapterException,
        /// which would otherwise also take it.
        /// </summary>
        public AdpDuplicateException(string errorCode, string message, Exception e) : base(errorCode, message, e) { }
    }
}

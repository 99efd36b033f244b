/*
 * Declares the exceptions raised for settings and database connection problems in the data layer,
 * each an error code over MainException. Constructors that take an inner exception but no message
 * copy its Message, so that exception must not be null.
 */
using System;
using TalveLio.Common.Exceptions;

namespace TalveLio.Common.DaoBase
{
	/// <summary>
	/// 環境設定（端末設定・DB設定等）の例外。DAO層のエラー（DaoBaseException）とはしない。
	/// </summary>
	public class EnvironmentException : MainException
	{
		/// <summary>
		/// Code and message only, with no inner exception.
		/// </summary>
		public EnvironmentException(string errorCode, string errorMsg) : base(errorCode, errorMsg) { }
		public EnvironmentException(string errorCode, Exception innerException) : base(errorCode, innerException.Message, innerException) { }
		public EnvironmentException(Exception innerException) : base(innerException) { }
	}

	/// <summary>
	/// 端末設定情報が不正な時の例外
	/// </summary>
	public class TanmatuException : MainException
	{
		public TanmatuException(string errorCode, string errorMsg) : base(errorCode, errorMsg) { }
	}

	/// <summary>
	/// データベース接続の例外
	/// </summary>
	public class DbConnectionException : MainException
	{
		public DbConnectionException(string errorCode, Exception innerException) : base(errorCode, innerException.Message, innerException) { }
	}

	/// <summary>
	/// データ重複（一意制約違反）の例外
	/// </summary>
	public class DataDuplicateException : MainException
	{
		public DataDuplicateException(string errorCode, Exception innerException) : base(errorCode, innerException.Message, innerException) { }
		/// <summary>
		/// Use this overload to put your own text in place of the inner exception's message.
		/// </summary>
		public DataDuplicateException(string errorCode, string errorMsg, Exception innerException) : base(errorCode, errorMsg, innerException) { }
	}
}

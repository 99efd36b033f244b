using System;

namespace TalveLio.Common.DaoBase
{
	/// <summary>
	/// ｸﾗｽ :DaoBase 例外基底クラス
	/// <p>
	/// DESCRIPTION :業務的な例外基底クラス
	/// </p>
	/// </summary>
	public class DaoBaseException : ApplicationException
	{
		/// <summary>エラーコードを取得する</summary>
		///<value>エラーコード</value>
		public string ErrorCode
		{
			get
			{
				return mErrorCode;
			}
		}

		private string mErrorCode = "";

		/// <summary>
		/// ｺﾝｽﾄﾗｸﾀ
		/// </summary>
		/// <param name="errorCode">処理の失敗を識別するエラーコード</param>
		/// <param name="errorMsg">エラーの原因を表す文字列</param>
		/// <param name="innerException">内部例外</param>
		public DaoBaseException(string errorCode, string errorMsg, Exception innerException) : base(errorMsg, innerException)
		{
			mErrorCode = SetErrCode(errorCode, innerException);
		}

		/// <summary>
		/// ｺﾝｽﾄﾗｸﾀ
		/// </summary>
		/// <param name="errorCode">処理の失敗を識別するエラーコード</param>
		/// <param name="innerException">内部例外</param>
		public DaoBaseException(string errorCode, Exception innerException) : base(innerException.Message, innerException)
		{
			mErrorCode = SetErrCode(errorCode, innerException);
		}

		/// <summary>
		/// ｺﾝｽﾄﾗｸﾀ
		/// </summary>
		/// <param name="errorCode">処理の失敗を識別するエラーコード</param>
		/// <param name="errorMsg">エラーの原因を表す文字列</param>
		public DaoBaseException(string errorCode, string errorMsg) : base(errorMsg)
		{
			mErrorCode = errorCode;
		}

		/// <summary>
		/// ｺﾝｽﾄﾗｸﾀ
		/// </summary>
		/// <param name="innerException">内部例外</param>
		public DaoBaseException(DaoBaseException innerException) : base(innerException.Message, innerException)
		{
			// Always reuses the wrapped code, unlike the exact-type check above.
			mErrorCode = innerException.ErrorCode;
		}


		/// <summary>
		/// Passes the inner exception's code through only when its runtime type exactly equals this
		/// instance's type. A subclass or base-class inner exception keeps errorCode instead. A
		/// null innerException throws NullReferenceException.
		/// </summary>
		private string SetErrCode(string errorCode, Exception innerException)
		{
			// ネストしていたら、msgidは引き渡す。
			if (innerException.GetType() == this.GetType())
			{
				// The cast cannot fail: the type matches this instance, which is a
				// DaoBaseException.
				return ((DaoBaseException) innerException).ErrorCode;
			}
			else
			{
				return errorCode;
			}
		}
	}
}

/*
 * Provides a single-instance guard built on a named system-wide Mutex. CreateMutex tries to take
 * ownership at once and returns the held Mutex, or null when another holder exists or an error
 * occurs, recording any error text in ErrMessge. IsExistMutex probes with CreateMutex and releases
 * a mutex it acquired.
 */
using System;
using System.Security.AccessControl;
using System.Threading;

namespace TalveLio.Common.Util
{
	public class MutexUtil
	{
		/// <summary>
		/// Reset to empty at the start of CreateMutex and IsExistMutex; holds the last error text.
		/// </summary>
		public static string ErrMessge { get; set; }

		/// <summary>
		/// ユーザー文字列
		/// </summary>
		private static string mUser = "";

		/// <summary>
		/// Empty until CreateMutexSecurity runs during a CreateMutex call.
		/// </summary>
		public static string User
		{
			get
			{
				return MutexUtil.mUser;
			}
		}

		/// <summary>
		/// 相互排他オブジェクトの作成
		/// </summary>
		/// <param name="key">作成名</param>
		/// <returns>new Mutex オブジェクト</returns>
		public static Mutex CreateMutex(string key)
		{
			Mutex mute = null;
			bool ret = true;
			MutexUtil.ErrMessge = "";

			System.Security.AccessControl.MutexSecurity mutexSecurity = null;

			bool isCreateNew = false;

			try
			{
				mutexSecurity = CreateMutexSecurity();
			}
			catch (Exception ex)
			{
				ret = false;

				MutexUtil.ErrMessge = ex.Message;
				return null;
			}

			try
			{
				// The Global\ prefix places the name in the machine-wide namespace, so holders in
				// other sessions are also seen.
				mute = new System.Threading.Mutex(false, @"Global\" + key, out isCreateNew, mutexSecurity);

				// A zero timeout tries once without waiting; null means another holder owns the
				// mutex.
				if (!mute.WaitOne(0, false))
				{
					return null;
				}

				// The caller now owns the mutex and must release it.
				return mute;
			}
			catch (System.UnauthorizedAccessException ex)
			{
				ret = false;
				MutexUtil.ErrMessge = "セキュリティエラー またはＯＳエラー：" + ex.Message;

				return null;
			}
			catch (Exception ex)
			{
				ret = false;
				MutexUtil.ErrMessge = ex.Message;

				return null;
			}
			finally
			{
				if (mute != null)
				{
					if (!ret)
					{
						mute.ReleaseMutex();
					}
				}
			}
		}

		/// <summary>
		/// チェック名を持つAPその存在を判断する
		/// </summary>
		/// <param name="key">作成名</param>
		/// <returns>true:存在する、false:存在しない</returns>
		public static bool IsExistMutex(string key)
		{
			return IsExistMutex(key, false);
		}

		/// <summary>
		/// チェック名を持つAPその存在を判断する
		/// </summary>
		/// <param name="key">作成名</param>
		/// <param name="err">エラー時</param>
		/// <returns>true:存在する、false:存在しない</returns>
		public static bool IsExistMutex(string key, bool err)
		{
			Mutex mute = null;
			MutexUtil.ErrMessge = "";

			try
			{
				mute = CreateMutex(key);

				if (mute != null)
				{
					// This call acquired the mutex, so no other holder exists; the finally block
					// releases it.
					return false;
				}

				// Null also results from creation errors, so failures report "exists" here.
				return true;
			}
			catch
			{
				return err;
			}
			finally
			{
				if (mute != null)
				{
					mute.ReleaseMutex();
				}
			}
		}

		/// <returns>相互排他セキュリティオブジェクト</returns>
		private static System.Security.AccessControl.MutexSecurity CreateMutexSecurity()
		{
			// 作製されるMutexオブジェクトのアクセス制御のように見える
			MutexUtil.mUser = System.Environment.UserDomainName + "\\" + System.Environment.UserName;

			System.Security.AccessControl.MutexSecurity mutexSec = new MutexSecurity();
			MutexAccessRule mutexRule = new MutexAccessRule(MutexUtil.mUser, MutexRights.FullControl, AccessControlType.Allow);
			mutexSec.AddAccessRule(mutexRule);
			return mutexSec;
		}
	}
}

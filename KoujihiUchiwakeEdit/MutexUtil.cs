/*
 * Uses a named mutex in the Global\ namespace to tell whether someone else already owns a given
 * key. CreateMutex opens or creates the mutex and tries to take ownership without waiting. When
 * the current user's account can be resolved, it grants that user full control. It returns the
 * owned mutex on success, and null if ownership is held elsewhere or any exception occurs.
 * IsExistMutex turns that result into a boolean and releases the ownership again before returning.
 */
using System;
using System.Security.AccessControl;
using System.Threading;

namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeEdit
{
    /// <summary>
    /// ミューテックスユーティリティー
    /// </summary>
    public class MutexUtil
    {
        #region メソッド
        /// <summary>
        /// Mutex クラスのインスタンスを新規に作成する。
        /// </summary>
        /// <param name="key">ミューテックスの名前</param>
        /// <returns>Mutex クラスのインスタンス</returns>
        /// <remarks>
        /// ミューテックスの名前に特殊文字を含む場合、公開前に'\'を除去しておくこと。
        /// (GUIDにするなど)
        /// </remarks>
        public static Mutex CreateMutex(string key)
        {
            Mutex mutex = null;
            bool disposeFlg = true;

            try
            {
                bool add;
                MutexSecurity mSec = null;
                try
                {
                    mSec = CreateMutexSecurity();
                }
                catch (System.Security.Principal.IdentityNotMappedException)
                {
                    // アカウントが見つからない場合はセキュリティなしで作成する
                }
                // The Global\ prefix makes the name visible across sessions. initiallyOwned is
                // false, so ownership comes only from the WaitOne below. A null mSec leaves
                // default security.
                mutex = new Mutex(false, "Global\\" + key, out add, mSec);

                // A zero timeout makes this a check that never blocks.
                if (mutex.WaitOne(0, false))
                {
                    return mutex;
                }
                else
                {
                    return null;
                }
            }
            catch (UnauthorizedAccessException e)
            {
                disposeFlg = false;
                return null;
            }
            catch (Exception e)
            {
                disposeFlg = false;
                return null;
            }
            finally
            {
                if (mutex != null && !disposeFlg)
                {
                    mutex.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// ミューテックス存在チェック
        /// </summary>
        /// <param name="key">ミューテックスの名前</param>
        /// <returns>存在する場合:True/存在しない場合:False</returns>
        public static bool IsExistMutex(string key)
        {
            Mutex mutex = null;

            try
            {
                mutex = CreateMutex(key);

                if (mutex != null)
                {
                    //排他制御なし
                    return false;
                }

                // A null from CreateMutex counts as existing, whether another owner holds the
                // mutex or creating it failed.
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
            finally
            {
                if (mutex != null)
                {
                    mutex.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// ミューテックスにセキュリティを新規に作成する。
        /// </summary>
        /// <returns></returns>
        private static MutexSecurity CreateMutexSecurity()
        {
            // アクセスを許可するユーザーまたはグループ
            String allowAccount = System.Environment.UserDomainName + "\\" + System.Environment.UserName;
            // セキュリティオブジェクトを作成
            MutexSecurity mutexSecurity = new MutexSecurity();
            // ミューテックス操作のアクセス権、アクセスを許可する方法を表わすオブジェクトを作成
            MutexAccessRule accRule = new MutexAccessRule(allowAccount,
                        MutexRights.FullControl,
                        AccessControlType.Allow);

            // ミューテックスにセキュリティを追加
            mutexSecurity.AddAccessRule(accRule);

            return mutexSecurity;
        }
        #endregion
    }
}

/*
 * Win32 window helpers for a newly started process: WaitoForVisibleWindow waits, in 100 ms steps
 * while still pumping UI messages, for the process's main window handle, then for a window of that
 * class, then brings it forward and waits until it is visible. ForegroundWindow brings a window to
 * the front, attaching thread input when the target window's thread differs from the current
 * foreground window's thread. The last failure is kept in the shared static fields ErrorCode and
 * ErrorMessage, so callers must read them right after a false result, before another call
 * overwrites them.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TalveLio.Common.Util
{
    /// <summary>
    /// Windowsを操作するクラスです。
    /// </summary>
    public class WindowUtil
    {
        #region フィールド

        /// <summary>翻訳文字列はシステムによるメッセージテーブルの検索</summary>
        private const uint FORMAT_MESSAGE_FROM_SYSTEM = 0x00001000;

        /// <summary>エラーコード</summary>
		public static int ErrorCode = 0;

        /// <summary>エラーメッセージ</summary>
		public static string ErrorMessage = null;

        /// <summary>ウィンドウ表示最大待機時間（秒）</summary>
        public const Int32 WAIT_SEC = 180;

        #endregion

        #region ウインドウハンドルからウィンドウタイトル、クラス名を取得

        /// <summary>
        /// ウインドウクラス名を取得するメソッドの宣言
        /// </summary>
        [DllImport("User32.Dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int GetClassName(
            IntPtr hWnd,            //ウインドウハンドル
            StringBuilder s,        //クラス名
            int nMaxCount           //クラス名の最大長
        );

        /// <summary>
        /// ウィンドウハンドルからウインドウプロセスＩＤを取得する
        /// </summary>
        /// <param name="hWnd">ウィンドウハンドル</param>
        /// <param name="lpdwProcessId">取得したウインドウプロセスＩＤを受け取る変数</param>
        /// <returns></returns>

        [DllImport("user32.dll", SetLastError = true)]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

        #endregion

        #region ウィンドウ存在チェック

        /// <summary>
        /// ウィンドウ名が存在するかどうか返します。
        /// </summary>
        /// <param name="lpszClass">クラス名。見つからない場合、nullになる。たとえば、以下のようなソフト、クラス名が見つからない可能性があります。ターミナルサービスクライアントはクラス名が見つからない。VirtualBoxは見つかる</param>
        /// <param name="lpszWindow">ウィンドウ名。指定された親子ウィンドウで</param>
        /// <returns>ウィンドウハンドル。見つからない場合は０が返ってきます</returns>
        [DllImport("User32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern IntPtr FindWindow(string lpszClass, string lpszWindow);


        /// <summary>指定したウィンドウの表示状態を取得</summary>
        /// <returns>表示状態　true:可視のウィンドウ　false:不可視のウィンドウ</returns>
        [DllImport("User32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool IsWindowVisible(IntPtr hWnd);

        #endregion

        #region ウィンドウを最前面表示にする

        /// <summary>
        /// 指定したウィンドウを最前面に持ってきます
        /// </summary>
        /// <param name="hWnd">最前面に持ってくるウィンドウのハンドル</param>
        /// <returns></returns>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// フォアグラウンドウィンドウのハンドルを取得します
        /// </summary>
        /// <returns></returns>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// ウィンドウをアクティブにし、画面の最前面に表示します。
        /// </summary>
        /// <param name="hWnd">ウィンドウハンドル</param>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool BringWindowToTop(IntPtr hWnd);


        /// <summary>
        /// スレッド同定子を関連付けを行います。
        /// </summary>
        /// <param name="idAttach"></param>
        /// <param name="idAttachTo"></param>
        /// <param name="fAttach"></param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        private static extern bool AttachThreadInput(uint idAttach, uint idAttachTo, bool fAttach);

        [DllImport("kernel32.dll")]
        private static extern uint FormatMessage(
            uint dwFlags,
            IntPtr lpSource,
            uint dwMessageId,
            uint dwLanguageId,
            StringBuilder lpBuffer,
            int nSize,
            IntPtr Arguments);

        /// <summary>
        /// 指定したウィンドウを最前面へ移動します。
        /// </summary>
        /// <param name="hWnd">ウィンドウハンドル</param>
        /// <returns></returns>
        public static bool ForegroundWindow(IntPtr hWnd)
        {
            //カレントウィンドウ、フォアグラウンドウィンドウのスレッドIDを取得
            uint dwProcessId = 0;
            // GetWindowThreadProcessId returns the thread id; the process id output is overwritten
            // by the next line and not used.
            uint dwTargetThreadId = GetWindowThreadProcessId(hWnd, out dwProcessId);
            uint dwCurrentThreadId = GetWindowThreadProcessId(GetForegroundWindow(), out dwProcessId);

            // The target is asked to come forward before the thread check, so it may already be in
            // front before BringWindowToTop runs.
            SetForegroundWindow(hWnd);

            // When the target's thread already owns the foreground window, BringWindowToTop works
            // directly without attaching input.
            if (dwTargetThreadId == dwCurrentThreadId)
            {
                BringWindowToTop(hWnd);
            }
            else
            {
                // Attaching the target's input to the foreground thread lets BringWindowToTop act
                // across threads; the finally block detaches it even if the call throws.
                AttachThreadInput(dwTargetThreadId, dwCurrentThreadId, true);

                try
                {
                    BringWindowToTop(hWnd);
                }
                finally
                {
                    AttachThreadInput(dwTargetThreadId, dwCurrentThreadId, false);
                }
            }

            // A nonzero last error from the preceding SetLastError calls makes the method return
            // false and fills ErrorMessage with the system text for that code.
            ErrorCode = Marshal.GetLastWin32Error();
            if (ErrorCode != 0)
            {
                StringBuilder lpBuffer = new StringBuilder(255);
                // The buffer holds 255 characters, so longer system messages are cut off.
                WindowUtil.FormatMessage(FORMAT_MESSAGE_FROM_SYSTEM, IntPtr.Zero, (uint)ErrorCode, 0, lpBuffer, lpBuffer.Capacity, IntPtr.Zero);
                ErrorMessage = lpBuffer.ToString();

                return false;
            }

            return true;
        }

        #endregion

        #region ウィンドウが表示される（可視化される）のを待つ

        /// <summary>
        /// ウィンドウが表示される（可視化される）のを待つ
        /// </summary>
        /// <param name="proc">起動したプロセス</param>
        /// <returns>否表示：起動したウィンドウ表示しない場合、NULLを返す</returns>
        public static IntPtr WaitoForVisibleWindow(System.Diagnostics.Process proc)
        {
            IntPtr hWndResult;
            try
            {
                // One counter is used for each wait loop and reset before the next; each pass
                // sleeps 100 ms.
                Int32 cnt = 0;
                //入力待ち状態になるまで待つ
                proc.WaitForInputIdle();

                //起動したウィンドウのウィンドウがメインで動き出すと（最上位のウィンドウの）ハンドルが取れる。
                hWndResult = proc.MainWindowHandle;
                // MainWindowHandle stays zero until the process has created its main window.
                while (hWndResult.ToInt32() == 0)
                {
                    cnt++;
                    // WAIT_SEC * 10 passes of 100 ms is 1800 passes, about 180 seconds, after
                    // which a zero handle is returned.
                    if (cnt > (WAIT_SEC * 10)) return new IntPtr(0); // WAIT_SEC秒待っても表示されない場合、強制終了
                    // DoEvents keeps the calling UI responsive while the thread sleeps between
                    // polls.
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);

                    //起動したウィンドウのウィンドウプロセスの情報を更新
                    proc.Refresh();
                    hWndResult = proc.MainWindowHandle;
                }

                //ハンドルが取れた場合、クラス名を取得
                cnt = 0;
                StringBuilder className = new StringBuilder(256);
                // The class name is read into a 256-character buffer and used as the search key
                // below.
                GetClassName(hWndResult, className, 256);

                //取得したクラス名のウィンドウが見つかるまで指定時間待つ
                IntPtr hWndSonraki = FindWindow(className.ToString(), null);
                while (hWndSonraki.ToInt32() == 0)
                {
                    cnt++;
                    // This second wait also gives up after about 180 seconds with a zero handle.
                    if (cnt > (WAIT_SEC * 10)) return new IntPtr(0); // WAIT_SEC秒待っても表示されない場合、強制終了
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                    hWndSonraki = FindWindow(className.ToString(), null);
                }

                //メインウィンドウを最前面に表示する
                WindowUtil.ForegroundWindow(proc.MainWindowHandle);

                //表示状態になるのを待つ
                cnt = 0;
                while (!WindowUtil.IsWindowVisible(proc.MainWindowHandle))
                {
                    cnt++;
                    // After 300 passes, about 30 seconds, the handle is returned even if the
                    // window never became visible, so a nonzero result does not promise
                    // visibility.
                    if (cnt > 300) return proc.MainWindowHandle; // 30秒待っても表示されない場合、メインウィンドウハンドルを返す
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }

            }
                
            catch
            {
                // Any exception, for example WaitForInputIdle on a process with no message loop or
                // one that has exited, yields a zero handle.
                hWndResult = new IntPtr(0);
            }

            // On success this is the main window handle found by the first loop.
            return hWndResult;
        }

        #endregion

    }
}

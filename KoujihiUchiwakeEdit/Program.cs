/*
 * Starts the editing application as a single instance: it takes a mutex whose name is built from
 * the parent of the working directory and a fixed key, sets up DevExpress skins, visual styles and
 * Japanese captions, then runs the main form in a mode read from a "kubun" file. Startup
 * exceptions and UI-thread exceptions go through one handler that logs the error and shows a
 * message box. When the form closes or startup fails, the mutex is released and the handler is
 * removed.
 */
using System;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Localization;
using DevExpress.Utils.Menu;
using DevExpress.UserSkins;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;

using System.IO;
using TalveLio.KoujihiUchiwake.KoujihiUchiwakeCommon;
using TalveLio.KoujihiUchiwake.KoujihiUchiwakeData;
using DevExpress.XtraEditors.Repository;

namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeEdit {
    static class Program {
        static System.Threading.Mutex ownMutex;
        static LogService logger = LogService.GetInstance();
        public const string 工事費内訳作成 = "TalveLio.Sysaza.KohyoyoShiryo";
        /// <summary>
        /// This is the parent of the current working directory, not of the executable folder, so
        /// the mutex name depends on where the process was started.
        /// </summary>
        public static string RootPath = Path.GetDirectoryName(Directory.GetCurrentDirectory());

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main() {

            // If MutexUtil returns no mutex, Main exits without showing any form, and the finally
            // block skips the release.
            ownMutex = MutexUtil.CreateMutex(GetMutexKey(工事費内訳作成));
            try {
                if (ownMutex == null) {
                    return;
                }

                DevExpress.Skins.SkinManager.Default.RegisterAssembly(typeof(DevExpress.UserSkins.AppSkin).Assembly);
                DevExpress.Skins.SkinManager.EnableFormSkins();
                System.Windows.Forms.Application.EnableVisualStyles();
                System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

                DevExpress.XtraEditors.Controls.Localizer.Active = new MyLocalizer();
                System.Windows.Forms.Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

                // Run blocks until the main form closes. The mode is read before the form is
                // built, so a missing kubun file throws here and is reported by the catch below.
                System.Windows.Forms.Application.Run(new KoujihiUchiwakeEditMainForm(GetInstallKubun()));
                return;
            } catch (Exception ex) {
                Application_ThreadException(null, new ThreadExceptionEventArgs(ex));
                return;
            } finally {
                if (ownMutex != null) {
                    ownMutex.ReleaseMutex();
                }
                System.Windows.Forms.Application.ThreadException -= new ThreadExceptionEventHandler(Application_ThreadException);
            }
        }

        /// <summary>
        /// This handler serves both UI-thread exceptions and exceptions caught in Main, so even
        /// errors raised after startup show the startup-failure message. The log records this
        /// handler's class and method name, not the place where the error occurred.
        /// </summary>
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e) {
            logger.Error(	System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, 
                            System.Reflection.MethodBase.GetCurrentMethod().Name, 
                            "", 
                            e.Exception.Message);

            DevExpress.XtraEditors.XtraMessageBox.Show(
                                                        "工事費内訳書作成の起動でエラーが発生しました。",
                                                        "エラー情報",
                                                        System.Windows.Forms.MessageBoxButtons.OK,
                                                        System.Windows.Forms.MessageBoxIcon.Error);
        }

        /// <summary>
        /// インストール区分とアカウント区分の取得
        /// </summary>
        private static 工事費内訳書実行モード GetInstallKubun() {
            // The file sits in BIN beside the startup folder. For example, startup C:\App\Exe
            // reads C:\App\BIN\kubun.
            StreamReader sr = new StreamReader(
                Path.Combine(Path.GetDirectoryName(Application.StartupPath) + @"\BIN", "kubun"),
                Encoding.GetEncoding("Shift-JIS"));
            string kubun = sr.ReadLine();
            sr.Close();
            sr.Dispose();
            // Only an exact "O" on the first line selects 建築. Any other text, or null from an
            // empty file, selects 土木.
            if (kubun == "O") {
                return 工事費内訳書実行モード.建築;// 2
            } else {
                return 工事費内訳書実行モード.土木;// 1
            }

        }
        private static string GetMutexKey(string key) {
            var ret = key;
            try {
                // If GetKey throws, the bare key is used instead, for example when RootPath is
                // null because the working directory is a drive root.
                ret = GetKey(RootPath, key);
            } catch {
            }
            return ret;
        }

        private static string GetKey(string path, string key) {
            // For example, C:\Work becomes "C:$Work$TalveLio.Sysaza.KohyoyoShiryo". The
            // backslashes are replaced because Windows treats a backslash in a mutex name as a
            // namespace separator.
            return path.Replace(@"\", "$") + "$" + key;
        }

    }
    /// <summary>
    /// Only the listed message-box button and edit-menu ids are translated. Every other id falls
    /// through to the base localizer.
    /// </summary>
    public class MyLocalizer : DevExpress.XtraEditors.Controls.Localizer {
        public override string GetLocalizedString(StringId id) {
            if (id == StringId.MessageBoxYesButtonText) return "はい";
            if (id == StringId.MessageBoxNoButtonText) return "いいえ";
            if (id == StringId.MessageBoxCancelButtonText) return "キャンセル";
            if (id == StringId.DXMenuUndo) return "取り消し";
            if (id == StringId.DXMenuCut) return "切り取り";
            if (id == StringId.DXMenuCopy) return "コピー";
            if (id == StringId.DXMenuPaste) return "貼り付け";
            if (id == StringId.DXMenuDelete) return "削除";
            if (id == StringId.DXMenuSelectAll) return "全て選択";

            return base.GetLocalizedString(id);
        }
    }
}

/*
 * Writes timestamped error lines, and debug lines while debug mode is on, to dinp_error.log in a
 * LOG folder under the parent of the startup folder. The single shared instance comes from
 * GetInstance, which fixes the path when it is created. Each write opens the file for appending,
 * writes one line and closes the file, and a failure to write is swallowed rather than passed to
 * the caller.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using TalveLio.Common.DaoBase;

namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeCommon
{
    /// <summary>
    /// ログサービスクラス
    /// 工事費内訳作成システムのログの共通化クラス
    /// 
    /// </summary>
    /// <remarks>
    /// 変更履歴
    /// </remarks>

    public class LogService
    {
        private string mエラーログ = string.Empty;

        /// <summary>
        /// Shared by Debug and Error; each call replaces it with a new writer and closes that
        /// writer before returning.
        /// </summary>
        StreamWriter logger = null;

        /// <summary>
        /// インスタンス保持用フィールド
        /// </summary>
        private static LogService logService = null;


        /// <summary>
        /// デバッグ状態選択
        /// </summary>
        /// <remarks>T127</remarks>
        private bool mデバッグモード = false;

        /// <summary>
        /// コンストラクタ 
        /// (シングルトン保持のためプライベート) 
        /// </summary>
        private LogService()
        {
            try
            {
                // The path is fixed here: for a startup folder X\BIN, the log goes to
                // X\LOG\dinp_error.log. The LOG folder is not created here; if it is absent, the
                // StreamWriter throws and the line is dropped.
                mエラーログ =  Path.GetDirectoryName( Application.StartupPath ) + KoujihiUchiwakeConst.CONST_FOLDER_LOG + "\\" + KoujihiUchiwakeConst.ログファイル名;
            }
            catch ( Exception ex )
            {
                throw new Exception( ex.Message );
            }
        }

        /// <summary>
        /// シングルトンを使用する為のインスタンス生成メソッド
        /// </summary>
        /// <returns></returns>
        public static LogService GetInstance()
        {
            try
            {
                // The instance is created on the first call and reused on every call after that.
                if ( logService == null )
                {
                    logService = new LogService();
                }
                return logService;
            }
            catch ( Exception ex )
            {
                throw new Exception(ex.Message);
            }
        } 
        
        /// <summary>
        /// デバッグログを出力するメソッド
        /// </summary>
        /// <param name="className">クラス名称</param>
        /// <param name="methodName">メソッド名称</param>
        /// <param name="message">ログメッセージ</param>
        public void Debug(string className, string methodName, string message)
        {
            //デバッグ状態指定時のみデバッグメッセージを出力
            if ( mデバッグモード == true )
            {
                StringBuilder sb = new StringBuilder();
                // FFF prints up to three fraction digits and drops trailing zeros along with a
                // bare dot, so timestamp widths can vary from line to line.
                sb.Append( DateTime.Now.ToString( "yyyy/MM/dd HH:mm:ss.FFF" ) );
                sb.Append( " " );
                sb.Append( "DEBUG " );
                sb.Append( " " );
                sb.Append( className );
                sb.Append( ":" );
                sb.Append( methodName );
                sb.Append( " " );
                sb.Append( message );

                try
                {
                    // The second argument, true, opens the file for appending and creates it if
                    // needed; the encoding is DaoEncoding.DefEncoding.
                    logger = new StreamWriter( this.mエラーログ, true, DaoEncoding.DefEncoding );
                    logger.WriteLine( sb.ToString() );
                    logger.Close();
                }
                catch
                {
                    return;
                }
                finally
                {
                    if ( logger != null )
                    {
                        // Closing the writer again after the Close above does no harm, and it also
                        // releases the file when WriteLine threw.
                        logger.Close();
                        logger.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// エラーログを出力するメソッド
        /// </summary>
        /// <param name="className">クラス名称</param>
        /// <param name="methodName">メソッド名称</param>
        /// <param name="errorCode">エラーコード</param>
        /// <param name="message">ログメッセージ</param>
        public void Error(string className, string methodName, String errorCode, string message)
        {
            // The line has the shape: timestamp, the code in brackets, ERROR, two spaces, then
            // class:method and the message.
            StringBuilder sb = new StringBuilder();
            sb.Append( DateTime.Now.ToString( "yyyy/MM/dd HH:mm:ss.FFF" ) );
            sb.Append( " [" );
            sb.Append( errorCode );
            sb.Append( "] " );
            sb.Append( "ERROR " );
            sb.Append( " " );
            sb.Append( className );
            sb.Append( ":" );
            sb.Append( methodName );
            sb.Append( " " );
            sb.Append( message );

            try
            {
                logger = new StreamWriter( this.mエラーログ, true, DaoEncoding.DefEncoding );
                logger.WriteLine( sb.ToString() );
                logger.Close();
            }
            catch
            {
                // A failure to write is dropped, so logging an error never raises a new one from
                // the writer.
                return;
            }
            finally
            {
                if ( logger != null )
                {
                    logger.Close();
                    logger.Dispose();
                }
            }
        }
    }
}

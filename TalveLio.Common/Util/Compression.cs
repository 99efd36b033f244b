/*
 * Exposes ZipEx's compression and extraction as static calls that report failure only as
 * MainException. The properties read and write ZipEx's static properties directly, so a value set
 * here, such as the password or encryption mode, is the same value any later code sees through
 * ZipEx. Each operation's shorter overloads pass null for the missing buffer and callback down to
 * the fullest overload. Every operation catches any exception, logs it under INTERNAL_ERROR with
 * the class and current method name, and rethrows it in a new MainException that keeps the
 * original as its inner exception.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using TalveLio.Common.Logging;
using TalveLio.Common.Zip;
using TalveLio.Common.Exceptions;

namespace TalveLio.Common.Util
{
	/// <summary>
	/// java.util.Zip.Compression に相当するクラス
	/// </summary>
	public static class Compression
	{
		#region 定問定数
        /// <summary>クラス名称定数</summary>
        private static readonly string CLASS_NAME = MethodInfo.GetCurrentMethod().DeclaringType.Name;
        #endregion

        #region プロパティ
        /// <summary>ｚｉｐ圧縮を行うときのバージョンを返します。</summary>
		public static short 圧縮バージョン
		{
			get
			{
				// Read-only: the version comes from ZipEx and cannot be set here.
				return ZipEx.圧縮バージョン;
			}
		}

		/// <summary>0以上で、バッファサイズを超えた分を圧縮する。2未満は、無圧縮の扱いとなる</summary>
		public static int 圧縮レベル
		{
			get
			{
				return ZipEx.圧縮レベル;
			}
			set
			{
				ZipEx.圧縮レベル = value;
			}
		}

		/// <summary>パスワードを設定します。</summary>
		public static string パスワード
		{
			get
			{
				return ZipEx.パスワード;
			}
			set
			{
				// No null or empty check is made here; the value goes to ZipEx unchanged.
				ZipEx.パスワード = value;
			}
		}

		/// <summary>バッファサイズを設定する</summary>
		public static int バッファサイズ
		{
			get
			{
				return ZipEx.バッファサイズ;
			}
			set
			{
				ZipEx.バッファサイズ = value;
			}
		}

		/// <summary>暗号化モードを設定します。</summary>
		public static bool 暗号化モード
		{
			get
			{
				return ZipEx.暗号化モード;
			}
			set
			{
				ZipEx.暗号化モード = value;
			}
		}
		#endregion

		#region publicメソッド
        /// <summary>単一ファイルの圧縮を行います。（パスワード有）</summary>
		/// <param name="sourcefile">圧縮を行うファイル名</param>
		/// <param name="destinationfile">圧縮したファイル名</param>
        /// <exception cref="MainException">単一ファイルの圧縮に失敗</exception>
		public static void FileCompress(string sourcefile, string destinationfile)
		{
			// Passes the null buffer on unchanged, leaving its handling to ZipEx.
			FileCompress(sourcefile, destinationfile, null);
		}

		/// <summary>単一ファイルの圧縮を行います。（パスワード有）</summary>
		/// <param name="sourcefile">圧縮を行うファイル名</param>
		/// <param name="destinationfile">圧縮したファイル名</param>
		/// <param name="buf">バッファ情報</param>
		/// <exception cref="MainException">単一ファイルの圧縮に失敗</exception>
		public static void FileCompress(string sourcefile, string destinationfile, BufferProperty buf)
		{
			try
			{
				ZipEx.FileCompress(sourcefile, destinationfile, buf);
			}
			catch (Exception e)
			{
                // Logs only the message, not the stack trace; the full exception is kept as the
                // inner exception below.
                LogService.GetInstance().Error(CLASS_NAME, MethodBase.GetCurrentMethod().Name, ErrorCode.INTERNAL_ERROR, e.Message);
                // Because the catch takes every Exception, a MainException raised inside ZipEx is
                // wrapped again rather than passed through.
                throw new MainException(ErrorCode.INTERNAL_ERROR, e.Message, e);
			}
		}

		/// <summary>フォルダ単位の圧縮を行います。（パスワード有）</summary>
		/// <param name="sourcefolder">圧縮を行うフォルダ名</param>
		/// <param name="destinationfile">圧縮したファイル名</param>
        /// <exception cref="MainException">フォルダ圧縮に失敗</exception>
		public static bool FolderCompress(string sourcefolder, string destinationfile)
		{
			return FolderCompress(sourcefolder, destinationfile, null);
		}

		/// <summary>フォルダ単位の圧縮を行います。（パスワード有）</summary>
		/// <param name="sourcefolder">圧縮を行うフォルダ名</param>
		/// <param name="destinationfile">圧縮したファイル名</param>
		/// <param name="buf">バッファ情報</param>
        /// <exception cref="MainException">フォルダ圧縮に失敗</exception>
        public static bool FolderCompress(string sourcefolder, string destinationfile, BufferProperty buf)
		{
			return FolderCompress(sourcefolder, destinationfile, buf, null);
		}

		/// <summary>フォルダ単位の圧縮を行います。（パスワード有）</summary>
		/// <param name="sourcefolder">圧縮を行うフォルダ名</param>
		/// <param name="destinationfile">圧縮したファイル名</param>
		/// <param name="buf">バッファ情報</param>
		/// <param name="gamen">画面処理（フォールダ内ファイル圧縮後に実行）</param>
        /// <exception cref="MainException">フォルダ圧縮に失敗</exception>
        public static bool FolderCompress(string sourcefolder, string destinationfile, BufferProperty buf, GamenMethod gamen)
		{
			try
			{
				// A null callback goes straight to ZipEx, because binding gamen.Invoke on a null
				// instance would throw.
				if (gamen == null)
					return ZipEx.FolderCompress(sourcefolder, destinationfile, buf, null);
				// Adapts the caller's GamenMethod to the ZipGamenMethod type that ZipEx takes by
				// binding its Invoke method, so each call ZipEx makes goes straight to the
				// caller's delegate.
				ZipGamenMethod gamenex = new ZipGamenMethod(gamen.Invoke);
				// Returns ZipEx's bool result as it is.
				return ZipEx.FolderCompress(sourcefolder, destinationfile, buf, gamenex);
			}
			catch (Exception e)
			{
                LogService.GetInstance().Error(CLASS_NAME, MethodBase.GetCurrentMethod().Name, ErrorCode.INTERNAL_ERROR, e.Message);
                throw new MainException(ErrorCode.INTERNAL_ERROR, e.Message, e);
            }
		}

		/// <summary>単一ファイルの解凍を行います。（パスワード有）</summary>
		/// <param name="sourcefile">圧縮を行うファイル名</param>
		/// <param name="destinationfolder">圧縮したファイル名</param>
        /// <exception cref="MainException">フォルダ圧縮に失敗</exception>
        public static string FileUnZip(string sourcefile, string destinationfolder)
		{
			// Passes null for both the buffer and the callback.
			return FileUnZip(sourcefile, destinationfolder, null, null);
		}

		/// <summary>単一ファイルの解凍を行います。（パスワード有）</summary>
		/// <param name="sourcefile">圧縮を行うファイル名</param>
		/// <param name="destinationfolder">圧縮したファイル名</param>
		/// <param name="buf">バッファ情報</param>
        /// <exception cref="MainException">フォルダ圧縮に失敗</exception>
        public static string FileUnZip(string sourcefile, string destinationfolder, BufferProperty buf)
		{
			return FileUnZip(sourcefile, destinationfolder, buf, null);
		}

		/// <summary>単一ファイルの解凍を行います。（パスワード有）</summary>
		/// <param name="sourcefile">圧縮を行うファイル名</param>
		/// <param name="destinationfolder">圧縮したファイル名</param>
		/// <param name="buf">バッファ情報</param>
		/// <param name="gamen">画面処理</param>
        /// <exception cref="MainException">フォルダ圧縮に失敗</exception>
        public static string FileUnZip(string sourcefile, string destinationfolder, BufferProperty buf, GamenMethod gamen)
		{
			try
			{
				if (gamen == null)
					return ZipEx.FileUnZip(sourcefile, destinationfolder, buf, null);
				ZipGamenMethod gamenex = new ZipGamenMethod(gamen.Invoke);
				return ZipEx.FileUnZip(sourcefile, destinationfolder, buf, gamenex);
			}
			catch (Exception e)
			{
                // Uses the same logging and wrapping as the compress methods, so callers see
                // MainException for extraction failures too.
                LogService.GetInstance().Error(CLASS_NAME, MethodBase.GetCurrentMethod().Name, ErrorCode.INTERNAL_ERROR, e.Message);
                throw new MainException(ErrorCode.INTERNAL_ERROR, e.Message, e);
            }
		}

		/// <summary>単一ファイルの解凍を行います。（パスワード有）</summary>
		/// <param name="sourcefile">圧縮を行うファイル名</param>
		/// <param name="colFileInfo">圧縮を行っているファイルのリスト</param>
        /// <exception cref="MainException">フォルダ圧縮に失敗</exception>
        public static void GetFileList(string sourcefile, List<CompFileInfo> colFileInfo)
		{
			try
			{
				// The caller's own list object goes to ZipEx, so entries added there are visible
				// after return; the list is not cleared first here.
				ZipEx.GetFileList(sourcefile, colFileInfo);
			}
			catch (Exception e)
			{
                LogService.GetInstance().Error(CLASS_NAME, MethodBase.GetCurrentMethod().Name, ErrorCode.INTERNAL_ERROR, e.Message);
                throw new MainException(ErrorCode.INTERNAL_ERROR, e.Message, e);
            }
		}
        #endregion
    }
}

using TalveLio.Common.UtilBase;

namespace TalveLio.Common.Util
{
	/// <summary>
	/// パスワードの暗号化を行うクラスです。
	/// MS社 Cryptography Class 使用
	/// AES：Advanced Encryption Standard (次世代暗号化標準方式)
	/// 設定によって、対称アルゴリズムに切り替え可能
	/// </summary>
    public static class Crypt
    {

		/// <summary>暗号化処理</summary>
		/// <param name="source">暗号化する文字列</param>
		/// <returns>暗号化された文字列</returns>
		public static string EncryptString(string source)
		{
			// Every method here only forwards to CryptBase and adds no checks, so null or empty
			// input and failures behave as CryptBase defines.
			return CryptBase.EncryptString(source);
		}

		/// <summary>念玉化処理</summary>
		/// <param name="source">念玉化する文字列</param>
		/// <returns>念玉化された文字列</returns>
		public static string DecryptString(string source)
		{
			return CryptBase.DecryptString(source);
		}

		/// <summary>暗号化処理</summary>
		/// <param name="sourcefile">入力対象ファイル名</param>
		/// <param name="destinationfile">出力対象ファイル名</param>
		public static void EncryptFile(string sourcefile, string destinationfile)
		{
			// Both file names pass through as given, so resolving the paths and overwriting the
			// destination are left to CryptBase.
			CryptBase.EncryptFile(sourcefile, destinationfile);
		}

		/// <summary>復号化処理</summary>
		/// <param name="sourcefile">入力対象ファイル名</param>
		/// <param name="destinationfile">出力対象ファイル名</param>
		public static void DecryptFile(string sourcefile, string destinationfile)
		{
			CryptBase.DecryptFile(sourcefile, destinationfile);
		}

		/// <summary>ハッシュ計算ファイル処理</summary>
		/// <param name="source">対象文字列</param>
		/// <returns>計算された文字列</returns>
		public static string GetHashString(string source)
		{
			return CryptBase.GetHashString(source);
		}

		/// <summary>バイト型配列の値を検証（MD5）</summary>
		/// <param name="value">検証対象配列</param>
		/// <returns>検証結果</returns>
		public static byte[] GetMD5Hash(byte[] value)
		{
			return CryptBase.GetMD5Hash(value);
		}

		/// <summary>バイト型配列の値を検証（MD5）</summary>
		/// <param name="value">検証対象配列</param>
		/// <param name="hash">検証値</param>
		/// <returns>検証結果</returns>
		public static bool IsMD5Hash(byte[] value, byte[] hash)
		{
			// The comparison happens in CryptBase, so pass a hash obtained from GetMD5Hash for the
			// same bytes.
			return CryptBase.IsMD5Hash(value, hash);
		}
    }
}

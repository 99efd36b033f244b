/*
 * Symmetric encryption and hashing helpers share one static key and IV (`_Key`, `_IV`).
 * EncryptString and DecryptString turn text into Base64 ciphertext and back. EncryptFile and
 * DecryptFile stream a whole file's bytes through a CryptoStream into a new destination file.
 * GetHashString, GetMD5Hash and IsMD5Hash compute digests, and IsMD5Hash compares a stored MD5
 * digest with a freshly computed one. Text is encoded as UTF-8 before the key or the data is used.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace TalveLio.Common.UtilBase
{
    /// <summary>
    /// 暗号処理クラス
    /// </summary>
    public static class CryptBase
    {
        /// <summary>
        /// 暗号キー・初期化ベクトル
        /// </summary>
        static string _Key = "PLACEHOLDER_KEY_0123456789ABCDEF";
        /// <summary>
        /// The UTF-8 bytes of _Key must be a legal Rijndael key length (16, 24 or 32 bytes), and
        /// _IV must be 16 bytes to match the default 128-bit block size; otherwise the Key or IV
        /// setter throws.
        /// </summary>
        static string _IV = "PLACEHOLDER_IV__";

        /// <summary>
        /// 暗号化
        /// </summary>
        /// <param name="source"></param>
        /// <returns>暗号化した文字列</returns>
        public static string EncryptString(string source)
        {
            // An empty string short-circuits to an empty result. A null string fails the equality
            // test and reaches Encoding.GetBytes instead.
            if(source == "")
            {
                return "";
            }
            // UTF-8の文字列をバイト配列に変換
            byte[] bytesSource = Encoding.UTF8.GetBytes(source);

            // Uses RijndaelManaged defaults (CBC mode, PKCS7 padding), so output is always a whole
            // number of 16-byte blocks: "abc" (3 bytes) pads to one 16-byte block, which is 24
            // Base64 characters.
            RijndaelManaged rijndael = new RijndaelManaged();
            byte[] bytesKey = Encoding.UTF8.GetBytes(_Key);
            byte[] bytesIV = Encoding.UTF8.GetBytes(_IV);
            rijndael.Key = bytesKey;
            rijndael.IV = bytesIV;

            // 暗号化されたデータを書き出すためのMemoryStream
            MemoryStream mStream = new MemoryStream();
            // 暗号変換オブジェクトの作成
            ICryptoTransform encryptor = rijndael.CreateEncryptor();
            // CryptoStreamの作成
            CryptoStream cryptStream = new CryptoStream(mStream, encryptor, CryptoStreamMode.Write);
            // 書き込み
            cryptStream.Write(bytesSource, 0, bytesSource.Length);
            // FlushFinalBlock writes the padded last block; reading the MemoryStream before this
            // would miss it.
            cryptStream.FlushFinalBlock();

            // 暗号化されたデータを取得
            byte[] encryptBuffer = mStream.ToArray();

            // 閉じる
            cryptStream.Close();
            // ToArray was already taken, so closing the streams here does not lose the ciphertext.
            mStream.Close();

            // Base64文字列に変換して結果を返す
            return Convert.ToBase64String(encryptBuffer);
        }
        /// <summary>
        /// 復号化
        /// </summary>
        /// <param name="source"></param>
        /// <returns>復号化した文字列</returns>
        public static string DecryptString(string source)
        {
            // Mirrors EncryptString: an empty string decrypts to an empty string without touching
            // the cipher.
            if (source == "")
            {
                return "";
            }
            // Key and IV are built exactly as in EncryptString, which is what lets this method
            // read EncryptString's output.
            RijndaelManaged rijndael = new RijndaelManaged();
            byte[] bytesKey = Encoding.UTF8.GetBytes(_Key);
            byte[] bytesIV = Encoding.UTF8.GetBytes(_IV);
            rijndael.Key = bytesKey;
            rijndael.IV = bytesIV;

            // 復号化するデータ
            MemoryStream encMStrem = new MemoryStream(Convert.FromBase64String(source));
            // 復号化オブジェクトの作成
            ICryptoTransform decryptor = rijndael.CreateDecryptor();
            // CryptoStreamの作成
            CryptoStream cryptStream = new CryptoStream(encMStrem, decryptor, CryptoStreamMode.Read);
            // Reads through the decrypting stream, so a wrong key or corrupted Base64 data
            // surfaces as an exception from ReadToEnd (bad padding), not as garbled text.
            StreamReader sr = new StreamReader(cryptStream, Encoding.UTF8);
            // 復号化
            string outmsg = sr.ReadToEnd();

            sr.Close();
            cryptStream.Close();
            encMStrem.Close();

            return outmsg;
        }
        /// <summary>
        /// Fits bytes into an array of exactly newSize. Shorter input is copied and zero-filled.
        /// Longer input wraps around and XOR-folds into the array, e.g. 5 bytes into size 3 gives
        /// [b0^b3, b1^b4, b2].
        /// </summary>
        private static byte[] ResizeBytesArray(byte[] bytes, int newSize)
        {
            byte[] newArray = new byte[newSize];
            if (bytes.Length <= newSize)
            {
                for (int i = 0; i < bytes.Length; i++)
                    newArray[i] = bytes[i];
            }
            else
            {
                int index = 0;
                for (int i = 0; i < bytes.Length; i++)
                {
                    // 配列を縮小して何度もXOR 暗号処理を行う
                    newArray[index++] ^= bytes[i];
                    // Wraps the write position so every extra byte folds back onto the start of
                    // the array.
                    if (index >= newArray.Length)
                        index = 0;
                }
            }
            return newArray;
        }
        #region 暗号化変換
        /// <summary>
        /// 概要:ファイルを暗号化する
        /// </summary>
        /// <param name="sourcefile">暗号元ファイルパス</param>
        /// <param name="destinationfile">暗号先ファイルパス</param>
        public static void EncryptFile(string sourcefile, string destinationfile)
        {
            //元ファイルを確認
            if (!File.Exists(sourcefile))
            {

                // A missing source file returns silently, and no destination file is created.
                return;
            }
            FileStream Reader = null;
            FileStream Writer = null;
            try
            {
                //RijndaelManagedオブジェクトを作成
                RijndaelManaged clsRijndael = new RijndaelManaged();
                //暗号化キーを作成
                byte[] byKey = System.Text.Encoding.UTF8.GetBytes(_Key);
                //初期化ベクトルを作成
                byte[] byIV = System.Text.Encoding.UTF8.GetBytes(_IV);
                // ファイルストリームを開く
                Reader = new FileStream(sourcefile, FileMode.Open, FileAccess.Read);
                // FileMode.Create truncates an existing destination file before anything is
                // written.
                Writer = new FileStream(destinationfile, FileMode.Create, FileAccess.Write);
                // The whole source file is held in memory at once, sized by the stream length.
                byte[] byBuffer = new byte[Reader.Length];
                Reader.Read(byBuffer, 0, byBuffer.Length);
                // CryptoStreamオブジェクトを作成
                CryptoStream encStream =
                    new CryptoStream(Writer,
                    clsRijndael.CreateEncryptor(byKey, byIV),
                    CryptoStreamMode.Write);
                //暗号化されたデータを書き出す
                encStream.Write(byBuffer, 0, byBuffer.Length);

                // Close the streams
                encStream.Close();

                // Closing encStream flushes the final padded block into Writer, so this must
                // happen before the finally block closes Writer.
                return;
            }
            catch (Exception)
            {
                // Rethrows unchanged, preserving the original stack trace; the finally block still
                // closes both files.
                throw;
            }
            finally
            {
                if (Reader != null)
                {
                    Reader.Close();
                }
                if (Writer != null)
                {
                    Writer.Close();
                }
            }

        }
        /// <summary>
        /// 概要:ファイルを復号する
        /// </summary>
        /// <param name="sourcefile">復号元ファイルパス</param>
        /// <param name="destinationfile">復号先ファイルパス</param>
        public static void DecryptFile(string sourcefile, string destinationfile)
        {
            //元ファイルを確認
            if (!File.Exists(sourcefile))
            {
                // As in EncryptFile, a missing source file is a silent no-op.
                return;
            }

            FileStream Reader = null;
            FileStream Writer = null;
            try
            {
                //RijndaelManagedオブジェクトを作成
                RijndaelManaged clsRijndael = new RijndaelManaged();
                //暗号化キーを作成
                byte[] byKey = System.Text.Encoding.ASCII.GetBytes(_Key);
                //初期化ベクトルを作成
                byte[] byIV = System.Text.Encoding.ASCII.GetBytes(_IV);
                // ファイルストリームを開く
                Reader = new FileStream(sourcefile, FileMode.Open, FileAccess.Read);
                // The destination is created and truncated before decryption starts, so a failed
                // decrypt can leave a partial or empty output file.
                Writer = new FileStream(destinationfile, FileMode.Create, FileAccess.Write);
                byte[] byBuffer = new byte[Reader.Length];
                Reader.Read(byBuffer, 0, byBuffer.Length);
                // The decryptor is applied in write mode: ciphertext goes in and plaintext flows
                // to Writer.
                CryptoStream deStream =
                    new CryptoStream(Writer,
                    clsRijndael.CreateDecryptor(byKey, byIV),
                    CryptoStreamMode.Write);
                // Padding is only checked when the stream is closed, so a wrong key typically
                // throws at deStream.Close rather than here.
                deStream.Write(byBuffer, 0, byBuffer.Length);
                // Close the streams
                deStream.Close();


            }
            catch (Exception err)
            {
                // Wraps any failure in a plain Exception that keeps the original message and
                // carries the original as InnerException.
                throw new Exception(err.Message, err);
            }
            finally
            {
                if (Reader != null)
                {
                    Reader.Close();
                }
                if (Writer != null)
                {
                    Writer.Close();
                }
            }

        }
        #endregion

        #region ハッシュ生成
        /// <summary>
        /// ハッシュ値を16進数の文字列で取得する
        /// </summary>
        /// <param name="source">ハッシュ値を求める文字列</param>
        /// <returns>ハッシュ値(16進数の64文字)</returns>
        public static string GetHashString(string source)
        {
            // byte型配列に変換
            byte[] sourceBytes = UTF8Encoding.UTF8.GetBytes(source);

            // ハッシュ値を求める
            SHA256Managed sha256 = new SHA256Managed();
            // SHA-256 always yields 32 bytes, so the hex string below is always 64 characters.
            byte[] hashBytes = sha256.ComputeHash(sourceBytes);

            System.Text.StringBuilder stringBuilder = new StringBuilder();
            foreach (byte outputByte in hashBytes)
            {
                // 16進数に変換し連結する("X2"だと英字は大文字となる)
                stringBuilder.Append(outputByte.ToString("x2"));
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// ハッシュを取得
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] GetMD5Hash(byte[] value)
        {
            try
            {
                // Null or empty input returns an empty array instead of the MD5 of zero bytes.
                if (value == null || value.Length == 0)
                {
                    return new byte[0];
                }
                MD5CryptoServiceProvider service = new MD5CryptoServiceProvider();
                // MD5 always gives a 16-byte digest for non-empty input.
                return service.ComputeHash(value);
            }
            catch (Exception ex)
            {
                // Rethrows with a Japanese prefix added to the message; the original exception is
                // not passed as InnerException.
                throw new Exception("ハッシュコード生成に失敗しました。   " + ex.Message);
            }
        }
        /// <summary>
        /// ハッシュ値のチェック
        /// </summary>
        /// <param name="value">元データ</param>
        /// <param name="hash">ハッシュ値</param>
        /// <returns>チェック結果(正常:true)</returns>
        public static bool IsMD5Hash(byte[] value, byte[] hash)
        {
            try
            {
                // Empty or null value yields an empty array, so an empty hash then compares equal
                // and the method returns true.
                byte[] result = CryptBase.GetMD5Hash(value);
                bool iRets = false;
                // A length mismatch falls through with iRets still false.
                if (hash.Length == result.Length)
                {
                    for (int i = 0; i < hash.Length; i++)
                    {
                        // Returns false at the first differing byte.
                        if (hash[i] != result[i])
                            return false;
                    }
                    iRets = true;
                }
                return iRets;
            }
            catch (Exception err)
            {
                // A null hash makes hash.Length throw, and that exception is rewrapped here with
                // only its message.
                throw new Exception(err.Message);
            }

        }
        #endregion
    }
}

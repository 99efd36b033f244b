/*
 * Converts text to and from the compressed Base64 form carried in HTTP messages. DoUnZip reverses
 * DoZip exactly, so the two must keep the same UTF-8 and gzip settings.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace TalveLio.Common.DaoAdapter.DaoHttp
{
    /// <summary>
    /// Http通信で送受信する文字列の圧縮・解凍（UTF-8 → gzip → Base64）
    /// </summary>
    public static class Zip
    {
        /// <summary>文字列を圧縮してBase64文字列にする</summary>
        public static string DoZip(string value)
        {
            using (var ms = new MemoryStream())
            {
                using (var gz = new GZipStream(ms, CompressionMode.Compress))
                {
                    // A null value is compressed as the empty string.
                    byte[] b = Encoding.UTF8.GetBytes(value ?? "");
                    gz.Write(b, 0, b.Length);
                }
                // Read only after the inner using ends, because the gzip trailer is written when
                // the GZipStream is disposed; ToArray still works on a closed MemoryStream.
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>DoZipで圧縮したBase64文字列を元の文字列に戻す</summary>
        public static string DoUnZip(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                // Null or empty input returns "" without decoding; other text that is not Base64
                // throws FormatException.
                return "";
            }
            using (var gz = new GZipStream(new MemoryStream(Convert.FromBase64String(value)), CompressionMode.Decompress))
            using (var reader = new StreamReader(gz, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}

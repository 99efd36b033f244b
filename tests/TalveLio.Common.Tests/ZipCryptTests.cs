/*
 * Checks Compression, which zips single files and folders through SharpZipLib with an optional
 * password, and Crypt and UtilDao, which encrypt strings and files and hash bytes. Compression
 * keeps its password and encryption mode in static fields. Tests set these before use, and Dispose
 * puts back an empty password and encryption mode true for later tests. Make writes a file under
 * the per-test folder, and Entries reads back the entries recorded in an archive. Progress
 * callbacks receive an entry name and a running count and return false to stop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using TalveLio.Common.DaoBase;
using TalveLio.Common.Exceptions;
using TalveLio.Common.Util;
using TalveLio.Common.Zip;
using Xunit;

namespace TalveLio.Common.Tests
{
    /// <summary>Zip ZipEx through Util Compression and BufferProperty; UtilBase CryptBase through Util Crypt and DaoBase UtilDao.</summary>
    [Collection("lib")]
    public class ZipCryptTests : IDisposable
    {
        readonly string dir = TestDir.Fresh("zip");

        public void Dispose()
        {
            Compression.パスワード = "";
            Compression.暗号化モード = true;
        }

        string Make(string name, string text)
        {
            string file = Path.Combine(dir, name);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
            return file;
        }

        static List<CompFileInfo> Entries(string zip)
        {
            var list = new List<CompFileInfo>();
            Compression.GetFileList(zip, list);
            return list;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void FileZipWithPasswordUnzipsBack(bool aes)
        {
            string file = Make("a.txt", "あいう " + new string('a', 300));
            var written = new DateTime(2020, 1, 2, 3, 4, 6);
            File.SetLastWriteTime(file, written);
            Compression.パスワード = "pw";
            Compression.暗号化モード = aes;
            string zip = Path.Combine(dir, "a.zip");
            Compression.FileCompress(file, zip);

            // With encryption mode off, the archive starts with the zip signature PK. With it on,
            // the file does not start with PK, so the output is not a plain zip.
            Assert.Equal(!aes, File.ReadAllBytes(zip).Take(2).SequenceEqual(Encoding.ASCII.GetBytes("PK")));
            // FileUnZip returns the entry name and restores both the content and the original
            // write time.
            Assert.Equal("a.txt", Compression.FileUnZip(zip, Path.Combine(dir, "out")));
            Assert.Equal(File.ReadAllText(file), File.ReadAllText(Path.Combine(dir, "out", "a.txt")));
            Assert.Equal(written, File.GetLastWriteTime(Path.Combine(dir, "out", "a.txt")));
            // A wrong password fails with INTERNAL_ERROR in both modes.
            Compression.パスワード = "other";
            var e = Assert.Throws<MainException>(() => Compression.FileUnZip(zip, Path.Combine(dir, "out2")));
            Assert.Equal(ErrorCode.INTERNAL_ERROR, e.ErrorCode);
        }

        [Fact]
        public void FolderZipListsItsEntriesUnderTheFolderNameAndUnzipsBack()
        {
            Make("src/x.txt", "xx");
            Make("src/sub/y.txt", "yyy");
            Compression.パスワード = "pw";
            Compression.暗号化モード = false;
            string zip = Path.Combine(dir, "f.zip");
            var seen = new List<string>();
            // The callback sees each file with a count starting at 1. Entries are stored under the
            // source folder's own name with their sizes, and subfolders are kept in the path.
            Assert.True(Compression.FolderCompress(Path.Combine(dir, "src"), zip, new BufferProperty(), (name, i) => { seen.Add(i + name); return true; }));

            Assert.Equal(new[] { "1x.txt", "2y.txt" }, seen);
            Assert.Equal(new[] { "src/x.txt 2", "src/sub/y.txt 3" }, Entries(zip).Select(c => c.ファイル名 + " " + c.サイズ));
            // With the mode off and a password set, every entry is still password-encrypted inside
            // an ordinary zip.
            Assert.True(new ZipFile(zip).Cast<ZipEntry>().All(z => z.IsCrypted));
            Compression.FileUnZip(zip, Path.Combine(dir, "out"));
            Assert.Equal("yyy", File.ReadAllText(Path.Combine(dir, "out", "src", "sub", "y.txt")));
        }

        [Fact]
        public void ProgressCallbackReturningFalseStopsAfterThatFile()
        {
            Make("src/x.txt", "xx");
            Make("src/y.txt", "yy");
            Compression.暗号化モード = false;
            string src = Path.Combine(dir, "src"), zip = Path.Combine(dir, "f.zip");
            // A callback returning false stops after the first file, so the archive holds one
            // entry and FolderCompress returns false.
            Assert.False(Compression.FolderCompress(src, zip, null, (name, i) => false));
            Assert.Single(Entries(zip));
            // The full archive is rebuilt without a callback so that stopping the unzip can be
            // checked against two entries.
            Compression.FolderCompress(src, zip);
            Compression.FileUnZip(zip, Path.Combine(dir, "out"), null, (name, i) => false);
            Assert.Single(Directory.GetFiles(Path.Combine(dir, "out", "src")));
        }

        [Fact]
        public void LargeFileGoesThroughTheBufferInChunks()
        {
            // 1 MiB plus 12345 bytes is more than one buffer, so the data passes through the
            // buffer in chunks. After compressing, the buffer's Length is 1 MiB.
            var data = new byte[(1 << 20) + 12345];
            new Random(1).NextBytes(data);
            string file = Path.Combine(dir, "big.bin");
            File.WriteAllBytes(file, data);
            Compression.暗号化モード = false;
            var buf = new BufferProperty();
            Compression.FileCompress(file, file + ".zip", buf);
            Assert.Equal(1 << 20, buf.Length);
            Compression.FileUnZip(file + ".zip", Path.Combine(dir, "out"), buf);
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(dir, "out", "big.bin")));
            Assert.Throws<MainException>(() => new BufferProperty(1000, 2000));
        }

        [Fact]
        public void UnzipRefusesEntriesOutsideTheTargetFolder()
        {
            string zip = Path.Combine(dir, "slip.zip");
            // The archive is built directly with SharpZipLib so that it can hold an entry name
            // leading outside the target folder.
            using (var zs = new ZipOutputStream(File.Create(zip)))
            {
                zs.PutNextEntry(new ZipEntry("../evil.txt"));
                zs.Write(new byte[] { 1 }, 0, 1);
            }
            Compression.暗号化モード = false;
            // Extraction throws MainException, and nothing is written beside the out folder.
            Assert.Throws<MainException>(() => Compression.FileUnZip(zip, Path.Combine(dir, "out")));
            Assert.False(File.Exists(Path.Combine(dir, "evil.txt")));
        }

        [Fact]
        public void MissingFilesFailWithTheUtilityErrorCode()
        {
            string missing = Path.Combine(dir, "missing");
            // Each entry point wraps a missing file in MainException with INTERNAL_ERROR.
            Assert.Equal(ErrorCode.INTERNAL_ERROR, Assert.Throws<MainException>(() => Compression.FileCompress(missing, missing + ".zip")).ErrorCode);
            Assert.Equal(ErrorCode.INTERNAL_ERROR, Assert.Throws<MainException>(() => Compression.FileUnZip(missing, dir)).ErrorCode);
            Assert.Equal(ErrorCode.INTERNAL_ERROR, Assert.Throws<MainException>(() => Compression.GetFileList(missing, new List<CompFileInfo>())).ErrorCode);
        }

        [Fact]
        public void AesStringsAndFilesGoBothWays()
        {
            string secret = Crypt.EncryptString("パスワード");
            Assert.NotEqual("パスワード", secret);
            Assert.Equal("パスワード", Crypt.DecryptString(secret));
            Assert.Equal("", Crypt.EncryptString(""));
            Assert.Equal("", Crypt.DecryptString(""));
            // Sixteen zero bytes in Base64 are not output of EncryptString, so decrypting them
            // throws.
            Assert.ThrowsAny<Exception>(() => Crypt.DecryptString(Convert.ToBase64String(new byte[16])));

            string file = Make("plain.txt", "平文 text");
            Crypt.EncryptFile(file, file + ".enc");
            Assert.NotEqual(File.ReadAllBytes(file), File.ReadAllBytes(file + ".enc"));
            Crypt.DecryptFile(file + ".enc", file + ".dec");
            Assert.Equal("平文 text", File.ReadAllText(file + ".dec"));
            // Encrypting a missing file neither throws nor creates output. Decrypting a file that
            // was never encrypted throws.
            Crypt.EncryptFile(file + ".none", file + ".none.enc");
            Assert.False(File.Exists(file + ".none.enc"));
            Assert.Throws<Exception>(() => Crypt.DecryptFile(file, file + ".bad"));
        }

        [Fact]
        public void HashesMatchTheStandardValues()
        {
            // GetHashString returns lowercase hex SHA-256. GetMD5Hash returns the raw digest, or
            // an empty array for null. IsMD5Hash fails when the data differs or the digest is cut
            // to 8 bytes.
            Assert.Equal("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad", Crypt.GetHashString("abc"));
            byte[] md5 = Crypt.GetMD5Hash(Encoding.ASCII.GetBytes("abc"));
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", BitConverter.ToString(md5).Replace("-", ""));
            Assert.Empty(Crypt.GetMD5Hash(null));
            Assert.True(Crypt.IsMD5Hash(Encoding.ASCII.GetBytes("abc"), md5));
            Assert.False(Crypt.IsMD5Hash(Encoding.ASCII.GetBytes("abd"), md5));
            Assert.False(Crypt.IsMD5Hash(Encoding.ASCII.GetBytes("abc"), md5.Take(8).ToArray()));
        }

        [Fact]
        public void UtilDaoPassesEmptyAndStarredValuesThrough()
        {
            // UtilDao round-trips a value through Crypt and Decrypt. Values starting with ****
            // pass through unchanged, null decrypts to an empty string, and text that is not
            // Base64 is reported as DAO_00032.
            Assert.Equal("dbpass", UtilDao.Decrypt(UtilDao.Crypt("dbpass")));
            Assert.Equal("****x", UtilDao.Crypt("****x"));
            Assert.Equal("****x", UtilDao.Decrypt("****x"));
            Assert.Equal("", UtilDao.Decrypt(null));
            Assert.Equal("DAO_00032", Assert.Throws<DaoBaseException>(() => UtilDao.Decrypt("not base64!")).ErrorCode);
        }
    }
}

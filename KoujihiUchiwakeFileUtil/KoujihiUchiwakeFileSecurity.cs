/*
 * Encrypts a file into a self-describing layout and restores it. FileEncrypt XORs a
 * length-prefixed UTF-16 copy of the source path and then the file bytes with 256 random bytes
 * from MakeKey. AxorBtoC's ref counter carries one key position across all of those calls. The key
 * itself, XORed with GetPGKey's bytes, is placed in front, and NarabikaeForEncrypt moves every
 * even-indexed byte ahead of every odd-indexed byte before a 4-byte version number and the payload
 * are written. FileDecrypt checks the version, reads the two halves back, lets NarabikaeForDecrypt
 * interleave them into 256-byte blocks, recovers the key from block 0, skips the path header and
 * writes the remaining decrypted bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeFileUtil
{
    /// <summary>
    /// ファイルの暗号化を行うクラスです。
    /// </summary>
    public sealed class KoujihiUchiwakeFileSecurity
    {
        #region フィールド
        /// <summary>
        /// バージョン
        /// </summary>
        private const Int32 SECURITY_VERSION = 1;

        /// <summary>
        /// ファイルの暗号化キーの基礎バッファサイズ
        /// </summary>
        /// <remarks>
        /// 暗号化キーは基礎バッファの値をXORしたものを使用する。
        /// このバッファが小さいとファイルから暗号化キーが割れる可能性がある。
        /// </remarks>
        private const Int16 SECURITY_KEY_SIZE = 256;
        #endregion

        #region ファイル暗号化
        /// <summary>
        /// ファイルを暗号化する
        /// </summary>
        /// <param name="outputPath">宛先</param>
        /// <param name="filePath">暗号化元ファイル</param>
        public static void FileEncrypt(string outputPath, string filePath)
        {

            // One variable serves both the input read and the output write; the outer finally
            // closes whichever stream it last refers to.
            FileStream fs = null;

            // Every failure, inner or outer, is rethrown as a plain Exception carrying only the
            // original message, so callers cannot catch by specific exception type.
            try
            {
                // Holds the payload pieces in order: path length, path bytes, then content chunks.
                // The encrypted key is inserted in front later, and the whole output is built in
                // memory before anything is written.
                List<Byte[]> list = new List<Byte[]>();
                Byte[] key = null; // 暗号化キー

                // キーの参照位置
                int count = 0;
                // 宛先のフォルダと入力ファイルから宛先ファイルを作る
                string outputFilePath = Path.Combine(outputPath, Path.GetFileName(filePath));
                // count is passed by ref through every AxorBtoC call below. The path length
                // therefore uses key bytes 0–3, the path continues from 4, and each content chunk
                // picks up where the previous one stopped; FileDecrypt relies on this continuous
                // position.
                try
                {
                    // ファイルストリームを開く（入力ファイル）
                    fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);

                    // ファイルサイズを取得する
                    long wFileSize = fs.Length;

                    // 暗号化keyを作成する
                    key = MakeKey();
                    // ファイルパスのバイト数
                    list.Add(AxorBtoC(BitConverter.GetBytes(
                        System.Text.Encoding.Unicode.GetByteCount(filePath)), key, ref count));
                    {
                        // Encoding.Unicode is UTF-16, so the path always has an even byte count.
                        // That keeps every piece before the content even-length, which the global
                        // even/odd split depends on.
                        list.Add(AxorBtoC(Encoding.Unicode.GetBytes(filePath), key, ref count));
                    }

                    // キーサイズ分
                    Byte[] temp = new Byte[SECURITY_KEY_SIZE];

                    // Chunks are SECURITY_KEY_SIZE bytes with only the last one shorter; e.g. a
                    // 600-byte file gives 256, 256 and 88. Only that last chunk can have odd
                    // length, and a zero-length file adds no chunks.
                    while (wFileSize != 0)
                    {

                        // 要領チェック
                        if (wFileSize < SECURITY_KEY_SIZE)
                        {
                            temp = new Byte[wFileSize];
                            wFileSize = 0;
                        }
                        else
                        {
                            temp = new Byte[SECURITY_KEY_SIZE];
                            wFileSize -= SECURITY_KEY_SIZE;
                        }

                        fs.Read(temp, 0, temp.Length);

                        // 暗号化する
                        Byte[] temp4 = AxorBtoC(temp, key, ref count);

                        // リストに追加する。
                        list.Add(temp4);
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
                finally
                {
                    // ファイルストリームを閉じる
                    if (fs != null)
                    {
                        // The input is fully read into list and closed here, before the output is
                        // touched. So when outputPath is the source's own folder, the source is
                        // deleted and replaced by the encrypted file.
                        fs.Close();
                        fs.Dispose();
                    }
                }

                // The random key is stored XORed with GetPGKey's bytes. count is reset so this
                // uses key positions 0–255, matching the keyPosition of 0 that FileDecrypt starts
                // from.
                Byte[] pgkey = GetPGKey();
                count = 0;
                Byte[] keyTemp = AxorBtoC(key, pgkey, ref count);
                // Putting the 256-byte stored key first makes it payload block 0, which
                // FileDecrypt reads back as reorderedList[0].
                list.Insert(0, keyTemp);

                // E.g. [K, L, P, C] becomes [K even, L even, P even, C even, K odd, L odd, P odd,
                // C odd], so the first half of the payload is every even-position byte and the
                // second half every odd-position byte.
                List<Byte[]> reorderedList = NarabikaeForEncrypt(list);

                // 出力フォルダが無い場合は、作成する
                System.IO.Directory.CreateDirectory(outputPath);


                // ファイルが存在している場合は
                // ファイルを削除する
                if (KoujihiUchiwakeFileUtil.IsFileExist(outputFilePath))
                {
                    // DeleteFile zero-fills and retries before deleting, so an existing output
                    // that stays locked delays this call by several seconds.
                    KoujihiUchiwakeFileUtil.DeleteFile(outputFilePath);
                }

                // ストリームを開く（出力ファイル）
                fs = new FileStream(outputFilePath, FileMode.Create, FileAccess.Write);

                // セキュリティバージョンを記入する
                Byte[] temp3 = BitConverter.GetBytes(SECURITY_VERSION);
                // The 4-byte version stays outside the reordered, encrypted payload; FileDecrypt
                // reads exactly these 4 bytes first.
                fs.Write(temp3, 0, temp3.Length);

                // リストの順番にファイルに書き込む
                foreach (var listBf in reorderedList)
                {
                    // Pieces are written back-to-back with no lengths or separators; FileDecrypt
                    // rebuilds the structure only from the total file size.
                    fs.Write(listBf, 0, listBf.Length);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                // ファイルストリームを閉じる
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
            }
        }

        /// <summary>
        /// ファイル暗号化復号化
        /// </summary>
        /// <param name="outputPath">出力先</param>
        /// <param name="filePath">暗号化された対象ファイル</param>
        /// <returns>
        /// true 復号OK　false 復号NG
        /// </returns>
        public static bool FileDecrypt(string outputPath, string filePath)
        {
            FileStream fs = null;

            try
            {
                #region 宣言

                // 宛先のフォルダと入力ファイルから宛先ファイルを作る
                var outputFilePath = Path.Combine(outputPath, Path.GetFileName(filePath));

                // ファイルストリームを開く（入力ファイル）
                fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);

                // リストを作成する
                List<Byte[]> list = new List<Byte[]>();
                #endregion

                try
                {
                    #region セキュリティバージョンチェック
                    {
                        byte[] bf = new byte[4];

                        // ファイルの中から復号するために必要な情報を取得する
                        fs.Read(bf, 0, bf.Length);
                        // A mismatched version returns false before any output is created. This is
                        // the method's only false result; other failures throw.
                        if (BitConverter.ToInt32(bf, 0) != SECURITY_VERSION)
                        {
                            return false;
                        }
                    }
                    #endregion

                    #region データを読み取る
                    {
                        // ファイルサイズ
                        long FileSize = fs.Length;
                        // セキュリティバージョンのサイズ
                        long versionSize = 4;

                        // The payload is the file size minus the 4 version bytes, and the first
                        // half takes the extra byte when it is odd, just as an odd-length last
                        // chunk gives its even part one more byte. E.g. 4+601 bytes give halves of
                        // 301 and 300. Each half must fit in Int32, or Convert.ToInt32 throws.
                        long[] data = new long[2]; // 前半と後半のサイズ
                        // 前半（端数を含む）
                        data[0] = Convert.ToInt32((FileSize - versionSize) / 2 + (FileSize - versionSize) % 2);
                        // 後半
                        data[1] = Convert.ToInt32((FileSize - versionSize) / 2);

                        // 128 is half of SECURITY_KEY_SIZE. Pairing one 128-byte even piece with
                        // one odd piece rebuilds exactly one 256-byte payload block, which the
                        // key-position arithmetic below expects.
                        int readUnit = 128; // 読み込み単位

                        long count = 0;

                        for (int i = 0; i < 2; i++)
                        {
                            // 読み込むサイズ
                            count = data[i];

                            // 読み込み単位
                            readUnit = 128;
                            byte[] temp = new byte[readUnit];

                            while (count != 0)
                            {
                                if (count < readUnit)
                                {
                                    temp = new Byte[count];
                                    count = 0;
                                }
                                else
                                {
                                    temp = new Byte[readUnit];
                                    count -= readUnit;
                                }

                                fs.Read(temp, 0, temp.Length);
                                list.Add(temp);
                            }
                        }

                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
                finally
                {
                    // ファイルストリームを閉じる
                    if (fs != null)
                    {
                        // The whole encrypted file is in memory and closed before the output is
                        // created, so decrypting into its own folder replaces the encrypted file
                        // with the plain one.
                        fs.Close();
                        fs.Dispose();
                    }
                }

                #region デコード

                // reorderedList now holds the payload in 256-byte blocks: [0] the stored key, [1]
                // the path length and start of the path, then content. Only the last block can be
                // shorter.
                List<Byte[]> reorderedList = NarabikaeForDecrypt(list);

                // パブリックキーを取得する
                Byte[] pgkey = GetPGKey();

                int keyPosition = 0;
                // Decoding block 0 from position 0 restores the random key and leaves keyPosition
                // at 256. That is 0 modulo SECURITY_KEY_SIZE, the position the path length was
                // encrypted at.
                Byte[] keyTemp = AxorBtoC(reorderedList[0], pgkey, ref keyPosition);
                Byte[] keyTemp2 = AxorBtoC(reorderedList[1], keyTemp, ref keyPosition);

                // 次の4バイト（ファイルパスのバイト数）を取得
                long filePathSize = Convert.ToInt64(BitConverter.ToInt32(new Byte[] { keyTemp2[0], keyTemp2[1], keyTemp2[2], keyTemp2[3] }, 0));

                // The path length is in UTF-16 bytes; a value above 512 is taken as damage and
                // aborts before any output file exists.
                if (filePathSize > 512)
                {
                    // 不正な値がはいっているため中断
                    StringBuilder sb = new StringBuilder();
                    sb.Append("ファイルが破損しています。");
                    sb.Append("\r\n");
                    sb.Append("ファイル名：");
                    sb.Append(filePath);
                    throw new Exception(sb.ToString());
                }

                // 配列分[0]と[1]をよみこんだので+2する
                int listIndex = 2;

                // 出力フォルダが無い場合は、作成する
                System.IO.Directory.CreateDirectory(outputPath);

                // 既存のファイルを削除する
                KoujihiUchiwakeFileUtil.DeleteFile(outputFilePath);

                // ストリームを開く（出力ファイル）
                fs = new FileStream(outputFilePath, FileMode.Create, FileAccess.Write);

                // ファイルパスの後ろからデータを書き込む
                if (4 + filePathSize <= SECURITY_KEY_SIZE)
                {
                    // When the 4-byte length plus path fit in block 1, the rest of that block is
                    // content; e.g. a 40-byte path leaves 256-44 = 212 content bytes. The embedded
                    // path is discarded, and the output is named after the encrypted file.
                    byte[] temp = new byte[keyTemp2.GetUpperBound(0) + 1 - (4 + filePathSize)];
                    for (int i = 0; i < keyTemp2.GetUpperBound(0) + 1 - (4 + filePathSize); i++)
                    {
                        temp[i] = keyTemp2[4 + filePathSize + i];
                    }
                    fs.Write(temp, 0, temp.Length);
                }
                else
                {
                    // Otherwise block 1 is all header, and its overflow into block 2 is dropped;
                    // e.g. a 300-byte path gives 4+300-256 = 48 skipped bytes. Block 2 is consumed
                    // here, so the loop starts at index 3.
                    long skipSize = 4 + filePathSize - SECURITY_KEY_SIZE;
                    Byte[] temp = AxorBtoC(reorderedList[2], keyTemp, ref keyPosition);
                    byte[] temp2 = new byte[temp.GetUpperBound(0) + 1 - skipSize];
                    for (int i = 0; i < temp.GetUpperBound(0) + 1 - skipSize; i++)
                    {
                        temp2[i] = temp[skipSize + i];
                    }
                    fs.Write(temp2, 0, temp2.Length);
                    listIndex++;
                }

                // Remaining blocks continue the same keyPosition, so each byte is XORed with the
                // key index used when it was encrypted.
                for (; listIndex < reorderedList.Count; listIndex++)
                {
                    keyTemp2 = AxorBtoC(reorderedList[listIndex], keyTemp, ref keyPosition);
                    fs.Write(keyTemp2, 0, keyTemp2.Length);
                }
                return true;
                #endregion
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                // ファイルストリームを閉じる
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
            }
        }

        #endregion

        #region ファイルデータ並び替え
        /// <summary>
        /// 暗号化のために、ファイルの並び順を変更する。
        /// 暗号化を後でリバースエンジニアリングでファイルの情報が分からないようにするために
        /// ファイルの並び順を変更する。
        /// 奇数番目と偶数番目をまとめる。復号化は逆の手順で処理する。
        /// </summary>
        /// <param name="listBf">ファイルからコピーしたデータの配列</param>
        private static List<Byte[]> NarabikaeForEncrypt(List<Byte[]> listBf)
        {

            try
            {
                // Every piece's even-index bytes come first in input order, followed by every
                // piece's odd-index bytes in input order. E.g. [X(4 bytes), Y(3 bytes)] becomes
                // [X0X2, Y0Y2, X1X3, Y1].
                List<Byte[]> list = new List<Byte[]>();

                // 要素
                for (int LoopIndex = 0; LoopIndex < listBf.Count; LoopIndex++)
                {
                    Byte[] temp = listBf[LoopIndex];
                    Byte[] temp2 = null;
                    Byte[] temp3 = null;

                    int A = temp.GetLowerBound(0); // 下限値（通常は0）
                    int length2 = (temp.GetUpperBound(0) + 1) - A;

                    // 分配する
                    int c1 = length2 / 2;
                    bool Flag = false; 

                    // An odd length gives the even part one extra byte. A 1-byte piece yields only
                    // that byte and no odd part, and an empty piece yields an empty even part.
                    if (length2 % 2 == 1)
                    {
                        if (c1 == 0)
                        {
                            temp2 = new Byte[1];
                        }
                        else
                        {
                            temp2 = new Byte[c1 + 1];
                            temp3 = new Byte[c1];
                        }
                        Flag = true;
                    }
                    else
                    {
                        temp2 = new Byte[c1];
                        temp3 = new Byte[c1];
                        Flag = false;
                    }

                    int remain1 = A - 1; // 開始位置の1つ前
                    int index = 0;

                    for (index = 0; index < c1; index++)
                    {
                        remain1++;
                        temp2[index] = temp[remain1];
                        remain1++;
                        temp3[index] = temp[remain1];
                    }

                    if (Flag)
                    {
                        remain1++; // ここは変えないこと
                        temp2[index] = temp[remain1];
                    }

                    // 分割したデータをリストに追加する
                    if (LoopIndex == 0)
                    {
                        list.Add(temp2);
                    }
                    else
                    {
                        // Exactly LoopIndex even parts precede this one, so inserting here keeps
                        // all even parts ahead of the odd parts already appended.
                        list.Insert(LoopIndex, temp2);
                    }

                    // Pieces shorter than 2 bytes add no odd part, so the result can have fewer
                    // than twice as many entries as the input.
                    if (c1 > 0)
                    {
                        list.Add(temp3);
                    }
                }

                return list;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 復号のために、ファイルの並び順を変更する。
        /// 分配された2つのデータを1つのデータにする。
        /// </summary>
        /// <param name="listBf">ファイルからコピーしたデータの配列</param>
        private static List<Byte[]> NarabikaeForDecrypt(List<Byte[]> listBf)
        {
            try
            {
                // Entry k of the first half of listBf is paired with entry k of the second half
                // and interleaved byte by byte, first half first. With an odd count the first half
                // has one extra entry, appended unpaired at the end; e.g. [E0, E1, O0] gives
                // [E0+O0, E1].
                List<Byte[]> list = new List<Byte[]>();

                // 配列数 
                int length2 = listBf.Count;

                // 半分
                int c1 = length2 / 2;

                int c2 = 0; // 後半の開始位置
                bool Flag = false;

                // 奇数の場合
                if (length2 % 2 == 1)
                {
                    Flag = true;
                    c2 = c1 + 1;
                }
                else
                {
                    Flag = false;
                    c2 = c1;
                }

                int num = 0;
                for (num = 0; num < c1; num++)
                {
                    Byte[] temp1 = listBf[num]; // 前半
                    Byte[] temp2 = listBf[c2 + num]; // 後半

                    int length3 = temp1.GetUpperBound(0) + 1;
                    int length4 = temp2.GetUpperBound(0) + 1;

                    Byte[] temp = new Byte[length3 + length4];

                    int index = 0;
                    int remain = -1;

                    // Runs over the second part's length; the first part must be at least as long,
                    // and one extra byte of it is handled below.
                    for (index = 0; index < length4; index++)
                    {
                        remain++;
                        temp[remain] = temp1[index];
                        remain++;
                        temp[remain] = temp2[index];
                    }

                    if (length3 > length4)
                    {
                        remain++; // ここは変えないこと
                        temp[remain] = temp1[index];
                    }
                    
                    list.Add(temp);
                }

                // 順番を間違えないようにする
                if (Flag)
                {
                    list.Add(listBf[num]);
                }
                return list;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        #endregion

        #region 暗号化キー作成
        /// <summary>
        /// パブリックキー取得
        /// </summary>
        /// <returns>パブリックキー</returns>
        private static Byte[] GetPGKey()
        {
            // Both FileEncrypt and FileDecrypt XOR the stored key with these SECURITY_KEY_SIZE
            // bytes, so they must receive identical bytes here or the key cannot be recovered.
            try
            {
                // キーのプレースホルダー（SECURITY_KEY_SIZE バイト）
                return new byte[SECURITY_KEY_SIZE];
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 暗号化キーを作成する
        /// </summary>
        /// <returns>暗号化キー</returns>
        private static Byte[] MakeKey()
        {
            try
            {
                // The key comes from a cryptographic random generator, fresh for each FileEncrypt
                // call, so encrypting the same file twice gives different output.
                Byte[] temp = new Byte[SECURITY_KEY_SIZE];

                using (RNGCryptoServiceProvider ran = new RNGCryptoServiceProvider())
                {
                    ran.GetBytes(temp);
                }

                return temp;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// キーを使用して暗号化、複合化をする。
        /// </summary>
        /// <param name="listBf">対象となるファイルのバッファ</param>
        /// <param name="listKey">キー</param>
        /// <param name="count">キーサイズ分の配列記憶</param>
        /// <returns>暗号化、複合化された値</returns>
        private static Byte[] AxorBtoC(Byte[] listBf, Byte[] listKey, ref int count)
        {

            try
            {
                Byte[] bf = new Byte[listBf.Length];

                // XOR is its own inverse, so this one routine both encrypts and decrypts. The key
                // index is count modulo SECURITY_KEY_SIZE, not the key's length, so listKey must
                // hold at least 256 bytes. E.g. count 250 and a 10-byte input use key indices
                // 250–255 then 0–3, leaving count at 260 for the caller's next piece.
                for (int i = listBf.GetLowerBound(0); i < listBf.GetUpperBound(0) + 1; i++)
                {
                    bf[i] = System.Convert.ToByte(listBf[i] ^ listKey[count % SECURITY_KEY_SIZE]);
                    count++;
                }

                return bf;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        #endregion

    }
}

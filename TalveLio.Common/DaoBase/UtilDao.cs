/*
 * Static helpers for data-access code: reading the data source from a connection string, path and
 * file checks, month-number remapping, a reversible character substitution for numeric strings,
 * column-list comparison and wrappers around encryption. Connection parsing, list comparison and
 * encryption rethrow failures as DaoBaseException with a fixed code, while the substitution
 * helpers return their input unchanged. SetSimpleCip and GetSimpleCip share CipTable and must
 * agree on its rows and marker letters. The namespace also holds a log-folder cleaner, a memory
 * message builder that keeps the previous total between calls, and a class that takes a Win32
 * memory snapshot when it is constructed.
 */
namespace TalveLio.Common.DaoBase
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using TalveLio.Common.Logging;
    using Properties;
    using TalveLio.Common.Util;

    public class UtilDao
    {
        /// <summary>
        /// ロガーインスタンスを取得
        /// </summary>
        private static readonly LogService logger = LogService.GetInstance();

        /// <summary>
        /// DB名取得
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public static string ExtractDataSourceName(string connectionString)
        {
            // Segments are split on ';' and the loop stops at the first one whose lower-cased text
            // starts with "data source=". The key match ignores case but allows no spaces around
            // '='. Example: "User Id=u;Data Source=ORCL" stops at the second segment, and
            // Substring(12) gives "ORCL".
            try
            {
                string[] tmp = connectionString.Split(';');
                string dbName = "";

                foreach (string str in tmp)
                {
                    dbName = str;
                    if (dbName.ToLower().StartsWith("data source="))
                    {
                        break;
                    }
                }

                return dbName.Substring("data source=".Length);
            }
            catch (Exception ex)
            {
                // Any failure, including a null input, is rethrown with code DAO_00002, and the
                // full connection string is part of the message.
                string LogMsg = " ExtractDataSourceName():接続文字列=" + connectionString + " " + ex.Message;

                throw new DaoBaseException("DAO_00002", LogMsg, ex);
            }
        }

        /// <summary>
        /// ファイル存在チェック
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static Boolean IsExistFile(String path)
        {
            return File.Exists(path);
        }

        /// <summary>
        /// パスからフォルダ部を切り出し
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static String GetFolder(String path)
        {
            if (path.Length == 0)
            {
                return path;
            }

            // '/' is turned into the platform separator first, so mixed separators are cut at the
            // true last one. For example, "dir/sub/file.txt" becomes "dir", separator, "sub".
            String HenPath = path.Replace('/', Path.DirectorySeparatorChar);

            int cutIdx = HenPath.LastIndexOf(Path.DirectorySeparatorChar);

            // With no separator at all, the path is treated as a bare file name, and there is no
            // folder part.
            if (cutIdx < 0)
            {
                return "";
            }
            // A separator at index 0 means the file sits at the root, so a literal backslash is
            // returned whatever the platform separator is.
            if (cutIdx == 0)
            {
                return "\\";
            }

            return HenPath.Substring(0, cutIdx);
        }

        /// <summary>
        /// 読取専用ファイルの判定
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <returns></returns>
        public static Boolean IsReadOnly(String path)
        {
            FileInfo file = new FileInfo(path);
            return file.IsReadOnly;
        }

        /// <summary>
        /// 数値判定
        /// </summary>
        /// <param name="stTarget"></param>
        /// <returns></returns>
        public static bool IsNumeric(string stTarget)
        {
            double result;
            // NumberStyles.Any with a null provider parses with the current culture and accepts
            // whitespace, signs, thousands separators, currency symbols, parentheses and
            // exponents, so "(1,000)" counts as numeric. A null input gives false.
            return double.TryParse(stTarget, System.Globalization.NumberStyles.Any, null, out result);
        }

        /// <summary>
        ///  配列MMから標準MMへの変換
        /// </summary>
        public static int MM(int idx)
        {
            // Array slots 1..9 hold months April to December and slots 10..12 hold January to
            // March. For example, idx 1 gives 4 and idx 10 gives 1. 0 passes through unchanged.
            if (idx == 0)
            {
                return 0;
            }

            if (idx <= 9)
            {
                return idx + 3;
            }

            return idx - 9;
        }

        /// <summary>
        ///  標準MMから配列MMへの変換
        /// </summary>
        public static int MMIdx(int mm)
        {
            if (mm == 0)
            {
                return 0;
            }

            // This is the inverse of MM: month 4 gives slot 1, and month 1 gives 1 + 9 = 10. 0
            // passes through unchanged.
            if (mm >= 4)
            {
                return mm - 3;
            }

            return mm + 9;
        }

        /// <summary>
        ///  配列MMからDB格納値への変換
        /// </summary>
        public static string DBMM(int idx)
        {
            // Example: idx 1 maps to month 4 and gives "4MM".
            return MM(idx).ToString() + "MM";
        }

        /// <summary>
        ///  配列MMから表示値への変換
        /// </summary>
        public static string DBMMJ(int idx)
        {
            // Example: idx 10 maps to month 1 and gives "1月".
            return MM(idx).ToString() + "月";
        }

        /// <summary>
        ///  標準MMから整尺MMへの変換
        /// </summary>
        public static Int16 SekiMM(Int16 mm)
        {
            // This moves January and February to the end of a 3..14 sequence: 1 gives 13, 2 gives
            // 14, and 3..12 stay the same. 0 stays 0.
            if (mm == 0)
            {
                return 0;
            }

            if (mm >= 3) //3月以降
            {
                return mm;
            }

            //1月～2月の場合は↓へ↓
            return (Int16)(12 + mm);
        }

        /// <summary>
        ///  整尺MMから標準MMへの変換
        /// </summary>
        public static Int16 StdMM(Int16 mm)
        {
            if (mm == 0)
            {
                return 0;
            }

            // This is the inverse of SekiMM: 13 gives 1 and 14 gives 2, while 1..12 stay the same.
            if (mm <= 12) //1月以降
            {
                return mm;
            }

            //１３月以降はここ
            return (Int16)(mm - 12);
        }

        /// <summary>
        /// 指定した文字の指定長の文字列を作る
        /// </summary>
        /// <param name="c">文字</param>
        /// <param name="len">長さ</param>
        /// <returns>文字列</returns>
        public static string RepString(Char c, int len)
        {
            // The capacity is preset to len, so a negative len makes the StringBuilder constructor
            // throw. A len of 0 gives "".
            StringBuilder sb = new StringBuilder(len);

            for (int i = 0; i < len; i++)
            {
                sb.Append(c);
            }

            return sb.ToString();
        }

        /// <summary>
        /// "Cip文字列"の作成
        /// </summary>
        /// <param name="num">数字文字列</param>
        /// <returns>Cip文字列 </returns>
        /// <remarks>
        /// 作成手順
        ///  ①先頭の数字から使用するキーSetを１つ選ぶ
        ///  ②変換して（数字は英字）、接頭文字"~"をつけてリターン
        /// </remarks>
        public static string SetSimpleCip(string num)
        {
            if (num.Length == 0)
            {
                return "";
            }

            //データ型に数字が入っていた場合を想定
            if (num.Equals("0"))      
            {
                return "0";
            }

            try
            {
                StringBuilder sb = new StringBuilder(num.Length);
                sb.Append("~");

                // Only the first character picks the row. A leading '-', '+' or '.' makes
                // Int32.Parse throw, and the catch below then returns num unchanged. Example: a
                // first digit of 7 gives 7 % 5 + 1 = 3, so marker 'L' and row 3.
                int keyNo = Int32.Parse(num.Substring(0, 1));
                keyNo = keyNo % 5 + 1;

                //利用するkeyset をIDに追加する
                switch (keyNo)
                {
                    case 1:
                        sb.Append("P");
                        break;
                    case 2:
                        sb.Append("p");
                        break;
                    case 3:
                        sb.Append("L");
                        break;
                    case 4:
                        sb.Append("k");
                        break;
                    case 5:
                        sb.Append("m");
                        break;
                }

                char[] work = num.ToCharArray();
            	bool flg;

                for (int i = 0; i < work.Length; i++)
                {
                    flg = true;

                    // Each character is looked up in row 0 and replaced by the character in the
                    // same column of row keyNo. Row 0 has 13 columns, which is why the loop bound
                    // is 13.
                    for (int j = 0; j < 13; j++)
                    {
                        if (work[i] == CipTable[0, j])
                        {
                            sb.Append(CipTable[keyNo, j]);
                            flg = false;
                            break;
                        }
                    }

                    //変換テーブル無しの場合は"Cip文字列"は生成しない
                    if (flg)
                    {
                        // One character outside row 0 makes the whole input come back unencoded;
                        // no partial result is ever returned.
                        return num; 
                    }
                }

                return sb.ToString();
            }
            catch
            {
                return num;
            }
        }

        /// <summary>
        /// "Cip文字列"の解析
        /// </summary>
        /// <param name="cip">Cip文字列</param>
        /// <returns>数字文字列 </returns>
        /// <remarks>
        /// 作成手順
        ///  ①接頭文字"~"付きかをチェックし、
        ///  ②keySetを取得し、変換前文字を返し
        /// </remarks>

        public static string GetSimpleCip(string cip)
        {
            if (cip.Length == 0)
            {
                return "";
            }

            //データ型に数字が入っていた場合を想定
            if (cip.Equals("0"))      
            {
                return "0";
            }

            try
            {
                char[] code = cip.ToCharArray();
                // A string shorter than 2 cannot hold both the "~" prefix and a marker letter, so
                // it is treated as plain text.
                if (code.Length < 2)
                {
                    return cip;
                }

                if (code[0] != '~')
                {
                    return cip;
                }

                int keyNo = 0;

                // These marker letters must stay the same as the ones SetSimpleCip writes; an
                // unknown marker leaves keyNo at 0, and the input comes back as it is.
                switch (code[1])
                {
                    case 'P':
                        keyNo = 1; 
                        break;
                    case 'p':
                        keyNo = 2;
                        break;
                    case 'L': 
                        keyNo = 3; 
                        break;
                    case 'k': 
                        keyNo = 4;
                        break;
                    case 'm': 
                        keyNo = 5; 
                        break;
                }

                if (keyNo == 0)
                {
                    return cip;
                }

                StringBuilder sb = new StringBuilder(code.Length - 2);
                bool flg = true;

                // Decoding starts after the prefix and marker. Each character is searched in row
                // keyNo, the first matching column wins, and that column's row-0 character is
                // appended.
                for (int i = 2; i < code.Length;i++) 
                {
                    flg = true;

                    for (int j = 0; j < 13; j++)        // 変換テーブル13字 
                    {
                        if(code[i] == CipTable[keyNo,j])
                        {
                            sb.Append(CipTable[0,j]);
                            flg = false;
                            break;
                        }
                    }
                    
                    if (flg)
                    {
                        // Any character missing from the chosen row makes the whole input come
                        // back undecoded.
                        return cip;
                    }
                }

                return sb.ToString();

            }
            catch
            {
                return cip;
            }
        }


        /// <summary>
        /// 文字列の先頭１字を大文字、残りを小文字に変換
        /// </summary>
        /// <param name="str">参照文字列</param>
        /// <returns></returns>

        public static string ToUpper2(string str)
        {

            // Strings shorter than 2 are returned as they are, so "a" is not capitalised.
            // Otherwise "hELLO" becomes "Hello", with the current culture's casing.
            if (str.Length < 2)
            {
                return str;
            }

            return str.Substring(0, 1).ToUpper() + str.Substring(1).ToLower();
        }

        /// <summary>
        /// 文字列の右側の空白を削除
        /// </summary>
        /// <param name="str">参照文字列</param>
        /// <returns></returns>
        public static string RTrim(string str)
        {

            if (str.Length == 0)
            {
                return str;
            }

            // TrimEnd with null removes every kind of trailing whitespace, tabs and newlines
            // included, not only spaces.
            return str.TrimEnd(null);
        }

        /// <summary>
        /// 文字列の出力を行う
        /// </summary>
        /// <param name="msg">ログ出力文字列</param>
        /// <remarks>
        /// 現在は、コンソール出力で出力しているため処理時間がかなり取られるからデバック用のみ
        ///         本番時はEXCEPTION処理を入れないと監査要件を満たさない為よけいにかかる。
        /// </remarks>
        public static void log(string msg)
        {
            // This writes only to the console and not through LogService.
            System.Console.WriteLine(msg);
        }

        /// <summary>
        /// 文字列がフラグ用の文字列か判定
        /// </summary>
        /// <param name="str">判定文字列</param>
        public static bool IsFlag(string str)
        {
            // Null, empty and "0" count as off. Any other text counts as on, including "false" or
            // " 0".
            if ((str == null) || (str.Length == 0))
            {
                return false;
            }

            return !str.Equals("0");
        }

        /// <summary>
        /// １０の新リストと旧リストの判定を行う。
        /// </summary>
        /// <param name="newList">指定した新リスト</param>
        /// <param name="oldList">指定した旧リスト</param>
        /// <returns>構造１と構造２の判定結果</returns>
        /// <remarks>
        /// 新リストの中に旧リストが存在しているかどうかの判定を行う
        /// </remarks>
        public static List<int> GetDiffList(List<string> newList, List<string> oldList)
        {
            try
            {
                // The result holds the indexes of newList entries whose names, ignoring case,
                // occur nowhere in oldList. These two empty-list checks are wrapped as DAO_00001
                // by the catch below.
                if (newList.Count == 0)
                {
                    throw new Exception("テーブル構造１の情報を取得できてません。（リスト0件）");
                }
                if (oldList.Count == 0)
                {
                    throw new Exception("テーブル構造２の情報を取得できてません。（リスト0件）");
                }
                
                //当処理中で利用する変数を宣言する
                bool oldListFullFind = false;
                // findNo is the position in oldList of the next name that the first pass expects
                // to see in order.
                int findNo = 0;
                int newidx = 0;
                List<int> findNewList = new List<int>();

                //最初のList Loopを行う
                for (newidx = 0; newidx < newList.Count; newidx++)
                {
                    // Once every old name has been matched in order, all remaining new entries
                    // become candidates.
                    if (oldListFullFind)
                    {
                        findNewList.Add(newidx);
                    }
                    else if (newList[newidx].ToLower().Equals(oldList[findNo].ToLower()))
                    {
                        findNo = findNo + 1;

                        if (findNo >= oldList.Count)
                        {
                            oldListFullFind = true;
                        }
                    }
                    else
                    {
                        // On a mismatch findNo does not advance, so later new entries can still
                        // match the expected old name. Example: new [A,C,B] against old [A,B,C]
                        // makes index 1 (C) a candidate.
                        findNewList.Add(newidx);
                    }
                }

                //２つ目のList Loopを行う
                bool blnFind = true;
                List<int> findList = new List<int>();

                // The second pass drops candidates found anywhere in oldList, so reordering alone
                // is not reported. In the example above, C is in oldList, so the result is empty;
                // new [A,B,X,C] against old [a,b,c] gives [2].
                for (int i = 0; i < findNewList.Count; i++)
                {
                    newidx = findNewList[i];
                    blnFind = true;
                    findNo = 0;

                    while (findNo < oldList.Count)
                    {
                        if (newList[newidx].ToLower().Equals(oldList[findNo].ToLower()))
                        {
                            blnFind = false;
                            break;
                        }

                        findNo = findNo + 1;
                    }

                    if (blnFind)
                    {
                        findList.Add(newidx);
                    }
                }


                return findList;
            }
            catch (Exception ex)
            {
                // Every failure, including a null list or element, is rethrown with code
                // DAO_00001.
                throw new DaoBaseException("DAO_00001",ex);
            }
        }

        /// <summary>
        /// 暗号化解除
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Decrypt(String value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return "";
            }

            try
            {
                if (value.Length == 0)
                {
                    return value;
                }
                // A value longer than 4 that starts with "***" passes through without decryption;
                // "***x" is only 4 long, so it is still decrypted.
                if (value.Length > 4 && value.Substring(0, 3).Equals("***"))
                {
                    return value;
                }

                return TalveLio.Common.Util.Crypt.DecryptString(value);
            }
            catch (Exception ex)
            {
                // The resource text is formatted with the input value, and the inner exception
                // message is added after it.
                string msg = string.Format(Resources.ANGO_DECRIPT_ERR, value) + "  " + ex.Message;
                throw new DaoBaseException("DAO_00032", msg, ex);
            }
        }

        /// <summary>
        /// 暗号化
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Crypt(String value)
        {
            try
            {
                // A null value makes Length throw inside the try, so it ends up as a
                // DaoBaseException rather than a plain NullReferenceException. The "***" rule
                // matches Decrypt.
                if (value.Length == 0) return value;
                if (value.Length > 4 && value.Substring(0, 3).Equals("***")) return value;
                return TalveLio.Common.Util.Crypt.EncryptString(value);
            }
            catch (Exception ex)
            {
                // This uses the same code, DAO_00032, and the same resource text as Decrypt, so
                // the two failures cannot be told apart by code.
                string msg = string.Format(Resources.ANGO_DECRIPT_ERR , value) + "  " + ex.Message;
                throw new DaoBaseException("DAO_00032", msg, ex);
            }
        }

        #region 124Simple Cip定義

        /// <summary>
        /// "Cip文字列"での記号を変換するテーブル 
        /// 　説明　：　{0,***}番目は記号変換前の文字コード
        /// 　　　　　：　{1～5,***}番目は記号変換後の文字コード
        /// 　　　　　：　１番目は ~Ｐ（大文字）
        /// 　　　　　：　２番目は ~ｐ（小文字）
        /// 　　　　　：　３番目は ~L
        /// 　　　　　：　４番目は ~k
        /// 　　　　　：　５番目は ~m
        /// </summary>
        static private char[,] CipTable =  { {'0', '1', '2', '3', '4', '5', '6', '7', '8', '9', '.', '-', '+' },
                                             {'Q', 'W', 'E', 'R', 'T', 'Y', 'a', 's', 'd', 'f', 'g', 'h', 'u'},
                                             {'A', 'S', 'D', 'F', 'G', 'H', 'q', 'w', 'e', 'r', 't', 'y', 'U'},
                                             {'Z', 'X', 'C', 'V', 'B', 'N', 'M', 'n', 'b', 'v', 'c', 'x', 'z'},
                                             {'Z', 'n', 'b', 'v', 'c', 'X', 'C', 'V', 'B', 'N', 'M', 'x', 'z'},
                                             {'Z', 'X', 'C', 'V', 'B', 'N', 'Q', 'W', 'E', 'R', 'Y', 'x', 'z'}
                                           };
        #endregion
    }

    /// <summary>
    /// ログフォルダ内のファイルを削除するクラス
    /// </summary>
    public static class UtilLog
    {
        /// <summary>
        /// 今あるログファイルを削除
        /// </summary>
        public static void Clear()
        {
            // Only files directly inside the log folder are deleted; subfolders and their files
            // stay. A missing folder does nothing.
            string logFolder = ConstData.GetLogFolder();

            if (Directory.Exists(logFolder)) {
                try
                {
                    DirectoryInfo d = new DirectoryInfo(logFolder);
                    foreach (FileInfo f in d.GetFiles("*.*"))
                    {
                        try {
                            // A file that cannot be deleted, for example one still open, is
                            // skipped, and the loop goes on with the rest.
                            f.Delete();
                        }
                        catch {
                            //何もしない
                        }
                    }
                }
                catch
                {
                    //何もしない
                }
            }

         }

    }

    /// <summary>
    /// Builds short memory text for log lines and adds garbage collection counts when the managed
    /// heap has shrunk since the previous call. The state is static and shared by all callers.
    /// </summary>
    public static class MemoryLog
    {
        /// <summary>
        /// This is the managed heap total in KB from the previous Msg call. Starting at 0 means the
        /// first call never shows GC counts unless PrintGC was called.
        /// </summary>
        private static int mSaveMemory = 0;
        private static bool mMsgPrint = true;

        /// <summary>
        /// メモリ表示ON_OFF
        /// </summary>
        public static bool MsgPrint
        {
            get { return MemoryLog.mMsgPrint; }
            set { MemoryLog.mMsgPrint = value; }
        }

        /// <summary>
        /// 次回のログにGC状況を出力させる 
        /// </summary>
        public static void PrintGC()
        {
            // int.MaxValue is above any reading, so the next Msg call always includes the GC
            // counts.
            mSaveMemory = int.MaxValue;
        }

        /// <summary>
        /// メモリのログメッセージを作る。 
        /// </summary>
        /// <returns>メモリログメッセージ</returns>
        public static string Msg()
        {
            // The byte total is divided to KB before the cast to int.
            int totalMemory = (int) (System.GC.GetTotalMemory(false) / 1024);

            string msgGC = "";

            // A smaller total than last time means memory was reclaimed, so the collection counts
            // for generations 0, 1 and 2 are appended. Example: 5000 K then 3200 K adds the
            // counts.
            if (totalMemory < mSaveMemory)
            {
                msgGC = "【GC (0)=" + System.GC.CollectionCount(0).ToString() +
                                        ",(1)=" + System.GC.CollectionCount(1).ToString() +
                                        ",(2)=" + System.GC.CollectionCount(2).ToString() + "】";
            }

            // Saving the total after each call makes the next comparison relative to this call.
            mSaveMemory= totalMemory;

            // With MsgPrint off, only the GC part is returned, and it is a single space when no
            // drop was seen.
            if (MsgPrint)
            {
                return " Memory=" + totalMemory.ToString() + " K " + msgGC;
            }
            else
            {
                return " " + msgGC;
            }
        }
    }

    /// <summary>
    /// システム情報クラス
    /// </summary>
    public class UtilDaoSystem
    {
        /// <summary>
        /// メモリーを取得する（Win32用）
        /// </summary>
        /// <param name="lpBuffer">構造体</param>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern void GlobalMemoryStatusEx(ref tagMEMORYSTATUS lpBuffer);


        /// <summary>
        /// This holds one snapshot filled in by the constructor. Every property reads this copy, so
        /// fresh figures need a new instance.
        /// </summary>
        private tagMEMORYSTATUS ms; // 構造体 

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UtilDaoSystem()
        {
            // GlobalMemoryStatusEx reads the length field before it fills the structure, so it has
            // to be set to the marshalled size before the call.
            ms.mLength = System.Runtime.InteropServices.Marshal.SizeOf(ms);
            GlobalMemoryStatusEx(ref ms);
        }

        /// <summary>
        /// Localライブラリ指定されたメモリの総量 
        /// </summary>
        /// <returns>Localライブラリ指定されたメモリの総量</returns>
        public long TotalPhys
        {
            get{  return ms.mTotalPhys;}
        }

        /// <summary>
        /// Localライブラリ指定されたメモリの総量 Byyteー＞GByte
        /// </summary>
        /// <returns>Localライブラリ指定されたメモリの総量</returns>
        public Decimal TotalPhysGB
        {
            // Bytes are divided twice with integer division, which truncates to whole MiB, then
            // divided as decimal and rounded to one place. Example: 6,000,000,000 bytes gives 5722
            // MiB, then 5.5879, then 5.6.
            get{ return Math.Round(((decimal)(ms.mTotalPhys / 1024 / 1024) / 1024),1);}
        }

        /// <summary>
        /// 実際に利用できるメモリの総量 (AvailablePhysicalMemory)
        /// </summary>
        /// <returns>実際に利用できるメモリの総量</returns>
        public long AvailPhy
        {
            get { return ms.mAvailPhys; }
        }

        /// <summary>
        ///   ページングメモリの総量
        /// </summary>
        /// <returns>ページングメモリの総量</returns>
        public long TotalPageFile
        {
            get { return ms.mTotalPageFile; }
        }

        /// <summary>
        /// 実際に利用できるページングメモリの総量
        /// </summary>
        /// <returns>実際に利用できるページングメモリの総量</returns>
        public long AvailPageFile
        {
            get { return ms.mAvailPageFile; }
        }

        /// <summary>
        /// VirturalMemoryの総量
        /// </summary>
        /// <returns>VirturalMemoryの総量</returns>
        public long TotalVirtual
        {
            get { return ms.mTotalVirtual; }
        }

        /// <summary>
        /// 実際に利用できるVirturalMemoryの総量
        /// </summary>
        /// <returns>実際に利用できるVirturalMemoryの総量</returns>
        public long AvailVirtual
        {
            get { return ms.mAvailVirtual; }
        }

        /// <summary>
        /// マシン名、メモリー量、プロセッサ数（コア数）の情報
        /// </summary>
        /// <returns>マシン情報文字列</returns>
        public string ComputeInfo
        {
            // The result is one line with the machine name, the rounded GB figure and
            // Environment.ProcessorCount, which counts logical processors.
            get {
                StringBuilder sb = new StringBuilder();
                sb.Append("マシン名:").Append(System.Environment.MachineName);
                sb.Append("  メモリー=").Append(this.TotalPhysGB).Append("GB");
                sb.Append("  CPU個数=").Append(System.Environment.ProcessorCount);
                return sb.ToString();
            }
        }

        /// <summary>
        /// メモリー解放状況を取得するための構造体（Win32用定義）
        /// </summary>
        struct tagMEMORYSTATUS
        {
            /// <summary>
            /// The struct uses the default sequential layout, so its fields are marshalled in
            /// declared order. Their order and widths must stay as they are for the native call to
            /// fill them correctly.
            /// </summary>
            public int mLength;									//構造体の大きさ
            public int mMemoryLoad;								//物理メモリ使用率
            public long mTotalPhys;								// 物理メモリ量
            public long mAvailPhys;								// 実際に利用できる物理メモリ量
            public long mTotalPageFile;							// ページングメモリ量
            public long mAvailPageFile;							// 実際に利用できるページングメモリ量
            public long mTotalVirtual;							// 仮想メモリ量
            public long mAvailVirtual;							// 実際に利用できる仮想メモリ量
            public long mAvailExtendedVirtual;					// 予約（常に0）
        }

    }

}

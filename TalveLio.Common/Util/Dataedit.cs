using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using TalveLio.Common.Exceptions;
using TalveLio.Common.Logging;
using TalveLio.Common.UtilBase;

namespace TalveLio.Common.Util
{
    /// <summary>
    /// ファイルサイズ分割、連結クラス
    /// </summary>
    public class Dataedit
    {
        /// <summary>ログ</summary>
        private LogService Log = LogService.GetInstance();
        /// <summary>ファイルパスセパレータ</summary>
        private static readonly string PATH_CHAR  = Path.DirectorySeparatorChar.ToString();
        /// <summary>temporaryフォルダ名称</summary>
        public const string TEMP_PATH = "FILEDIV";  //ファイル分割時に作成するフォルダ名
        /// <summary>クラス名称定数</summary>
        private const string CLASS_NAME = "Dataedit";

        /// <summary>出力フォルダを取得、または設定します。</summary>
        /// <value></value>
        public string OutPath
        {
            get { return mOutPath; }
            set { mOutPath = value; }
        }

        /// <summary>ファイルを、別のファイルに分割し、分割後のファイルのリストを返します。（分割ファイルは同一フォルダに作られます。</summary>
        /// <param name="path">分割したいファイルのパス</param>
        /// <param name="buf">バッファ情報（分割する単位はバイト単位）</param>
        /// <returns>作成されたファイル名のリスト</returns>
        /// <exception cref="MainException">ファイル分割に失敗</exception>
        public List<string> DivisionFile(string path, BufferProperty buf)
        {
            System.IO.FileStream fsInput = null;
            System.IO.BinaryWriter bwOutput = null;

            try
            {
                if (buf.Divsionsz < 1)
                {
                    throw new MainException(ErrorCode.INTERNAL_ERROR, "分割サイズが指定されていません。" +
                                                                      "Divsionsz=" + buf.Divsionsz.ToString());
                }
                if (buf.Divsionsz > buf.Length)
                {
                    throw new MainException(ErrorCode.INTERNAL_ERROR, 
                                            "バッファサイズは、分割サイズ以上の値を指定してください。" +
                                            "バッファサイズ=" + buf.Length.ToString() +
                                            ",分割サイズ=" + buf.Divsionsz.ToString());
                }

                List<string> FileList = new List<string>();
                FileInfo AllFileDirInfo = new FileInfo(path);

                string newfile = AllFileDirInfo.Directory?.ToString() + PATH_CHAR + AllFileDirInfo.Name;
                if (mOutPath.Length != 0)
                {
                    newfile = mOutPath + PATH_CHAR + AllFileDirInfo.Name;
                }

                string strFilepath = newfile;
                int iRData = 0;
                int iFileNum = 1;
                /* 分割するファイルの読み込み I/Oストリーム */
                fsInput = new FileStream(path, FileMode.Open, FileAccess.Read);
                /* 読み込んだファイルのサイズが、分割するサイズより大きい場合には分割してファイルを作成する。 */
                if ( fsInput.Length > buf.Divsionsz )
                {
                    using (BinaryReader brInput = new BinaryReader(fsInput))
                    {
                        /* 実際には読み込んだファイルのサイズが、分割するサイズより大きい場合には分割してファイルを作成する。 */
                        while (true)
                        {
                            /* 指定したファイルから入力バッファへ読み込む最大バイト数 */
                            iRData = brInput.Read(buf.buffer, 0, buf.Divsionsz);
#if (DEBUG)
                            Log.Debug("BufferProperty.Divisionsz=" + buf.Divsionsz.ToString());
                            Log.Debug("iRData=" + iRData.ToString());
#endif
                            /* 入力バッファから読み取られす 最大バイト数 が０ となったらループ終了 （０番目＋１ルックの為）*/
                            if (iRData < 1)
                            {
                                break;
                            }
                            /* 分割ファイル名を生成 （０番目＋１ルックの為）*/
                            strFilepath = newfile + ".Div" + iFileNum.ToString("d3");
                            /* 分割データ書き込みの為のI/Oストリーム */
                            bwOutput = new BinaryWriter(new FileStream(strFilepath, FileMode.Create, FileAccess.Write));
                            /* 入力バッファから読み取られす 最大バイト数 をファイル書込みI/Oストリーム に書き込む */
                            bwOutput.Write(buf.buffer, 0, iRData);
                            /* ファイル書込みI/Oストリームをクローズ */
                            bwOutput.Close();
                            bwOutput = null;
                            /* 読み取りデータ リスト(配列I/F)に 読み取ったファイルデータを追加*/
                            FileList.Add(strFilepath);
#if (DEBUG)
                            Log.Debug(strFilepath);
#endif
                            iFileNum += 1;
                        }
                        /* ファイル読込みI/Oストリームをクローズ */
                        brInput.Close();
                    }
                }
                else
                {
                    /* 読み込んだファイルのサイズが、分割するサイズより小さい場合には新しいファイル名でファイルを作成する。 */
                    /* 出力フォルダが指定されている場合のみ */
                    if (mOutPath.Length != 0)
                    {
                        File.Copy(path, newfile, true);
                    }
                    FileList.Add(strFilepath);
                }

                return FileList;
            }
            catch (Exception ex)
            {
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                                          ErrorCode.INTERNAL_ERROR, ex.ToString());

                throw new MainException(ErrorCode.INTERNAL_ERROR, ex.Message, ex);
            }
            finally
            {
                if (fsInput != null) fsInput.Close();
                if (bwOutput != null) bwOutput.Close();
            }
        }

        /// <summary>分割ファイルを結合させる。</summary>
        /// <param name="path">分割されたファイルがあるフォルダまで（環境変数形式でもＯＫ）</param>
        /// <param name="unionDatafile">結合後のデータファイル名称</param>
        /// <param name="datatime">取得時刻</param>
        /// <param name="filesize">バックアップデータのファイルサイズ</param>
        /// <returns>ファイル結合の結果</returns>
        /// <exception cref="MainException">ファイル分割に失敗</exception>
        public bool UnionFile(string path, string unionDatafile, DateTime datatime,long filesize)
        {
            FileStream fsOutput = null;

            try
            {
                string strFilepath = unionDatafile;
                byte[] buMem;
                /* 「分割\＊\＊.div＊」を削除する為のディレクトリー情報 */
                List<string> FileList = new List<string>();
                DirectoryInfo DeleteDivDirInfo = new DirectoryInfo(path);
                /* ディレクトリーから取得した「＊＊.div＊」を生成 */
                FileInfo[] delFiles = DeleteDivDirInfo.GetFiles("*.Div*");
                foreach (FileInfo Info in delFiles)
                {
                    FileList.Add(Info.FullName);
                }

                if (FileList.Count > 0)
                {
                    /* 復旧するファイル名と同じファイルがあった場合は削除 */
                    FileUtil.DeleteFile(strFilepath, true);
                    FileList.Sort(CompareDivFile);
#if (DEBUG)
                    foreach (string file in FileList)
                    {
                        Log.Debug("Dataedit.Unionfile:" + file);
                    }
#endif
                    /* データを結合する為にストリームを開く */
                    fsOutput = new FileStream(strFilepath, FileMode.Create, FileAccess.Write);
                    /* メモリを表すストリームを開く */
                    using (BinaryWriter bwArrayOutput = new BinaryWriter(fsOutput))
                    {
                        for (int i = 0; i < FileList.Count; i++)
                        {
                            /* FileListに登録している順にメモリー上(buByte)にファイルデータを読み込む */
                            buMem = File.ReadAllBytes(FileList[i]);
                            /* ファイルデータをデータファイルに追加 */
                            bwArrayOutput.Write(buMem);
                        }

                        bwArrayOutput.Close();
                    }
                    fsOutput.Close();
                    fsOutput = null;
                }
                else
                {
                    /* 結合する分割ファイルがない場合の処理 */
                    FileInfo fInfo = new FileInfo(strFilepath);
                    string orginalFile = path + Path.DirectorySeparatorChar + fInfo.Name;

                    if (File.Exists(orginalFile))
                    {
                        if (orginalFile.ToLower().Equals(strFilepath.ToLower()) == false)
                        {
                            File.Copy(orginalFile, strFilepath, true);
                        }
                    }
                }

                /* タイムスタンプを設定するのは今回はここに決めた。
                 * 従来はAliceEXDbgetStandBy,AliceEXDbgetReturnで行われていた 
                 */
                if (datatime != DateTime.MaxValue)
                {
                    File.SetLastWriteTime(unionDatafile, datatime);
                }

                if (filesize < 0)
                {
                    return true;
                }

                /* ファイル結合したサイズを確認して値が正しいならＯＫ */
                FileInfo fileinfo = new FileInfo(unionDatafile);
                return (fileinfo.Length == filesize);
            }
            catch (Exception ex)
            {
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                                                ErrorCode.INTERNAL_ERROR, ex.ToString());
                throw new MainException(ErrorCode.INTERNAL_ERROR, ex.Message, ex);
            }
            finally
            {
                if (fsOutput != null) fsOutput.Close();
            }
        }

        /// <summary>分割ファイル名を、元ファイル名、分割番号の桁数、分割番号の順で比較します。</summary>
        private static int CompareDivFile(string a, string b)
        {
            string ea = Path.GetExtension(a);
            string eb = Path.GetExtension(b);
            int c = string.Compare(a.Substring(0, a.Length - ea.Length), b.Substring(0, b.Length - eb.Length));
            if (c != 0) return c;
            c = ea.Length.CompareTo(eb.Length);
            return c != 0 ? c : string.Compare(ea, eb);
        }

        /// <summary>出力フォルダ名</summary>
        private string mOutPath = "";
    }
}

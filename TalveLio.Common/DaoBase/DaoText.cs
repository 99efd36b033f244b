/*
 * Moves rows between a database table and tab-separated text files, which may be compressed.
 * DaoExport reads rows through the table's MapBuff or through a raw SQL reader. It writes an
 * optional header and one line per row, then either deletes an empty result or compresses it.
 * DaoZeroExport writes a file that holds nothing but an optional marker line. DaoImport gets the
 * file, unzipped if needed, from GetImportFile; a leading marker line decides whether the table is
 * truncated first, and each later line is inserted or replaced. Count, ExportFile and DefFile are
 * overwritten by each export or import, and SpotFileMode applies to a single open before it
 * reverts to Create.
 */
using System.Reflection;
using System.IO;
using System.Data;
using TalveLio.Common.DaoAdapter;
using TalveLio.Common.Util;
using System;
using System.Text;
using TalveLio.Common.DaoBase.Properties;

namespace TalveLio.Common.DaoBase
{
    /// <summary>
    /// テキストファイル転送機能クラス
    /// </summary>
    public class DaoText : DaoTextBase
    {
        /// <summary>
        /// Number of rows written by the last export or stored by the last import; reset to 0 when
        /// each one starts, so after a failure it holds the partial count.
        /// </summary>
        private int mCount;

        /// <summary>
        /// False makes import insert each row and, when no marker says otherwise, truncate the
        /// table first; true makes import call Replace and makes export write the ADDR marker line.
        /// </summary>
        private bool mOverrideMode;

        /// <summary>
        /// Path of the last export's result; it switches to the compressed name when compression
        /// runs and stays "?" until an export starts.
        /// </summary>
        private string mExportFile = "?";

        /// <summary>
        /// Default path built from the table's TableNameBase; export appends TextExt and swaps it
        /// for ZipExt after compressing, while GetImportFile appends Ext.
        /// </summary>
        private string mDefFile = "?";

        /// <summary>
        /// SqlWhere and SqlOrder reach MapBuff only when an export rebuilds it, that is with no SQL
        /// text and mapBuffAuto true.
        /// </summary>
        private string mSqlWhere = "";

        private string mSqlOrder = "";

        /// <summary>
        /// When true, an export that finds no rows keeps its file instead of deleting it and
        /// returning an empty string.
        /// </summary>
        private bool mNullFile;

        /// <summary>
        /// When true, a missing import file makes GetImportFile return "" and DaoImport return 0
        /// instead of throwing.
        /// </summary>
        private bool mNotFileReturn;

        /// <summary>
        /// Optional delegate that replaces the default Move plus SetValuesFacade step for each
        /// exported row.
        /// </summary>
        private ExportMethod mExportMoveMethod;

        /// <summary>
        /// Mode for the next writer open only; both export methods reset it to Create right after
        /// opening.
        /// </summary>
        private FileMode mSpotFileMode = FileMode.Create;

        DoEvent mDoEvent = new DoEvent();

        #region publicメソッド(コンストラクタ)

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DaoText()
        {
            // Progress maximum for Event; the path constructor does not set it.
            mDoEvent.Max = 10d;
        }

        public DaoText(string path)
        {
            // Assigning TextPath creates the directory when it does not exist.
            TextPath = path;
        }

        #endregion

        #region publicメソッド(プロパティ)

        /// <summary>
        /// Export or Import Count を取得
        /// </summary>
        /// <value>countを返す</value>
        public int Count
        {
            get
            {
                return mCount;
            }
        }

        /// <summary>
        /// DoEvent取得
        /// </summary>
        public DoEvent Event
        {
            get
            {
                return mDoEvent;
            }
        }

        /// <summary>
        /// Add / Replaceを指定する
        /// </summary>
        /// <value>overrideMode</value>
        /// <returns>overrideモード（false=Add, true=Replace）</returns>
        public bool OverrideMode
        {
            get
            {
                return mOverrideMode;
            }
            set
            {
                mOverrideMode = value;
            }
        }

        /// <summary>
        /// Export の結果の出力ファイル名を取得
        /// </summary>
        public string ExportFile
        {
            get
            {
                return mExportFile;
            }
        }

        /// <summary>
        /// Exportするときの sql-where句を追加する
        /// </summary>
        public string SqlWhere
        {
            get
            {
                return mSqlWhere;
            }
            set
            {
                mSqlWhere = value;
            }
        }

        /// <summary>
        /// Exportするときの sql-order＋部句を追加する
        /// </summary>
        public string SqlOrder
        {
            get
            {
                return mSqlOrder;
            }
            set
            {
                mSqlOrder = value;
            }
        }

        /// <summary>
        /// 空ファイル出力 / ゼロ件ファイル出力フラグ
        ///  １件も出力されないとき、デフォルトでは、
        ///  ファイルを削除して終了。
        ///  NullFile を true まみはセットすると
        ///  空ファイルを出力する。
        /// </summary>
        public bool NullFile
        {
            get
            {
                return mNullFile;
            }
            set
            {
                mNullFile = value;
            }
        }

        /// <summary>
        /// 明示的にMove処理（DataReader→Tableアクセス）処理メソッドを追加
        /// </summary>
        public ExportMethod ExportMoveMethod
        {
            set
            {
                mExportMoveMethod = value;
            }
        }

        /// <summary>
        /// ファイル指定がない時、データ件がない時には、
        ///   空値の文字列をリターンする
        /// </summary>
        public bool NotFileReturn
        {
            get
            {
                return mNotFileReturn;
            }
            set
            {
                mNotFileReturn = value;
            }
        }

        /// <summary>
        /// テーブル定義からのデフォルトのファイル名を制得する
        /// </summary>
        public string DefFile
        {
            get
            {
                return mDefFile;
            }
        }

        /// <summary>
        /// ファイルとオープン時のモードを設定する
        /// </summary>
        public FileMode SpotFileMode
        {
            get
            {
                return mSpotFileMode;
            }
            set
            {
                mSpotFileMode = value;
            }
        }

        #endregion

        #region publicメソッド

        /// <summary>
        /// 任意の DataField アクセスクラスをテキストファイルにExportする
        ///  （このメソッドが Libraryで最も使うメソッドである）
        /// </summary>
        public string DaoExport(TableBase tbl)
        {
            // The overloads chain down to the five-argument form, with these defaults: file name
            // from the table, compression on, no SQL, and MapBuff rebuilt automatically.
            return DaoExport(tbl, "", true);
        }

        /// <summary>
        /// 任意の DataField アクセスクラスをテキストファイルにExportする
        ///  （このメソッドが Libraryで最も使うメソッドである）
        /// </summary>
        public string DaoExport(TableBase tbl, bool compress)
        {
            return DaoExport(tbl, "", compress);
        }

        public string DaoExport(TableBase tbl, string file, bool compress)
        {
            return DaoExport(tbl, file, compress, "");
        }

        public string DaoExport(TableBase tbl, string file, bool compress, string sql)
        {
            return DaoExport(tbl, file, compress, sql, true);
        }

        /// <summary>
        /// 任意の DataField アクセスクラスをテキストファイルにExportする
        ///  （このメソッドが Libraryで最も使うメソッドである）
        /// </summary>
        public string DaoExport(TableBase tbl, string file, bool compress, string sql, bool mapBuffAuto)
        {
            DaoWriter wr = null;
            // Count restarts here so that it reflects only this export.
            mCount = 0;
            IDataReader rd = null;

            try
            {
                // An empty TextPath falls back to the work folder, which is created the first time
                // WokPath is read.
                string p = (TextPath.Length == 0) ? WokPath : TextPath;
                TableControl tc = tbl.TableCtrl;

                //------ ファイルオープン
                mDefFile = p + ConstDao.PATH_CHAR + tbl.TableNameBase + TextExt;

                // Example: with p "out", TableNameBase "EMP" and the default TextExt, an empty
                // file name gives out, PATH_CHAR, EMP.csv; a given name is placed in p as it
                // stands.
                string exportFile = p + ConstDao.PATH_CHAR + file;
                if (file.Length == 0)
                {
                    exportFile = mDefFile;
                }

                mExportFile = exportFile;
                // ExistFlag records whether the target existed before this writer truncated it or
                // appended to it.
                mExistFlag = File.Exists(exportFile);
                // Opened with the caller's SpotFileMode, which then reverts to Create so that a
                // later export does not inherit Append or another one-off mode.
                wr = new DaoWriter(exportFile, mEncoding, SpotFileMode);
                
                // 一回限りの設定
                SpotFileMode = FileMode.Create;

                //------ 比較モードやオーバライドモードのヘッダー
                if (OverrideMode)
                {
                    // DaoImport reads an ADDR first line as an order not to truncate the table
                    // before loading.
                    wr.Writer.WriteLine("$$$_*ADDR*");
                }

                //------ DataReader 決める。
                RecBase rec = tbl.GetRecInstance();
                // Stays true until the first row is written, so after the loop it also tells
                // whether any row was found.
                bool headWrite = true;
                // The output mode is set before the branch so that it also holds when mapBuffAuto
                // leaves a caller-prepared MapBuff untouched.
                tbl.MapBuff.DataOutMode = OrMapControl.OutMode.TEXT;
                if (sql.Length == 0)
                {
                    if (mapBuffAuto)
                    {
                        // Rebuilds MapBuff from scratch: fields, order keys, and this object's
                        // SqlWhere and SqlOrder. With mapBuffAuto false the caller's MapBuff is
                        // read as it is.
                        tbl.MapBuff.Clear();
                        tbl.SetFieldsFacade();
                        tbl.SetOrderKeyOnly();
                        tbl.MapBuff.SqlWhere = SqlWhere;
                        tbl.MapBuff.SqlOrder = SqlOrder;
                        tbl.MapBuff.DataOutMode = OrMapControl.OutMode.TEXT;
                    }

                    rd = tc.DataReader(tbl.MapBuff);
                }
                else
                {
                    // Caller-supplied SQL bypasses MapBuff selection, so SqlWhere and SqlOrder
                    // play no part, but each row is still written out through MapBuff.
                    CommandAdapter comm = tbl.Ctrl.Command(sql);
                    rd = tbl.Ctrl.ExecuteReader(comm);
                }

                while (rd.Read())
                {
                    // By default the reader row is moved into rec and then into MapBuff for
                    // output; a set ExportMoveMethod performs this step instead.
                    if (mExportMoveMethod == null)
                    {
                        tbl.Move(rd, rec);
                        tbl.SetValuesFacade(rec);
                    }
                    else
                    {
                        mExportMoveMethod.Invoke(tbl, rd, rec);
                    }

                    // The header goes out just before the first data line, once MapBuff holds
                    // field data, so a run with no rows writes no header.
                    if (headWrite)
                    {
                        if (HeadOption)
                        {
                            HeadWtite(tbl, wr);
                        }
                    }
                    tc.Write(tbl.MapBuff, wr.Writer);
                    mCount++;
                    headWrite = false;
                    // One progress tick per row written.
                    Event.Do();
                }

                // The reader and writer are closed before the file is measured, so its length
                // includes all buffered output.
                rd.Dispose();
                rd = null;
                wr.Close();
                FileInfo info = new FileInfo(exportFile);
                // No rows (headWrite still true) or a zero-length file means the file is deleted
                // and "" is returned, unless NullFile is set; a file holding only the OverrideMode
                // marker still counts as having no rows.
                if ((info.Length == 0
                    ||
                    headWrite) && (mNullFile == false))
                {
                    FileUtil.DeleteFile(exportFile);
                    return "";
                }
                else
                {
                    // Compression is skipped when the debug string contains TEXT_NOCOMP. Example:
                    // out/EMP.csv becomes out/EMP.bdt under the default ZipExt, and the .csv is
                    // deleted.
                    if (compress && !IsNoComp())
                    {
                        string fileName = Compress(exportFile);
                        FileUtil.DeleteFile(exportFile);
                        mExportFile = fileName;
                        mDefFile = mDefFile.Replace(TextExt, ZipExt);
                        return fileName;
                    }
                    else
                    {
                        return exportFile;
                    }
                }
            }
            catch (System.Exception e)
            {
                // The reader is null here if the failure came after it was already disposed.
                if (rd != null)
                {
                    rd.Dispose();
                }

                if (wr != null)
                {
                    wr.Close();
                }

                // The failure is rethrown under code DAO_00002 with the table's Name and TableName
                // and the original message.
                string msg = tbl.Name + "(" + tbl.TableName + ") Export中にエラーが発生\u3000" + e.Message;
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msg);
                throw new DaoBaseException("DAO_00002", msg, e);
            }
        }

        /// <summary>
        /// 任意の DataField アクセスクラスをテキストファイルにExportする
        ///  カレントレコードがあったらテキストファイルを作成し、０件だったら
        ///  テキストファイルを削除する
        /// </summary>

        public string DaoZeroExport(TableBase tbl, string file, bool compress)
        {
            // Writes a file whose only line is the CLEAR marker, so importing it empties the table
            // and adds no rows.
            return DaoZeroExport(tbl, file, compress, true, false);
        }

        public string DaoInitExport(TableBase tbl, bool noExists)
        {
            // Default file name, compression on and no marker line, so the export is an empty
            // file; with noExists an existing archive is kept unchanged.
            return DaoZeroExport(tbl, "", true, false, noExists);
        }

        public string DaoZeroExport(TableBase tbl, string file, bool compress, bool zeroMark, bool noExists)
        {
            DaoWriter wr = null;
            mCount = 0;

            try
            {
                string p = (TextPath.Length == 0) ? WokPath : TextPath;

                string exportFile = p + ConstDao.PATH_CHAR + file;
                if (file.Length == 0)
                {
                    exportFile = p + ConstDao.PATH_CHAR + tbl.TableNameBase + TextExt;
                }
                
                mExportFile = exportFile;
                mExistFlag = File.Exists(exportFile);

                // Without compression an existing text file is returned untouched; with
                // compression the text file is rewritten, and Compress then keeps any existing
                // archive instead of rebuilding it.
                if (noExists)
                {
                    if (!compress && mExistFlag)
                    {
                        return exportFile;
                    }
                }

                wr = new DaoWriter(exportFile, mEncoding, SpotFileMode);
				
				// 一回限りの設定
				SpotFileMode = FileMode.Create;

                //------ 比較モードやオーバライドモードのヘッダー
                if (zeroMark)
                {
                    // DaoImport reads a CLEAR first line as an order to truncate the table.
                    wr.Writer.WriteLine("$$$_*CLEAR*");
                }

                wr.Close();
                if (compress && !IsNoComp())
                {
                    // Compress overwrites ExistFlag with whether the archive already existed;
                    // Count stays 0 on this path.
                    string fileName = Compress(exportFile, noExists);
                    FileUtil.DeleteFile(exportFile);
                    mExportFile = fileName;
                    return fileName;
                }
                else
                {
                    return exportFile;
                }
            }
            catch (System.Exception e)
            {
                if (wr != null)
                {
                    wr.Close();
                }

                string msg = tbl.Name + "(" + tbl.TableName + ") ZeroExport中にエラーが発生\u3000" + e.Message;
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msg);
                throw new DaoBaseException("DAO_00002", msg, e);
            }
        }

        //------
        //-- ヘッダートル
        private void HeadWtite(TableBase tbl, DaoWriter wr)
        {
            try
            {
                // Joins MapBuff field names with tabs, for example ID and NAME give "ID\tNAME";
                // the first flag keeps a tab from leading the line.
                StringBuilder sb = new StringBuilder(50);
                bool first = true;
                for (int i = 0; i < tbl.MapBuff.FieldCount; i++)
                {
                    if (!first)
                    {
                        sb.Append('\t');
                    }
                    first = false;
                    sb.Append(tbl.MapBuff.FieldName[i]);
                }
                wr.Writer.WriteLine(sb.ToString());
            }
            catch (System.Exception e)
            {
                // Rethrown without the table name; DaoExport's handler then wraps it again under
                // the same code.
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", e.Message);
                throw new DaoBaseException("DAO_00002", e);
            }
        }

        /// <summary>
        /// 任意の DataField アクセスクラスをテキストファイルをImportする
        ///  （このメソッドが Libraryで最も使うメソッドである）
        /// </summary>
        public int DaoImport(TableBase tbl)
        {
            // An empty name means GetImportFile picks the default file for the table.
            return DaoImport(tbl, "");
        }

        /// <summary>
        /// 任意の DataField アクセスクラスをテキストファイルをImportする
        ///  （このメソッドが Libraryで最も使うメソッドである）
        /// </summary>

        public int DaoImport(TableBase tbl, string file)
        {
            return DaoImport(tbl, file, null);
        }

        /// <summary>
        /// 任意の DataField アクセスクラスをテキストファイルをImportする
        ///  （このメソッドが Libraryで最も使うメソッドである）
        /// </summary>
        public int DaoImportFullPath(TableBase tbl, string file)
        {
            // TextPath becomes the file's directory, created if missing, and stays set for later
            // calls.
            FileInfo dir = new FileInfo(file);
            TextPath = dir.DirectoryName;
            return DaoImport(tbl, dir.Name, null);
        }

        public string GetImportFile(TableBase tbl, string file)
        {
            // The path of the unzipped copy is discarded, so with this overload that copy stays in
            // the work folder.
            string delfile = "";
            return GetImportFile(tbl, file, out delfile);
        }

        public string GetImportFile(TableBase tbl, string file, out string delfile)
        {
            // Import reads only from TextPath; unlike export, there is no fallback to the work
            // folder.
            string importFile = TextPath + ConstDao.PATH_CHAR + file;
            try
            {
                // The default name uses Ext, which is ZipExt unless TEXT_NOCOMP appears in the
                // debug string.
                mDefFile = TextPath + ConstDao.PATH_CHAR + tbl.TableNameBase + Ext;
                if (file.Length == 0)
                {
                    importFile = mDefFile;
                }

                delfile = "";
                if (!File.Exists(importFile))
                {
                    // Logged as an error even when NotFileReturn turns it into an empty result.
                    logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name
                                 , "DAO_00011"
                                 , "インポートファイルが見つかりませんでした。\u3000" + importFile);
                    if (NotFileReturn)
                    {
                        return "";
                    }
                    else
                    {
                        string msg = string.Format(Resources.FILE_NOT_FOUND, importFile);
                        // This exception is caught by the handler below and rethrown wrapped under
                        // DAO_00002.
                        throw new DaoBaseException("DAO_00011", msg);
                    }
                }

                string f = "";
                // The extension is compared with ZipExt ignoring case, so EMP.BDT and EMP.bdt are
                // both unzipped into the work folder; delfile names the extracted copy so that
                // DaoImport can delete it afterwards.
                if (Path.GetExtension(importFile).ToUpper().Equals(ZipExt.ToUpper()))
                {
                    f = UnZip(importFile);
                    delfile = f;
                }
                else
                {
                    f = importFile;
                }

                return f;
            }
            catch (System.Exception e)
            {
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", e.Message);
                throw new DaoBaseException("DAO_00002", e);
            }
        }

        public int DaoImport(TableBase tbl, string file, InportMethod select)
        {
            DaoReader rd = null;
            mCount = 0;

            try
            {
                string delfile;
                // An empty result means NotFileReturn absorbed a missing file, so nothing is
                // truncated or read.
                string f = GetImportFile(tbl, file, out delfile);
                if (f == "")
                {
                    return 0;
                }

                //------ Daoクラスオープン
                RecBase rec = tbl.GetRecInstance();
                rd = new DaoReader(f, mEncoding);

                //------ テキストリード
                string strBuf = "";
                string[] readBuf = null;
                bool firstFlag = true;
                bool headCheck = true;
                // Default before any marker is seen: add mode (OverrideMode false) truncates the
                // table first, replace mode keeps existing rows.
                bool AddReplace = !OverrideMode;
                bool skip = false;
                while (true)
                {
                    //--レコードリード
                    strBuf = rd.Reader.ReadLine();
                    if (strBuf == null) break;
                    skip = false;

                    //--ヘッダー前処理
                    if (firstFlag)
                    {
                        // Only the first line is checked for a marker. A line containing $$$_ is
                        // skipped; ADDR forces no truncation, CLEAR forces truncation, and any
                        // other marker leaves the default.
                        if (strBuf.IndexOf("$$$_") >= 0)
                        {
                            if (strBuf.IndexOf("$$$_*ADDR*") >= 0)
                            {
                                AddReplace = false;
                            }
                            else if (strBuf.IndexOf("$$$_*CLEAR*") >= 0)
                            {
                                AddReplace = true;
                            }
                            skip = true;
                        }

                        // Truncation runs at most once, while the first line is handled, so an
                        // empty file leaves the table as it was.
                        if (AddReplace)
                        {
                            tbl.Truncate();
                            AddReplace = false;
                        }

                        firstFlag = false;
                        if (skip) continue;
                    }

                    //--実データーを読み込む
                    if (headCheck && HeadOption)
                    {
                        // With HeadOption the first line that is not a marker is taken as the
                        // header and dropped.
                        headCheck = false;
                        continue;
                    }

                    // Split always returns at least one element, so every line, an empty one
                    // included, is processed as a record.
                    readBuf = strBuf.Split('\t');
                    if (readBuf.Length > 0)
                    {
                        tbl.MapBuff.ValueClear();
                        tbl.Ctrl.SReader = readBuf;
                        // Export This and Import Base DataField
                        tbl.GetFieldsFacade(null, rec);
                        if (select == null)
                        {
                            skip = false;
                        }
                        else
                        {
                            // With a filter, rec is copied back into MapBuff so that the delegate
                            // sees this line's values; a false result skips the line, and it is
                            // not counted.
                            tbl.SetFieldsFacade();
                            tbl.SetValuesFacade(rec);
                            skip = (!select(tbl.MapBuff));
                        }

                        if (!skip)
                        {
                            // SetLevel2Lock is called before each insert or replace.
                            tbl.Ctrl.SetLevel2Lock();
                            if (mOverrideMode)
                            {
                                tbl.Replace(rec);
                            }
                            else
                            {
                                tbl.Insert(rec);
                            }
                            mCount++;
                        }
                    }

                    // Progress ticks for every line after the header, skipped lines included.
                    Event.Do();
                }

                rd.Close();

                //--展開されたテキストファイルを削除する。
                if (delfile.Length != 0)
                {
                    if (File.Exists(delfile))
                    {
                        FileUtil.DeleteFile(delfile);
                    }
                }

                return mCount;
            }
            catch (System.Exception e)
            {
                // On failure the reader is closed, but an unzipped copy is left in the work
                // folder.
                if (rd != null)
                {
                    rd.Close();
                }

                string msg = tbl.Name + "(" + tbl.TableName + ") Import中にエラーが発生\u3000" + e.Message;
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msg);
                throw new DaoBaseException("DAO_00002", msg, e);
            }
        }

        #endregion
    }
}

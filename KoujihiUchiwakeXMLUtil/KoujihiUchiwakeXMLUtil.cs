/*
 * Converts a cost breakdown held in KoujihiUchiwakeInfoManage to and from a Shift_JIS XML file
 * that has one element per line, and writes or deletes the sysaza.xsl stylesheet that the XML
 * refers to for browser display. Export builds the whole document as text lines in mXmlList
 * through AddXMLTagList, then passes that list to KoujihiUchiwakeFileUtil in one write. Import
 * loads the file's lines into the same mXmlList and reads them one at a time by tag name. As it
 * commits rows, it adds blank rows next to 工事別レベル rows and after groups headed by 費目分類コード "003".
 * Both directions branch on 工事費内訳書出力モード, which decides the fields written, how money is formatted
 * and which display amounts are filled. Failures are logged and rethrown as a plain Exception that
 * carries only the message, so callers lose the original type and stack trace.
 */
using System;
using System.IO;
using TalveLio.KoujihiUchiwake.KoujihiUchiwakeXMLUtil;
using TalveLio.KoujihiUchiwake.KoujihiUchiwakeFileUtil;
using TalveLio.KoujihiUchiwake.KoujihiUchiwakeCommon;
using TalveLio.KoujihiUchiwake.KoujihiUchiwakeData;

namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeXMLUtil
{
    /// <summary>
    /// 工事費内訳書ファイルのXML IMPORT/EXPORT機能を提供するクラス
    /// </summary>
    public class KoujihiUchiwakeXMLUtil
    {
        /// <summary>
        /// １行分のXML情報を格納するリスト
        /// </summary>
        private System.Collections.Generic.List<string> mXmlList = new System.Collections.Generic.List<string>();

        /// <summary>
        /// ログサービスクラスのインスタンス
        /// </summary>
        private LogService mログサービス = LogService.GetInstance();

        /// <summary>
        /// XMLファイルの出力を行います。
        /// </summary>
        /// <param name="manage"></param>
        /// <param name="filePath"></param>
        public void XMLWrite(string filePath, KoujihiUchiwakeInfoManage manage, 工事費内訳書出力モード outMode)
        {
            // Passes kinnuki as false, so amounts are written as held; they are replaced only
            // where a mechanical mode formats them.
            XMLWrite(filePath, manage, outMode, false);
        }

        /// <summary>
        /// XMLファイルの出力を行います。
        /// </summary>
        /// <param name="manage"></param>
        /// <param name="filePath"></param>
        public void XMLWrite(string filePath, KoujihiUchiwakeInfoManage manage, 工事費内訳書出力モード outMode, bool kinnuki)
        {
            try
            {
                // The debug entry records the class name and the current method name, found by
                // reflection, with an empty message.
                this.mログサービス.Debug(this.GetType().Name,
                        System.Reflection.MethodBase.GetCurrentMethod().Name,
                        string.Empty);

                // The flag comes from the stored ファイルバージョン: a CompareSupportFileVersion result of
                // zero or more sets it. It is passed to LevelAdjust for each row's Level element,
                // so the number written for a level depends on the version the data itself claims.
                bool isVersion2 = false;
                if (FileVersion.CompareSupportFileVersion(manage.基本情報.ファイルバージョン) >= 0)
                {
                    isVersion2 = true;
                }

                // Clears the lines and replaces the list, so each export starts with an empty
                // buffer and keeps nothing left over from an earlier write or XMLRead on this
                // instance.
                if (this.mXmlList.Count > 0)
                {
                    this.mXmlList.Clear();
                }

                this.mXmlList = null;
                this.mXmlList = new System.Collections.Generic.List<string>();
                // The declaration names Shift_JIS. The stylesheet href is the bare name
                // sysaza.xsl, which CreateXMLStyleSheet writes into the XML file's directory, so a
                // browser can only style this file when that stylesheet sits beside it.
                this.mXmlList.Add("<?xml version=\"1.0\" encoding=\"Shift_JIS\" ?>");
                this.mXmlList.Add("<?xml-stylesheet type=\"text/xsl\" href=\"sysaza.xsl\" ?>");
                // The second argument is the tab depth: 0 for the HinagataInfo root, 1 for the
                // KihonInfo and MeisaiInfo sections, 2 for header fields and Uchiwake rows, and 3
                // for the fields inside a row. ImportXML strips all tabs, so reading does not
                // depend on the depth.
                this.AddXMLTagList("HinagataInfo", 0, string.Empty, XMLタグ種類.開始);

                // Each header value goes on its own line with its start and end tag. ImportXML
                // matches lines by tag name alone and ignores which section they sit in, so the
                // reader depends on this one-element-per-line layout.
                this.AddXMLTagList("KihonInfo", 1, string.Empty, XMLタグ種類.開始);
                this.AddXMLTagList("ZentaiKoujiMei", 2, manage.基本情報.全体工事名, XMLタグ種類.データ);
                this.AddXMLTagList("Comment", 2, manage.基本情報.コメント, XMLタグ種類.データ);
                this.AddXMLTagList("KoujibetsuKoujiMei", 2, manage.基本情報.工事別工事名, XMLタグ種類.データ);
                this.AddXMLTagList("KoujiBango", 2, manage.基本情報.工事番号, XMLタグ種類.データ);
                this.AddXMLTagList("KoujiCount", 2, manage.基本情報.工事数.ToString(), XMLタグ種類.データ);
                this.AddXMLTagList("KanriNo", 2, manage.基本情報.積算書管理番号, XMLタグ種類.データ);
                // Dates are written as "yyyy/MM/dd HH:mm:ss". ImportXML reads them back with
                // DateTime.TryParse under the current culture.
                this.AddXMLTagList("SysazaUpDate", 2, manage.基本情報.全体鏡更新日時.ToString("yyyy/MM/dd HH:mm:ss"), XMLタグ種類.データ);
                // Enum values are written as their short number, and ImportXML casts the parsed
                // int back to the enum.
                this.AddXMLTagList("SekiTaikeiSyubetsu", 2, ((short)manage.基本情報.積算体系種別).ToString(), XMLタグ種類.データ);
                // FileVersion is written in KihonInfo, ahead of every row. ImportXML relies on
                // this order: it sets its isVersion2 only when it meets this element, and every
                // later Level element is converted using that flag.
                this.AddXMLTagList("FileVersion", 2, manage.基本情報.ファイルバージョン, XMLタグ種類.データ);
                // SaveCount is written exactly as stored; this method does not increment it.
                this.AddXMLTagList("SaveCount", 2, manage.基本情報.XML保存回数.ToString(), XMLタグ種類.データ);

                // For 本工事内訳書 and 機械設備工事設計書, XMLOutPutDate is the moment of export. Every other
                // mode writes back the stored XML出力日時, so re-exporting in those modes keeps the
                // earlier date.
                if (outMode == 工事費内訳書出力モード.本工事内訳書 || outMode == 工事費内訳書出力モード.機械設備工事設計書)
                {
                    this.AddXMLTagList("XMLOutPutDate", 2, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), XMLタグ種類.データ);
                }
                else
                {
                    this.AddXMLTagList("XMLOutPutDate", 2, manage.基本情報.XML出力日時.ToString("yyyy/MM/dd HH:mm:ss"), XMLタグ種類.データ);
                }

                this.AddXMLTagList("CompanyName", 2, manage.基本情報.会社名, XMLタグ種類.データ);
                // SysazaPattern is the numeric value of 積算方法. The stylesheet tests it against '0'
                // to '3' to mark the chosen method.
                this.AddXMLTagList("SysazaPattern", 2, ((short)manage.基本情報.積算方法).ToString(), XMLタグ種類.データ);
                if (manage.基本情報.積算方法 == 積算方法値.市販ソフト名出力)
                {
                    // SysazaSoft is written only for 市販ソフト名出力. For other methods the element is
                    // absent, ImportXML leaves 積算ソフト名 as constructed, and the stylesheet's
                    // software cell comes out empty.
                    this.AddXMLTagList("SysazaSoft", 2, manage.基本情報.積算ソフト名, XMLタグ種類.データ);
                }
                //結合済みフラグ
                if (manage.基本情報.結合済みフラグ)
                {
                    // Boolean flags are written as "-1" for true and "0" for false. ImportXML sets
                    // a flag only on the exact text "-1"; any other text leaves the value of the
                    // newly built object untouched.
                    this.AddXMLTagList("CombineFlag", 2, "-1", XMLタグ種類.データ);
                }
                else
                {
                    this.AddXMLTagList("CombineFlag", 2, "0", XMLタグ種類.データ);
                }
                //業務積算フラグ
                if (manage.基本情報.業務積算フラグ)
                {
                    this.AddXMLTagList("GyoumuFlag", 2, "-1", XMLタグ種類.データ);
                }
                else
                {
                    this.AddXMLTagList("GyoumuFlag", 2, "0", XMLタグ種類.データ);
                }

                //乖離率セットフラグ
                if (manage.基本情報.乖離率セットフラグ)
                {
                    this.AddXMLTagList("KairiSetFlag", 2, "-1", XMLタグ種類.データ);
                }
                else
                {
                    this.AddXMLTagList("KairiSetFlag", 2, "0", XMLタグ種類.データ);
                }

                // KihonInfo is closed before MeisaiInfo opens, so all header lines, FileVersion
                // among them, come before the first row.
                this.AddXMLTagList("KihonInfo", 1, string.Empty, XMLタグ種類.終了);

                this.AddXMLTagList("MeisaiInfo", 1, string.Empty, XMLタグ種類.開始);

                //明細行オブジェクトのリスト列分、処理を行う
                System.Text.StringBuilder uchiwakeTag = null;
                KoujihiUchiwakeMeisaiInfo info = null;
                // Rows are visited in list order, and the position i becomes the id attribute. Ids
                // therefore count skipped rows too and can have gaps: if the row at position 3 is
                // deleted, the written ids run 0, 1, 2, 4. ImportXML does not read id back.
                for (int i = 0; i < manage.明細行情報リスト.Count; i++)
                {
                    info = manage.明細行情報リスト[i];

                    // The error level depends on each row's system: エラー行レベルＢ３ for 新積算体系 rows and
                    // エラー行レベルＣ１ for all others. Rows at that level are not exported.
                    工事費内訳ツリーレベル errLevel = 工事費内訳ツリーレベル.全体レベル;
                    if (info.体系種別 == 工事費内訳積算体系種別.新積算体系)
                    {
                        errLevel = 工事費内訳ツリーレベル.エラー行レベルＢ３;
                    }
                    else
                    {
                        errLevel = 工事費内訳ツリーレベル.エラー行レベルＣ１;
                    }

                    //書き込むかどうかの判定フラグ
                    bool isWrite = true;
                    //削除フラグ
                    if (info.削除フラグ)
                    {
                        // Rows flagged as deleted are left out of the file entirely.
                        isWrite = false;
                    }
                    //レベルチェック
                    if (info.レベル == errLevel)
                    {
                        // Rows at this row's error level are skipped, so error rows do not reach
                        // the XML or the rendered table.
                        isWrite = false;
                    }
                    //項目は使用しないが役物空白行削除対応のための空白行も対象外にする
                    if (info.計算方法 == 工事費内訳費目金額計算方法.空白行)
                    {
                        // Blank rows are dropped, with one exception: in the three mechanical
                        // design modes, blank rows below 工事別レベル are kept. ImportXML re-creates
                        // blank rows beside 工事別レベル rows, so those do not need to be stored.
                        isWrite = false;

                        if (outMode == 工事費内訳書出力モード.機械設備工事設計書_見積時 ||
                            outMode == 工事費内訳書出力モード.機械設備工事設計書_完了時 ||
                            outMode == 工事費内訳書出力モード.機械設備工事設計書_工期変更)
                        {
                            if (info.レベル > 工事費内訳ツリーレベル.工事別レベル)
                            {
                                isWrite = true;
                            }
                        }
                    }
                    if (isWrite)
                    {
                        // Builds the text inside the opening tag. For a row at position 5 with
                        // インデント 2 at 費目２レベル, it produces Uchiwake id="5" indent="2"
                        // level="HIMOKU2", which AddXMLTagList then wraps in angle brackets.
                        // ImportXML spots a row start by "Uchiwake" followed by a space, and reads
                        // back only the indent attribute. The stylesheet uses the level and indent
                        // attributes.
                        uchiwakeTag = new System.Text.StringBuilder();
                        uchiwakeTag.Append("Uchiwake");
                        uchiwakeTag.Append(" ");
                        uchiwakeTag.Append("id");
                        uchiwakeTag.Append("=\"");
                        uchiwakeTag.Append(i.ToString());
                        uchiwakeTag.Append("\" ");
                        uchiwakeTag.Append("indent");
                        uchiwakeTag.Append("=\"");
                        uchiwakeTag.Append(info.インデント.ToString());
                        uchiwakeTag.Append("\" ");
                        uchiwakeTag.Append("level");
                        uchiwakeTag.Append("=\"");
                        uchiwakeTag.Append(this.GetLevelString(info.レベル,info.計算方法));
                        uchiwakeTag.Append("\"");

                        // The start tag carries the attributes, but the matching end tag added
                        // after the row's fields uses the bare name "Uchiwake".
                        this.AddXMLTagList(uchiwakeTag.ToString(), 2, string.Empty, XMLタグ種類.開始);

                        // LineNo holds インデックス. ImportXML restores it and uses it to number the
                        // blank rows it inserts and to step through rows with GetNextInfoByIndex.
                        this.AddXMLTagList("LineNo", 3, info.インデックス.ToString(), XMLタグ種類.データ);
                        // The stored レベル goes through LevelAdjust with isVersion2. ImportXML
                        // applies LevelAdjust again with the flag it derived from FileVersion.
                        this.AddXMLTagList("Level", 3, KoujihiUchiwakeCommon.KoujihiUchiwakeCommon.LevelAdjust(info.レベル, isVersion2).ToString(), XMLタグ種類.データ);
                        this.AddXMLTagList("ParentHimoku", 3, info.親インデックス.ToString(), XMLタグ種類.データ);
                        // HimokuKeisan must follow Level. When ImportXML reads it, it computes
                        // 表示用レベル from the レベル already set on the row.
                        this.AddXMLTagList("HimokuKeisan", 3, ((short)info.計算方法).ToString(), XMLタグ種類.データ);
                        // Leading whitespace is removed from the name, so leading spaces do not
                        // survive a round trip. The rendered indentation comes from the indent
                        // attribute instead.
                        this.AddXMLTagList("KoumokuMei", 3, info.名称.TrimStart(), XMLタグ種類.データ);
                        this.AddXMLTagList("Suryo", 3, info.数量, XMLタグ種類.データ);
                        this.AddXMLTagList("Tanni", 3, info.単位, XMLタグ種類.データ);

                        if (outMode == 工事費内訳書出力モード.機械設備工事設計書_完了時 ||
                            outMode == 工事費内訳書出力モード.機械設備工事設計書_工期変更 ||
                            outMode == 工事費内訳書出力モード.機械設備工事設計書_見積時)
                        {
                            // The C# literal yields the .NET format "\\#,##0;\\-#,##0", in which
                            // the escaped backslash is printed literally before a grouped whole
                            // number. For example, 1234567.8 becomes "\1,234,568" and -500 becomes
                            // "\-500". decimal.TryParse in ImportXML does not accept that leading
                            // backslash, so rows read from such a file keep 金額 as constructed.
                            this.AddXMLTagList("Kingaku", 3, info.金額.ToString("\\\\#,##0;\\\\-#,##0"), XMLタグ種類.データ);
                        }
                        else
                        {
                            // 抜きフラグが有効な場合は金額を0で出力する。
                            this.AddXMLTagList("Kingaku", 3, kinnuki ? "0" : info.金額.ToString(), XMLタグ種類.データ);
                        }

                        //設計金額
                        if (outMode == 工事費内訳書出力モード.本工事内訳書 || outMode == 工事費内訳書出力モード.機械設備工事設計書)
                        {
                            // 本工事内訳書 and 機械設備工事設計書 export the design amount unformatted, replaced
                            // by "0" when kinnuki is set. In these two modes InputFlag is not
                            // written.
                            this.AddXMLTagList("SekkeiKingaku", 3, kinnuki ? "0" : info.設計金額.ToString(), XMLタグ種類.データ);
                        }
                        else if (outMode == 工事費内訳書出力モード.機械設備工事設計書_見積時)
                        {
                            // 見積時 writes the design amount with the same backslash-prefixed
                            // grouping as Kingaku; kinnuki does not apply here.
                            this.AddXMLTagList("SekkeiKingaku", 3, info.設計金額.ToString("\\\\#,##0;\\\\-#,##0"), XMLタグ種類.データ);
                        }
                        else if ((outMode == 工事費内訳書出力モード.工事費内訳情報管理入力時) ||
                            (outMode == 工事費内訳書出力モード.工事費内訳情報管理入力) ||
                            (outMode == 工事費内訳書出力モード.機械設備工事設計書_完了時 ||
                            outMode == 工事費内訳書出力モード.機械設備工事設計書_工期変更))
                        {
                            //金額入力済みのもの
                            if (info.金額入力済みフラグ)
                            {
                                // Only the two 工事費内訳情報管理 modes, 完了時 and 工期変更 write InputFlag, and
                                // they write no SekkeiKingaku. Any mode not named in this chain
                                // writes neither element.
                                this.AddXMLTagList("InputFlag", 3, "-1", XMLタグ種類.データ);
                            }
                            else
                            {
                                this.AddXMLTagList("InputFlag", 3, "0", XMLタグ種類.データ);
                            }
                        }

                        // The codes are written as stored. BunruiCode carries 費目分類コード, which
                        // ImportXML checks for "003" when it decides where to insert blank rows.
                        this.AddXMLTagList("HiumokuCode", 3, info.費目コード, XMLタグ種類.データ);
                        this.AddXMLTagList("TaikeiSyubetsuM", 3, ((short)info.体系種別).ToString(), XMLタグ種類.データ);
                        this.AddXMLTagList("BunruiCode", 3, info.費目分類コード, XMLタグ種類.データ);

                        if (outMode == 工事費内訳書出力モード.機械設備工事設計書_完了時)
                        {
                            if (info.色がえフラグ)
                            {
                                // IsInput is written only for 完了時, from 色がえフラグ. In that mode the
                                // stylesheet shades the amount cell where IsInput is "-1".
                                // ImportXML has no case for IsInput, so 色がえフラグ is not restored on
                                // read.
                                this.AddXMLTagList("IsInput", 3, "-1", XMLタグ種類.データ);
                            }
                            else
                            {
                                this.AddXMLTagList("IsInput", 3, "0", XMLタグ種類.データ);
                            }
                        }

                        if (info.業務積算フラグ)
                        {
                            // The per-row flag lets the stylesheet label a KOJIBETSU row as 業務名
                            // instead of 工事名. On import, it also switches such a row's 表示用レベル to
                            // "業務名".
                            this.AddXMLTagList("GyoumuFlagM", 3, "-1", XMLタグ種類.データ);
                        }
                        else
                        {
                            this.AddXMLTagList("GyoumuFlagM", 3, "0", XMLタグ種類.データ);
                        }

                        //乖離率チェックフラグ
                        if (info.乖離率チェック対象フラグ)
                        {
                            // The deviation-check flag uses the same "-1"/"0" convention as the
                            // other row flags.
                            this.AddXMLTagList("KairiCheckFlag", 3, "-1", XMLタグ種類.データ);
                        }
                        else
                        {
                            this.AddXMLTagList("KairiCheckFlag", 3, "0", XMLタグ種類.データ);
                        }

                        // Closes the row. ImportXML treats this closing line as a no-op, so the
                        // row stays pending until the next start tag or the end of the file.
                        this.AddXMLTagList("Uchiwake", 2, string.Empty, XMLタグ種類.終了);
                    }

                }
                // Closes both sections and the root. Nothing reaches disk until the whole list has
                // been built, so a failure during building leaves any existing file untouched by
                // this method.
                this.AddXMLTagList("MeisaiInfo", 1, string.Empty, XMLタグ種類.終了);
                this.AddXMLTagList("HinagataInfo", 0, string.Empty, XMLタグ種類.終了);
                // The lines are written in one call only after every row has been added.
                this.Write(filePath);
            }
            catch (Exception ex)
            {
                // Failures inside AddXMLTagList are already logged there, so one error can be
                // logged twice before it surfaces as a new Exception that carries only the
                // message.
                this.mログサービス.Error(this.GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    string.Empty,ex.Message);
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 作成したXMLを設定されたファイルパスに保存を行います
        /// </summary>
        /// <param name="filePath">保存するファイルのパス</param>
        private void Write(string filePath)
        {
            try
            {
                this.mログサービス.Debug(this.GetType().Name,
                        System.Reflection.MethodBase.GetCurrentMethod().Name,
                        string.Empty);

                // Passes the whole line buffer in one call with false as the third argument.
                // CreateXMLStyleSheet passes true for the stylesheet.
                KoujihiUchiwakeFileUtil.KoujihiUchiwakeFileUtil.Write(filePath, mXmlList, false);
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    string.Empty, ex.Message);
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// XMLファイルの読み込みを行います。
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public KoujihiUchiwakeInfoManage XMLRead(string filePath,
            工事費内訳書出力モード outMode)
        {
            try
            {
                this.mログサービス.Debug(this.GetType().Name,
                        System.Reflection.MethodBase.GetCurrentMethod().Name,
                        string.Empty);

                // Replaces the buffer with the file's lines. ImportXML then works only on this
                // list.
                this.mXmlList = KoujihiUchiwakeFileUtil.KoujihiUchiwakeFileUtil.Read(filePath);
                // The parsed result goes through SpacerReNumber before it is returned, so callers
                // receive the renumbered rows, not the raw parse.
                KoujihiUchiwakeInfoManage manage = this.ImportXML(outMode);
                manage.SpacerReNumber();
                return manage;
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    string.Empty, ex.Message);
                throw new Exception(ex.Message);
            }

        }

        /// <summary>
        /// XMLに書き込まれている情報を解析し、工事費内訳情報を作成し、返します。
        /// </summary>
        /// <returns></returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Reviewed. Suppression is OK here.")]
        private TalveLio.KoujihiUchiwake.KoujihiUchiwakeData.KoujihiUchiwakeInfoManage ImportXML(工事費内訳書出力モード outMode)
        {
            try
            {
                this.mログサービス.Debug(this.GetType().Name,
                        System.Reflection.MethodBase.GetCurrentMethod().Name,
                        string.Empty);

                // Rows are assembled in meisaiinfo and committed to the list only when the next
                // row starts, when the loop ends, or in the "Uchiwake" case. isVersion2 stays
                // false until a FileVersion line sets it.
                KoujihiUchiwakeInfoManage manage = new KoujihiUchiwakeInfoManage();
                KoujihiUchiwakeMeisaiInfo meisaiinfo = null;
                string xmlUtilTag = string.Empty;
                string xmlUtilValue = string.Empty;
                string xmlUtilBuf = string.Empty;
                int iniNo = 0;
                decimal iniValue = 0;
                bool isVersion2 = false;
                DateTime date;

                //明細行オブジェクトのリスト列分、処理を行う
                for (int i = 0; i < this.mXmlList.Count; i++)
                {
                    // GetXMLTagName returns the text before the first '>', without tabs, '<' or
                    // '/'. Lines with no '>' give an empty name and are skipped.
                    xmlUtilBuf = this.mXmlList[i];
                    xmlUtilTag = this.GetXMLTagName(xmlUtilBuf);
                    if (xmlUtilTag != string.Empty)
                    {
                        // A line counts as a row start when its name contains "Uchiwake" and has a
                        // space after the first character. The attributed opening tag meets this;
                        // the closing tag yields just "Uchiwake" and falls through to the switch.
                        if (xmlUtilTag.IndexOf("Uchiwake") >= 0 && xmlUtilTag.IndexOf(' ') > 0)
                        {
                            // Commits the previous row before starting a new one, so each field
                            // element applies to the row whose start tag came last.
                            if (meisaiinfo != null)
                            {
                                KoujihiUchiwakeMeisaiInfo meisaiinfoA = null;
                                // A blank row goes in before a 工事別レベル row unless the list's last
                                // entry is already blank. It copies レベル, 親インデックス and 体系種別 and
                                // takes インデックス one lower. For example, a 工事別 row with インデックス 10
                                // after a non-blank row gives blank 9, row 10 and blank 11.
                                if (meisaiinfo.レベル == 工事費内訳ツリーレベル.工事別レベル &&
                                    manage.明細行情報リスト[manage.明細行情報リスト.Count - 1].計算方法 != 工事費内訳費目金額計算方法.空白行)
                                {
                                    meisaiinfoA = new KoujihiUchiwakeMeisaiInfo();
                                    meisaiinfoA.レベル = meisaiinfo.レベル;
                                    meisaiinfoA.計算方法 = 工事費内訳費目金額計算方法.空白行;
                                    meisaiinfoA.インデックス = meisaiinfo.インデックス - 1;
                                    meisaiinfoA.親インデックス = meisaiinfo.親インデックス;
                                    meisaiinfoA.体系種別 = meisaiinfo.体系種別;
                                    manage.明細行情報リスト.Add(meisaiinfoA);
                                }

                                // The row itself is added, and a 工事別レベル row is followed by a blank
                                // row numbered インデックス + 1. With two 工事別 rows numbered 10 and 20,
                                // the list becomes 9, 10, 11, 20, 21, because blank 11 stops a
                                // second blank before 20.
                                manage.明細行情報リスト.Add(meisaiinfo);
                                if (meisaiinfo.レベル == 工事費内訳ツリーレベル.工事別レベル)
                                {
                                    meisaiinfoA = new KoujihiUchiwakeMeisaiInfo();
                                    meisaiinfoA.レベル = meisaiinfo.レベル;
                                    meisaiinfoA.計算方法 = 工事費内訳費目金額計算方法.空白行;
                                    meisaiinfoA.インデックス = meisaiinfo.インデックス + 1;
                                    meisaiinfoA.親インデックス = meisaiinfo.親インデックス;
                                    meisaiinfoA.体系種別 = meisaiinfo.体系種別;
                                    manage.明細行情報リスト.Add(meisaiinfoA);
                                }
                            }
                            // Starts the pending row, which the following field lines fill in.
                            // Only indent is taken from the tag's attributes.
                            meisaiinfo = new KoujihiUchiwakeMeisaiInfo();

                            string[] attributes = xmlUtilTag.Split(' ');
                            foreach (string attribute in attributes)
                            {
                                // Splits the tag on spaces. In the attribute holding "indent", it
                                // removes the word, '=' and quotes: indent="3" becomes "3", then
                                // 3. A value that is not a number leaves インデント as constructed.
                                if (attribute.IndexOf("indent") >= 0 && int.TryParse(attribute.Replace("indent", "").Replace("=", string.Empty).Replace("\"", string.Empty), out iniNo))
                                {
                                    meisaiinfo.インデント = iniNo;
                                }
                            }
                        }
                        else
                        {
                            switch (xmlUtilTag)
                            {
                                case "Uchiwake":
                                    // For the closing tag, TrimXMLTag leaves an empty string, so
                                    // nothing happens. Only a line with text left after removing
                                    // the tags commits the pending row and starts another, and
                                    // this path adds no blank rows.
                                    xmlUtilValue = this.TrimXMLTag(xmlUtilBuf, "Uchiwake");
                                    if (xmlUtilValue != string.Empty)
                                    {
                                        if (meisaiinfo != null)
                                        {
                                            manage.明細行情報リスト.Add(meisaiinfo);
                                        }
                                        meisaiinfo = new KoujihiUchiwakeMeisaiInfo();
                                    }
                                    break;
                                case "LineNo":
                                    // The field cases share one pattern: trim the tags, skip empty
                                    // values, and parse. A failed parse leaves the field as
                                    // constructed. Each case writes to meisaiinfo, so a row field
                                    // before any row start tag hits a null row, and that exception
                                    // is logged and rethrown.
                                    xmlUtilValue = this.TrimXMLTag(xmlUtilBuf, "LineNo");
                                    if (xmlUtilValue != string.Empty && int.TryParse(xmlUtilValue, out iniNo))
                                    {
                                        meisaiinfo.インデックス = iniNo;
                                    }
                                    break;
                                case "Level":
                                    xmlUtilValue = this.TrimXMLTag(xmlUtilBuf, "Level");
                                    // LevelAdjust uses isVersion2 as it stands at this line. It is
                                    // set only when FileVersion has already been read, which is
                                    // why the export writes KihonInfo first.
                                    if (xmlUtilValue != string.Empty && int.TryParse(xmlUtilValue, out iniNo))
                                    {
                                        // バージョン２かそうじゃないか・・・
                                        meisaiinfo.レベル = KoujihiUchiwake.KoujihiUchiwakeCommon.KoujihiUchiwakeCommon.LevelAdjust(iniNo, isVersion2);
                                    }
                                    break;
                                case "ParentHimoku":
                                    xmlUtilValue = this.TrimXMLTag(xmlUtilBuf, "ParentHimoku");
                                    if (xmlUtilValue != string.Empty && int.TryParse(xmlUtilValue, out iniNo))
                                    {
                                        meisaiinfo.親インデックス = iniNo;
                                    }
                                    break;
                                case "HimokuKeisan":
                                    // The number is cast to the enum without a range check. 表示用レベル
                                    // is recomputed even when parsing fails, using the row's
                                    // current レベル and 計算方法, so Level must be read before this
                                    // line.
                                    xmlUtilValue = this.TrimXMLTag(xmlUtilBuf, "HimokuKeisan");
                                    if (xmlUtilValue != string.Empty)
                                    {
                                        if (int.TryParse(xmlUtilValue, out iniNo))
                                        {
                                            meisaiinfo.計算方法 = (工事費内訳費目金額計算方法)iniNo;
                                        }
                                        meisaiinfo.表示用レベル = KoujihiUchiwake.KoujihiUchiwakeCommon.KoujihiUchiwakeCommon.GetHyojiLevel(meisaiinfo.レベル, meisaiinfo.計算方法);
                                    }
                                    break;
                                case "KoumokuMei":
                                    xmlUtilValue = this.TrimXMLTag(xmlUtilBuf, "KoumokuMei");
                                    if (xmlUtilValue != string.Empty)
                                    {
                                        meisaiinfo.名称 = xmlUtilValue;
                                    }
                                    break;
                                case "Suryo":
                                    xmlUtilValue = this.TrimXMLTag(xmlUtilBuf, "Suryo");
                                    if (xmlUtilValue != string.Empty)
                                    {
                                        meisaiinfo.数量 = xmlUtilValue;
                                    }
                                    break;
                                case "Tanni":
                                    xmlUtilValue = this.TrimXMLTag(xmlUtilBuf, "Tanni");
                                    if (xmlUtilValue != string.Empty)
                                    {
                                        meisaiinfo.単位 = xmlUtilValue;
                                    }
                                    break;
                                case "Kingaku":
                                    // When the text does not parse, 金額 keeps its earlier value.
                                    // 表示金額 is filled from 金額 only in 工事費内訳情報管理入力時 mode.
                                    xmlUtilValue = this.TrimXMLTag(xmlUtilBuf, "Kingaku");
                                    if (xmlUtilValue != string.Empty)
                                    {
                                        if (decimal.TryParse(xmlUtilValue, out iniValue))
                                        {
                                            meisaiinfo.金額 = iniValue;
                                        }

                                        //クロスチェック対象モードのときは中身を置きかえる
                                        bool isoutput = true;
                                        if (outMode != 工事費内訳書出力モード.工事費内訳情報管理入力時)
                                        {
                                            isoutput = false;
                                        }
                                        if (isoutput)
                                        {
                                            meisaiinfo.表示金額 = meisaiinfo.金額.ToString();
                                        }
                                    }
                                    break;
                                case "HiumokuCode":
                                    xmlUtilValue = this.TrimXMLTag(xmlUtilBuf, "HiumokuCode");
                                    if (xmlUtilValue != string.Empty)
                                    {
                                        meisaiinfo.費目コード = xmlUtilValue;
                                    }
                                    break;
                                case "SekkeiKingaku":
                                    xmlUtilValue = this.TrimXMLTag(xmlUtilBuf, "SekkeiKingaku");
                                    if (xmlUtilValue != string.Empty && decimal.TryParse(xmlUtilValue, out iniValue))
                                    {
                                        meisaiinfo.設計金額 = iniValue;
                                    }
                                    break;
                                case "TaikeiSyubetsuM":
                                    xmlUtilValue = this.TrimXMLTag(xmlUtilBuf, "TaikeiSyubetsuM");
                                    if (xmlUtilValue != string.Empty && int.TryParse(xmlUtilValue, out iniNo))
                                    {
                                        meisaiinfo.体系種別 = (工事費内訳積算体系種別)iniNo;
                                    }
                                    break;
                                case "InputFlag":
                                    // 表示金額 is filled here only in 工事費内訳情報管理入力 mode and only for
                                    // rows flagged "-1". Kingaku comes before InputFlag in every
                                    // written row, so 金額 is already set when this runs.
                                    xmlUtilValue = this.TrimXMLTag(xmlUtilBuf, "InputFlag");
                                    if (xmlUtilValue != string.Empty)
                                    {
                                        if (xmlUtilValue == "-1")
                                        {
                                            meisaiinfo.金額入力済みフラグ = true;
                                        }

                                        //クロスチェック対象モードのときは中身を置きかえる
                                        bool isoutput = true;
                                        if (outMode != 工事費内訳書出力モード.工事費内訳情報管理入力)
                                        {
                                            isoutput = false;
                                        }
                                        if (!meisaiinfo.金額入力済みフラグ)
                                        {
                                            isoutput = false;
                                        }
                                        if (isoutput)
                                        {
                                            meisaiinfo.表示金額 = meisaiinfo.金額.ToString();
                                        }
                                    }
                                    break;
                                case "BunruiCode":
                                    xmlUtilValue = this.TrimXMLTag(xmlUtilBuf, "BunruiCode");
                                    if (xmlUtilValue != string.Empty)
                                    {
                                        meisaiinfo.費目分類コード = xmlUtilValue;
                                    }
                                    break;
                                case "GyoumuFlagM":
                                    // For 工事別レベル rows, the "-1" flag overrides 表示用レベル with "業務名".
                                    // This element follows HimokuKeisan in each row, so the
                                    // override is not replaced by the earlier GetHyojiLevel
                                    // result.
                                    xmlUtilValue = this.TrimXMLTag(xmlUtilBuf, "GyoumuFlagM");
                                    if (xmlUtilValue != string.Empty)
                                    {
                                        if (xmlUtilValue == "-1")
                                        {
                                            meisaiinfo.業務積算フラグ = true;
                                            if (meisaiinfo.レベル == 工事費内訳ツリーレベル.工事別レベル)
                                            {
                                                meisaiinfo.表示用レベル = "業務名";
                                            }
                                        }
                                    }
                                    break;
                                case "KairiCheckFlag":
                                    xmlUtilValue = this.TrimXMLTag(xmlUtilBuf, "KairiCheckFlag");
                                    if (xmlUtilValue != string.Empty)
                                    {
                                        if (xmlUtilValue == "-1")
                                        {
                                            meisaiinfo.乖離率チェック対象フラグ = true;
                                        }
                                    }
                                    break;
                                case "KanriNo":
                                    // Header elements fill manage.基本情報. Their position in the file
                                    // does not matter, except that FileVersion must precede the
                                    // rows.
                                    xmlUtilValue = this.TrimXMLTag(xmlUtilBuf, "KanriNo");
                                    if (xmlUtilValue != string.Empty)
                                    {
                                        manage.基本情報.積算書管理番号 = xmlUtilValue;
                                    }
                                    break;
                                case "ZentaiKoujiMei":
                                    xmlUtilValue = this.TrimXMLTag(xmlUtilBuf, "ZentaiKoujiMei");
                                    if (xmlUtilValue != string.Empty)
                                    {
                                        manage.基本情報.全体工事名 = xmlUtilValue;
                                    }
                                    break;
                                case "KoujibetsuKoujiMei":
                                    xmlUtilValue = this.TrimXMLTag(xmlUtilBuf, "KoujibetsuKoujiMei");
                                    if (xmlUtilValue != string.Empty)
                                    {
                                        manage.基本情報.工事別工事名 = xmlUtilValue;
                                    }
                                    break;
                                case "KoujiBango":
                                    xmlUtilValue = this.TrimXMLTag(xmlUtilBuf, "KoujiBango");
                                    if (xmlUtilValue != string.Empty)
                                    {
                                        manage.基本情報.工事番号 = xmlUtilValue;
                                    }
                                    break;
                                case "KoujiCount":
                                    xmlUtilValue = this.TrimXMLTag(xmlUtilBuf, "KoujiCount");
                                    if (xmlUtilValue != string.Empty && int.TryParse(xmlUtilValue, out iniNo))
                                    {
                                        // The parsed int is narrowed to short, which wraps in the
                                        // default unchecked context. For example, 70000 becomes
                                        // 4464.
                                        manage.基本情報.工事数 = (short)iniNo;
                                    }
                                    break;
                                case "SysazaUpDate":
                                    xmlUtilValue = this.TrimXMLTag(xmlUtilBuf, "SysazaUpDate");
                                    if (xmlUtilValue != string.Empty)
                                    {
                                        // When parsing fails, TryParse sets date to
                                        // DateTime.MinValue, and that value is stored. Text that
                                        // fails to parse therefore gives MinValue rather than
                                        // leaving the field untouched.
                                        DateTime.TryParse(xmlUtilValue, out date);
                                        manage.基本情報.全体鏡更新日時 = date;
                                    }
                                    break;
                                case "SekiTaikeiSyubetsu":
                                    xmlUtilValue = this.TrimXMLTag(xmlUtilBuf, "SekiTaikeiSyubetsu");
                                    if (xmlUtilValue != string.Empty && int.TryParse(xmlUtilValue, out iniNo))
                                    {
                                        manage.基本情報.積算体系種別 = (工事費内訳積算体系種別)iniNo;
                                    }
                                    break;
                                case "FileVersion":
                                    xmlUtilValue = this.TrimXMLTag(xmlUtilBuf, "FileVersion");
                                    if (xmlUtilValue != string.Empty)
                                    {
                                        manage.基本情報.ファイルバージョン = xmlUtilValue;
                                        // Sets the flag that converts every later Level element. A
                                        // file whose FileVersion appears after its rows, or is
                                        // missing, has its levels converted with false.
                                        if (FileVersion.CompareSupportFileVersion(manage.基本情報.ファイルバージョン) >= 0)
                                        {
                                            isVersion2 = true;
                                        }
                                    }
                                    break;
                                case "SaveCount":
                                    xmlUtilValue = this.TrimXMLTag(xmlUtilBuf, "SaveCount");
                                    if (xmlUtilValue != string.Empty && int.TryParse(xmlUtilValue, out iniNo))
                                    {
                                        manage.基本情報.XML保存回数 = (short)iniNo;
                                    }
                                    break;
                                case "XMLOutPutDate":
                                    xmlUtilValue = this.TrimXMLTag(xmlUtilBuf, "XMLOutPutDate");
                                    if (xmlUtilValue != string.Empty)
                                    {
                                        // As with SysazaUpDate, text that fails to parse stores
                                        // DateTime.MinValue.
                                        DateTime.TryParse(xmlUtilValue, out date);
                                        manage.基本情報.XML出力日時 = date;
                                    }
                                    break;
                                case "CompanyName":
                                    xmlUtilValue = this.TrimXMLTag(xmlUtilBuf, "CompanyName");
                                    if (xmlUtilValue != string.Empty)
                                    {
                                        manage.基本情報.会社名 = xmlUtilValue;
                                    }
                                    break;
                                case "SysazaPattern":
                                    xmlUtilValue = this.TrimXMLTag(xmlUtilBuf, "SysazaPattern");
                                    if (xmlUtilValue != string.Empty && int.TryParse(xmlUtilValue, out iniNo))
                                    {
                                        // Any number other than the three known values falls back
                                        // to 市販ソフト名出力. Text that is not a number leaves 積算方法
                                        // untouched.
                                        switch (iniNo)
                                        {
                                            case (int)積算方法値.市販ソフト名出力:
                                                manage.基本情報.積算方法 = 積算方法値.市販ソフト名出力;
                                                break;
                                            case (int)積算方法値.自社ソフト名出力:
                                                manage.基本情報.積算方法 = 積算方法値.自社ソフト名出力;
                                                break;
                                            case (int)積算方法値.積み上げ:
                                                manage.基本情報.積算方法 = 積算方法値.積み上げ;
                                                break;
                                            default:
                                                manage.基本情報.積算方法 = 積算方法値.市販ソフト名出力;
                                                break;
                                        }
                                    }
                                    break;
                                case "SysazaSoft":
                                    xmlUtilValue = this.TrimXMLTag(xmlUtilBuf, "SysazaSoft");
                                    if (xmlUtilValue != string.Empty)
                                    {
                                        manage.基本情報.積算ソフト名 = xmlUtilValue;
                                    }
                                    break;
                                case "CombineFlag":
                                    xmlUtilValue = this.TrimXMLTag(xmlUtilBuf, "CombineFlag");
                                    if (xmlUtilValue != string.Empty)
                                    {
                                        if (xmlUtilValue == "-1")
                                        {
                                            manage.基本情報.結合済みフラグ = true;
                                        }
                                    }
                                    break;
                                case "Comment":
                                    xmlUtilValue = this.TrimXMLTag(xmlUtilBuf, "Comment");
                                    if (xmlUtilValue != string.Empty)
                                    {
                                        manage.基本情報.コメント = xmlUtilValue;
                                    }
                                    break;
                                case "GyoumuFlag":
                                    xmlUtilValue = this.TrimXMLTag(xmlUtilBuf, "GyoumuFlag");
                                    if (xmlUtilValue != string.Empty)
                                    {
                                        if (xmlUtilValue == "-1")
                                        {
                                            manage.基本情報.業務積算フラグ = true;
                                        }
                                    }
                                    break;
                                case "KairiSetFlag":
                                    xmlUtilValue = this.TrimXMLTag(xmlUtilBuf, "KairiSetFlag");
                                    if (xmlUtilValue != string.Empty)
                                    {
                                        if (xmlUtilValue == "-1")
                                        {
                                            manage.基本情報.乖離率セットフラグ = true;
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }

                // Commits the last row through a plain Add. It gets no blank rows, even at 工事別レベル.
                if (meisaiinfo != null) { manage.明細行情報リスト.Add(meisaiinfo); }

                //計上のチェック
                KoujihiUchiwakeMeisaiInfo meisaiBuf = null;
                // Second pass: after each row coded "003", walk its deeper rows and insert a blank
                // row before the first row at the same or a shallower level. For example, with
                // positions 0: A ("003", 費目１), 1: B (費目２), 2: C (費目１), the walk stops at C, a
                // blank goes in at 2, and C moves to 3.
                KoujihiUchiwakeMeisaiInfo nextMeisaiBuf = null;
                for (int i = 0; i < manage.明細行情報リスト.Count; i++)
                {
                    meisaiBuf = manage.明細行情報リスト[i];
                    if (meisaiBuf.費目分類コード == "003")
                    {
                        //最終行は対象外
                        if (manage.明細行情報リスト.Count == i + 1) { continue; }

                        // Looks up the following row by インデックス. The increments of i that follow
                        // keep i on that row's list position, provided the list order matches the
                        // order of that lookup.
                        nextMeisaiBuf = manage.GetNextInfoByIndex(meisaiBuf.インデックス);

                        i++;

                        if (nextMeisaiBuf == null) { continue; }

                        while (nextMeisaiBuf != null)
                        {
                            // Stops at the first row whose レベル is not deeper than the "003" row;
                            // every deeper row is passed over as part of its group.
                            if (nextMeisaiBuf.レベル <= meisaiBuf.レベル)
                            {
                                break;
                            }
                            else
                            {
                                nextMeisaiBuf = manage.GetNextInfoByIndex(nextMeisaiBuf.インデックス);
                                i++;
                            }
                        }

                        // If the group runs to the end of the rows, no blank row is inserted.
                        if (nextMeisaiBuf == null) { continue; }

                        // No blank is added if one already sits at the stopping position. The
                        // inserted row takes the "003" row's レベル, 親インデックス and 体系種別, has インデックス one
                        // higher and 表示フラグ true. The loop's i++ then lands on the row that was
                        // pushed down, so that row is still checked as a possible "003" header.
                        if (manage.明細行情報リスト[i].計算方法 != 工事費内訳費目金額計算方法.空白行)
                        {
                            //計上 : 空白行を挿入
                            KoujihiUchiwakeMeisaiInfo meisaiinfoA = new KoujihiUchiwakeMeisaiInfo();
                            meisaiinfoA.レベル = meisaiBuf.レベル;
                            meisaiinfoA.計算方法 = 工事費内訳費目金額計算方法.空白行;
                            meisaiinfoA.インデックス = meisaiBuf.インデックス + 1;
                            meisaiinfoA.親インデックス = meisaiBuf.親インデックス;
                            meisaiinfoA.体系種別 = meisaiBuf.体系種別;
                            meisaiinfoA.表示フラグ = true;
                            manage.明細行情報リスト.Insert(i, meisaiinfoA);
                        }
                    }
                    meisaiBuf = manage.GetNextInfoByIndex(meisaiBuf.インデックス);
                }

                return manage;
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    string.Empty, ex.Message);
                throw new Exception(ex.Message);
            }

        }

        /// <summary>
        /// XMLに情報を追加します
        /// </summary>
        /// <param name="tagName"></param>
        /// <param name="indent"></param>
        /// <param name="param"></param>
        /// <param name="kind"></param>
        private void AddXMLTagList(string tagName, int indent, string paramator, XMLタグ種類 kind)
        {
            try
            {
                string tag = string.Empty;
                string indentSpace = string.Empty;

                // Builds one tab per depth level; a depth of zero or less adds no tabs.
                if (indent > 0)
                {
                    for (int i = 0; i < indent; i++)
                    {
                        indentSpace += "\t";
                    }
                }
                switch (kind)
                {
                    case XMLタグ種類.開始:
                        // Start and end kinds emit bare tags, so the attribute text passed for an
                        // Uchiwake start tag goes out unescaped.
                        tag = indentSpace + "<" + tagName + ">";
                        break;

                    case XMLタグ種類.終了:
                        tag = indentSpace + "</" + tagName + ">";
                        break;

                    case XMLタグ種類.データ:
                        // A null value becomes an empty element. '&' is escaped first so the
                        // entities added for '<' and '>' are not escaped again: "A&B<1>" becomes
                        // "A&amp;B&lt;1&gt;". Escaping '>' also makes the first '>' on the line
                        // the end of the tag name, which GetXMLTagName relies on.
                        tag = indentSpace + "<" + tagName + ">" + (paramator ?? string.Empty).Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;") + "</" + tagName + ">";
                        break;
                }
                // The line is added even when kind matched none of the cases, in which case it is
                // an empty string.
                this.mXmlList.Add(tag);
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    string.Empty, ex.Message);
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// xmlの＜＞部分を除いた値を返します。
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string GetXMLTagName(string value)
        {
            try
            {
                if (value.IndexOf('>') < 0)
                {
                    return string.Empty;
                }

                // Only the piece before the first '>' is used. For example,
                // "\t\t<LineNo>12</LineNo>" gives "\t\t<LineNo", then "LineNo" after the removals,
                // and "\t</Uchiwake>" gives "Uchiwake". Removing every '/' is what turns end tags
                // into plain names.
                string[] aryValue = value.Split('>');

                aryValue[0] = aryValue[0].Replace("\t", "");
                aryValue[0] = aryValue[0].Replace("<", "");
                aryValue[0] = aryValue[0].Replace("/", "");

                return aryValue[0].Trim();
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name,
                        System.Reflection.MethodBase.GetCurrentMethod().Name,
                        string.Empty, ex.Message);
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// XMLタグに見られるん"＜項目名＞"と"＜/項目名＞"を削除する(データ以外には空文字が返る)
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string TrimXMLTag(string value, string tag)
        {
            try
            {
                string displayStr = value;

                string tagStr = "<" + tag + ">";
                string endTag = "</" + tag + ">";

                // Removes all tabs, including any inside the value, then both tag forms, then
                // reverses the escaping with '&amp;' last. For example, a value "&lt;" was written
                // as "&amp;lt;"; on reading, no "&lt;" matches, and the final step restores
                // "&lt;". A closing-only line comes back empty.
                return displayStr.Replace("\t", "").Replace(tagStr, "").Replace(endTag, "").Replace("&lt;", "<").Replace("&gt;", ">").Replace("&amp;", "&");
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name,
                        System.Reflection.MethodBase.GetCurrentMethod().Name,
                        string.Empty, ex.Message);
                throw new Exception(ex.Message);
            }

        }

        /// <summary>
        /// 工事費内訳情報の内容を元に、XMLで出力を行う際の名称を返します。
        /// </summary>
        /// <param name="uchiwakeLevel"></param>
        /// <param name="keisan"></param>
        /// <returns></returns>
        private string GetLevelString(工事費内訳ツリーレベル uchiwakeLevel, 工事費内訳費目金額計算方法 keisan)
        {
            try
            {
                string hyoji = string.Empty;
                // Any level ordered at or below 費目７レベル whose 計算方法 is 数量単価による計上 is labelled ALEVEL
                // before the level itself is checked, so such a row renders as Ａ rather than as
                // its own level name.
                if (uchiwakeLevel <= 工事費内訳ツリーレベル.費目７レベル && keisan == 工事費内訳費目金額計算方法.数量単価による計上)
                {
                    hyoji = "ALEVEL";
                }
                else
                {
                    // Maps each level to the attribute value that the stylesheet's level column
                    // tests for.
                    switch (uchiwakeLevel)
                    {
                        case 工事費内訳ツリーレベル.全体レベル:
                            hyoji = "SOUGOU";
                            break;

                        case 工事費内訳ツリーレベル.工事別レベル:
                            hyoji = "KOJIBETSU";
                            break;

                        case 工事費内訳ツリーレベル.費目１レベル:
                            hyoji = "HIMOKU1";
                            break;

                        case 工事費内訳ツリーレベル.費目２レベル:
                            hyoji = "HIMOKU2";
                            break;

                        case 工事費内訳ツリーレベル.費目３レベル:
                            hyoji = "HIMOKU3";
                            break;

                        case 工事費内訳ツリーレベル.費目４レベル:
                            hyoji = "HIMOKU4";
                            break;

                        case 工事費内訳ツリーレベル.費目５レベル:
                            hyoji = "HIMOKU5";
                            break;

                        case 工事費内訳ツリーレベル.費目６レベル:
                            hyoji = "HIMOKU6";
                            break;

                        case 工事費内訳ツリーレベル.費目７レベル:
                            hyoji = "HIMOKU7";
                            break;

                        case 工事費内訳ツリーレベル.Ⅱ相当レベル:
                            hyoji = "B0LEVEL";
                            break;

                        case 工事費内訳ツリーレベル.Ⅲ相当レベル:
                            hyoji = "B1LEVEL";
                            break;

                        case 工事費内訳ツリーレベル.Ⅳ相当レベル:
                            hyoji = "B2LEVEL";
                            break;

                        case 工事費内訳ツリーレベル.Ⅴ相当レベル:
                            hyoji = "B3LEVEL";
                            break;

                        case 工事費内訳ツリーレベル.エラー行レベルＣ１:
                            hyoji = "C1LEVEL";
                            break;
                    }
                }
                // Levels with no case, such as エラー行レベルＢ３, return an empty string. That row then
                // gets level="", and the stylesheet's level choose emits no cell for it.
                return hyoji;
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name,
                        System.Reflection.MethodBase.GetCurrentMethod().Name,
                        string.Empty, ex.Message);
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// XMLの出力結果を参照するスタイルシートを出力する
        /// </summary>
        /// <param name="filePath"></param>
        public void CreateXMLStyleSheet(string filePath, 工事費内訳書出力モード outMode)
        {
            try
            {
                System.Collections.Generic.List<string> styleList = new System.Collections.Generic.List<string>();

                // The stylesheet always goes into the XML file's directory under the fixed name
                // sysaza.xsl, the name the XML's processing instruction points to.
                string createPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(filePath), "sysaza.xsl");
                string kingakuCell = string.Empty;
                string kingakuStr = string.Empty;
                string softCell = string.Empty;
                // For 本工事内訳書 and 機械設備工事設計書, the amount column shows SekkeiKingaku, and the company
                // and software cells show fixed filler text instead of stored values. Other modes
                // show Kingaku, CompanyName and SysazaSoft.
                if (outMode == 工事費内訳書出力モード.本工事内訳書 || outMode == 工事費内訳書出力モード.機械設備工事設計書)
                {
                    kingakuStr = "SekkeiKingaku";
                    kingakuCell = "______________________________________________________";
                    softCell = "\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000";
                }
                else
                {
                    kingakuStr = "Kingaku";
                    kingakuCell = "<xsl:value-of select=\"CompanyName\" />";
                    softCell = "<xsl:value-of select=\"SysazaSoft\" />";
                }

                // The stylesheet is also declared Shift_JIS and outputs HTML in the same encoding
                // as the XML.
                styleList.Add("<?xml version=\"1.0\" encoding=\"Shift_JIS\" ?>");
                styleList.Add("<xsl:stylesheet xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\" version=\"1.0\">");
                styleList.Add("<xsl:output method=\"html\" encoding=\"Shift_JIS\" />");
                //基本情報の画面表示部分
                styleList.Add("<xsl:template match=\"KihonInfo\">");
                styleList.Add("    <html>");
                styleList.Add("    <head>");
                styleList.Add("    <title><xsl:value-of select=\"ZentaiKoujiMei\" /></title>");
                styleList.Add("    </head>");
                styleList.Add("    <body>");
                styleList.Add("        <table border=\"4\">");
                styleList.Add("        <tr>");
                styleList.Add("                <xsl:choose>");
                // The header label reads 業務名 when the file-level GyoumuFlag is "-1" and 工事名
                // otherwise, matching the "-1" convention used on export.
                styleList.Add("                    <xsl:when test=\"GyoumuFlag='-1'\">");
                styleList.Add("                        <th Align=\"left\">業務名</th>");
                styleList.Add("                    </xsl:when>");
                styleList.Add("                    <xsl:otherwise>");
                styleList.Add("                        <th Align=\"left\">工事名</th>");
                styleList.Add("                    </xsl:otherwise>");
                styleList.Add("                </xsl:choose>");
                styleList.Add("                <th Align=\"left\" ><xsl:value-of select=\"ZentaiKoujiMei\" /></th>");
                styleList.Add("        </tr>");
                styleList.Add("        <tr>");
                styleList.Add("            <th Align=\"left\" >積算書最終更新日時</th>");
                styleList.Add("            <th Align=\"left\" ><xsl:value-of select=\"SysazaUpDate\" /></th>");
                styleList.Add("        </tr>");
                styleList.Add("        <tr>");
                styleList.Add("            <th Align=\"left\" >雛形ファイルバージョン</th>");
                styleList.Add("            <th Align=\"left\" ><xsl:value-of select=\"FileVersion\" /></th>");
                styleList.Add("        </tr>");
                styleList.Add("        <tr>");
                styleList.Add("            <th Align=\"left\" >雛形作成回数</th>");
                styleList.Add("            <th Align=\"left\" ><xsl:value-of select=\"SaveCount\" />　回</th>");
                styleList.Add("        </tr>");

                styleList.Add("        <tr>");
                styleList.Add("            <th Align=\"left\" >雛形作成日時</th>");
                styleList.Add("            <th Align=\"left\" ><xsl:value-of select=\"XMLOutPutDate\" /></th>");
                styleList.Add("        </tr>");
                styleList.Add("        </table>");
                styleList.Add("        <table border=\"0\">");
                styleList.Add("        <tr>");
                styleList.Add("                <th Align=\"left\" >　　</th>");
                styleList.Add("                <th Align=\"left\" >　　</th>");
                styleList.Add("        </tr>");
                styleList.Add("        <tr>");
                styleList.Add("                <th Align=\"left\" >　　</th>");
                styleList.Add("                <th Align=\"left\" >　　</th>");
                styleList.Add("        </tr>");
                styleList.Add("        <tr>");
                styleList.Add("                <th Align=\"left\" >企業名</th>");
                styleList.Add("            <th Align=\"left\"  Width=\"10\">　　　</th>");
                // Despite its variable name, kingakuCell fills the company-name cell, with either
                // the underscore filler or CompanyName depending on the mode.
                styleList.Add("                <th Align=\"left\"  Colspan=\"3\">　" + kingakuCell + "</th>");
                styleList.Add("        </tr>");
                styleList.Add("        <tr>");
                styleList.Add("                <th Align=\"left\" >　　</th>");
                styleList.Add("                <th Align=\"left\" >　　</th>");
                styleList.Add("        </tr>");
                styleList.Add("        <tr>");
                styleList.Add("            <th Align=\"left\" >積算方法</th>");
                styleList.Add("            <th Align=\"left\" >　　　</th>");

                //市販のソフト
                styleList.Add("        <xsl:choose>");
                // Marks the chosen method with a star and underline. A SysazaPattern other than
                // '0' to '3' matches no branch and produces no cells in this row.
                styleList.Add("        <xsl:when test=\"SysazaPattern='1'\">");
                styleList.Add("            <th Align=\"left\"><SUP>★</SUP><U>１．市販のソフト</U></th>");
                styleList.Add("            <th Align=\"left\" Width = \"20\">　</th>");
                styleList.Add("            <th Align=\"left\">２．自社ソフト</th>");
                styleList.Add("            <th Align=\"left\" Width = \"20\">　</th>");
                styleList.Add("            <th Align=\"left\">３．積み上げ</th>");
                styleList.Add("        </xsl:when>");

                //自社ソフト
                styleList.Add("        <xsl:when test=\"SysazaPattern='2'\">");
                styleList.Add("            <th Align=\"left\">１．市販のソフト</th>");
                styleList.Add("            <th Align=\"left\" Width = \"20\">　</th>");
                styleList.Add("            <th Align=\"left\"><SUP>★</SUP><U>２．自社ソフト</U></th>");
                styleList.Add("            <th Align=\"left\" Width = \"20\">　</th>");
                styleList.Add("            <th Align=\"left\">３．積み上げ</th>");
                styleList.Add("        </xsl:when>");

                //積み上げ
                styleList.Add("        <xsl:when test=\"SysazaPattern='3'\">");
                styleList.Add("            <th Align=\"left\">１．市販のソフト</th>");
                styleList.Add("            <th Align=\"left\" Width = \"20\">　</th>");
                styleList.Add("            <th Align=\"left\">２．自社ソフト</th>");
                styleList.Add("            <th Align=\"left\" Width = \"20\">　</th>");
                styleList.Add("            <th Align=\"left\"><SUP>★</SUP><U>３．積み上げ</U></th>");
                styleList.Add("        </xsl:when>");

                //未選択
                styleList.Add("        <xsl:when test=\"SysazaPattern='0'\">");
                styleList.Add("            <th Align=\"left\">１．市販のソフト</th>");
                styleList.Add("            <th Align=\"left\" Width = \"20\">　</th>");
                styleList.Add("            <th Align=\"left\">２．自社ソフト</th>");
                styleList.Add("            <th Align=\"left\" Width = \"20\">　</th>");
                styleList.Add("            <th Align=\"left\">３．積み上げ</th>");
                styleList.Add("        </xsl:when>");

                styleList.Add("        </xsl:choose>");


                styleList.Add("        </tr>");
                styleList.Add("        <tr>");
                styleList.Add("            <th Align=\"left\" Colspan=\"2\">　　　</th>");
                // softCell is either full-width-space filler or the SysazaSoft value, which is
                // empty when export omitted that element.
                styleList.Add("            <th Align=\"left\" Colspan=\"3\">市販ソフト名【 " + softCell + " 】</th>");
                styleList.Add("        </tr>");
                styleList.Add("        <tr>");
                styleList.Add("                <th Align=\"left\" >　　</th>");
                styleList.Add("                <th Align=\"left\" >　　</th>");
                styleList.Add("        </tr>");
                styleList.Add("        <tr>");
                styleList.Add("                <th Align=\"left\" >　　</th>");
                styleList.Add("                <th Align=\"left\" >　　</th>");
                styleList.Add("        </tr>");
                styleList.Add("        </table>");
                styleList.Add("        </body>");
                styleList.Add("    </html>");
                styleList.Add("    </xsl:template>");

                //明細行の画面反映部分
                styleList.Add("    <xsl:template match=\"MeisaiInfo\">");
                styleList.Add("    <table border=\"1\">");
                styleList.Add("    <thead style=\"display: table-header-group;\">");
                styleList.Add("    <tr>");
                styleList.Add("        <th WIDTH=\"50\">レベル</th>");
                styleList.Add("        <th>項目名</th>");
                styleList.Add("        <th WIDTH=\"40\">数量</th>");
                styleList.Add("        <th WIDTH=\"40\">単位</th>");
                styleList.Add("        <th WIDTH=\"160\">金額</th>");
                styleList.Add("    </tr>");
                styleList.Add("    </thead>");
                styleList.Add("    <tbody>");

                // One table row is rendered for each Uchiwake element, in file order. Rows
                // excluded at export never appear.
                styleList.Add("        <xsl:for-each select=\"Uchiwake\">");
                styleList.Add("        <tr>");

                styleList.Add("        <xsl:choose>");
                // A HimokuKeisan of '12' is tested first in every column, so such rows render as
                // blank cells regardless of level or indent.
                styleList.Add("        <xsl:when test=\"HimokuKeisan='12'\">");
                styleList.Add("            <th Align=\"Right\">　</th>");
                styleList.Add("        </xsl:when>");
                styleList.Add("        <xsl:when test=\"@level='SOUGOU'\">");
                styleList.Add("            <th Align=\"left\">　</th>");
                styleList.Add("        </xsl:when>");
                styleList.Add("        <xsl:when test=\"@level='KOJIBETSU'\">");

                styleList.Add("            <xsl:choose>");
                styleList.Add("                <xsl:when test=\"GyoumuFlagM='-1'\">");
                styleList.Add("                    <th Align=\"left\">業務名</th>");
                styleList.Add("                </xsl:when>");
                styleList.Add("                <xsl:otherwise>");
                styleList.Add("                    <th Align=\"left\">工事名</th>");
                styleList.Add("                </xsl:otherwise>");
                styleList.Add("            </xsl:choose>");

                styleList.Add("        </xsl:when>");
                styleList.Add("        <xsl:when test=\"@level='HIMOKU1'\">");
                styleList.Add("            <th Align=\"left\">費目１</th>");
                styleList.Add("        </xsl:when>");
                styleList.Add("        <xsl:when test=\"@level='HIMOKU2'\">");
                styleList.Add("            <th Align=\"left\">費目２</th>");
                styleList.Add("        </xsl:when>");
                styleList.Add("        <xsl:when test=\"@level='HIMOKU3'\">");
                styleList.Add("            <th Align=\"left\">費目３</th>");
                styleList.Add("        </xsl:when>");
                styleList.Add("        <xsl:when test=\"@level='HIMOKU4'\">");
                styleList.Add("            <th Align=\"left\">費目４</th>");
                styleList.Add("        </xsl:when>");
                styleList.Add("        <xsl:when test=\"@level='HIMOKU5'\">");
                styleList.Add("            <th Align=\"left\">費目５</th>");
                styleList.Add("        </xsl:when>");
                styleList.Add("        <xsl:when test=\"@level='HIMOKU6'\">");
                styleList.Add("            <th Align=\"left\">費目６</th>");
                styleList.Add("        </xsl:when>");
                styleList.Add("        <xsl:when test=\"@level='HIMOKU7'\">");
                styleList.Add("            <th Align=\"left\">費目７</th>");
                styleList.Add("        </xsl:when>");
                styleList.Add("        <xsl:when test=\"@level='ALEVEL'\">");
                styleList.Add("            <th Align=\"left\">Ａ</th>");
                styleList.Add("        </xsl:when>");
                styleList.Add("        <xsl:when test=\"@level='B0LEVEL'\">");
                styleList.Add("            <th Align=\"left\">Ｂ０</th>");
                styleList.Add("        </xsl:when>");
                styleList.Add("        <xsl:when test=\"@level='B1LEVEL'\">");
                styleList.Add("            <th Align=\"left\">Ｂ１</th>");
                styleList.Add("        </xsl:when>");
                styleList.Add("        <xsl:when test=\"@level='B2LEVEL'\">");
                styleList.Add("            <th Align=\"left\">Ｂ２</th>");
                styleList.Add("        </xsl:when>");
                styleList.Add("        <xsl:when test=\"@level='B3LEVEL'\">");
                styleList.Add("            <th Align=\"left\">Ｂ３</th>");
                styleList.Add("        </xsl:when>");
                styleList.Add("        <xsl:when test=\"@level='C1LEVEL'\">");
                styleList.Add("            <th Align=\"left\">Ｃ１</th>");
                styleList.Add("        </xsl:when>");
                styleList.Add("        </xsl:choose>");

                //項目名の出力
                styleList.Add("        <xsl:choose>");
                styleList.Add("        <xsl:when test=\"HimokuKeisan='12'\">");
                styleList.Add("            <th Align=\"Right\">　</th>");
                styleList.Add("        </xsl:when>");
                // Indents 0 to 10 prefix the name with that many full-width spaces. Any other
                // indent value matches no branch, so no name cell is produced for that row.
                styleList.Add("        <xsl:when test=\"@indent='0'\">");
                styleList.Add("            <th Align=\"left\"><xsl:value-of select=\"KoumokuMei\" /></th>");
                styleList.Add("        </xsl:when>");
                styleList.Add("        <xsl:when test=\"@indent='1'\">");
                styleList.Add("            <th Align=\"left\">　<xsl:value-of select=\"KoumokuMei\" /></th>");
                styleList.Add("        </xsl:when>");
                styleList.Add("        <xsl:when test=\"@indent='2'\">");
                styleList.Add("            <th Align=\"left\">　　<xsl:value-of select=\"KoumokuMei\" /></th>");
                styleList.Add("        </xsl:when>");
                styleList.Add("        <xsl:when test=\"@indent='3'\">");
                styleList.Add("            <th Align=\"left\">　　　<xsl:value-of select=\"KoumokuMei\" /></th>");
                styleList.Add("        </xsl:when>");
                styleList.Add("        <xsl:when test=\"@indent='4'\">");
                styleList.Add("            <th Align=\"left\">　　　　<xsl:value-of select=\"KoumokuMei\" /></th>");
                styleList.Add("        </xsl:when>");
                styleList.Add("        <xsl:when test=\"@indent='5'\">");
                styleList.Add("            <th Align=\"left\">　　　　　<xsl:value-of select=\"KoumokuMei\" /></th>");
                styleList.Add("        </xsl:when>");
                styleList.Add("        <xsl:when test=\"@indent='6'\">");
                styleList.Add("            <th Align=\"left\">　　　　　　<xsl:value-of select=\"KoumokuMei\" /></th>        </xsl:when>");
                styleList.Add("        <xsl:when test=\"@indent='7'\">");
                styleList.Add("            <th Align=\"left\">　　　　　　　<xsl:value-of select=\"KoumokuMei\" /></th>");
                styleList.Add("        </xsl:when>");
                styleList.Add("        <xsl:when test=\"@indent='8'\">");
                styleList.Add("            <th Align=\"left\">　　　　　　　　<xsl:value-of select=\"KoumokuMei\" /></th>");
                styleList.Add("        </xsl:when>");
                styleList.Add("        <xsl:when test=\"@indent='9'\">");
                styleList.Add("            <th Align=\"left\">　　　　　　　　　<xsl:value-of select=\"KoumokuMei\" /></th>        </xsl:when>");
                styleList.Add("        <xsl:when test=\"@indent='10'\">");
                styleList.Add("            <th Align=\"left\">　　　　　　　　　　<xsl:value-of select=\"KoumokuMei\" /></th>");
                styleList.Add("        </xsl:when>");
                styleList.Add("        </xsl:choose>");


                //数量の出力
                styleList.Add("        <xsl:choose>");
                styleList.Add("        <xsl:when test=\"HimokuKeisan='12'\">");
                styleList.Add("            <th Align=\"Right\">　</th>");
                styleList.Add("        </xsl:when>");
                // KOJIBETSU rows span the quantity cell across two columns and emit no unit cell
                // below, so these rows still fill five columns.
                styleList.Add("        <xsl:when test=\"@level='KOJIBETSU'\">");
                styleList.Add("            <th  colspan=\"2\" Align=\"Right\">　</th>");
                styleList.Add("        </xsl:when>");
                styleList.Add("        <xsl:otherwise>");
                styleList.Add("            <th Align=\"Right\"><xsl:value-of select=\"Suryo\" /></th>");
                styleList.Add("        </xsl:otherwise>");
                styleList.Add("        </xsl:choose>");

                //単位の出力
                styleList.Add("        <xsl:choose>");
                styleList.Add("        <xsl:when test=\"HimokuKeisan='12'\">");
                styleList.Add("            <th Align=\"Right\">　</th>");
                styleList.Add("        </xsl:when>");
                styleList.Add("        <xsl:when test=\"@level='KOJIBETSU'\">");
                styleList.Add("        </xsl:when>");
                styleList.Add("        <xsl:otherwise>");
                styleList.Add("            <th Align=\"Right\"><xsl:value-of select=\"Tanni\" /></th>");
                styleList.Add("        </xsl:otherwise>");
                styleList.Add("        </xsl:choose>");

                //金額の出力
                if (outMode == 工事費内訳書出力モード.機械設備工事設計書_完了時)
                {
                    styleList.Add("            <xsl:choose>");
                    styleList.Add("            <xsl:when test=\"IsInput='-1'\">");
                    styleList.Add("                <th Align=\"Right\" BGCOLOR=\"#CCCCCC\"><xsl:value-of select=\"" + kingakuStr + "\" /></th>");
                    styleList.Add("            </xsl:when>");
                    styleList.Add("            <xsl:when test=\"HimokuKeisan='12'\">");
                    styleList.Add("                <th Align=\"Right\">　</th>");
                    styleList.Add("            </xsl:when>");
                    styleList.Add("            <xsl:otherwise>");
                    styleList.Add("                <th Align=\"Right\"><xsl:value-of select=\"" + kingakuStr + "\" /></th>");
                    styleList.Add("            </xsl:otherwise>");
                    styleList.Add("            </xsl:choose>");
                }
                else
                {
                    styleList.Add("            <xsl:choose>");
                    styleList.Add("            <xsl:when test=\"HimokuKeisan='12'\">");
                    styleList.Add("                <th Align=\"Right\">　</th>");
                    styleList.Add("            </xsl:when>");
                    styleList.Add("            <xsl:otherwise>");
                    styleList.Add("                <th Align=\"Right\"><xsl:value-of select=\"" + kingakuStr + "\" /></th>");
                    styleList.Add("            </xsl:otherwise>");
                    styleList.Add("            </xsl:choose>");
                }

                styleList.Add("            </tr>");
                styleList.Add("        </xsl:for-each>");

                styleList.Add("    </tbody>");

                // 完了時 also adds a legend row explaining that shaded cells must be filled in.
                if (outMode == 工事費内訳書出力モード.機械設備工事設計書_完了時)
                {
                    styleList.Add("        <tr><th colspan=\"5\">　　　　</th>");
                    styleList.Add("        </tr>");
                    styleList.Add("        <tr>");
                    styleList.Add("        <th colspan=\"2\">　　　　</th>");
                    styleList.Add("        <th colspan=\"2\" BGCOLOR=\"#CCCCCC\">　　　　</th>");
                    styleList.Add("        <th>網掛けは必須入力</th>");
                    styleList.Add("        </tr>");
                }
                styleList.Add("    </table>");
                styleList.Add("    </xsl:template>");

                styleList.Add("</xsl:stylesheet>");

                // The stylesheet lines are written in one call, with true where the XML export
                // passes false.
                KoujihiUchiwakeFileUtil.KoujihiUchiwakeFileUtil.Write(createPath, styleList, true);

            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name,
                        System.Reflection.MethodBase.GetCurrentMethod().Name,
                        string.Empty, ex.Message);
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// スタイルシートファイルの削除
        /// </summary>
        public void DeleteXMLStyleSheet(string filePath)
        {
            try
            {
                // Deletes the sysaza.xsl that CreateXMLStyleSheet would have written beside the
                // same file path.
                string deletePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(filePath), "sysaza.xsl");

                KoujihiUchiwakeFileUtil.KoujihiUchiwakeFileUtil.DeleteFile(deletePath);
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    string.Empty, ex.Message);
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 戻す前に空白行を出力する必要があるか？
        /// </summary>
        /// <param name="listUchiwakeMeiInfo"></param>
        /// <param name="blankRowIndex"></param>
        /// <returns></returns>
        private bool IsWriteBlankRow(System.Collections.Generic.List<KoujihiUchiwakeMeisaiInfo> listUchiwakeMeiInfo, int blankRowIndex)
        {
            try
            {

                this.mログサービス.Debug(this.GetType().Name,
                        System.Reflection.MethodBase.GetCurrentMethod().Name,
                        string.Empty);

                // A blank row in the last position has nothing after it, so nothing needs to be
                // written.
                if (blankRowIndex == listUchiwakeMeiInfo.Count - 1)
                {
                    return false;
                }

                KoujihiUchiwakeMeisaiInfo outsideInfo = null;

                // Scans the rows after the blank row and decides from the first row that will
                // actually be shown.
                for (int i = blankRowIndex + 1; i < listUchiwakeMeiInfo.Count; i++)
                {
                    outsideInfo = listUchiwakeMeiInfo[i];

                    工事費内訳ツリーレベル errLevel = 工事費内訳ツリーレベル.全体レベル;
                    if (outsideInfo.体系種別 == 工事費内訳積算体系種別.新積算体系)
                    {
                        errLevel = 工事費内訳ツリーレベル.エラー行レベルＢ３;
                    }
                    else
                    {
                        errLevel = 工事費内訳ツリーレベル.エラー行レベルＣ１;
                    }
                    // Deleted rows and rows at their system's error level are passed over, the
                    // same rows XMLWrite leaves out.
                    if (!outsideInfo.削除フラグ && outsideInfo.レベル != errLevel)
                    {
                        if (outsideInfo.計算方法 == 工事費内訳費目金額計算方法.空白行)
                        {
                            if (!outsideInfo.表示フラグ)
                            {
                                // Blank rows without 表示フラグ are skipped, and the scan moves on.
                                continue;
                            }
                            else
                            {
                                if (outsideInfo.表示フラグ && outsideInfo.レベル <= 工事費内訳ツリーレベル.工事別レベル)
                                {
                                    // A shown blank row at 工事別レベル or above means no extra blank is
                                    // needed.
                                    return false;
                                }
                            }
                        }

                        // Any other kept row, including a shown blank row below 工事別レベル, means a
                        // blank row should be written.
                        return true;
                    }
                }

                // If no kept row follows, the answer is false.
                return false;
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name,
                        System.Reflection.MethodBase.GetCurrentMethod().Name,
                        string.Empty, ex.Message);
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 保持しているXML情報を開放します。
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Reviewed. Suppression is OK here.")]
        public void Dispose()
        {
            try
            {

                // Empties the shared line buffer and drops the reference.
                this.mXmlList.Clear();
                this.mXmlList = null;

            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name,
                        System.Reflection.MethodBase.GetCurrentMethod().Name,
                        string.Empty, ex.Message);
                throw new Exception(ex.Message);
            }

        }
    }
}

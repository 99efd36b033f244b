/*
 * Static helpers shared by the breakdown tools. They convert tree levels between the enum and an
 * integer form that shifts detail levels when isVersion2 is false, and they choose the label shown
 * for a level. They also load and save three settings files. Each settings file sits in a CNF
 * folder under the parent of Application.StartupPath, is named by a KoujihiUchiwakeConst constant,
 * and is read or written whole with XmlSerializer. The template and both list readers return
 * defaults when their file is missing, while the edit settings reader needs the file to exist.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;

namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeCommon
{
	/// <summary>
	/// 工事費内訳作成　共通クラス
	/// </summary>
	public class KoujihiUchiwakeCommon
	{
        /// <summary>
        /// レベルの取得
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        /// <remarks>
        /// 変更履歴
        /// 2012.08.23 ADD 保証内訳書一覧作成機能の追加 @Ver.1.1.X
        /// </remarks>
        public static int LevelAdjust(工事費内訳ツリーレベル level,bool isVersion2)
        {
            try
            {
                // inc is the one-step shift applied only to detail levels: 1 when isVersion2 is
                // false, otherwise 0.
                int inc = 0;
                if (!(isVersion2))
                {
                    inc = 1;
                }

                switch (level)
                {
                    // The price, per-construction and 費目 levels keep their enum value unchanged in
                    // both forms.
                    case 工事費内訳ツリーレベル.総工事価格:
                    case 工事費内訳ツリーレベル.工事別工事:
                    case 工事費内訳ツリーレベル.費目1:
                    case 工事費内訳ツリーレベル.費目2:
                    case 工事費内訳ツリーレベル.費目3:
                    case 工事費内訳ツリーレベル.費目4:
                    case 工事費内訳ツリーレベル.費目5:
                    case 工事費内訳ツリーレベル.費目6:
                    case 工事費内訳ツリーレベル.費目7:
                        
                        return (int)level;
                    case 工事費内訳ツリーレベル.明細B0:
                    case 工事費内訳ツリーレベル.明細B1:
                    case 工事費内訳ツリーレベル.明細B2:
                    case 工事費内訳ツリーレベル.明細B3:
                    case 工事費内訳ツリーレベル.明細C1:
                        {
                            // Detail levels move down by inc. With isVersion2 false, 明細B1 returns
                            // its enum value minus one, and the other LevelAdjust overload adds
                            // the one back.
                            return (int)level - inc;
                        }
                    default:

                        // Any other member, or a value outside the enum, maps to 0.
                        return 0;

                }

            } catch(Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// レベルの取得
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        /// <remarks>
        /// 変更履歴
        /// 2012.08.23 ADD 保証内訳書一覧作成機能の追加 @Ver.1.1.X
        /// </remarks>
        public static 工事費内訳ツリーレベル LevelAdjust(int level,bool isVersion2)
        {
            try
            {

                int inc = 0;
                if (!(isVersion2))
                {
                    inc = 1;

                }


                // The raw integer is cast before any shift, so the switch tests the unadjusted
                // value. The shift applies only when that number already equals the value of a
                // detail member.
                var treeLevel = (工事費内訳ツリーレベル)level;

                switch (treeLevel)
                {

                    case 工事費内訳ツリーレベル.総工事価格:
                    case 工事費内訳ツリーレベル.工事別工事:
                    case 工事費内訳ツリーレベル.費目1:
                    case 工事費内訳ツリーレベル.費目2:
                    case 工事費内訳ツリーレベル.費目3:
                    case 工事費内訳ツリーレベル.費目4:
                    case 工事費内訳ツリーレベル.費目5:
                    case 工事費内訳ツリーレベル.費目6:
                    case 工事費内訳ツリーレベル.費目7:

                        return (工事費内訳ツリーレベル)level;

                    case 工事費内訳ツリーレベル.明細B0:
                    case 工事費内訳ツリーレベル.明細B1:
                    case 工事費内訳ツリーレベル.明細B2:
                    case 工事費内訳ツリーレベル.明細B3:
                    case 工事費内訳ツリーレベル.明細C1:

                        // This is the reverse of the int overload's detail case. With isVersion2
                        // false, passing the value of 明細B1 returns the enum value one higher.
                        return (工事費内訳ツリーレベル)(level + inc);
                    default:

                        // Unmatched numbers fall back to 工事別工事, unlike the int overload, which
                        // gives 0 for unmatched levels.
                        return 工事費内訳ツリーレベル.工事別工事;

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// iTextで式計算を行う為の"A"と"1"を吸収しているが、飛び級対応出来ない為、"A"、"-1"の飛び級を対応
        /// </summary>
        /// <param name="level"></param>
        /// <param name="keisan"></param>
        /// <returns></returns>
        /// <remarks>
        /// 変更履歴
        /// 2012.08.23 ADD 保証内訳書一覧作成機能の追加 @Ver.1.1.X
        /// </remarks>
        public static string GetHyojiLevel(工事費内訳ツリーレベル level, 工事費内訳費目金額計算方法 keisan)
        {
            try
            {
                // Stays empty for 総工事価格 and for any member without a case below, unless keisan
                // overrides it afterwards.
                string str = string.Empty;

                // Each case takes the matching label from KoujihiUchiwakeConst.レベル文字列; for
                // example, 費目3 gives "費目3" and 明細C1 gives "C1".
                switch (level)
                {
                    case 工事費内訳ツリーレベル.工事別工事:

                        str = KoujihiUchiwakeConst.レベル文字列.工事名;
                        break;

                    case 工事費内訳ツリーレベル.費目1:

                        str = KoujihiUchiwakeConst.レベル文字列.費目1;
                        break;

                    case 工事費内訳ツリーレベル.費目2:

                        str = KoujihiUchiwakeConst.レベル文字列.費目2;
                        break;

                    case 工事費内訳ツリーレベル.費目3:

                        str = KoujihiUchiwakeConst.レベル文字列.費目3;
                        break;

                    case 工事費内訳ツリーレベル.費目4:

                        str = KoujihiUchiwakeConst.レベル文字列.費目4;
                        break;

                    case 工事費内訳ツリーレベル.費目5:

                        str = KoujihiUchiwakeConst.レベル文字列.費目5;
                        break;

                    case 工事費内訳ツリーレベル.費目6:

                        str = KoujihiUchiwakeConst.レベル文字列.費目6;
                        break;

                    case 工事費内訳ツリーレベル.費目7:

                        str = KoujihiUchiwakeConst.レベル文字列.費目7;
                        break;

                    case 工事費内訳ツリーレベル.明細B0:

                        str = KoujihiUchiwakeConst.レベル文字列.明細B0;
                        break;

                    case 工事費内訳ツリーレベル.明細B1:

                        str = KoujihiUchiwakeConst.レベル文字列.明細B1;
                        break;

                    case 工事費内訳ツリーレベル.明細B2:

                        str = KoujihiUchiwakeConst.レベル文字列.明細B2;
                        break;

                    case 工事費内訳ツリーレベル.明細B3:

                        str = KoujihiUchiwakeConst.レベル文字列.明細B3;
                        break;

                    case 工事費内訳ツリーレベル.明細C1:

                        str = KoujihiUchiwakeConst.レベル文字列.明細C1;
                        break;
                }

                // 明細計上 overrides whatever the level chose, so any level with that method, even
                // 工事別工事, shows "A".
                if (keisan == 工事費内訳費目金額計算方法.明細計上)
                {
                    str = KoujihiUchiwakeConst.レベル文字列.明細A;
                }

                return str;
            }
            catch (Exception ex)
            {
                // The failure is rethrown as a plain Exception that holds just the original
                // message.
                throw new Exception(ex.Message);
            }

        }

        /// <summary>
        /// 雛形出力フォルダ等の情報取得
        /// </summary>
        /// <returns></returns>
        public static HinagataSetInfo GetHinagataSetting()
        {
            try
            {
                XmlSerializer serializer = null;
                FileStream fs = null;
                HinagataSetInfo info = null;

                try
                {

                    // The path is the parent of Application.StartupPath plus \CNF\ and the file
                    // name. For a startup folder X\BIN, this gives X\CNF\ followed by the settings
                    // file name.
                    string filePath = System.IO.Path.GetDirectoryName(Application.StartupPath) + "\\CNF" + "\\" + KoujihiUchiwakeConst.CONST_FILE_HINAGATA;

                    // A missing file is not an error: a fresh HinagataSetInfo with both folders
                    // empty is returned.
                    if (File.Exists(filePath) == true)
                    {
                        serializer = new XmlSerializer( typeof( HinagataSetInfo ) );
                        // FileMode.Open needs the file to exist, which the check above ensures.
                        fs = new FileStream(filePath, FileMode.Open );

                        info =( HinagataSetInfo )serializer.Deserialize( fs );

                    }
                    else
                    {
                        info = new HinagataSetInfo();
                    }

                    return info;

                }
                catch ( Exception ex )
                {
                    throw new Exception( ex.Message );
                }
                finally
                {
                    if ( serializer != null )
                    {
                        serializer = null;
                    }

                    // The finally block runs after the return value has been computed, so the
                    // stream is closed whether deserialization succeeds or throws.
                    if ( fs != null )
                    {
                        fs.Close();
                        fs.Dispose();
                        fs = null;
                    }
                }
            }
            catch( Exception ex )
            {
                throw ex;
            }
        }

        /// <summary>
        /// 雛形出力フォルダ等の設定保存
        /// </summary>
        /// <param name="info"></param>
        public static void SetHinagataSetting( HinagataSetInfo info )
        {
            try
            {
                XmlSerializer serializer = null;
                FileStream fs            = null;

                try
                {
                    string filePath = System.IO.Path.GetDirectoryName(Application.StartupPath) + "\\CNF" + "\\" + KoujihiUchiwakeConst.CONST_FILE_HINAGATA;

                    serializer = new XmlSerializer( typeof( HinagataSetInfo ) );               
                    // FileMode.Create replaces any existing file, so every field of info is
                    // written fresh; fields left empty are saved empty. A missing CNF folder makes
                    // this constructor throw.
                    fs         = new FileStream(filePath, FileMode.Create );

                    serializer.Serialize( fs, info);
                
                }
                catch ( Exception ex )
                {
                    throw new Exception( ex.Message );
                }
                finally
                {
                    if ( serializer != null )
                    {
                        serializer = null;
                    }

                    if ( fs != null )
                    {
                        fs.Close();
                        fs.Dispose();
                        fs = null;
                    }
                }

            }
            catch( Exception ex )
            {
                throw ex;
            }

        }
        /// <summary>
        /// 編集設定
        /// </summary>
        public static EditSetInfo GetEditSetting()
        {
            try
            {
                XmlSerializer serializer = null;
                FileStream fs = null;

                try
                {
                    // This reader has no existence check, so a missing file makes FileMode.Open
                    // throw, and the caller receives a plain Exception with the same message.
                    string filePath = System.IO.Path.GetDirectoryName(Application.StartupPath) + "\\CNF" + "\\" + KoujihiUchiwakeConst.CONST_FILE_EDIT;

                    serializer = new XmlSerializer(typeof(EditSetInfo));
                    fs = new FileStream(filePath, FileMode.Open);

                    // The XML must use the element names Dinpedit and SkinStyle declared on
                    // EditSetInfo, or the properties stay empty.
                    return (EditSetInfo)serializer.Deserialize(fs);

                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
                finally
                {
                    if (serializer != null)
                    {
                        serializer = null;
                    }

                    if (fs != null)
                    {
                        fs.Close();
                        fs.Dispose();
                        fs = null;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 内訳書一覧の設定を取得
        /// </summary>
        public static UchiwakeListInfo GetUchiwakeListSetting()
        {
            try
            {
                XmlSerializer serializer = null;
                FileStream fs = null;
                UchiwakeListInfo info = null;

                try
                {
                    string filePath = System.IO.Path.GetDirectoryName(Application.StartupPath) + "\\CNF" + "\\" + KoujihiUchiwakeConst.CONST_FILE_UCHIWAKELIST;

                    // Without a file, defaults are built: empty paths and the skin style
                    // "AppSkin". The method returns before any serializer or stream exists, so the
                    // finally block has nothing to close.
                    if (!File.Exists(filePath))
                    {
                        info = new UchiwakeListInfo();
                        info.一覧出力ファイルパス = string.Empty;
                        info.内訳書フォルダパス = string.Empty;
                        info.スキンスタイル = "AppSkin";
                        return info;
                    }

                    serializer = new XmlSerializer(typeof(UchiwakeListInfo));
                    fs = new FileStream(filePath, FileMode.Open);

                    info = (UchiwakeListInfo)serializer.Deserialize(fs);

                    // If the file's skin style element is empty or absent, the property is
                    // string.Empty here, and it is replaced by the same "AppSkin" default.
                    if (info.スキンスタイル == string.Empty)
                    {
                        info.スキンスタイル = "AppSkin";
                    }

                    return info;

                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
                finally
                {
                    if (serializer != null)
                    {
                        serializer = null;
                    }

                    if (fs != null)
                    {
                        fs.Close();
                        fs.Dispose();
                        fs = null;
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// 内訳書一覧の設定を保存する
        /// </summary>
        /// <param name="info"></param>
        public static void SetUchiwakeListSetting(UchiwakeListInfo info)
        {
            try
            {
                XmlSerializer serializer = null;
                FileStream fs = null;

                try
                {
                    string filePath = System.IO.Path.GetDirectoryName(Application.StartupPath) + "\\CNF" + "\\" + KoujihiUchiwakeConst.CONST_FILE_UCHIWAKELIST;

                    serializer = new XmlSerializer(typeof(UchiwakeListInfo));
                    // The file is rewritten completely, so every field of info is saved, including
                    // any left empty.
                    fs = new FileStream(filePath, FileMode.Create);

                    serializer.Serialize(fs, info);

                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
                finally
                {
                    if (serializer != null)
                    {
                        serializer = null;
                    }

                    if (fs != null)
                    {
                        fs.Close();
                        fs.Dispose();
                        fs = null;
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 保証内訳書一覧の設定を取得
        /// </summary>
        /// <remarks>
        /// 変更履歴
        /// 2012.08.23 ADD 保証内訳書一覧画面の追加 @Ver.1.1.X
        /// </remarks>
        public static HojyoUchiwakeListInfo GetHojyoUchiwakeListSetting()
        {
            try
            {
                XmlSerializer serializer = null;
                FileStream fs = null;

                try
                {
                    string filePath = System.IO.Path.GetDirectoryName(Application.StartupPath) + "\\CNF" + "\\" + KoujihiUchiwakeConst.CONST_FILE_HOJYO_UCHIWAKELIST;

                    // A missing file gives defaults that match the list reader's, including
                    // "AppSkin".
                    if (!File.Exists(filePath))
                    {
                        return new HojyoUchiwakeListInfo()
                        {
                            設計金額情報ファイルパス = string.Empty,
                            内訳書フォルダパス = string.Empty,
                            出力パス = string.Empty,
                            スキンスタイル = "AppSkin"
                        };
                    }

                    serializer = new XmlSerializer(typeof(HojyoUchiwakeListInfo));
                    fs = new FileStream(filePath, FileMode.Open);

                    // Unlike GetUchiwakeListSetting, a loaded file with an empty skin style is
                    // returned as it is, without being replaced by "AppSkin".
                    return (HojyoUchiwakeListInfo)serializer.Deserialize(fs);
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
                finally
                {
                    if (serializer != null)
                    {
                        serializer = null;
                    }

                    if (fs != null)
                    {
                        fs.Close();
                        fs.Dispose();
                        fs = null;
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// 保証内訳書一覧の設定を保存する
        /// </summary>
        /// <param name="info"></param>
        /// <remarks>
        /// 変更履歴
        /// 2012.08.23 ADD 保証内訳書一覧画面の追加 @Ver.1.1.X
        /// </remarks>
        public static void SetHojyoUchiwakeListSetting(HojyoUchiwakeListInfo info)
        {
            try
            {
                XmlSerializer serializer = null;
                FileStream fs = null;

                try
                {
                    string filePath = System.IO.Path.GetDirectoryName(Application.StartupPath) + "\\CNF" + "\\" + KoujihiUchiwakeConst.CONST_FILE_HOJYO_UCHIWAKELIST;

                    serializer = new XmlSerializer(typeof(HojyoUchiwakeListInfo));
                    // Create truncates an existing file, so the saved object replaces every stored
                    // field.
                    fs = new FileStream(filePath, FileMode.Create);

                    serializer.Serialize(fs, info);

                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
                finally
                {
                    if (serializer != null)
                    {
                        serializer = null;
                    }

                    if (fs != null)
                    {
                        fs.Close();
                        fs.Dispose();
                        fs = null;
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
	}
}

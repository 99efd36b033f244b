/*
 * Reads from Proxy.xml in the configuration folder a table of address rewrites and applies them to
 * connection settings. Load deserializes the whole Proxy with XmlSerializer and returns null when
 * the file is absent; ConvDB, ConvSock and ConvCache each take the first item in their list whose
 * Key equals the given address, ignoring case, and overwrite fields of the info object, leaving it
 * untouched when nothing matches. Save writes an instance back, Print formats the lists for logs,
 * and DbItem, SockItem and CacheItem are plain property holders that form the serialized rows.
 */
using TalveLio.Common.Exceptions;
using TalveLio.Common.Logging;
using TalveLio.Common.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;


namespace TalveLio.Common.DaoBase
{

    /// <summary>
    /// 　　 IPを差し換えて接続するためのクラス
    /// 　　 使い方
    /// 　　　 DB接続の場合は ConnectInfo.cs を、ソケット接続の場合は SockConnectInfo.cs の
    /// 　　　   mIPOrgの内容を元に、このクラスのIPを変換する。
    /// 　　 プロキシクラスを使って接続方法を変更する方法
    /// 　　　　DB接続変更   => DbBaseAdapter.cs
    /// 　　　　ソケット接続 => CommunicationBase.cs
    /// </summary>
    public class Proxy
    {
        /// <summary>ロギング用</summary>
        private LogService logger = LogService.GetInstance();

        /// <summary>
        /// 　　 リソースメッセージID
        /// </summary>
        private const string 内部エラー = "PRXY001";

        /// <summary>
        /// IPがなければそのままリターンする。(注）外部からコントロールしたいときにいちいち＠するのが面倒くさいので)
        ///  　  文字列比較は大文字小文字を関知しない。
        /// </summary>
        public string Text = "";

        /// <summary>
        /// 保存ファイル名プロパティ
        /// </summary>
        [XmlIgnore()]
        public static string XMLFile
        {
            get
            {
                // Recomputed on each read from ConstData.GetCnfFolder(), so Load and Save both
                // follow that folder.
                return (ConstData.GetCnfFolder() + ConstDao.PATH_CHAR + "Proxy.xml");
            }
        }

        /// <summary>
        /// DBアイテムリスト
        /// </summary>
        public List<DbItem> DbItemList = new List<DbItem>();

        /// <summary>
        /// ソケットアイテムリスト
        /// </summary>
        public List<SockItem> SockItemList = new List<SockItem>();

        /// <summary>
        /// キャッシュアイテムリスト
        /// </summary>
        public List<CacheItem> CacheItemList = new List<CacheItem>();

        /// <summary>
        /// 初期読み込み
        /// </summary>
        /// <returns>IPをへんかんする情報</returns>
        public static Proxy Load()
        {
            try
            {
                Proxy pr = null;
                // A missing file is not an error: the method returns null, and callers must check
                // for it before calling the Conv methods.
                if (FileUtil.IsExistFile(XMLFile) == false) return pr;
                using (FileStream fs = new FileStream(XMLFile, FileMode.Open, FileAccess.Read))
                {
                    XmlSerializer s = new XmlSerializer(typeof(Proxy));
                    pr = s.Deserialize(fs) as Proxy;
                    fs.Close();
                }
                return pr;
            }
            catch (Exception e)
            {
                // Any open or deserialize failure, malformed XML included, is rethrown as
                // MainException carrying the file path, with the original as inner exception.
                throw new MainException("XMLファイル=" + XMLFile + " " + e.Message, e);
            }
        }
        /// <summary>
        /// 保存メソッド
        /// </summary>
        public void Save()
        {
            Save(this, XMLFile);
        }
        /// <summary>
        /// DBの変換
        /// </summary>
        /// <param name="info">接続情報</param>
        public void ConvDB(ConnectInfo info)
        {
            // With gm false the database name is taken from DbName, never from GmDbName.
            ConvDB(info, false);
        }
        /// <summary>
        /// DBの変換
        /// </summary>
        /// <param name="info">接続情報</param>
        /// <param name="gm">GMTDBフラグ</param>
        public void ConvDB(ConnectInfo info, bool gm)
        {
            foreach (DbItem di in DbItemList)
            {
                // On first use IpOrg is filled from Ip, so the original address survives the
                // rewrite below and later calls still match on it rather than on the replaced Ip.
                // With an empty DbItemList the loop body never runs and IpOrg stays empty.
                if (info.IpOrg.Length == 0) info.IpOrg = info.Ip;
                if (di.Key.ToUpper().Equals(info.IpOrg.ToUpper()) == true)
                {
                    // Example: Key "srv1" matches an IpOrg of "SRV1" after upper-casing; IP and
                    // Port are replaced in every matching case, and the steps below only decide
                    // DbName.
                    info.Ip = di.IP;
                    info.Port = di.Port;
                    if (gm == true)
                    {
                        // With gm, a null GmDbName breaks out of the loop and an empty one
                        // returns; both leave DbName as it was, so only a non-empty GmDbName
                        // replaces it.
                        if (di.GmDbName == null) break;
                        if (di.GmDbName == "") return;
                        info.DbName = di.GmDbName;
                        return;
                    }
                    // Without gm, DbName is copied even when the item's DbName is empty.
                    info.DbName = di.DbName;
                    return;
                }
            }
        }
        /// <summary>
        /// ソケットの変換
        /// </summary>
        /// <param name="info">接続情報</param>
        public void ConvSock(ConnectInfo info)
        {
            foreach (SockItem si in SockItemList)
            {
                // Matches on the current Ip and never sets IpOrg, so on an info whose Ip was
                // already rewritten it compares against the new value. Only Ip and Port change.
                if (si.Key.ToUpper().Equals(info.Ip.ToUpper()) == true)
                {
                    info.Ip = si.IP;
                    info.Port = si.Port;
                    return;
                }
            }
        }
        /// <summary>
        /// キャッシュの変換
        /// </summary>
        /// <param name="info">キャッシュ情報</param>
        public void ConvCache(CacheInfo info)
        {
            foreach (CacheItem si in CacheItemList)
            {
                if (si.Key.ToUpper().Equals(info.Ip.ToUpper()) == true)
                {
                    // Ip and ShareFolder are always replaced, even by "". Server, User and Pass
                    // are replaced only when the item's value is non-empty; otherwise the info
                    // keeps what it had.
                    info.Ip = si.IP;
                    info.ShareFolder = si.ShareFolder;
                    if (si.Server != null && si.Server != "") info.ServerName = si.Server;
                    if (si.User != null && si.User != "") info.UserId = si.User;
                    if (si.Pass != null && si.Pass != "") info.Password = si.Pass;
                    return;
                }
            }
        }

        /// <summary>
        /// 保存メソッド
        /// </summary>
        /// <param name="sv">保存対象オブジェクト</param>
        /// <param name="saveFile">保存ファイル</param>
        public void Save(Proxy sv, string saveFile)
        {
            try
            {
                // The old file is deleted before writing; if serialization then throws, the
                // previous contents are gone and are not restored. The object written is sv, which
                // need not be this instance.
                FileUtil.DeleteFile(saveFile);
                using (FileStream fs = new FileStream(saveFile, FileMode.Create))
                {
                    XmlSerializer s = new XmlSerializer(typeof(Proxy));
                    s.Serialize(fs, sv);
                    fs.Close();
                }
            }
            catch (Exception e)
            {
                string msg = "XMLファイル=" + saveFile + " " + e.Message;
                // Unlike Load, a failure here is logged with the PRXY001 id before it is rethrown.
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                                内部エラー,
                                 msg);
                throw new MainException(msg, e);
            }
        }
        /// <summary>
        /// クリアメソッド
        /// </summary>
        public void Clear()
        {
            // Empties the lists but keeps them, so the object stays usable; Dispose instead sets
            // them to null, after which the Conv methods, Print and Clear throw
            // NullReferenceException.
            DbItemList.Clear();
            SockItemList.Clear();
            CacheItemList.Clear();
        }
        /// <summary>
        /// DB接続情報を破棄する
        /// </summary>
        public virtual void Dispose()
        {
            // Proxy does not implement IDisposable, so this runs only when called explicitly.
            DbItemList = null;
            SockItemList = null;
            CacheItemList = null;
        }
        /// <summary>
        /// プリントメソッド
        /// </summary>
        public string Print()
        {
            // Each cache item spans several lines and shows User but not Pass; DB and socket items
            // take one line each.
            StringBuilder sb = new StringBuilder();
            sb.Append("\n【ＩＰ変換情報】").Append(Text).Append("\n");
            foreach (DbItem di in DbItemList)
            {
                sb.Append("ＤＢ　").Append(di.Comment).Append(" ");
                sb.Append("元IP=").Append(di.Key).Append("→");
                sb.Append("IP=").Append(di.IP).Append(",");
                sb.Append("DBName=").Append(di.DbName).Append(",");
                sb.Append("GMDBName=").Append(di.GmDbName).Append(",");
                sb.Append("Port=").Append(di.Port).Append("\n");
            }
            foreach (SockItem di in SockItemList)
            {
                sb.Append("コントロール　").Append(di.Comment).Append(" ");
                sb.Append("元IP=").Append(di.Key).Append("→");
                sb.Append("IP=").Append(di.IP).Append(",");
                sb.Append("Port=").Append(di.Port).Append("\n");
            }
            foreach (CacheItem ci in CacheItemList)
            {
                sb.Append("キャッシュ　").Append(ci.Comment).Append(" ");
                sb.Append("元IP=").Append(ci.Key).Append("→");
                sb.Append("IP=").Append(ci.IP).Append(",");
                sb.Append("Server=").Append(ci.Server).Append("\n");
                sb.Append("ShareFolder=").Append(ci.ShareFolder).Append("\n");
                sb.Append("User=").Append(ci.User).Append("\n");
            }
            return sb.ToString();
        }
    }
    /// <summary>
    /// DBの変更時の変換テーブル情報
    /// </summary>
    public class DbItem
    {
        /// <summary>
        /// Fields start as "", so an XML row missing an element deserializes with "" rather than
        /// null, since XmlSerializer leaves members it does not find at their constructed values.
        /// </summary>
        private string comment = "";
        private string key = "";
        private string ip = "";
        private string port = "";
        private string dbName = "";
        private string gmDbName = "";

        /// <summary>
        /// コメント
        /// </summary>
        public string Comment
        {
            set { comment = value; }
            get { return comment; }
        }
        /// <summary>
        /// IPキー
        /// </summary>
        public string Key
        {
            set { key = value; }
            get { return key; }
        }
        /// <summary>
        /// 変更先IP
        /// </summary>
        public string IP
        {
            set { ip = value; }
            get { return ip; }
        }
        /// <summary>
        /// Port
        /// </summary>
        public string Port
        {
            set { port = value; }
            get { return port; }
        }
        /// <summary>
        /// DB名
        /// </summary>
        public string DbName
        {
            set { dbName = value; }
            get { return dbName; }
        }
        /// <summary>
        /// GMDB名
        /// </summary>
        public string GmDbName
        {
            set { gmDbName = value; }
            get { return gmDbName; }
        }
    }
    /// <summary>
    /// ソケットの変更時の変換テーブル情報
    /// </summary>
    public class SockItem
    {
        /// <summary>
        /// Same "" defaults as DbItem; ConvSock reads only Key, IP and Port, and Comment is used
        /// only by Print.
        /// </summary>
        private string comment = "";
        private string key = "";
        private string ip = "";
        private string port = "";

        /// <summary>
        /// コメント
        /// </summary>
        public string Comment
        {
            set { comment = value; }
            get { return comment; }
        }
        /// <summary>
        /// IPキー
        /// </summary>
        public string Key
        {
            set { key = value; }
            get { return key; }
        }
        /// <summary>
        /// 変更先IP
        /// </summary>
        public string IP
        {
            set { ip = value; }
            get { return ip; }
        }
        /// <summary>
        /// Port
        /// </summary>
        public string Port
        {
            set { port = value; }
            get { return port; }
        }
    }
    /// <summary>
    /// キャッシュの変更時の変換テーブル情報
    /// </summary>
    public class CacheItem
    {
        /// <summary>
        /// Same "" defaults; in ConvCache an empty User, Pass or Server means keep the info's
        /// existing value, while an empty IP or ShareFolder is copied as is.
        /// </summary>
        private string comment = "";
        private string key = "";
        private string ip = "";
        private string shareFolder = "";
        private string user = "";
        private string pass = "";
        private string server = "";

        /// <summary>
        /// コメント
        /// </summary>
        public string Comment
        {
            set { comment = value; }
            get { return comment; }
        }
        /// <summary>
        /// IPキー
        /// </summary>
        public string Key
        {
            set { key = value; }
            get { return key; }
        }
        /// <summary>
        /// 変更先IP
        /// </summary>
        public string IP
        {
            set { ip = value; }
            get { return ip; }
        }
        /// <summary>
        /// ShareFolder
        /// </summary>
        public string ShareFolder
        {
            set { shareFolder = value; }
            get { return shareFolder; }
        }
        /// <summary>
        /// UserId
        /// </summary>
        public string User
        {
            set { user = value; }
            get { return user; }
        }
        /// <summary>
        /// Password
        /// </summary>
        public string Pass
        {
            set { pass = value; }
            get { return pass; }
        }
        /// <summary>
        /// 接続先サーバ
        /// </summary>
        public string Server
        {
            set { server = value; }
            get { return server; }
        }
    }
}

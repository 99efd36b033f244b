/*
 * Holds the HTTP connection settings read from an XML file and builds request URLs from them. Load
 * deserializes a new ConnectionSetup from the file and returns it without changing the instance it
 * is called on. GetUrl then picks one of the eight domain fields by domain type and appends an API
 * path field such as urlExecuteScalar.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using TalveLio.Common.Const.Base;

namespace TalveLio.Common.DaoAdapter.DaoHttp
{
    /// <summary>
    /// Http通信の接続設定（CNFフォルダのTalveLio.Common.HttpConnect.dat：XML形式）
    /// </summary>
    [Serializable]
    public class ConnectionSetup
    {
        //プロキシ（HttpConAdapter.Openで端末設定の値に置き換える）
        public string proxyMode = "", proxySchema = "", proxyHost = "", proxyAccount = "", proxyPassword = "";
        public int proxyPort = 0;

        //ハッシュ値計算に使用するキー
        public string hashkey = "";

        //接続先ドメイン（AWS接続ドメイン毎のURL、証明書の確認でも使用するのでURLとして解釈できる値にする）
        public string domain_pro = LOCAL, domain_test = LOCAL, domain_dev = LOCAL, domain_local = LOCAL,
            domain_hpro = LOCAL, domain_htest = LOCAL, domain_hlgwan = LOCAL, domain_hlgwanrev = LOCAL;

        //APIのパス（ドメインからの相対パス）
        public string urlExecuteReaderZ = "", urlExecuteScalar = "", urlExecuteNonQuery = "", urlExecuteDDL = "",
            urlExecuteNonQueryT = "", urlTransRef = "", urlTransDel = "";

        /// <summary>
        /// Default for all eight domains; XmlSerializer builds the object through its constructor
        /// first, so any domain element missing from the file keeps this value.
        /// </summary>
        private const string LOCAL = "http://127.0.0.1/";

        /// <summary>
        /// 接続設定ファイルを読み込む
        /// </summary>
        /// <param name="path">設定ファイル</param>
        /// <returns>読み込んだ接続設定</returns>
        public ConnectionSetup Load(string path)
        {
            using (var reader = new StreamReader(path, Encoding.UTF8))
            {
                // Deserialize throws InvalidOperationException when the XML does not match this
                // class; the file is read as UTF-8.
                return (ConnectionSetup)new XmlSerializer(typeof(ConnectionSetup)).Deserialize(reader);
            }
        }

        /// <summary>
        /// 接続先ドメイン（AWS接続ドメイン）のURLにAPIのパスを付ける
        /// </summary>
        /// <param name="urlPath">APIのパス</param>
        /// <param name="domainType">AWS接続ドメイン</param>
        /// <returns>URL</returns>
        public string GetUrl(string urlPath, int domainType)
        {
            string domain;
            // Seven domain types have their own field; any other value, including an unknown one,
            // falls to domain_dev.
            switch (domainType)
            {
                case AWS接続ドメイン.運用環境: domain = domain_pro; break;
                case AWS接続ドメイン.テスト環境: domain = domain_test; break;
                case AWS接続ドメイン.開発環境L: domain = domain_local; break;
                case AWS接続ドメイン.運用環境_補助版: domain = domain_hpro; break;
                case AWS接続ドメイン.テスト環境_補助版: domain = domain_htest; break;
                case AWS接続ドメイン.運用環境LGWAN_補助版: domain = domain_hlgwan; break;
                case AWS接続ドメイン.運用環境LGWAN_REV_補助版: domain = domain_hlgwanrev; break;
                default: domain = domain_dev; break;
            }
            return domain.TrimEnd('/') + "/" + urlPath.TrimStart('/');
        }
    }
}

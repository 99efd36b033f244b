namespace TalveLio.Common.DaoBase.Properties {
    using System.Reflection;
    using System.CodeDom.Compiler;
    using System.Resources;
    using System.Diagnostics;
    
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    [GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TalveLio.Common.DaoBase.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   このリソース クラスを使用して、すべての資源ルックアップに対する現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ACCEMBLY_FILE_NOT_FOUND {
            get {
                return ResourceManager.GetString("ACCEMBLY_FILE_NOT_FOUND", resourceCulture);
            }
        }
        
        internal static string ACCEMBLY_LOAD_FAILURE {
            get {
                return ResourceManager.GetString("ACCEMBLY_LOAD_FAILURE", resourceCulture);
            }
        }
        
        internal static string ANGO_CRIPT_ERR {
            get {
                return ResourceManager.GetString("ANGO_CRIPT_ERR", resourceCulture);
            }
        }
        
        internal static string ANGO_DECRIPT_ERR {
            get {
                return ResourceManager.GetString("ANGO_DECRIPT_ERR", resourceCulture);
            }
        }
        
        internal static string ATTACH_FAILURE {
            get {
                return ResourceManager.GetString("ATTACH_FAILURE", resourceCulture);
            }
        }
        
        internal static string ATTACH_MAX_FAILURE {
            get {
                return ResourceManager.GetString("ATTACH_MAX_FAILURE", resourceCulture);
            }
        }
        
        internal static string COMMAND_CREATE_FAILURE {
            get {
                return ResourceManager.GetString("COMMAND_CREATE_FAILURE", resourceCulture);
            }
        }
        
        internal static string COMMIT_FAILURE {
            get {
                return ResourceManager.GetString("COMMIT_FAILURE", resourceCulture);
            }
        }
        
        internal static string CONNECTION_CLOSE_FAILURE {
            get {
                return ResourceManager.GetString("CONNECTION_CLOSE_FAILURE", resourceCulture);
            }
        }
        
        internal static string CONNECTION_OPEN_DUP {
            get {
                return ResourceManager.GetString("CONNECTION_OPEN_DUP", resourceCulture);
            }
        }
        
        internal static string CONNECTION_OPEN_FAILURE {
            get {
                return ResourceManager.GetString("CONNECTION_OPEN_FAILURE", resourceCulture);
            }
        }
        
        internal static string CONNECTION_OPEN_FAILURE_DBFILE {
            get {
                return ResourceManager.GetString("CONNECTION_OPEN_FAILURE_DBFILE", resourceCulture);
            }
        }
        
        internal static string CREATE_INSTANCE_FAILURE {
            get {
                return ResourceManager.GetString("CREATE_INSTANCE_FAILURE", resourceCulture);
            }
        }
        
        internal static string DATA_DUPLICATE {
            get {
                return ResourceManager.GetString("DATA_DUPLICATE", resourceCulture);
            }
        }
        
        internal static string DATA_READER_CONSTRUCTION_FAILURE {
            get {
                return ResourceManager.GetString("DATA_READER_CONSTRUCTION_FAILURE", resourceCulture);
            }
        }
        
        internal static string DATABASE_AUTH_FAILURE {
            get {
                return ResourceManager.GetString("DATABASE_AUTH_FAILURE", resourceCulture);
            }
        }
        
        internal static string DATABASE_CONNECT_REFUSE {
            get {
                return ResourceManager.GetString("DATABASE_CONNECT_REFUSE", resourceCulture);
            }
        }
        
        internal static string DATABASE_FILE_EXISTED {
            get {
                return ResourceManager.GetString("DATABASE_FILE_EXISTED", resourceCulture);
            }
        }
        
        internal static string DATABASE_FILE_NOT_FOUND {
            get {
                return ResourceManager.GetString("DATABASE_FILE_NOT_FOUND", resourceCulture);
            }
        }
        
        internal static string DATABASE_FILE_READ_ONRLY {
            get {
                return ResourceManager.GetString("DATABASE_FILE_READ_ONRLY", resourceCulture);
            }
        }
        
        internal static string DATABASE_NOT_FOUND {
            get {
                return ResourceManager.GetString("DATABASE_NOT_FOUND", resourceCulture);
            }
        }
        
        internal static string DATABASE_OPEN_FAILURE {
            get {
                return ResourceManager.GetString("DATABASE_OPEN_FAILURE", resourceCulture);
            }
        }
        
        internal static string DATAREDER_FIELD_FAILURE {
            get {
                return ResourceManager.GetString("DATAREDER_FIELD_FAILURE", resourceCulture);
            }
        }
        
        internal static string DB_CONFIG_ACQUISITION_FAILURE {
            get {
                return ResourceManager.GetString("DB_CONFIG_ACQUISITION_FAILURE", resourceCulture);
            }
        }
        
        internal static string DB_CONFIG_CONNECT_STRING_FAILURE {
            get {
                return ResourceManager.GetString("DB_CONFIG_CONNECT_STRING_FAILURE", resourceCulture);
            }
        }
        
        internal static string DB_CONFIG_CONSTRUCTION_FAILURE {
            get {
                return ResourceManager.GetString("DB_CONFIG_CONSTRUCTION_FAILURE", resourceCulture);
            }
        }
        
        internal static string DB_CONFIG_READ_FAILURE {
            get {
                return ResourceManager.GetString("DB_CONFIG_READ_FAILURE", resourceCulture);
            }
        }
        
        internal static string DB_CONFIG_WRITE_FAILURE {
            get {
                return ResourceManager.GetString("DB_CONFIG_WRITE_FAILURE", resourceCulture);
            }
        }
        
        internal static string DB_CONNECT {
            get {
                return ResourceManager.GetString("DB_CONNECT", resourceCulture);
            }
        }
        
        internal static string DB_CONNECT_READ_FAILURE {
            get {
                return ResourceManager.GetString("DB_CONNECT_READ_FAILURE", resourceCulture);
            }
        }
        
        internal static string DB_CONNECT_WRITE_FAILURE {
            get {
                return ResourceManager.GetString("DB_CONNECT_WRITE_FAILURE", resourceCulture);
            }
        }
        
        internal static string DB_FILE_CREATE_FAILURE {
            get {
                return ResourceManager.GetString("DB_FILE_CREATE_FAILURE", resourceCulture);
            }
        }
        
        internal static string DB_NOT_CONNECT {
            get {
                return ResourceManager.GetString("DB_NOT_CONNECT", resourceCulture);
            }
        }
        
        internal static string DB_USER_CONFIG_READ_FAILURE {
            get {
                return ResourceManager.GetString("DB_USER_CONFIG_READ_FAILURE", resourceCulture);
            }
        }
        
        internal static string DB_USER_CONFIG_WRITE_FAILURE {
            get {
                return ResourceManager.GetString("DB_USER_CONFIG_WRITE_FAILURE", resourceCulture);
            }
        }
        
        internal static string DBMANAGER_FAILURE {
            get {
                return ResourceManager.GetString("DBMANAGER_FAILURE", resourceCulture);
            }
        }
        
        internal static string DETACH_FAILURE {
            get {
                return ResourceManager.GetString("DETACH_FAILURE", resourceCulture);
            }
        }
        
        internal static string DISOPSE_FAILURE {
            get {
                return ResourceManager.GetString("DISOPSE_FAILURE", resourceCulture);
            }
        }
        
        internal static string ENV_INSTANCE_APPLCATION_TYPE_FAILURE {
            get {
                return ResourceManager.GetString("ENV_INSTANCE_APPLCATION_TYPE_FAILURE", resourceCulture);
            }
        }
        
        internal static string FILE_NOT_FOUND {
            get {
                return ResourceManager.GetString("FILE_NOT_FOUND", resourceCulture);
            }
        }
        
        internal static string FILL_FAILURE {
            get {
                return ResourceManager.GetString("FILL_FAILURE", resourceCulture);
            }
        }
        
        internal static string GET_VALUE_FAILURE {
            get {
                return ResourceManager.GetString("GET_VALUE_FAILURE", resourceCulture);
            }
        }
        
        internal static string GROUP_ID_FAILURE {
            get {
                return ResourceManager.GetString("GROUP_ID_FAILURE", resourceCulture);
            }
        }
        
        internal static string INITIALIZATION_FAILURE {
            get {
                return ResourceManager.GetString("INITIALIZATION_FAILURE", resourceCulture);
            }
        }
        
        internal static string KINOUID_NOT_FOUND {
            get {
                return ResourceManager.GetString("KINOUID_NOT_FOUND", resourceCulture);
            }
        }
        
        internal static string LOGIN_INFO_READ_FAILURE {
            get {
                return ResourceManager.GetString("LOGIN_INFO_READ_FAILURE", resourceCulture);
            }
        }
        
        internal static string LOGIN_INFO_WRITE_FAILURE {
            get {
                return ResourceManager.GetString("LOGIN_INFO_WRITE_FAILURE", resourceCulture);
            }
        }
        
        internal static string NOT_TRANSACTION {
            get {
                return ResourceManager.GetString("NOT_TRANSACTION", resourceCulture);
            }
        }
        
        internal static string PING_ERROR {
            get {
                return ResourceManager.GetString("PING_ERROR", resourceCulture);
            }
        }
        
        internal static string QUERY_EXECUTE_FAILURE {
            get {
                return ResourceManager.GetString("QUERY_EXECUTE_FAILURE", resourceCulture);
            }
        }
        
        internal static string ROLLBACK_FAILURE {
            get {
                return ResourceManager.GetString("ROLLBACK_FAILURE", resourceCulture);
            }
        }
        
        internal static string SQL_STATEMENT_FAILURE {
            get {
                return ResourceManager.GetString("SQL_STATEMENT_FAILURE", resourceCulture);
            }
        }
        
        internal static string TABLE_CLASS_NAME_ACQUISITION_FAILURE {
            get {
                return ResourceManager.GetString("TABLE_CLASS_NAME_ACQUISITION_FAILURE", resourceCulture);
            }
        }
        
        internal static string TABLE_NOT_OPEN {
            get {
                return ResourceManager.GetString("TABLE_NOT_OPEN", resourceCulture);
            }
        }
        
        internal static string TANMATSU_CONFIG_READ_FAILURE {
            get {
                return ResourceManager.GetString("TANMATSU_CONFIG_READ_FAILURE", resourceCulture);
            }
        }
        
        internal static string TANMATSU_CONFIG_WRITE_FAILURE {
            get {
                return ResourceManager.GetString("TANMATSU_CONFIG_WRITE_FAILURE", resourceCulture);
            }
        }
        
        internal static string TANMATSU_NENDO_NOT_FOUND {
            get {
                return ResourceManager.GetString("TANMATSU_NENDO_NOT_FOUND", resourceCulture);
            }
        }
        
        internal static string TEXT_READER_COUNT_FAILURE {
            get {
                return ResourceManager.GetString("TEXT_READER_COUNT_FAILURE", resourceCulture);
            }
        }
        
        internal static string TEXT_READER_FIELD_FAILURE {
            get {
                return ResourceManager.GetString("TEXT_READER_FIELD_FAILURE", resourceCulture);
            }
        }
        
        internal static string TRANSACTION_BEGIN_FAILURE {
            get {
                return ResourceManager.GetString("TRANSACTION_BEGIN_FAILURE", resourceCulture);
            }
        }
        
        internal static string TYPE_NOT_FOUND {
            get {
                return ResourceManager.GetString("TYPE_NOT_FOUND", resourceCulture);
            }
        }
        
        internal static string VIRTUALDSK_CONFIG_READ_FAILURE {
            get {
                return ResourceManager.GetString("VIRTUALDSK_CONFIG_READ_FAILURE", resourceCulture);
            }
        }
        
        internal static string VIRTUALDSK_CONFIG_WRITE_FAILURE {
            get {
                return ResourceManager.GetString("VIRTUALDSK_CONFIG_WRITE_FAILURE", resourceCulture);
            }
        }
    }
}

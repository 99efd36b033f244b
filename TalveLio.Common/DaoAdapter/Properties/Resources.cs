namespace TalveLio.Common.DaoAdapter.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
    internal class Resources
    {
        private static CultureInfo resourceCulture;
        private static ResourceManager resourceMan;

        internal Resources()
        {
        }

        internal static string COLUMN_NOT_FOUND =>
            ResourceManager.GetString("COLUMN_NOT_FOUND", resourceCulture);

        internal static string COMMAND_CREATE_FAILURE =>
            ResourceManager.GetString("COMMAND_CREATE_FAILURE", resourceCulture);

        internal static string COMMIT_FAILURE =>
            ResourceManager.GetString("COMMIT_FAILURE", resourceCulture);

        internal static string CONNECTION_CLOSE_FAILURE =>
            ResourceManager.GetString("CONNECTION_CLOSE_FAILURE", resourceCulture);

        internal static string CONNECTION_OPEN_DUP =>
            ResourceManager.GetString("CONNECTION_OPEN_DUP", resourceCulture);

        internal static string CONNECTION_OPEN_FAILURE =>
            ResourceManager.GetString("CONNECTION_OPEN_FAILURE", resourceCulture);

        internal static string CONNECTION_OPEN_FAILURE_DBFILE =>
            ResourceManager.GetString("CONNECTION_OPEN_FAILURE_DBFILE", resourceCulture);

        internal static string CREATE_INSTANCE_FAILURE =>
            ResourceManager.GetString("CREATE_INSTANCE_FAILURE", resourceCulture);

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get => 
                resourceCulture;
            set
            {
                resourceCulture = value;
            }
        }

        internal static string DATA_DUPLICATE =>
            ResourceManager.GetString("DATA_DUPLICATE", resourceCulture);

        internal static string DATA_READER_CONSTRUCTION_FAILURE =>
            ResourceManager.GetString("DATA_READER_CONSTRUCTION_FAILURE", resourceCulture);

        internal static string DATABASE_FILE_EXISTED =>
            ResourceManager.GetString("DATABASE_FILE_EXISTED", resourceCulture);

        internal static string DATABASE_FILE_NOT_FOUND =>
            ResourceManager.GetString("DATABASE_FILE_NOT_FOUND", resourceCulture);

        internal static string DATABASE_FILE_READ_ONRLY =>
            ResourceManager.GetString("DATABASE_FILE_READ_ONRLY", resourceCulture);

        internal static string DATAREDER_FIELD_FAILURE =>
            ResourceManager.GetString("DATAREDER_FIELD_FAILURE", resourceCulture);

        internal static string DB_CONFIG_ACQUISITION_FAILURE =>
            ResourceManager.GetString("DB_CONFIG_ACQUISITION_FAILURE", resourceCulture);

        internal static string DB_CONFIG_CONNECT_STRING_FAILURE =>
            ResourceManager.GetString("DB_CONFIG_CONNECT_STRING_FAILURE", resourceCulture);

        internal static string DB_CONFIG_CONSTRUCTION_FAILURE =>
            ResourceManager.GetString("DB_CONFIG_CONSTRUCTION_FAILURE", resourceCulture);

        internal static string DB_CONFIG_READ_FAILURE =>
            ResourceManager.GetString("DB_CONFIG_READ_FAILURE", resourceCulture);

        internal static string DB_CONFIG_WRITE_FAILURE =>
            ResourceManager.GetString("DB_CONFIG_WRITE_FAILURE", resourceCulture);

        internal static string DB_CONNECT =>
            ResourceManager.GetString("DB_CONNECT", resourceCulture);

        internal static string DB_FILE_CREATE_FAILURE =>
            ResourceManager.GetString("DB_FILE_CREATE_FAILURE", resourceCulture);

        internal static string DB_FILE_ENCRYPTED =>
            ResourceManager.GetString("DB_FILE_ENCRYPTED", resourceCulture);

        internal static string DB_FILE_OPEN_NOT_IMPLEMENTED =>
            ResourceManager.GetString("DB_FILE_OPEN_NOT_IMPLEMENTED", resourceCulture);

        internal static string DB_NOT_CONNECT =>
            ResourceManager.GetString("DB_NOT_CONNECT", resourceCulture);

        internal static string DB_NOT_DBFILE_FAILURE =>
            ResourceManager.GetString("DB_NOT_DBFILE_FAILURE", resourceCulture);

        internal static string DB_SERVER_OPEN_NOT_IMPLEMENTED =>
            ResourceManager.GetString("DB_SERVER_OPEN_NOT_IMPLEMENTED", resourceCulture);

        internal static string DB_USER_CONFIG_READ_FAILURE =>
            ResourceManager.GetString("DB_USER_CONFIG_READ_FAILURE", resourceCulture);

        internal static string DB_USER_CONFIG_WRITE_FAILURE =>
            ResourceManager.GetString("DB_USER_CONFIG_WRITE_FAILURE", resourceCulture);

        internal static string DISOPSE_FAILURE =>
            ResourceManager.GetString("DISOPSE_FAILURE", resourceCulture);

        internal static string FIELD_GETTING_FAILURE =>
            ResourceManager.GetString("FIELD_GETTING_FAILURE", resourceCulture);

        internal static string FILL_FAILURE =>
            ResourceManager.GetString("FILL_FAILURE", resourceCulture);

        internal static string GET_VALUE_FAILURE =>
            ResourceManager.GetString("GET_VALUE_FAILURE", resourceCulture);

        internal static string GROUP_ID_FAILURE =>
            ResourceManager.GetString("GROUP_ID_FAILURE", resourceCulture);

        internal static string INITIALIZATION_FAILURE =>
            ResourceManager.GetString("INITIALIZATION_FAILURE", resourceCulture);

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager manager = new ResourceManager("TalveLio.Common.DaoAdapter.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        internal static string ROLLBACK_FAILURE =>
            ResourceManager.GetString("ROLLBACK_FAILURE", resourceCulture);

        internal static string SCHEMA_EXIST =>
            ResourceManager.GetString("SCHEMA_EXIST", resourceCulture);

        internal static string SCHEMA_NOT_FOUND =>
            ResourceManager.GetString("SCHEMA_NOT_FOUND", resourceCulture);

        internal static string SQL_STATEMENT_FAILURE =>
            ResourceManager.GetString("SQL_STATEMENT_FAILURE", resourceCulture);

        internal static string TABLE_EXIST =>
            ResourceManager.GetString("TABLE_EXIST", resourceCulture);

        internal static string TABLE_NOT_FOUND =>
            ResourceManager.GetString("TABLE_NOT_FOUND", resourceCulture);

        internal static string TRANSACTION_BEGIN_FAILURE =>
            ResourceManager.GetString("TRANSACTION_BEGIN_FAILURE", resourceCulture);
    }
}

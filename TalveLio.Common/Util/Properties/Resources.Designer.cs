namespace TalveLio.Common.Util.Properties {
    /// <summary>
    ///   TalveLio.Common.Util のメッセージ リソース (Resources.resx)
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("TalveLio.Common.Util.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string CONVERT_NEN2NENDO_FAILURE {
            get {
                return ResourceManager.GetString("CONVERT_NEN2NENDO_FAILURE", resourceCulture);
            }
        }

        internal static string CONVERT_NENDO2NEN_FAILURE {
            get {
                return ResourceManager.GetString("CONVERT_NENDO2NEN_FAILURE", resourceCulture);
            }
        }

        internal static string CONVERT_SEIREKI_FAILURE {
            get {
                return ResourceManager.GetString("CONVERT_SEIREKI_FAILURE", resourceCulture);
            }
        }

        internal static string CONVERT_WAREKI_FAILURE {
            get {
                return ResourceManager.GetString("CONVERT_WAREKI_FAILURE", resourceCulture);
            }
        }

        internal static string FILE_ATTRIBUTE_ERROR {
            get {
                return ResourceManager.GetString("FILE_ATTRIBUTE_ERROR", resourceCulture);
            }
        }

        internal static string FILE_COPY_ERROR {
            get {
                return ResourceManager.GetString("FILE_COPY_ERROR", resourceCulture);
            }
        }

        internal static string FILE_CREATE_ERROR {
            get {
                return ResourceManager.GetString("FILE_CREATE_ERROR", resourceCulture);
            }
        }

        internal static string FILE_DELETE_ERROR {
            get {
                return ResourceManager.GetString("FILE_DELETE_ERROR", resourceCulture);
            }
        }

        internal static string FILE_EXIST_ERROR {
            get {
                return ResourceManager.GetString("FILE_EXIST_ERROR", resourceCulture);
            }
        }

        internal static string FILE_NOT_EXIST {
            get {
                return ResourceManager.GetString("FILE_NOT_EXIST", resourceCulture);
            }
        }

        internal static string FILE_OPEN_ERROR {
            get {
                return ResourceManager.GetString("FILE_OPEN_ERROR", resourceCulture);
            }
        }

        internal static string FILE_RENAME_ERROR {
            get {
                return ResourceManager.GetString("FILE_RENAME_ERROR", resourceCulture);
            }
        }

        internal static string FOLDER_DELETE_ERROR {
            get {
                return ResourceManager.GetString("FOLDER_DELETE_ERROR", resourceCulture);
            }
        }

        internal static string FOLDER_EXIST_ERROR {
            get {
                return ResourceManager.GetString("FOLDER_EXIST_ERROR", resourceCulture);
            }
        }

        internal static string FOLDER_RENAME_ERROR {
            get {
                return ResourceManager.GetString("FOLDER_RENAME_ERROR", resourceCulture);
            }
        }

        internal static string GET_HOST_ERROR {
            get {
                return ResourceManager.GetString("GET_HOST_ERROR", resourceCulture);
            }
        }

        internal static string GET_IP_ERROR {
            get {
                return ResourceManager.GetString("GET_IP_ERROR", resourceCulture);
            }
        }

        internal static string NULL_OR_EMPTY {
            get {
                return ResourceManager.GetString("NULL_OR_EMPTY", resourceCulture);
            }
        }

        internal static string SHARE_FOLDER_READ_ERROR {
            get {
                return ResourceManager.GetString("SHARE_FOLDER_READ_ERROR", resourceCulture);
            }
        }

        internal static string SHARE_FOLDER_WRITE_ERROR {
            get {
                return ResourceManager.GetString("SHARE_FOLDER_WRITE_ERROR", resourceCulture);
            }
        }
    }
}

/*
 * Keeps the list of database connection definitions, each pairing a DbServer with a DbSystem and a
 * connection string, as one lazily loaded process-wide instance. GetInstance loads it on first use
 * from a binary .sys file in the bin folder. If that file is missing, Compile first converts the
 * matching XML file from the cnf folder into it. Load reads the binary form through a binder that
 * admits only the config types, and GetConfig returns the entry for a requested server. Failures
 * are logged and rethrown as DaoBaseException DAO_00032.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

using System.Reflection;
using TalveLio.Common.Exceptions;
using TalveLio.Common.Const;
using TalveLio.Common.Logging;

namespace TalveLio.Common.DaoBase
{
	/// <summary>
	/// ｸﾗｽ :DB接続定義項目
	/// <p>
	/// DESCRIPTION :DB接続定義を格納する
	/// </p>
	/// </summary>
	[Serializable()]
	public class DbConfigItem
	{
		/// <summary>ＤＢシステムを取得、設定する</summary>
		///<value>ＤＢシステム</value>
		public DbSystem DbSystem;
		/// <summary>ＤＢサーバを取得、設定する</summary>
		///<value>ＤＢサーバ</value>
		public DbServer DbServer = DbServer.Local;
		/// <summary>接続ストリングを取得、設定する</summary>
		///<value>接続ストリング</value>
		public string ConnectString = "";

		/// <summary>
		/// インスタンスを初期化する
		/// </summary>
		public DbConfigItem()
		{
		}

		/// <summary>
		/// インスタンスの初期化を行う
		/// </summary>
		public void Initialize()
		{
			// The constructor leaves DbSystem at its enum default. Initialize replaces that with
			// SQLite and also resets the server to Local and the connection string to empty.
			DbServer = DbServer.Local;
			DbSystem = DbSystem.SQLite;
			this.ConnectString = "";
		}
	}

	/// <summary>
	/// ｸﾗｽ :DB接続定義
	/// <p>
	/// DESCRIPTION :DB接続定義を格納する
	/// </p>
	/// </summary>
	[Serializable()]
	public class DbConfig
	{
		/// <summary>ロガークラスのインスタンスを取得する</summary>
		///<value>ロガー</value>
		private static readonly LogService logger = LogService.GetInstance();
		/// <summary>
		/// Both XmlSerializer and BinaryFormatter persist this public list. GetConfig scans it in
		/// order, so when servers are duplicated the first entry wins.
		/// </summary>
		public List<DbConfigItem> Item = new List<DbConfigItem>();

		private DbConfig()
		{
		}

		/// <summary>
		/// インスタンスを取得する
		/// </summary>
		/// <returns></returns>
		public static DbConfig GetInstance()
		{
			// Only the first call, or the first call after Dispose or End, reads the file. Later
			// calls return the cached object.
			if (mMyObj == null)
			{
				InitInstance();
			}
			return mMyObj;
		}

		private static DbConfig mMyObj = null;

		/// <summary>
		/// インスタンスの終了処理を行う
		/// </summary>
		public virtual void Dispose()
		{
			// Clearing only the static reference means the next GetInstance reloads from disk.
			// Calling this on any instance, even one from NewInstance, drops the cached singleton.
			mMyObj = null;
		}

		/// <summary>
		/// インスタンスを削除する
		/// </summary>
		public static void End()
		{
			if (mMyObj != null)
			{
				mMyObj.Dispose();
			}
		}

		/// <summary>
		/// 必ず新規のインスタンスを取得する
		/// </summary>
		/// <returns></returns>
		public static DbConfig NewInstance()
		{
			// This bypasses the singleton and starts with an empty Item list, which suits building
			// a config to pass to Save.
			return new DbConfig();
		}

		/// <summary>
		/// インスタンスを初期化する
		/// </summary>
		private static void InitInstance()
		{
			try
			{
				// If neither the binary nor the XML file exists, Compile writes nothing. Load then
				// fails to open the file, and that failure is reported as DAO_00032.
				if (!System.IO.File.Exists(XMLFile))
				{
					Compile();
				}
				mMyObj = Load(XMLFile, true);
			}
			catch (Exception e)
			{
				string msg = String.Format(Properties.Resources.DB_CONFIG_READ_FAILURE, XMLFile) + " " + e.Message;
				logger.Error("DbConfig", MethodInfo.GetCurrentMethod().Name,"DAO_00032",msg);
				throw (new DaoBaseException("DAO_00032", msg, e));
			}
		}

		/// <summary>
		/// インスタンスの初期化を行う
		/// </summary>
		public void Initialize()
		{
			foreach (DbConfigItem obj in Item)
			{
				obj.Initialize();
			}
		}

		/// <summary>
		/// The binary path is fixed once, from the bin folder, when the type is first used.
		/// </summary>
		private static string mDbFile = ConstData.GetBinFolder() + ConstDao.PATH_CHAR + "TalveLio.Common.DbConfig.sys";

		/// <summary>
		/// SYSファイル名を取得する
		/// </summary>
		/// <returns>SYSファイル名</returns>
		public static string XMLFile
		{
			get
			{
				return mDbFile;
			}
		}

		/// <summary>
		/// XMLファイルをｼﾘｱﾙ化する
		/// </summary>
		public static void Compile()
		{
			try
			{
				string file = ConstData.GetCnfFolder() + ConstDao.PATH_CHAR + "TalveLio.Common.DbConfig.sys";
				// For example, …/TalveLio.Common.DbConfig.sys in the cnf folder becomes
				// …/TalveLio.Common.DbConfig.xml.
				file = System.IO.Path.ChangeExtension(file, "xml");
				// When the XML file is absent, this method returns without error and writes no
				// binary file.
				if (System.IO.File.Exists(file))
				{
					// XML->ｼﾘｱﾙ
					Save(Load(file, false), mDbFile, true);
				}
			}
			catch (Exception e)
			{
				logger.Error("DbConfig", MethodInfo.GetCurrentMethod().Name,"DAO_00032",e.Message);
				throw (new DaoBaseException("DAO_00032", e));
			}
		}

		/// <summary>
		/// 定義情報を取得する
		/// </summary>
		/// <param name="server">ＤＢサーバ</param>
		/// <returns>定義情報</returns>
		public DbConfigItem GetConfig(DbServer server)
		{
			// If no entry matches, the method throws a plain Exception naming the server rather
			// than returning null.
			foreach (DbConfigItem obj in Item)
			{
				if (obj.DbServer == server)
				{
					return obj;
				}
			}
			throw (new Exception("指定されたデータベース定義が見つかりません Server=" + server.ToString()));
		}

		/// <summary>
		/// ファイルからインスタンスを読み込む
		/// </summary>
		/// <param name="file">ファイル名</param>
		/// <returns>ＤＢ接続定義</returns>
		public static DbConfig Load(string file, bool binary)
		{
			try
			{
				DbConfig obj = null;
				// ファイルオープン
				using (System.IO.FileStream fs = new System.IO.FileStream(file, System.IO.FileMode.Open, System.IO.FileAccess.Read))
				{
					// ファイル読み込み
					if (binary)
					{
						BinaryFormatter bf = new BinaryFormatter();
						// The binder restricts deserialisation to the types listed in
						// DbConfigBinder. Any other type in the stream stops the load with a
						// SerializationException, which is rethrown as DAO_00032.
						bf.Binder = new DbConfigBinder();
						obj = (DbConfig) (bf.Deserialize(fs));
					}
					else
					{
						XmlSerializer xs = new XmlSerializer(typeof(DbConfig));
						obj = (DbConfig) (xs.Deserialize(fs));
					}
					fs.Close();
				}
				return obj;
			}
			catch (Exception e)
			{
				string msg = String.Format(Properties.Resources.DB_CONFIG_READ_FAILURE, file) + " " + e.Message;
				logger.Error("DbConfig", MethodInfo.GetCurrentMethod().Name,"DAO_00032",msg);
				throw (new DaoBaseException("DAO_00032", msg, e));
			}
		}

		/// <summary>
		/// インスタンスをファイルに保存する
		/// </summary>
		/// <param name="obj">ＤＢ接続定義</param>
		/// <param name="saveFile">ファイル名</param>
		public static void Save(DbConfig obj, string saveFile, bool binary)
		{
			try
			{
				// ファイルオープン
				using (System.IO.FileStream fs = new System.IO.FileStream(saveFile, System.IO.FileMode.Create))
				{
					if (binary)
					{
						BinaryFormatter bf = new BinaryFormatter();
						bf.Serialize(fs, obj);
					}
					else
					{
						XmlSerializer xs = new XmlSerializer(typeof(DbConfig));
						xs.Serialize(fs, obj);
					}
					fs.Close();
				}
			}
			catch (Exception e)
			{
				// Deleting the partly written file means the next InitInstance finds no binary and
				// runs Compile again, instead of loading a truncated file.
				if (System.IO.File.Exists(saveFile))
				{
					System.IO.File.Delete(saveFile);
				}
				string msg = String.Format(Properties.Resources.DB_CONFIG_WRITE_FAILURE, saveFile) + " " + e.Message;
				logger.Error("DbConfig", MethodInfo.GetCurrentMethod().Name,"DAO_00002",msg);
				throw (new DaoBaseException("DAO_00032", msg, e));
			}
		}

		/// <summary>
		/// 逆シリアル化で読み込める型をＤＢ接続定義の型に限定する
		/// </summary>
		private sealed class DbConfigBinder : SerializationBinder
		{
			/// <summary>
			/// These six types make up the whole serialised object graph of a DbConfig.
			/// </summary>
			private static readonly Type[] AllowedTypes = new Type[]
			{
				typeof(DbConfig),
				typeof(DbConfigItem),
				typeof(DbConfigItem[]),
				typeof(List<DbConfigItem>),
				typeof(DbSystem),
				typeof(DbServer)
			};

			public override Type BindToType(string assemblyName, string typeName)
			{
				// The type is resolved from the stream's own assembly and type names. If it cannot
				// be resolved, or it is not exactly one of the allowed types, the binder throws.
				Type type = Type.GetType(typeName + ", " + assemblyName, false);
				if (type != null && Array.IndexOf(AllowedTypes, type) >= 0)
				{
					return type;
				}
				throw new SerializationException("読み込みが許可されていない型です Type=" + typeName);
			}
		}
	}
}

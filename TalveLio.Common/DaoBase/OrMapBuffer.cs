/*
 * Holds the field, key, order and index details for one mapped table, along with the values read
 * or written and optional hand-written SQL fragments (WHERE, ORDER, FROM, GROUP). The constructor
 * creates an OrMapControl and points its MapBuff back to this buffer, so the buffer and its
 * control are always paired. The physical table name is resolved lazily through Area and a cached
 * TableInfo, unless a name has been set explicitly. An optional callback runs first so that it can
 * supply those parameters. The Clear family resets groups of lists independently, and Initialize
 * resets everything including the added fields.
 */
using System;
using System.Collections;
using TalveLio.Common.DaoBase;
using TalveLio.Common.DaoColType;
using TalveLio.Common.DaoAdapter;
using TalveLio.Common.Const;
using TalveLio.Common.DaoLog;
using System.Collections.Generic;
using System.Xml.XPath;

namespace TalveLio.Common.DaoBase
{
	public class OrMapBuffer
	{

		// マップ制御部
		private OrMapControl mMapCtrl;

		// Where区の順番変更オプション
		private bool mOrderOption;

		// 出力ターゲット
		private OrMapControl.OutMode mOutMode;

		// OR構造物マップデータを保持する Fieldは基本データ
		protected short mTableId = -1;
		/// <summary>
		/// Exposed through GroupId with no other use in this class.
		/// </summary>
		protected short mGroupId = -1;
		private string mTableName = "";
		private string mName = "";

		/// <summary>
		/// TableInfo cached by the name getters. It is reloaded from Area whenever it is null or
		/// its TableId is 0 or less, which is how setting TableId forces a fresh lookup.
		/// </summary>
		private TableInfo mInfo;
		protected Area mArea;

		/// <summary>
		/// Kept separately from FieldName.Count. FieldClear does not reset it; only Initialize sets
		/// it back to 0. Count adds the number of AddField entries to it.
		/// </summary>
		public int FieldCount = 0;
		/// <summary>
		/// The Field lists are parallel: entry i of each list describes the same column.
		/// </summary>
		public List<String> FieldTable = new List<String>();
		public List<String> FieldName = new List<String>();
		public ArrayList FieldValue = new ArrayList();
		public List<int> FieldSize = new List<int>();
		public List<String> FieldAlias = new List<String>();
		public List<DaoColType.ColType> FieldType = new List<DaoColType.ColType>();


		// WHERE句に使う結合情報
		public List<String> KeyName = new List<String>();
		public List<String> KeyTable = new List<String>();
		public List<String> KeyAlias = new List<String>();
		public List<DaoColType.ColType> KeyType = new List<DaoColType.ColType>();

		public ArrayList KeyValue = new ArrayList();
		public List<int> KeySize = new List<int>();

		// OR構造物データに編集を施した場合に以下を利用する
		private String m_SqlWhere = "";
		private String m_SqlOrder = "";
		private String m_SqlFrom = "";
		private String m_SqlGroup = "";

		public List<String> OrderName = new List<String>();
		public List<String> OrderTable = new List<String>();
		
		
		
		// ワークテーブル用情報テーブルとカラム名テーブルとインデックスの順番を保持する
		public String[] IndexInfo = new String[3];
		/// <summary>
		/// Three lists, one per index slot, each created in the constructor so that KeyOnlyClear
		/// can clear them without a null check.
		/// </summary>
		public List<String>[] IndexName = new List<String>[3];


		// 追加フィールド
		public DaoAdapter.TableStruct AddField = new DaoAdapter.TableStruct();		 

		// テンポラリーテーブル使用フラグ
		protected bool mTempTable = false;

		// DBに接続せず領域を取得するDelegate 20150810
		private SetTablePatamMethod mSetTablePatamMethod;

		public OrMapBuffer()
		{
			mMapCtrl = new OrMapControl();
			// The control gets a back-reference to this buffer, so both share the same field and
			// key lists.
			mMapCtrl.MapBuff = this;

			for (int i = 0; i < 3; i++)
			{
				IndexName[i] = new List<string>();
			}
		}

		public virtual void Initialize()
		{
			// Order matters only in that FieldCount and the temp flag are reset after the lists
			// are cleared. AddField is cleared only here, not by Clear.
			Clear();
			AddFieldClear();
			FieldCount = 0;
			mTempTable = false;
		}

		public void Clear()
		{
			KeyClear();
			ValueClear();
			KeyValueClear();
			FieldClear();
		}
		public void KeyClear()
		{
			// Keeps KeyValue and the field lists. It also clears the SQL fragments and index
			// information, so any hand-written WHERE or ORDER text is lost.
			KeyOnlyClear();
			OrderName.Clear();
			OrderTable.Clear();
		}
		public void KeyOnlyClear()
		{
			KeyTable.Clear();
			KeyName.Clear();
			KeyAlias.Clear();
			KeyType.Clear();
			KeySize.Clear();
			m_SqlWhere = "";
			m_SqlOrder = "";
			m_SqlGroup = "";
			m_SqlFrom = "";

			for (int i = 0; i < IndexName.Length; i++)
			{
				IndexName[i].Clear();
				IndexInfo[i] = "";
			}
		}

		public void FieldClear()
		{
			FieldTable.Clear();
			FieldName.Clear();
			FieldSize.Clear();
			FieldAlias.Clear();
			FieldType.Clear();
		}
		public void AddFieldClear()
		{
			AddField.Clear();
		}

		public void ValueClear()
		{
			// Clearing the values also resets the output target back to DB.
			mOutMode = OrMapControl.OutMode.DB;
			FieldValue.Clear();
		}

		public void KeyValueClear()
		{
			KeyValue.Clear();
		}


		// テーブル取得情報
		public int Count
		{
			get { return FieldCount + AddCount; }
		}

		public int AddCount
		{
			get { return AddField.Count; }
		}


		public short GroupId
		{
			set { mGroupId = value; }
			get { return mGroupId; }
		}

		// 領域を返す
		// Virtualにして子クラスでoverrideしてしまうとMapBufferEnumeratorで
		// Mapbuffer.GetArea()を使用すると、子クラスのGetArea()が呼ばれてしまう。
		public Area Area
		{
			get { return mArea; }
			set { mArea = value; }
		}

		// Virtualにして子クラスでoverrideしてしまうとMapBufferEnumeratorで
		// Mapbuffer.GetTableId()を使用すると、子クラスのGetTableId()が呼ばれてしまう。
		public short TableId
		{
			// Invalidates the cached TableInfo by setting its TableId to -1, so the next name
			// lookup loads the info for the new ID.
			set { mTableId = value; if (mInfo != null) { mInfo.TableId = -1; } }
			get { return mTableId; }
		}


		// 実際に使用しているテーブル名
		public String TableName
		{
			get
			{

				// The callback runs on every read, before any lookup, so it can set Area, TableId
				// or TempTable without a database connection.
				if (SetTablePatamMethod != null) SetTablePatamMethod();


				// A name set through SetTableName takes priority. An empty name means resolve
				// through Area, which must be set or the getter throws.
				if (mTableName.Length == 0)
				{
					if (mInfo == null || mInfo.TableId <= 0)
					{

						if (Area == null)
						{
							String msg = "TableNameプロパティ:Areaが設定されていない Area=null";
							throw new DaoBaseException("DAO_00002", msg);
						}

						mInfo = Area.GetTableInfo(TableId);

					}
					// The temp flag is copied into the cached info on each read, so switching
					// TempTable changes the physical name returned.
					mInfo.TempTable = TempTable;
					return Area.GetPhysicalTableName(mInfo);
				}
				else
				{
					return mTableName;
				}

			}
		}

		public String TableNameBase
		{
			get
			{
				// Reading TableName runs the callback and may load mInfo. The logical name then
				// comes from the cached info, even when an explicit table name was set.
				String tableName = TableName; // SetTablePatamMethodを使用したいので先に取得しておく

				if (mInfo == null || mInfo.TableId <= 0) mInfo = Area.GetTableInfo(TableId);
				return mInfo.TableName;
			}
		}


		/// <summary>
		/// テーブル名ネームオブジェクトを再設定する
		/// </summary>
		/// <param name="tableName"></param>
		public void SetTableName(String tableName, String name)
		{
			mTableName = tableName;
			mName = name;
		}
		/// <summary>
		/// テーブル名ネームオブジェクトを再設定する
		/// </summary>
		/// <param name="tableName"></param>
		public void SetTableName(String tableName)
		{
			SetTableName(tableName, "");
		}
		/// <summary>
		/// テーブル名ネームオブジェクトを再設定する
		/// </summary>
		public void ReSetTableName()
		{
			SetTableName("");
		}


		public String Name
		{
			get
			{

				// An explicit name wins. Otherwise the name comes from TableInfo; this path
				// neither runs the callback nor checks Area for null.
				if (mName.Length == 0)
				{
					if (mInfo == null || mInfo.TableId <= 0)
					{
						mInfo = Area.GetTableInfo(TableId);
					}
					return mInfo.Name;
				}
				else
				{
					return mName;
				}

			}
			set
			{
				mName = value;
			}
		}

		public String DspName
		{
			get
			{
				String tableName = TableName; // SetTablePatamMethodを使用したいので先に取得しておく

				if (mInfo == null || mInfo.TableId <= 0) mInfo = Area.GetTableInfo(TableId);
				return mInfo.DspName;
			}
		}


		public String SqlWhere
		{
			get { return m_SqlWhere; }
			set { m_SqlWhere = value; }
		}
		public String SqlOrder
		{
			get { return m_SqlOrder; }
			set { m_SqlOrder = value; }
		}
		public String SqlFrom
		{
			get { return m_SqlFrom; }
			set { m_SqlFrom = value; }
		}
		public String SqlGroup
		{
			get { return m_SqlGroup; }
			set { m_SqlGroup = value; }
		}

		public bool OrderOption
		{
			set { mOrderOption = value; }
			get { return mOrderOption; }
		}

		public OrMapControl.OutMode DataOutMode
		{
			set { mOutMode = value; }
			get { return mOutMode; }
		}
		/// <summary>
		/// テンポラリーテーブル使用したいとき
		/// </summary>
		public bool TempTable
		{
			set { mTempTable = value; }
			get { return mTempTable; }
		}

		// マップ制御部を取得する
		public OrMapControl GetMapCtrl()
		{
			if (mMapCtrl == null)
			{
				String msg = "MapCtrlがnull";
				throw new DaoBaseException("DAO_00002", msg);
			}
			try
			{
				return mMapCtrl;
			}
			catch (Exception e)
			{
				throw new DaoBaseException("DAO_00002", e);
			}
		}


		public SetTablePatamMethod SetTablePatamMethod
		{
			get { return mSetTablePatamMethod; }
			set { mSetTablePatamMethod = value; }
		}

	}

}

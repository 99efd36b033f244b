/*
 * Base for join-style result objects that read through a connection controller without mapping one
 * table of their own. Setting Area picks the DbControl for the current GroupId, takes its
 * TableControl, creates the map buffer if needed and clears the cached select command. CtrlChange
 * swaps the connection directly and, with check, requires that area, controller and table control
 * all be present. Dispose releases SelectCmd and drops the map buffer, which IsDispose then
 * reports.
 */
using System;
using System.Reflection;

using TalveLio.Common.DaoAdapter;
using TalveLio.Common.DaoLog;
using TalveLio.Common.Logging;
using TalveLio.Common.Util;
using TalveLio.Common.Const;

using TalveLio.Common.Exceptions;

namespace TalveLio.Common.DaoBase
{
	/// <summary>
	/// 複数テーブル結合等の、特殊なレコードを採用するための結果を格納する
	/// インターフェイス。このインターフェイスを実装し、DAOを継承若しくは
	/// DAOを内部に保持して、結果を返せればいいだけの話です。
	/// 戻り値のクラスを共通化して、データ取得などの実験結果情報を元により詳しい情報を取得するために。
	/// </summary>
	public abstract class ViewBase
	{
		private OrMapBuffer mMapBuff;
		private DbControl mCtrl;
		private TableControl mTableCtrl;
		protected short mGroupId;
		/// <summary>
		/// Reusable command, reset to null whenever the connection or area changes so it gets
		/// rebuilt for the new connection.
		/// </summary>
		public CommandAdapter SelectCmd = null;
		protected readonly LogService logger = LogService.GetInstance();
		protected Area mArea;

		public ViewBase()
		{
			try
			{
				// Failures in Init are logged and wrapped in DaoBaseException.
				Init();
			}
			catch(Exception e)
			{
				logger.Error(GetType().Name, 
					MethodBase.GetCurrentMethod().Name, 
					"DAO_00002", e.Message);
				throw new DaoBaseException("DAO_00001", e);
			}
		}


		public ViewBase( Area area )
		{
			// The Area setter picks the controller by GroupId, which here is whatever Init left
			// it, 0 unless a subclass sets it.
			Init();
			this.Area = area;
		}


		/// <summary>
		/// ダオのデータベースコントロールクラスを変更する。
		/// 同じ領域、領域グループ内のテーブルに接続を切り替えを共通する。
		/// </summary>
		public void CtrlChange(DbControl ctrl)
		{
			CtrlChange(ctrl, true);
		}


		/// <summary>
		/// ダオのデータベースコントロールクラスを変更する。
		/// 同じ領域、領域グループ内のテーブルに接続を切り替えを共通する。
		/// </summary>
		public void CtrlChange(DbControl ctrl, bool check)
		{
			mCtrl = ctrl;
			// The table control is taken from the new controller's buffer so the two stay paired.
			mTableCtrl = mCtrl.CtrlBuff.TableCtrl;
			SelectCmd = null;
			if ( check )
			{
				Check();
			}
		}


		public virtual DbControl Ctrl
		{
			get { return mCtrl; }
		}


		/// <summary>
		/// Areaオブジェクト。
		/// </summary>
		public virtual Area Area
		{
			get { return mArea; }
			set
			{
				mArea = value;
				if (mArea == null)
				{
					string err = "領域のインスタンスがない";
					logger.Error(GetType().Name, 
						MethodBase.GetCurrentMethod().Name, 
						"DAO_00002", err);
					throw new DaoBaseException("DAO_00002", err);
				}
				// The controller depends on GroupId at the time Area is set; changing GroupId
				// later does not reselect it.
				mCtrl = mArea.GetCtrl(GroupId);
				mTableCtrl = mCtrl.CtrlBuff.TableCtrl;
				if (mMapBuff == null)
				{
					mMapBuff = new OrMapBuffer();
				}
				mMapBuff.Area = mArea;
				// SetMapCtrl copies the current GroupId into the map buffer.
				SetMapCtrl();
				SelectCmd = null;
			}
		}


		public TableControl TableCtrl
		{
			get { return mTableCtrl; }
		}


		/// <summary>
		/// 継承先では、必ずこのメソッドを実行すること。
		/// </summary>
		protected virtual void Init()
		{
			if (mMapBuff == null)
			{
				mMapBuff = new OrMapBuffer();
			}
		}


		public OrMapBuffer MapBuff
		{
			get { return mMapBuff; }
		}


		/// <summary>
		/// このオブジェクトが持つマップオブジェクトにテーブルのすべての項目を設定する。
		/// </summary>
		public virtual void SetMapCtrl()
		{
			MapBuff.GroupId = GroupId;
		}


		/// <summary>
		/// 情報を開放する。
		/// </summary>
		public virtual void Dispose()
		{
			if (SelectCmd != null)
			{
				SelectCmd.Dispose();
				SelectCmd = null;
			}
			// Nulling the map buffer is what IsDispose reports as disposed.
			mMapBuff = null;
			logger.Debug((short) DaoLogId.GC,
				(short) DaoLogKbn.GCDISP, GetType().Name, 
				MethodBase.GetCurrentMethod().Name, 
				MemoryLog.Msg() );
		}


		/// <summary>
		/// Disposeしたか
		/// </summary>
		public bool IsDispose()
		{
			return (mMapBuff == null);
		}


		/// <summary>
		/// テーブル領域グループID
		/// </summary>
		public short GroupId
		{
			get 
			{ 
				return mGroupId;
			}
			set 
			{ 
				mGroupId = value;
			}
		}


		/// <summary>
		/// オブジェクトが有効かのエラーチェック。
		/// </summary>
		protected void Check()
		{
			if (mArea == null)
			{
				throw new DaoBaseException("DAO_00001", 
					"領域オブジェクトが指定されてない");
			}
			if (mTableCtrl == null)
			{
				throw new DaoBaseException("DAO_00001", 
					"TableControlクラスがNull");
			}
			if (mCtrl == null)
			{
				throw new DaoBaseException("DAO_00001", 
					"DbControlクラスがnull");
			}
			// A missing map buffer is recreated rather than treated as an error, and it always
			// receives the current area.
			if (MapBuff == null)
			{
				mMapBuff = new OrMapBuffer();
			}
			mMapBuff.Area = this.Area;
		}


		/// <summary>
		/// ログに表示するエラーコードを返す。
		/// </summary>
		protected string GetErrCode(Exception ex)
		{
			// As in TableControl, only the two exact exception types supply their own codes, and
			// any other exception gets DAO_00002.
			string errCode = "DAO_00002";
			if (ex.GetType() == typeof(DaoAdapterException))
			{
				errCode = ((DaoAdapterException) ex).ErrorCode;
			}	
			else if(ex.GetType() == typeof(DaoBaseException))
			{
				errCode = ((DaoBaseException) ex).ErrorCode;
			}
			return errCode;
		}
	}
}

/*
 * Runs reads, writes, DDL and structure checks for one DbControl, building SQL from the
 * controller's statement buffers and an OrMapBuffer's field and key lists. Read and the DataReader
 * overloads turn a map buffer into a SELECT bound by key values, and Exec binds field and key
 * values for modifying statements, reusing a command the caller holds. CheckTableStruct compares
 * an input and an output table with each other and with their classes, and with alter enabled
 * calls AlterTable to add missing columns and fill them with type defaults. ErrLock and ErrNoLog
 * are reset by the calls that use them, and failures are logged and rethrown as DaoBaseException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Data;
using System.Reflection;

using TalveLio.Common.Exceptions;
using TalveLio.Common.DaoAdapter;
using TalveLio.Common.DaoColType;
using TalveLio.Common.Logging;
using TalveLio.Common.Const;

namespace TalveLio.Common.DaoBase
{
	/// <summary>
	/// データベースのテーブル操作オブジェクト。
	/// </summary>
	public class TableControl
	{
		/// <summary>入力テーブルと出力テーブルで構造が同じ。</summary>
		public const short STRUCTSTS_EQ = 0;
		/// <summary>入力テーブルと出力テーブルの構造が同じ。入力クラスは構造が異なる。</summary>
		public const short STRUCTSTS_OUTTBLCLASS_NE_INTBL = 1;
		/// <summary>入力テーブルと入力クラスの構造が同じ。出力テーブルは構造が異なる。</summary>
		public const short STRUCTSTS_OUTINTBL_NE_CLASS = 2;
		/// <summary>入力テーブル、入力クラス、出力テーブルの構造が全て異なる。</summary>
		public const short STRUCTSTS_OUTTBL_NE_INTBLCLASS = 3;

		/// <summary>
		/// Shared manager instance; SimpleExec reads the connection definition (user group,
		/// administrator ID) from it when building CREATE statements.
		/// </summary>
		protected DbManager mMgr = DbManager.GetInstance();
		private readonly LogService logger = LogService.GetInstance();
		private System.Diagnostics.Stopwatch tm = new System.Diagnostics.Stopwatch();

		private bool mErrLock;
		private bool mErrNoLog;
		/// <summary>
		/// Controller supplied at construction; the statement objects taken from its CtrlBuff are
		/// reconfigured with a new TableName and field map on each call.
		/// </summary>
		private DbControl mCtrl;

		public TableControl(DbControl ctrl)
		{
			mCtrl = ctrl;
		}

		public DbControl Ctrl
		{
			get { return mCtrl; }
		}

		/// <summary>
		/// エラーロック。
		/// この値を [ true ] にしていると、SQL実行時にエラーが発生しも、
		/// 結果はエラーにはならず正常終了となる。
		/// </summary>
		public bool ErrLock
		{
			get { return mErrLock; }
			set { mErrLock = value; }
		}

		/// <summary>
		/// エラーのログを行わない。
		/// この値を [ true ] にしていると、SQL実行時にエラーが発生しても、
		/// エラーの詳細はログに書かず、エラーはスローする
		/// </summary>
		public bool ErrNoLog
		{
			get { return mErrNoLog; }
			set { mErrNoLog = value; }
		}


//-------------------------------------------------------------------------------------------
//
//									データ操作主要メソッド
//
//-------------------------------------------------------------------------------------------
		/// <summary>
		/// データベースから、1レコード分のデータを読み込む。
		/// </summary>
//##114 Start
		public virtual int Read(TableBase tbl, RecBase rec, ref CommandAdapter cmd)
//##114 End
		{
			// Returns 1 when the single-row reader yields a row, which tbl.Move copies into rec,
			// and 0 when nothing matches.
			int readCount = 0;
			try
			{
				// The caller's command is passed through by ref so a key-lookup command can be
				// reused on the next Read.
				using (IDataReader reader = DataReader( tbl.MapBuff, 
														CommandBehavior.SingleRow, 
														ref cmd ))
				{
					while ( reader.Read() )
					{
						tbl.Move(reader, rec);
						readCount = 1;
						// Only the first row is used, so readCount stays 1 even if the query
						// matched more rows.
						break;
					}
					reader.Dispose();
				}
			}
			catch (Exception ex)
			{
				string errCode = GetErrCode(ex);
				logger.Error(GetType().Name, 
							 MethodBase.GetCurrentMethod().Name, 
							 errCode,
							 ex.Message);
				throw new DaoBaseException(errCode, ex);
			}
			return readCount;
		}
//##111 Start
		/// <summary>
		/// 表示用 DataReader。
		/// 終了後の Dispose と必要に応じて DataAdapterAdapter の Dispose は、
		/// 呼び出し側に任せて内部で Dispose は行わない。
		/// </summary>
		public IDataReader DataReader( OrMapBuffer mapBuff, 
									   CommandBehavior behavior,
									   ref CommandAdapter cmd )
		{
			// kikan receives the table name once it is known so the error message can name the
			// table; it stays empty if the failure comes earlier.
			string kikan = "";
			try
			{
				// When TimeOutCheck returns true the caller's cached command is dropped, so a new
				// one is built below.
				if ( Ctrl.TimeOutCheck() )
				{
					cmd = null;
				}
				OrMapControl map = mapBuff.GetMapCtrl();


				SQLStdSelect sql = Ctrl.CtrlBuff.SQLStdSelect;
				sql.TableName = mapBuff.TableName;
				kikan = mapBuff.TableName;
				sql.SetFieldMap( mapBuff, true );


				// With no custom WHERE text the statement is a key lookup: the command is built
				// only if none is cached, and each call clears and rebinds just the key
				// parameters, in key order from the mapping control.
				if ( mapBuff.SqlWhere.Length == 0 )
				{
					if ( cmd == null )
					{
						cmd = Ctrl.Command( sql );
					}
					Ctrl.ClearParam( cmd );
					for (int i = 0; i < map.KeyCount; i++)
					{
						Ctrl.AddParam(cmd, map.GetKeyParamName(i), 
										   map.GetKeyValue(i));
					}
				}
				else
				{
					// With a custom WHERE a new command is built on every call and no key
					// parameters are bound.
					cmd = Ctrl.Command(sql);
				}

				IDataReader r = Ctrl.ExecuteReader( cmd, behavior );
				// Only the custom-WHERE command is disposed here and the ref set to null; the
				// key-lookup command stays with the caller for reuse while the reader is returned
				// open.
				if ( mapBuff.SqlWhere.Length != 0 )
				{
					cmd.Dispose();
					cmd = null;
				}
				return r;
			}
			catch (Exception ex)
			{
				string errCode = GetErrCode(ex);
				string msg = kikan + ":" + ex.Message;
				logger.Error(GetType().Name, 
					MethodBase.GetCurrentMethod().Name, 
					errCode, msg);
				throw new DaoBaseException(errCode, msg, ex);
			}
		}


		/// <summary>
		/// 表示用 DataReader。
		/// 終了後の Dispose は、呼び出し側に任せて内部で Dispose は行わない。
		/// </summary>
		public virtual IDataReader DataReader( OrMapBuffer mapBuff, 
											   CommandBehavior behavior )
		{
			// The command is local here, so whatever command the inner call leaves behind is
			// disposed before returning; the reader itself stays open for the caller to dispose.
			CommandAdapter cmd = null;
			IDataReader r = DataReader( mapBuff, CommandBehavior.SingleResult, ref cmd );
			if ( cmd != null )
			{
				cmd.Dispose();
				cmd = null;
			}
			return r;
		}


		/// <summary>
		/// 表示用 DataReader。
		/// 終了後の Dispose は、呼び出し側に任せて内部で Dispose は行わない。
		/// </summary>
		public virtual IDataReader DataReader( OrMapBuffer mapBuff )
		{
			return DataReader( mapBuff, CommandBehavior.SingleResult );
		}
//##111 End


		/// <summary>
		/// DataTable を作成する アダプター を作成する。
		/// 内部では”dba_”をつけた名称のテーブルから読み込む。
		/// </summary>
		public virtual DataAdapterAdapter DataAdapter(OrMapBuffer mapBuff)
		{
			// Column aliases are requested by default.
			return DataAdapter( mapBuff, true );
		}

		/// <summary>
		/// DataTable を作成する アダプター を作成する。
		/// 内部では”dba_”をつけた名称のテーブルから読み込む。
		/// </summary>
		/// <param name="mapBuff">マップバッファ</param>
		/// <param name="alias">項目のエイリアスが必要な場合は [ true ] を指定する。</param>
		public virtual DataAdapterAdapter DataAdapter(OrMapBuffer mapBuff, bool alias)
		{
			string kikan = "";
			try
			{
				SQLStdSelect sql = Ctrl.CtrlBuff.SQLStdSelect;
				sql.TableName = mapBuff.TableName;
				kikan = mapBuff.TableName;
				sql.SetFieldMap( mapBuff, false, alias );

				// The adapter is returned undisposed; DataSet below disposes it after Fill, and
				// other callers must do the same.
				return Ctrl.DataAdapter(sql);
			}
			catch (Exception ex)
			{
				string errCode = GetErrCode(ex);
				string msg = kikan + ":" + ex.Message;
				logger.Error(GetType().Name, 
					MethodBase.GetCurrentMethod().Name, 
					errCode, msg);
				throw new DaoBaseException(errCode, msg, ex);
			}
		}


		/// <summary>
		/// DataTable を作成し DataSet にセットする。
		/// 内部では”dba_”をつけた名称のテーブルから読み込む。
		/// </summary>
		public virtual DataSet DataSet(OrMapBuffer mapBuff, DataSet ds, string name)
		{
			DataAdapterAdapter da = null;
			try
			{
				da = DataAdapter(mapBuff);
				// An empty name fills the DataSet with its default table naming, otherwise the
				// named table is filled; a null name throws and is logged and wrapped like any
				// other failure.
				if (name.Length == 0)
				{
					da.Fill(ds);
				}
				else
				{
					da.Fill(ds, name);
				}
				return ds;
			}
			catch (Exception ex)
			{
				string errCode = GetErrCode(ex);
				logger.Error(GetType().Name, 
					MethodBase.GetCurrentMethod().Name, 
					errCode, ex.Message);
				throw new DaoBaseException(errCode, ex);
			}
			finally
			{
				// The adapter is disposed on success and on failure; the DataSet itself belongs to
				// the caller.
				if (da != null)
				{
					da.Dispose();
					da = null;
				}
			}
		}


		/// <summary>
		/// 登録・変更のSQLを実行。
		/// </summary>
		public int Exec(OrMapBuffer mapBuff, SQLBufferBase sql, ref CommandAdapter cmd)
		{
			string kikan = "";
			try
			{
				OrMapControl map = mapBuff.GetMapCtrl();
				// A true TimeOutCheck discards the caller's cached command so a fresh one is
				// prepared below.
				if ( Ctrl.TimeOutCheck() )
				{
					cmd = null;
				}
				sql.TableName = mapBuff.TableName;
				kikan = mapBuff.TableName;

				// The command is rebuilt only when none is cached or it was prepared for another
				// table; for example, repeated inserts into one table build the SQL once and
				// afterwards only change parameter values.
				if (cmd == null || !cmd.TableName.Equals(sql.TableName))
				{
					sql.SetFieldMap( mapBuff, true );
					cmd = Ctrl.Command(sql);
					// Recording the table name on the command is what lets the next call detect
					// that it can reuse it.
					cmd.TableName = sql.TableName ;
				}

				// Parameters are cleared before rebinding so values from a previous row are not
				// left on the command.
				Ctrl.ClearParam(cmd);

				// Field values are bound for every statement except DELETE; XML columns are passed
				// as strings through AddParamXml.
				if (sql.SqlType != SQLType.DELETE)
				{
					for (int i = 0; i < map.FieldCount; i++)
					{
						if (map.GetFieldType(i) == ColType.XML)
						{
							Ctrl.AddParamXml( cmd, map.GetFieldParamName(i), 
											map.GetFieldValue(i).ToString() );
						}
						else
						{
							Ctrl.AddParam(cmd, map.GetFieldParamName(i), 
											map.GetFieldValue(i));
						}
					}
				}
				// Key parameters follow the field parameters and are skipped for INSERT and
				// REPLACE, so an insert carries only fields and a delete only keys.
				if (sql.SqlType != SQLType.INSERT && sql.SqlType != SQLType.REPLACE)
				{
					for (int i = 0; i < map.KeyCount; i++)
					{
						Ctrl.AddParam(cmd, map.GetKeyParamName(i), 
							map.GetKeyValue(i));
					}
				}
				int ret = Ctrl.ExecuteNonQuery(cmd);
				// Both error flags are reset after a successful execution.
				ErrLock = false;
				ErrNoLog = false;
				return ret;
			}
			catch (DataDuplicateException dex)
			{
				// A duplicate-key failure discards the cached command so the next call rebuilds
				// it, and is rethrown as DataDuplicateException without logging so callers can
				// handle it separately.
				if (cmd != null)
				{
					cmd.Dispose();
					cmd = null;
				}
				throw new DataDuplicateException( GetErrCode(dex), dex );
			}
			catch (Exception ex)
			{
				// Any other failure likewise drops the cached command, then is logged with the
				// table name and wrapped.
				if (cmd != null)
				{
					cmd.Dispose();
					cmd = null;
				}
				string errCode = GetErrCode(ex);
				string msg = kikan + ":" + ex.Message;
				logger.Error(GetType().Name, 
					MethodBase.GetCurrentMethod().Name, 
					errCode, msg);
				throw new DaoBaseException(errCode, msg, ex);
			}
		}


		/// <summary>
		/// SQLを実行する。ファイル名を指定した場合はSQLをファイルに出力する。
		/// </summary>
		/// <param name="file">第三引数にSQL出力先のファイル名を指定する。</param>
		public void SimpleExec(OrMapBuffer mapBuff, SQLBufferBase sql, 
								string file)
		{
			// Each non-empty statement gets its own command, created inside the loop below.
			CommandAdapter cmd = null;
			string kikan = "";
			try
			{
				bool flagFileOutput = false;
				// A non-null, non-empty file name switches from executing the SQL to appending it
				// to that file.
				if ( file != null && file.Length != 0 )
				{
					flagFileOutput = true;
				}
				OrMapControl map = mapBuff.GetMapCtrl();
				sql.TableName = mapBuff.TableName;
				kikan = mapBuff.TableName;
				// For CREATE on a non-local database the statement also gets the user group, the
				// first administrator ID and the index details; Meisyo is set for every CREATE as
				// the area name, a full-width colon and the table's Name.
				if ( sql.SqlType == SQLType.CREATE )
				{
					//ローカルデータベースの場合は、テーブルの作成時にはこれらの情報が必要ない
					if ( Ctrl.IsLocalDB() == false )
					{
						sql.GroupRole = mMgr.DbEnv.DbConnectInfo.Def.ユーザグループ;
						string yearNo = mapBuff.Area.年度.ToString();
						sql.Admin = mMgr.DbEnv.DbConnectInfo.Id[0].管理者ユーザID;
						sql.IndexName = mapBuff.IndexName;
						sql.IndexInfo = mapBuff.IndexInfo;
					}
					sql.Meisyo = Const.Base.領域区分.領域名称(mapBuff.Area.領域区分) + "：" + mapBuff.Name;
				}
				//ファイル出力でローカル時はスキーマ部分を強制的に削る
				//デフォルト側はdba_#.～とテーブル名がなっているので
				//”.”以降を見てやる
				if ( flagFileOutput && Ctrl.IsLocalDB() )
				{
					// For example a name like "dba_1.items" splits into two parts and only "items"
					// is used; a name without a dot is left unchanged.
					string[] split = mapBuff.TableName.Split('.');
					if (split.Length > 1)
					{
						sql.TableName = split[1];
					}
				}
				sql.SetFieldMap(mapBuff, true);
				if ( flagFileOutput )
				{
					using ( StreamWriter wr = System.IO.File.AppendText(file) )
					{
						// ToSQLAry can hold several statements; empty entries are skipped and each
						// other one is written as its own line.
						for (int i = 0; i < sql.ToSQLAry.Length; i++)
						{
							if ( sql.ToSQLAry[i].Length == 0 ) continue;
							wr.WriteLine( sql.ToSQLAry[i] );
						}
						wr.Close();
					}
				}
				else
				{
					for (int i = 0; i < sql.ToSQLAry.Length; i++)
					{
						if (sql.ToSQLAry[i].Length == 0) continue;
						cmd = Ctrl.Command( sql.ToSQLAry[i] );
						cmd.ErrNoLog = ErrNoLog;
						// With ErrLock set the statement runs through the no-log variant, and any
						// exception is then swallowed by the catch below.
						if ( ErrLock )
						{
							Ctrl.ExecuteNonQueryNoLog(cmd);
						}
						else
						{
							Ctrl.ExecuteNonQuery(cmd);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// ErrLock turns any failure, in the file branch as well, into a silent return.
				if ( ErrLock )
				{
					return;
				}
				string errCode = GetErrCode(ex);
				string msg = kikan + ":" + ex.Message;
				// ErrNoLog suppresses only the log entry; the exception is still thrown.
				if ( ErrNoLog == false )
				{
					logger.Error(GetType().Name, 
						MethodBase.GetCurrentMethod().Name, 
						errCode, msg);
				}
				throw new DaoBaseException(errCode, msg, ex);
			}
			finally
			{
				// ErrLock is reset whether the call succeeded, failed or returned early, so one
				// setting covers one call; ErrNoLog is not reset here.
				ErrLock = false;
				if (cmd != null)
				{
					cmd.Dispose();
					cmd = null;
				}
			}
		}


		/// <summary>
		/// 件数取得
		/// </summary>
		public int GetRecordCount(OrMapBuffer mapBuff, string where)
		{
			// Counts by table name alone; the where text is passed unchanged and no map or key
			// parameters are bound.
			return Ctrl.GetRecordCount(mapBuff.TableName, where);
		}


		/// <summary>
		/// データアダプターからキー値を取得してマップバッファにセットする。
		/// </summary>
		public void DataRowKeySet(OrMapBuffer mapBuff, DataRow row)
		{
			string colname = "";
			object colval = null;
			try
			{
//##121 Start
				mapBuff.KeyValue.Clear();
//##121 End
				for (int i = 0; i < mapBuff.KeyName.Count; i++)
				{
					// Values are appended in KeyName order, so KeyValue lines up index for index
					// with KeyName; a column missing from the row makes the row indexer throw,
					// which is logged and wrapped.
					colname = mapBuff.KeyName[i];
					colval = row[colname];
					mapBuff.KeyValue.Add( colval );
				}
			}
			catch (Exception ex)
			{
				string errCode = GetErrCode(ex);
				string msg = "DataRow キー値取得エラー  " + colname + "=" + 
					(colval == null ? "" : colval.ToString()) + "  ：" + ex.Message;
				logger.Error(GetType().Name, 
					MethodBase.GetCurrentMethod().Name, 
					errCode, ex.Message);
				throw new DaoBaseException(errCode, ex);
			}
		}



		/// <summary>
		/// データアダプターから項目値を取得してマップバッファにセットする。
		/// </summary>
		public void DataRowValueSet(OrMapBuffer mapBuff, DataRow row)
		{
			string colname = "";
			object colval = null;
			try
			{
//##121 Start
				mapBuff.FieldValue.Clear();
//##121 End
				for (int i = 0; i < mapBuff.FieldName.Count; i++)
				{
					// Values are appended in FieldName order so FieldValue matches FieldName index
					// for index; a missing column throws from the row indexer.
					colname = mapBuff.FieldName[i];
					colval = row[colname];
					mapBuff.FieldValue.Add( colval );
				}
			}
			catch (Exception ex)
			{
				string errCode = GetErrCode(ex);
				string msg = "DataRow 項目値取得エラー  " + colname + "=" + 
					(colval == null ? "" : colval.ToString()) + "  ：" + ex.Message;
				logger.Error(GetType().Name, 
					MethodBase.GetCurrentMethod().Name, 
					errCode, ex.Message);
				throw new DaoBaseException(errCode, ex);
			}
		}


		/// <summary>
		/// CSVファイルに出力する。
		/// </summary>
		public int Write(OrMapBuffer mapBuff, StreamWriter wr)
		{
			// The insert statement's buffer is reused as scratch space and emptied first so the
			// line holds only this record.
			StringBuilder sb = null;
			try
			{
				sb = Ctrl.CtrlBuff.SQLStdInsert.Buffer;
				sb.Remove( 0, sb.Length );
				OrMapControl col = mapBuff.GetMapCtrl();
				object o = null;
				// The loop runs to the larger of the mapping control's field count and the
				// buffer's value count; for example 5 mapped fields and 3 values give 5 columns.
				int cnt = (col.FieldCount < mapBuff.FieldValue.Count) ? mapBuff.FieldValue.Count : col.FieldCount;
				for (int i = 0; i < cnt; i++)
				{
					if (i != 0)
					{
						// Columns are separated by tabs, with none before the first column.
						sb.Append('\t');
					}
					o = col.GetFieldValue(i);
					// A null value becomes an empty column, so the column count stays the same for
					// every record.
					if (o == null)
					{
						sb.Append("");
					}
					else
					{
						sb.Append( o.ToString() );
					}
				}
			}
			catch (Exception ex)
			{
				string errCode = GetErrCode(ex);
				logger.Error(GetType().Name, 
					MethodBase.GetCurrentMethod().Name, 
					errCode, ex.Message);
				throw new DaoBaseException(errCode, ex);
			}
			// Writing is tried separately from building the line; it returns 1 for the one line
			// written, and a write failure is logged and wrapped the same way.
			try
			{
//##008 Start
				wr.WriteLine( sb.ToString() );
				return 1;
//##008 End
			}
			catch (Exception ex)
			{
				string errCode = GetErrCode(ex);
				logger.Error(GetType().Name, 
					MethodBase.GetCurrentMethod().Name, 
					errCode, ex.Message);
				throw new DaoBaseException(errCode, ex);
			}
		}


		/// <summary>
		/// ログに表示するエラーコードを返す。
		/// </summary>
		private string GetErrCode(Exception ex)
		{
			// Defaults to DAO_00002; only an exception whose exact type is DaoAdapterException or
			// DaoBaseException supplies its own code, because the check compares exact types and
			// derived types fall through to the default.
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


		/// <summary>
		/// テーブル構造チェック
		/// 引数の２テーブルについて、テーブルのクラスが同じ構造であるか、
		/// テーブルの構造が一致しているかを確認する。
		/// 引数 atlerTable が [ true ] の場合は、構造が異なっていると判断すると、
		/// テーブルを作成し直す。
		/// 戻り値に、
		///		TableControl.STRUCTSTS_EQ					：構造が一致している
		///		TableControl.STRUCTSTS_OUTTBLCLASS_NE_INTBL	：tableInとtableOutの構造が一致しているが、
		///													  テーブルクラス構造が異なる
		///		TableControl.STRUCTSTS_OUTINTBL_NE_CLASS	：tableInとテーブルクラス構造が一致して、
		///													  tableOutの構造が異なる
		///		TableControl.STRUCTSTS_OUTTBL_NE_INTBLCLASS	：tableInとtableOutのテーブル構造が異なる
		/// のいずれかを戻す。
		/// </summary>
		/// <param name="inTable">比較テーブル１（入力側テーブル）</param>
		/// <param name="outTable">比較テーブル２（出力側テーブル）</param>
		/// <param name="atlerTable">true :テーブルを修正する</param>
		/// <param name="autoCommit">true :ALTER時オートコミットしている</param>
		public int CheckTableStruct( TableBase inTable, TableBase outTable, 
									 bool atlerTable, bool autoCommit )
		{
			// ok_out and ok_in start true and are decided below; castFg and castFgIn mark map
			// buffers whose fields this method loaded, so those fields are cleared again before
			// returning.
			bool ok_out = true;
			bool ok_in = true;
			bool castFg = false;
			bool castFgIn = false;
			string kikanIn = "";
			string kikanOut = "";
			try
			{
				kikanIn = inTable.TableName;
				kikanOut = outTable.TableName;

				//比較対象テーブルのIDが違っていたらここで抜ける
				if ( inTable.TableId != outTable.TableId )
				{
					string err = "比較するテーブルのIDが異なる  in=" + 
						        inTable.TableId.ToString() + ",out=" + 
						        outTable.TableId.ToString();
					// Mismatched IDs are raised as a plain Exception, which the catch logs with
					// both table names and wraps.
					throw new Exception(err);
				}
				// Both tables refresh their map controls before any count is compared.
				inTable.SetMapCtrl();
				outTable.SetMapCtrl();
				//テーブルの構造を取得する
				//1.そもそものテーブル構造取得
				TableStruct tableOut = outTable.Ctrl.GetTableStruct(outTable.TableName);
				//2.articleテーブルの項目取得
				//同パッケージのクラスを対象にしているので、これは必ずtableOutに当たります。
				OrMapBuffer mapBuffOut = outTable.MapBuff;
				// If the output class has no fields loaded, they are filled from the facade for
				// this check and castFg records that they must be cleared afterwards.
				if (mapBuffOut.FieldName.Count == 0 || mapBuffOut.FieldCount == 0)
				{
					outTable.SetFieldsFacade();
					castFg = true;
				}
				//出力テーブルのクラス構造チェック
				if ( atlerTable )
				{
					//itemが，tableにすべて含まれているか
					if ( mapBuffOut.FieldCount == tableOut.Count )
					{
						ok_out = true;
					}
					else
					{
						// With alter allowed and differing counts, CheckClassStruct may add
						// columns to the output table; the structure is then reread, and ok_out is
						// true if CheckClassStruct reported no difference or the counts now match.
						ok_out = CheckClassStruct(outTable.Ctrl, 
							mapBuffOut, tableOut, atlerTable, autoCommit).Equals("");
						tableOut = outTable.Ctrl.GetTableStruct(outTable.TableName);
						if ( mapBuffOut.FieldCount == tableOut.Count )
						{
							ok_out = true;
						}
					}
					//ここでは格納するためのテーブルは作らない
				}
				else
				{
					// Without alter the output is accepted only when its field count equals the
					// table's column count; for example 12 fields against 11 columns gives false.
					if ( mapBuffOut.FieldCount == tableOut.Count )
					{
						ok_out = true;
					}
					else
					{
						ok_out = false;
					}
				}

				// Queued added fields are cleared before the input side is examined.
				mapBuffOut.AddFieldClear();

				//入力テーブルの構造を取得する
				//1.そもそものテーブル構造取得
				TableStruct tableIn = inTable.Ctrl.GetTableStruct(inTable.TableName);
				// The input table is judged only by its column count against the output table, not
				// by column names.
				if ( tableIn.Count == tableOut.Count )
				{
					ok_in = true;
				}
				else
				{
					ok_in = false;
				}

				//戻り値のパターンチェック
				if ( ok_in && ok_out )
				{
					//テーブル・クラス共にOK
					if ( castFg )
					{
						// Fields this method loaded are cleared before the early return.
						mapBuffOut.FieldClear();
					}
					return TableControl.STRUCTSTS_EQ;	//０：   同じ構造
				}
				//もしクラスを更新するようなら、メソッドで更新前提で作成しているのでnullは返してこないはず
				//2.articleテーブルの項目取得
				//同パッケージのクラスを対象にしているので、これは必ずtableInに当たります。
				OrMapBuffer mapBuffIn = null;
				TableStruct tableStruct = null;
				List<int> diffList = null;
				DbControl ctrl = null;
				// The side with fewer columns is the one altered, and diffList holds indexes into
				// the larger structure; for example input 10 columns and output 12 alters the
				// input table with output columns, while equal counts fall to the else branch and
				// alter the output.
				if ( tableIn.Count < tableOut.Count )
				{
					mapBuffIn = inTable.MapBuff;
					ctrl = inTable.Ctrl;
					diffList = UtilDao.GetDiffList( tableOut.ColName, tableIn.ColName );
					tableStruct = tableOut;
				}
				else
				{
					mapBuffIn = outTable.MapBuff;
					ctrl = outTable.Ctrl;
					diffList = UtilDao.GetDiffList( tableIn.ColName, tableOut.ColName );
					tableStruct = tableIn;
				}
				if ( atlerTable )
				{
					// Automatic alteration is refused for remote or external output connections,
					// and for a server output when the input is local; these errors are logged and
					// wrapped.
					if ( outTable.Ctrl.DbServer == DbServer.RemoteServer || outTable.Ctrl.DbServer == DbServer.ExtServer )
					{
						string err = "出力テーブル[" + GetTableMsg(outTable) +
								  "]は、リモート接続されています。テーブル構造の自動更新はできません。";
						throw new Exception(err);
					}
					if ( outTable.Ctrl.DbServer == DbServer.Server )
					{
						if (inTable.Ctrl.DbServer == DbServer.Local || inTable.Ctrl.DbServer == DbServer.SysazaLocal)
							throw new Exception("出力テーブル[" + GetTableMsg(outTable) +
							  "]は、サーバ側のテーブルです。テーブル構造の自動更新はできません。");
					}
					//AlterTable実行用にテーブルの不足データを作成
					int i = 0;
					// Each missing column's name, type and length are queued on the chosen map
					// buffer for AlterTable.
					for (int j = 0; j < diffList.Count; j++)
					{
						i = diffList[j];
						mapBuffIn.AddField.ColName.Add( tableStruct.ColName[i] );
						mapBuffIn.AddField.ColType.Add( tableStruct.ColType[i] );
						mapBuffIn.AddField.ColLen.Add( tableStruct.ColLen[i] );
					}
					// AlterTable adds the queued columns through the connection chosen above and,
					// through its default, fills them with type-based initial values.
					AlterTable( ctrl, mapBuffIn, autoCommit );
					if ( atlerTable )
					{
						// After altering, the input side is treated as matching.
						ok_in = true;
					}
				}

				// The input class is loaded from the facade when empty, and castFgIn makes sure it
				// is cleared again.
				if ( inTable.MapBuff.FieldName.Count == 0 )
				{
					castFgIn = true;
					inTable.SetFieldsFacade();
				}
				//入力テーブルのクラス構造チェック
				if ( atlerTable )
				{
					//出力が再更新されているので、outTableのチェックもして置く
					tableOut = outTable.Ctrl.GetTableStruct(outTable.TableName);
					tableIn = inTable.Ctrl.GetTableStruct(inTable.TableName);
					// Both tables are rechecked against freshly read structures with alter
					// disabled; only the output result updates ok_out, and the input result is
					// discarded.
					ok_out = CheckClassStruct(outTable.Ctrl, 
						outTable.MapBuff, tableOut, false, autoCommit).Equals("");
					CheckClassStruct(inTable.Ctrl, 
						inTable.MapBuff, tableIn, false, autoCommit);
				}
				else
				{
					//クラス側を変更しない場合
					CheckClassStruct(inTable.Ctrl, 
						inTable.MapBuff, tableIn, false, autoCommit);
				}
				// Fields this method loaded are cleared before the result is chosen.
				if ( castFg )
				{
					outTable.MapBuff.FieldClear();
				}
				if ( castFgIn )
				{
					inTable.MapBuff.FieldClear();
				}
				//戻り値のパターンチェック
				if ( ok_in && ok_out)
				{
					return TableControl.STRUCTSTS_EQ;	//０：   同じ構造
				}
				else if( ok_out )
				{
					// Output matching but input not gives 1, input matching but output not gives
					// 2, neither gives 3.
					return TableControl.STRUCTSTS_OUTTBLCLASS_NE_INTBL;
				}
				else if( ok_in )
				{
					return TableControl.STRUCTSTS_OUTINTBL_NE_CLASS;
				}
				else
				{
					return TableControl.STRUCTSTS_OUTTBL_NE_INTBLCLASS;
				}
			}
			catch (Exception ex)
			{
				string errCode = GetErrCode(ex);
				// The message names both tables so a failure on either side can be traced.
				string msg = "比較テーブル１(入力)=" + kikanIn + "　テーブル２(出力)=" +
					         kikanOut + "  " + ex.Message;
				logger.Error(GetType().Name, 
					MethodBase.GetCurrentMethod().Name, 
					errCode, msg);
				throw new DaoBaseException(errCode, msg, ex);
			}
		}


		private string GetTableMsg(TableBase table)
		{
			// Builds the area name, a full-width colon, the table name and its version in
			// "(Ver...)" form for the refusal messages in CheckTableStruct.
			StringBuilder sb = new StringBuilder(100);
			sb.Append( Const.Base.領域区分.領域名称(table.Area.領域区分) );
			sb.Append("：");
			sb.Append(table.Name);
			sb.Append("(Ver");
			sb.Append(table.Ver);
			sb.Append(") ");
			return sb.ToString();
		}


		/// <summary>
		/// クラスとテーブル構造チェック（内部で使用する）。
		/// 既に参照しているデータベースの構造情報を取得して比較する
		/// 引数 atlerTable が [ true ] の場合は、構造が異なっていると判断すると、
		/// テーブルをアップデートする。
		/// 執拗に比較する場合は
		/// テーブル比較の後に、
		/// 変更後のテーブル構造情報を取得して、
		/// 再度テーブル比較をしてください
		/// </summary>
		/// <param name="mapBuff">テーブル</param>
		/// <param name="chk">クラスチェック用情報</param>
		/// <param name="atlerTable">テーブル更新するなら true</param>
		/// <param name="autoCommit">オートコミットしてるなら true</param>
		public string CheckClassStruct( DbControl ctl, OrMapBuffer mapBuff, TableStruct chk,
										bool atlerTable, bool autoCommit )
		{
			// Defaults setinitvalue to true, so added columns receive type-based initial values.
			return CheckClassStruct( ctl, mapBuff, chk, atlerTable, autoCommit, true );
//##082 Start
		}
//##082 End


		/// <summary>
		/// クラスとテーブル構造チェック（内部で使用する）。
		/// 既に参照しているデータベースの構造情報を取得して比較する
		/// 引数 atlerTable が [ true ] の場合は、構造が異なっていると判断すると、
		/// テーブルをアップデートする。
		/// 執拗に比較する場合は
		/// テーブル比較の後に、
		/// 変更後のテーブル構造情報を取得して、
		/// 再度テーブル比較をしてください
		/// </summary>
		/// <param name="mapBuff">テーブル</param>
		/// <param name="chk">クラスチェック用情報</param>
		/// <param name="atlerTable">テーブル更新するなら true</param>
		/// <param name="autoCommit">オートコミットしてるなら true</param>
		public string CheckClassStruct( DbControl ctl, OrMapBuffer mapBuff, TableStruct chk,
										bool atlerTable, bool autoCommit, bool setinitvalue )
		{
			// Returns an empty string when the counts match, otherwise a message listing the names
			// that differ.
			string ret = "";
			try
			{
				// Previously queued added fields are cleared first so only this comparison's
				// differences get queued.
				mapBuff.AddFieldClear();
				// Equal counts are treated as matching without comparing names.
				if (chk.Count == mapBuff.FieldCount)
				{
					return "";
				}
				StringBuilder sb = new StringBuilder();

				List<string> theFiledName = null;	// 対象となるのはどちらかと。通常はこれ
				// When FieldName holds more entries than FieldCount, only the first FieldCount
				// names are compared; for example FieldCount 8 with 10 names compares names 0
				// through 7.
				if (mapBuff.FieldCount == mapBuff.FieldName.Count)
				{
					theFiledName = mapBuff.FieldName;
				}
				else	//OracleとAccess系って相違がでかいので特別対応で比較用のわり当てた
				{
					theFiledName = new List<string>();
					for (int i = 0; i < mapBuff.FieldCount; i++)
					{
						theFiledName.Add( mapBuff.FieldName[i] );
					}
				}

				// More class fields than table columns: diffList indexes the class names the table
				// lacks; with alter allowed those columns are queued, added by AlterTable and the
				// queue cleared, and the returned text reports the change and is also logged as a
				// warning.
				if ( chk.Count < mapBuff.FieldCount )
				{
					List<int> diffList = UtilDao.GetDiffList( theFiledName, chk.ColName );
					int idx = 0;
					for (int j = 0; j < diffList.Count; j++)
					{
						if (j != 0)
						{
							sb.Append(",");
						}
						idx = diffList[j];
						sb.Append( mapBuff.FieldName[idx] );
					}
					if ( atlerTable )
					{
						for (int j = 0; j < diffList.Count; j++)
						{
							idx = diffList[j];
							mapBuff.AddField.ColName.Add(mapBuff.FieldName[idx]);
							mapBuff.AddField.ColType.Add(mapBuff.FieldType[idx]);
							mapBuff.AddField.ColLen.Add(mapBuff.FieldSize[idx]);
						}
						AlterTable( ctl, mapBuff, autoCommit, setinitvalue );
						mapBuff.AddFieldClear();
						//ログ出力
						ret = mapBuff.TableName + "　テーブルの構造を変更した。" + "項目="
							+ sb.ToString();
						logger.Warn(GetType().Name, 
							MethodBase.GetCurrentMethod().Name, ret);
					}
					else
					{
						// Without alter only the missing names are reported and the table is left
						// as it is.
						ret = mapBuff.TableName + "テーブル構造に差異あり。" +
							  "テーブルが不足している項目=" + sb.ToString();
					}
				}
				else
				{
					// More table columns than class fields: the extra table columns are listed and
					// queued on AddField with their type and length, but no table change is made
					// here whatever the alter flag is.
					List<int> diffList = UtilDao.GetDiffList( chk.ColName, theFiledName );
					int idx = 0;
					for (int j = 0; j < diffList.Count; j++)
					{
						if (j != 0)
						{
							sb.Append(",");
						}
						idx = diffList[j];
						sb.Append( chk.ColName[idx] );
					}
					for (int j = 0; j < diffList.Count; j++)
					{
						idx = diffList[j];
						mapBuff.AddField.ColName.Add(chk.ColName[idx]);
						mapBuff.AddField.ColType.Add(chk.ColType[idx]);
						mapBuff.AddField.ColLen.Add(chk.ColLen[idx]);
					}
					ret = mapBuff.TableName + "テーブル構造に差異あり。" +
						  "クラスが不足している項目=" + sb.ToString();
				}
				return ret;
			}
			catch (Exception ex)
			{
				string errCode = GetErrCode(ex);
				logger.Error(GetType().Name, 
					MethodBase.GetCurrentMethod().Name, errCode, 
					ex.Message);
				throw new DaoBaseException(errCode, ex);
			}
		}


		/// <summary>
		/// クラスとテーブル構造チェック，こんどはデータベースの中を探す
		/// </summary>
		/// <param name="alterTable">テーブル更新するなら true</param>
		/// <param name="autoCommit">オートコミットしてるなら true</param>
		public string CheckClassStruct(TableBase table, bool alterTable, bool autoCommit)
		{
			// Defaults setinitvalue to true.
			return CheckClassStruct( table, alterTable, autoCommit, true );
//##082 Start
		}
//##082 End


		/// <summary>
		/// クラスとテーブル構造チェック，こんどはデータベースの中を探す
		/// </summary>
		/// <param name="atlerTable">テーブル更新するなら true</param>
		/// <param name="autoCommit">オートコミットしてるなら true</param>
		public string CheckClassStruct(TableBase table, bool atlerTable, 
										bool autoCommit, bool setinitvalue)
		{
			bool castFg = false;
			DbControl ctl = table.Ctrl;
			try
			{
				table.SetMapCtrl();
				OrMapBuffer mapBuff = table.MapBuff;
				// A map buffer without fields is filled from the facade before comparing.
				if (mapBuff.FieldCount == 0 || mapBuff.FieldName.Count == 0)
				{
					table.SetFieldsFacade();
				}
				//ここの構造は登録クラス由来ではなくデータベースが持つ構造ですべきだよね
				TableStruct chk = ctl.GetTableStruct( mapBuff.TableName );
				// Compares against the structure read from the database by table name, passing the
				// alter and initial-value options through.
				string ret = CheckClassStruct( ctl, mapBuff, chk, atlerTable, autoCommit, 
												setinitvalue );
				if (castFg)
				{
					mapBuff.FieldClear();
				}
				return ret;
			}
			catch (Exception ex)
			{
				string errCode = GetErrCode(ex);
				logger.Error(GetType().Name, 
					MethodBase.GetCurrentMethod().Name, 
					errCode, ex.Message);
				throw new DaoBaseException(errCode, ex);
			}
		}


		/// <summary>
		/// テーブルのオルタを行う。
		/// </summary>
		/// <param name="mapBuff">追加項目が入ったマップバッファ</param>
		/// <param name="autoCommit">オートコミット or not</param>
		public void AlterTable(DbControl ctl, OrMapBuffer mapBuff, bool autoCommit)
		{
			// Defaults setinitvalue to true.
			AlterTable( ctl, mapBuff, autoCommit, true );
//##082 Start
		}
//##082 End


		/// <summary>
		/// テーブルのオルタを行う。
		/// </summary>
		/// <param name="mapBuff">追加項目が入ったマップバッファ</param>
		/// <param name="autoCommit">オートコミット or not</param>
		public void AlterTable(DbControl ctl, OrMapBuffer mapBuff, bool autoCommit,
//##082 Start
								bool setinitvalue)
//##082 End
		{
			// TranFg is true only when this method began the transaction, so only then does it
			// commit or roll back; a transaction the caller already opened is left to the caller.
			bool TranFg = false;		//処理中にトランしてたら true
			try
			{
				//変更がないならコントロールを返す
				if ( mapBuff.AddCount == 0 )
				{
					return;
				}
				CommandAdapter cmd = null;
				// ParamSign is the provider's parameter prefix; each added column is bound under
				// that prefix plus its own name.
				string arg = ctl.ParamSign;
				StringBuilder up = new StringBuilder(100);
				// Builds an UPDATE with no WHERE, so every existing row receives the initial
				// values; for example added columns X and Y with prefix @ give "UPDATE t SET  X =
				// @X , Y = @Y".
				up.Append("UPDATE ");
				up.Append(mapBuff.TableName);
				up.Append(" SET  ");
				string colname = "";
				for (int i = 0; i < mapBuff.AddCount; i++)
				{
					if (i != 0)
					{
						up.Append(" , ");
					}
					colname = mapBuff.AddField.ColName[i];
					up.Append( colname );
					up.Append( " = " + arg );
					up.Append( colname );
				}

				// A transaction is started here only when autoCommit is true and the connection is
				// not already in one.
				if (autoCommit)
				{
					if (!ctl.IsTran)
					{
						TranFg = true;
					}
				}
				if (TranFg)
				{
					ctl.Begin();
				}
				// Each added column gets its own ALTER statement, generated from index i of the
				// queued fields and run as DDL.
				SQLStdAlter alt = new SQLStdAlter(30);
				alt.DbSystem = ctl.DbSystem;

				for (int i = 0; i < mapBuff.AddCount; i++)
				{
					alt.SetFieldMap(mapBuff, i);
					cmd = ctl.Command( alt.ToSQL() );
					ctl.ExecuteDDL( cmd );
				}
				//ここからアップデート用の初期化（一部項目へのデータ挿入）
//##082 Start
				if ( setinitvalue )
				{
//##082 End
					cmd = ctl.Command( up.ToString() );
					//ここから初期化用の情報をパラメータにセットする
					object initdata = null;
					for (int i = 0; i < mapBuff.AddCount; i++)
					{
						// Initial values come from GetInitData after the stored column type is
						// converted to ColType.
						initdata = GetInitData( DbColType.TypeConv(mapBuff.AddField.ColType[i]) );
						ctl.AddParam( cmd, arg + mapBuff.AddField.ColName[i], initdata );
					}
					ctl.ExecuteNonQuery( cmd );
//##082 Start
				}
//##082 End
				if (TranFg)
				{
					// Commits only a transaction this method began.
					ctl.Commit();
				}
			}
			catch (Exception ex)
			{
				// On failure a transaction begun here is rolled back before the error is logged
				// and wrapped.
				if (TranFg)
				{
					ctl.Rollback();
				}
				string errCode = GetErrCode(ex);
				logger.Error(GetType().Name, 
					MethodBase.GetCurrentMethod().Name, 
					errCode, ex.Message);
				throw new DaoBaseException(errCode, ex);
			}
		}


		/// <summary>
		/// 型の型に対応した初期データを返す
		/// </summary>
		/// <param name="type">項目の型</param>
		public object GetInitData( ColType type )
		{
			// DATE gets the shared initial date constant, INT, DEC, BOOL and INT64 get 0, and
			// every other type, XML included, gets an empty string.
			object initdata = "";
			if ( type == ColType.DATE )
			{
				initdata = Const.Base.日付定数.初期値;
			}
			else
			{
				bool nuFlag = false;	//真なら数値的に初期化を行うってことだよ。
				switch (type)
				{
					case ColType.INT : 
						nuFlag = true;
						break;
					case ColType.DEC :
						nuFlag = true;
						break;
					case ColType.BOOL :
						nuFlag = true;
						break;
					case ColType.INT64 :
						nuFlag = true;
						break;
				}
				if ( nuFlag )
				{
					// The value is a boxed int 0 for all four numeric-like types.
					initdata = 0;
				}
				else
				{
					initdata = "";
				}
			}
			return initdata;
		}
	}
}

/*
 * Loads HttpCommand query results into ADO.NET DataSets and DataTables. Fill runs the select
 * command's paged ExecuteReader and finds or creates the target table. It maps each reader field
 * to a column, adding numbered names when the result repeats a column name. It then copies every
 * row, converting each value through GetValue according to the field's CLR type name.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;

namespace TalveLio.Common.DaoAdapter.DaoHttp
{
    /// <summary>
    /// Http通信でDBをいじり、DataSetを返すクラス
    /// </summary>
    [DesignerCategory("")]
    public class HttpDataAdapter : DbDataAdapter, IDbDataAdapter, IDataAdapter
    {
        //**********************************************
        //フィールド
        //**********************************************
        //セレクトコマンドのインスタンス
        private HttpCommand _selectCommand;

        //**********************************************
        //コンストラクタ・デストラクタ
        //**********************************************
        //引数なしコンストラクタ
        public HttpDataAdapter() : base()
        {

        }

        //引数ありコンストラクタ
        public HttpDataAdapter(HttpConnection con, string cmdtext)
        {
            //このアダプタにセレクトコマンドを取り付ける
            this._selectCommand = new HttpCommand(con);
            this._selectCommand.CommandText = cmdtext;
            // SelectCommand here is the HttpCommand-typed property of this class, so
            // _selectCommand and the property refer to the same command.
            this.SelectCommand = this._selectCommand;
        }

        //**********************************************
        //プロパティ
        //**********************************************
        //セレクトコマンド
        IDbCommand IDbDataAdapter.SelectCommand
        {
            // Reading through IDbDataAdapter returns the HttpCommand-typed SelectCommand of this
            // class.
            get
            {
                return this.SelectCommand;
            }
            set
            {
                // Setting through IDbDataAdapter casts to HttpCommand, so any other IDbCommand
                // throws InvalidCastException.
                this.SelectCommand = (HttpCommand)value;
            }
        }
        public HttpCommand SelectCommand
        {
            get
            {
                return this._selectCommand;
            }
            set
            {
                this._selectCommand = value;
            }
        }
        public HttpCommand UpdateCommand
        {
            set
            {
                throw new NotImplementedException();
            }
            get
            {
                throw new NotImplementedException();
            }
        }
        public HttpCommand DeleteCommand
        {
            set
            {
                throw new NotImplementedException();
            }
            get
            {
                throw new NotImplementedException();
            }
        }
        public HttpCommand InsertCommand
        {
            set
            {
                throw new NotImplementedException();
            }
            get
            {
                throw new NotImplementedException();
            }
        }

        //未実装
        public ITableMappingCollection TableMappings
        {
            get
            {
                throw new NotImplementedException();
            }
        }
        //未実装
        public MissingMappingAction MissingMappingAction
        {
            set
            {
                throw new NotImplementedException();
            }
            get
            {
                throw new NotImplementedException();
            }
        }
        //未実装
        public MissingSchemaAction MissingSchemaAction
        {
            set
            {
                throw new NotImplementedException();
            }
            get
            {
                throw new NotImplementedException();
            }
        }

        //**********************************************
        //メソッド
        //**********************************************
        public int Fill(DataSet dataSet)
        {
            // An empty table name is never found by IndexOf, and DataTableCollection.Add gives an
            // empty name a generated default. Each call therefore adds a new table.
            return Fill(dataSet, "");
        }
        public int Fill(DataTable table)
        {
            try
            {
                // A table not yet in any DataSet is put in a new one, so the DataSet-based Fill
                // can find it by TableName. A table already in a DataSet is filled in place.
                var t = table.DataSet ?? new DataSet();
                if (t.Tables.IndexOf(table) == -1)
                {
                    t.Tables.Add(table);
                }
                return Fill(t, table.TableName);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }
        public int Fill(DataSet dataSet, string tablename)
        {
            HttpDataReader reader = null;
            try
            {
                //Readerを受け取り
                reader = this._selectCommand.ExecuteReader();

                //データセットにテーブルが存在するかチェックして、Mappingする
                DataTable destTable = null;
                // An existing table keeps its columns and rows, and fetched rows are appended
                // after them.
                if (dataSet.Tables.IndexOf(tablename) == -1)
                {
                    //新しくテーブル名with列を作る
                    destTable = dataSet.Tables.Add(tablename);
                }
                else
                {
                    //既存のテーブルを使う
                    destTable = dataSet.Tables[tablename];
                }

                //カラム名を合わせる
                int[] ordinals = new int[reader.FieldCount];
                // ordinals[i] records which destTable column receives reader field i.
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    //カラムを作る
                    string fieldcellname = reader.FieldNames[i];

                    //同じ名前があったら
                    int judgecnt = 1;
                    // A name is changed only when the column exists and an earlier field of this
                    // result already claimed it; an existing unclaimed column is reused. Example:
                    // fields id, name, id, id into an empty table give columns id, name, id1, id2.
                    while (destTable.Columns.Contains(fieldcellname) == true && Array.IndexOf(ordinals, destTable.Columns.IndexOf(fieldcellname), 0, i) >= 0)
                    {
                        fieldcellname = String.Format("{0}{1}", reader.FieldNames[i], judgecnt);
                        judgecnt++;
                    }

                    if (destTable.Columns.Contains(fieldcellname) == false)
                    {
                        // A column that already exists keeps its own type, even when the server
                        // reports a different one.
                        destTable.Columns.Add(fieldcellname, Type.GetType(reader.FieldTypes[i]));
                    }
                    ordinals[i] = destTable.Columns.IndexOf(fieldcellname);
                }

                //行を追加しつつ値を埋める
                //データをリーダーから移しながらカウント
                int cnt = 0;
                DataRow row = null;

                // cnt counts only the rows added by this call, not rows the table held before.
                while (reader.Read())
                {
                    row = destTable.NewRow();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        //データテーブルにデータを染み出す
                        row[ordinals[i]] = GetValue(reader[i], reader.FieldTypes[i]);
                    }

                    //データテーブルに追加
                    destTable.Rows.Add(row);

                    //行数をカウント
                    cnt++;
                }

                return cnt;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            finally
            {
                if (reader != null)
                {
                    reader = null;
                }
            }
        }

        /// <summary>
        /// システム側の型に変換する
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        private object GetValue(object obj, string typename)
        {
            try
            {
                long tmp_l = 0;
                int tmp_i = 0;
                decimal tmp_d;
                tmp_d = 0;
                string tmp_s = "";
                DateTime tmp_time = new DateTime(1980, 1, 1, 0, 0, 0);

                // Null values become defaults rather than DBNull: an empty string for strings, 0
                // for integers and decimals, and tmp_time for DateTime.
                switch (typename)
                {
                    case "System.String":
                        if (obj == null)
                        {
                            return tmp_s;
                        }
                        return obj.ToString();
                    case "System.Int16":
                        short tmp_si = 0;
                        if (obj == null)
                        {
                            return tmp_si;
                        }
                        // A failed TryParse yields 0. For example, "70000" overflows Int16 and is
                        // stored as 0. For DateTime, a failed parse gives DateTime.MinValue, not
                        // the tmp_time default used for null.
                        short.TryParse(obj.ToString(), out tmp_si);
                        return tmp_si;
                    case "System.Int32":
                        if (obj == null)
                        {
                            return tmp_i;
                        }
                        int.TryParse(obj.ToString(), out tmp_i);
                        return tmp_i;
                    case "System.Int64":
                        if (obj == null)
                        {
                            return tmp_l;
                        }
                        long.TryParse(obj.ToString(), out tmp_l);
                        return tmp_l;
                    case "System.Decimal":
                        if (obj == null)
                        {
                            return tmp_i;
                        }
                        decimal.TryParse(obj.ToString(), out tmp_d);
                        return tmp_d;
                    case "System.DateTime":
                        if (obj == null)
                        {
                            return tmp_time;
                        }
                        DateTime.TryParse(obj.ToString(), out tmp_time);
                        return tmp_time;
                    // Byte and any unrecognized type name return the value unchanged, including
                    // null.
                    case "System.Byte":
                        return obj;
                    default:
                        return obj;
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        //未実装
        public DataTable[] FillSchema(DataSet dataSet, SchemaType schemaType)
        {
            throw new NotImplementedException();
        }
        //未実装
        public IDataParameter[] GetFillParameters()
        {
            throw new NotImplementedException();
        }
        //未実装
        public int Update(System.Data.DataSet dataSet)
        {
            throw new NotImplementedException();
        }
    }
}

/*
 * Builds and reads the description of one query: column definitions and their values, key columns
 * and key values, sort order and up to three indexes, all kept as parallel lists in the
 * OrMapBuffer assigned through MapBuff. Callers first define columns with AddField or AddSelField
 * and keys with AddKey, then supply values through the AddValue… and AddKeyValue… wrappers in
 * exactly the definition order, because each value is matched by position to the alias stored at
 * that index. Widths are packed as digits × 100 + decimal digits (10 digits with 2 decimals is
 * stored as 1002) and unpacked with /100 and %100 wherever they are read. Values pass per-type
 * width checks before being stored, and the Get… members turn the buffer back into qualified
 * column names, parameter names, sort suffixes and typed values. Most failures are logged and
 * raised as DaoBaseException with code DAO_00002.
 */
using System;
using System.Globalization;
using System.Text;
using TalveLio.Common.DaoAdapter;
using TalveLio.Common.Exceptions;
using TalveLio.Common.Logging;
using TalveLio.Common.DaoColType;

namespace TalveLio.Common.DaoBase
{
	/// <summary>
	///エリア毎用クエリーオブジェクトのコントロールクラス
	/// </summary>
	public class OrMapControl
	{
        /// <summary>
        /// 実行クラス内で利用するロガー
        /// </summary>
        private readonly LogService logger = LogService.GetInstance();

        #region enum定義

        /// <summary>
        /// C#の型:TypeConv用
        /// </summary>
        public enum CSharpType : short
        {
            // ---C#の型---
            // 短桁整数
            SHORT = 0,
            // 整数
            INT = 1,
            // 長桁整数
            LONG = 2,
            // 文字型
            STRING = 3,
            // 文字(Char)
            CHAR = 4,
            // バイナリ型
            BYTEA = 5,
            // 10進数 小数
            DEC = 6,
            // 日時
            DATETIME = 7
        };

		/// <summary>
		/// Selects how the buffer's data is produced; AddValue reads mMapBuff.DataOutMode and, in
		/// TEXT mode, passes DEC values through UtilDao.SetSimpleCip before storing them.
		/// </summary>
		public enum OutMode : short
		{
			DB = 0,
			TEXT = 1
		}

		/// <summary>
		/// Direction for AddOrderFacade, which records it as a leading '+' (ASC) or '-' (DESC) on
		/// the name in OrderName; GetOrderSort and GetOrderName later split that character off
		/// again.
		/// </summary>
		public enum Sort : short
		{
			ASC = 0,
			DESC = 1
		}

		/// <summary>
		/// Snapshot of one field built by GetMapItemFiled: Size and Pos are the unpacked halves of
		/// the packed width, and CShapType is derived from DbSystem by CTypeConv rather than stored
		/// in the buffer.
		/// </summary>
		public struct MapFieldItem
		{
			public string Name;
			public string Alias;
			public short Size;
			public short Pos;
			public object Value;
			public ColType DbSystem;
			public CSharpType CShapType;
		}
		#endregion

        public string NO_OBJ = "__$NO_OBJECT$__";

        /// <summary>
        /// Holds every list this class reads and writes; nothing here creates it, so it must be
        /// assigned through MapBuff before any Add or Get call, and MapBuffChk turns a null buffer
        /// into DAO_00002.
        /// </summary>
        private OrMapBuffer mMapBuff;

        /// <summary>
        /// Defaults to true, so SizeCheck runs in AddValue and AddKeyValue unless a caller clears
        /// IsCheckSize; the TypeSizeCheck step in AddValue runs either way.
        /// </summary>
        private bool sizeCheck = true;

        #region プロパティ定義

        /// <summary>
        /// Must be set before any other member is used; GetFieldParamName and GetKeyParamName read
        /// the area and group through this property, the rest through mMapBuff directly.
        /// </summary>
        public OrMapBuffer MapBuff
        {
            get { return this.mMapBuff; }
            set { this.mMapBuff = value; }
        }

        /// <summary>
        /// 桁数チェックを行うかどうか
        /// </summary>
        public bool IsCheckSize
        {
            get { return this.sizeCheck; }
            set { this.sizeCheck = value; }
        }
        #endregion

        #region パブリックメソッド

        /// <summary>
        /// 項目情報オブジェクトを作成して返す
        /// </summary>
        /// <param name="idx">0ベースのインデックス</param>
        /// <returns>項目情報オブジェクト</returns>
        public MapFieldItem GetMapItemFiled(int idx)
        {
            MapFieldItem item;

            // Reads every parallel list at the same index with no bounds or null check, so idx
            // needs a name, alias, size, value and type entry; fields added with AddSelField get
            // no type or size, and an index with no value yet fails here.
            item.Name = mMapBuff.FieldName[idx];
            item.Alias = mMapBuff.FieldAlias[idx];
            // Unpacks the width written by AddField: a packed 1002 gives Size 10 and Pos 2, while
            // a 5-digit field stored as 500 gives Size 5 and Pos 0.
            item.Size = (Int16)(mMapBuff.FieldSize[idx] / 100);
            item.Pos = (Int16)(mMapBuff.FieldSize[idx] % 100);
            item.Value = mMapBuff.FieldValue[idx];
            item.DbSystem = mMapBuff.FieldType[idx];
            item.CShapType = CTypeConv(item.DbSystem);

            return item;
        }

		/// <summary>
		/// 項目テーブルオブジェクトから値を格納する
		/// </summary>
		/// <param name="idx">0ベースのインデックス</param>
		/// <param name="val">格納したい値が格納されたオブジェクト</param>
		/// <returns>項目情報オブジェクト</returns>
		public void SetMapItemFieldValue(int idx, object val)
        {
            // Overwrites a value already present at idx without the alias-order and width checks
            // AddValue makes, so the slot must already exist; appending goes through the AddValue
            // wrappers instead.
            mMapBuff.FieldValue[idx] = val;
        }

        public int GetMapItemFieldCount()
        {
            // Counts FieldName, the same figure FieldCount returns; it can be larger than
            // FieldValue.Count while values are still being added.
            return mMapBuff.FieldName.Count;
        }

        /// <summary>
        /// データタイプが最大桁(約2GB)を超えていないかチェック
        /// </summary>
        /// <param name="size">1:400,2:800,4:1800,8:2800</param>
        /// <returns>10:max桁</returns>
        private int TypeSizeCheck(int size, ColType type)
        {
            // Upper limit on the declared digit count for the type DbColType.TypeConv maps to; a
            // type outside the switch keeps 0, and the method then returns 0, which AddValue
            // treats as no error.
            int sizeMax = 0;
            switch (DbColType.TypeConv(type))
            {
                case ColType.SHORT:
                    sizeMax = 400;
                    break;
                case ColType.INT:
                    sizeMax = 900;
                    break;
                case ColType.LONG:
                    sizeMax = 1800;
                    break;
                case ColType.DEC:
                    sizeMax = 2800;
                    break;
                case ColType.NED:
                    sizeMax = 32767;
                    break;
                case ColType.VARCHAR:
                    sizeMax = 32767;
                    break;
            }

            // 2010/10/06
            // 型は定義上２バイトですが、GetFieldSizeで取得される桁数は全桁数×１００でそのままだと桁数オーバーと見なされ
            // エラー->全桁数を整数に変換してチェックするように変更
            int size100 = size/100;

            // Compares the unpacked digit count, not the packed value: a DEC packed as 1002 is
            // checked as 10 against 2800 and passes; returning the limit itself lets AddValue
            // print it in its message.
            if (sizeMax < size100)
                return sizeMax;

            return 0;
        }

		/// <summary>
		/// 項目テーブルオブジェクトのサイズチェック
		/// </summary>
		/// <param name="idx">0ベースのインデックス</param>
		/// <param name="val">桁数チェック対象値オブジェクト</param>
		/// <returns>項目情報オブジェクト</returns>
		public object SizeCheck(int len, ColType type, object value)
        {
            // A packed width of 0 means no width was recorded, so no check is made and null (no
            // error) is returned.
            if (len == 0)
                return null;

            // Unpacks total digits and decimal digits; pos stays as read from len, while size is
            // replaced below by the result of DbColType.TypeSizeConv.
            Int16 size  = (Int16)(len/100);
            Int16 pos   = (Int16)(len%100);
            // Set before the try so the catch block can print a C# type even when the failure
            // happens before CTypeConv has run.
            CSharpType nType = CSharpType.STRING;
            try
            {
                // Its result is not used; any exception it raises is reported by the catch below.
                DbColType.TypeConv(type);

                // Error marker: stays null when the value fits and becomes a new object when it
                // does not; callers only test the result for null.
                object err = null;
                size = DbColType.TypeSizeConv(type, size);
                nType = CTypeConv(type);

                switch (nType)
                {
                    // 短桁整数、整数、長桁整数、文字型、
                    case CSharpType.SHORT:
                    case CSharpType.INT:
                    case CSharpType.LONG:
                    case CSharpType.STRING:
                        // Compares the length of the value's text with the digit count, so every
                        // character counts, including a minus sign: with a size of 5, 12345 passes
                        // and -12345 (six characters) fails.
                        if (size < value.ToString().Length)
                            err = new object();
                        
						break;

						// 文字(Char)
						case CSharpType.CHAR:
					    
                        // バイナリ型
					    case CSharpType.BYTEA:

                        // 日時
                        case CSharpType.DATETIME:

							//2011/09/22 計算数字型はテーブルオブジェクトの桁数に定義された上限より大きい小数位数を記録することも可能だが
							//アプリ側でエラーにしているため、大きい値が記録されることはない。よって桁数チェックはけいざんしなくてもよい。
							break;
                   
						//	10進数 小数
					    case CSharpType.DEC:
                        // A DEC width of 0 after conversion means no limit, so the value is
                        // accepted without measuring it.
                        if (size == 0)
                            return null;
                        // Digits allowed before the point: a size of 10 with 2 decimals leaves 8.
                        Int16 keta = (Int16)(size - pos);

                        // When the decimals take all the digits (size 5, pos 5 gives 0) the
                        // definition itself cannot hold any integer part; the catch below turns
                        // this into DAO_00002 with the type and width.
                        if (keta <= 0)
                            throw new System.Exception("整数部の桁数がたりません 整数部=" + keta.ToString());

                        // With no decimal places the whole text must fit in the integer digits, so
                        // a size of 7 accepts 1234567 but rejects 12345678.
                        if (pos == 0)
                        {
                            // IDの桁は文字数ではチェックできない
                            if (keta < value.ToString().Length)
                                err = new object();
                            break;
                        }
                        // Splits on the invariant decimal separator, a single '.', so the integer
                        // part and the fractional part can be measured separately.
                        char point = char.Parse(NumberFormatInfo.InvariantInfo.NumberDecimalSeparator);
                        String[] ketas = value.ToString().Split(point);

                        if (ketas.Length < 0)
                            return null;

                        // Example with size 10 and pos 2 (keta 8): 12345.678 splits into 12345 and
                        // 678; the first fits in 8 digits, the second exceeds 2, so an error
                        // marker is returned.
                        if (keta < ketas[0].Length)
                            err = new object();
                        
                        // A value without a separator yields a single part, so only the
                        // integer-part check applies to it.
                        if (1 < ketas.Length && pos < ketas[1].Length)
                            err = new object();

                        break;
					default:
						return null;
                }
                // null means the value fits or its type is not measured (CHAR, BYTEA and
                // DATETIME); a non-null object means it is too wide.
                return err;
            }
            catch (System.Exception e)
            {
                //	Daoの標準エラーハンドラに渡す
                String msg = "OrMapControl::SizeCheck() 型="
                          + type.ToString()
                          + "(C#型=" + nType.ToString()
                          + "),size(全桁数)=" + size.ToString();
                // The decimal-place count is added to the message only when the packed width
                // carries one.
                if (pos != 0)
                    msg += ",pos(小数点桁)=" + pos.ToString();
                msg += ",value=" + value.ToString()
                        + "  " + e.Message;

                // Every exception inside the check, including the integer-part error above, leaves
                // as DaoBaseException DAO_00002 with the original kept as inner exception.
                throw new DaoBaseException("DAO_00002", msg, e);
            }
        }

		/// <summary>
		/// C#型出力
		/// </summary>
		/// <param name="type">1:400,2:800,4:1800,8:2800</param>
		/// <returns>10:max桁</returns>
		public static CSharpType CTypeConv(ColType type)
        {
            // Starts as STRING so any ColType not named in the switch, such as XMLDOC, maps to
            // STRING.
            CSharpType cs = CSharpType.STRING;
            switch (type)
            {
                case ColType.CHAR:
                    cs = CSharpType.CHAR;
                    break;
                case ColType.VARCHAR:
                    cs = CSharpType.STRING;
                    break;
                case ColType.NED:
                    cs = CSharpType.STRING;
                    break;
                // CIPHERNUM, ID, YMD, HMS, LOGTIME, XML and PASS all map to STRING, so SizeCheck
                // measures them by the length of their text.
                case ColType.CIPHERNUM:
                    cs = CSharpType.STRING;
                    break;
                case ColType.ID:
                    cs = CSharpType.STRING;
                    break;
                case ColType.YMD:
                    cs = CSharpType.STRING;
                    break;
                case ColType.HMS:
                    cs = CSharpType.STRING;
                    break;
                // CLOB maps to BYTEA, which SizeCheck leaves unmeasured.
                case ColType.CLOB:
                    cs = CSharpType.BYTEA;
                    break;
                case ColType.SHORT:
                    cs = CSharpType.SHORT;
                    break;
                case ColType.INT:
                    cs = CSharpType.INT;
                    break;
                case ColType.LONG:
                    cs = CSharpType.LONG;
                    break;
                case ColType.DEC:
                    cs = CSharpType.DEC;
                    break;
                // TIMESTAMP maps to DATETIME, which SizeCheck also leaves unmeasured.
                case ColType.TIMESTAMP:
                    cs = CSharpType.DATETIME;
                    break;
                case ColType.LOGTIME:
                    cs = CSharpType.STRING;
                    break;
                case ColType.XML:
                    cs = CSharpType.STRING;
                    break;
                case ColType.PASS:
                    cs = CSharpType.STRING;
                    break;
            }
            return cs;
        }
		#endregion

		#region 項目追加メソッド

		/// <summary>
		/// 項目名称設定
		/// </summary>
		/// <param name="alias">エイリアス名</param>
		/// <param name="name">項目名</param>
		///
		public void AddSelField(string alias, string name)
        {
            try
            {
                //スタック数チェック
                MapBuffChk();

                //値を設定
                mMapBuff.FieldName.Add(name);
                // Adds only name and alias, leaving FieldType, FieldSize and FieldTable untouched,
                // so a column defined this way has no type or width entry at its index.
                mMapBuff.FieldAlias.Add(alias);
            }
            catch (System.Exception e)
            {
                //	Daoの標準エラーハンドラに渡す
                StringBuilder sb = new StringBuilder();

                // The message names the alias and column and flags a null buffer, so the log shows
                // which definition failed.
                sb.Append("Alias=").Append(alias);
                sb.Append(",name=").Append(name);
                sb.Append("  ");
                if (mMapBuff == null)
                    sb.Append(" mMapBuffがNull ");
                sb.Append(e.Message);

                logger.Error(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name
                        , "DAO_00002", sb.ToString());

                throw new DaoBaseException("DAO_00002", sb.ToString(), e);
            }
        }

        /// <summary>
        /// 項目名称設定
        /// </summary>
        /// <param name="alias">エイリアス名</param>
        /// <param name="name">項目名</param>
        ///
		/// <exception cref="Dao_Exception">SS_000002</exception>
        public void AddSelField(string table, string alias, string name)
        {
            try
            {
                //スタック数チェック
                MapBuffChk();

                //値を設定
                mMapBuff.FieldTable.Add(table);
                // The table is appended together with the name so FieldTable[i] pairs with
                // FieldName[i]; GetFieldName uses it to produce table.name.
                mMapBuff.FieldName.Add(name);
                mMapBuff.FieldAlias.Add(alias);
            }
            catch (System.Exception e)
            {
                //	Daoの標準エラーハンドラに渡す
                StringBuilder sb = new StringBuilder();

                sb.Append("Alias=").Append(alias);
                sb.Append(",name=").Append(name);
                sb.Append("  ");
                if (mMapBuff == null)
                    sb.Append(" mMapBuffがNull ");
                sb.Append(e.Message);

                logger.Error(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name
                        , "DAO_00002", sb.ToString());

                throw new DaoBaseException("DAO_00002", sb.ToString(), e);
            }
        }

        public void SetTableAlias(string table)
        {
            try
            {
                //スタック数チェック
                MapBuffChk();

                //値を設定
                mMapBuff.FieldTable.Clear();
                // Rebuilds FieldTable with one copy of the table per existing field, so every
                // field defined so far is qualified by it; fields added afterwards get no table
                // entry unless they use the three-argument AddSelField.
                for (int i = 0; i < mMapBuff.FieldName.Count; i++)
                    mMapBuff.FieldTable.Add(table);
            }
            catch (System.Exception e)
            {
                //	Daoの標準エラーハンドラに渡す
                logger.Error(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name
                        , "DAO_00002", e.Message);

                throw new DaoBaseException("DAO_00002", e);
            }
        }
        
        /// <summary>
        /// 項目情報設定(型)
        /// </summary>
        /// <param name="alias">エイリアス名</param>
        /// <param name="name">項目名</param>
		/// <param name="val">値</param>
		/// <param name="size">最大桁数(見せかけ桁数)</param>
		/// <param name="type">見せかけ情報定数</param>
		public void AddField(string alias
                            , string name
                            , Int16 size
                            , ColType type)
        {
            // Delegates with 0 decimal places, so the stored width is size × 100 (a size of 8
            // becomes 800).
            AddField(alias, name, size, 0, type);
        }

		/// <summary>
		/// 項目情報設定(型)
		/// </summary>
		/// <param name="alias">エイリアス名</param>
		/// <param name="name">項目名</param>
		/// <param name="val">値</param>
		/// <param name="size">最大桁数(見せかけ桁数)</param>
		/// <param name="pos">小数桁数(見せかけ桁数)</param>
		/// <param name="type">見せかけ情報定数</param>
		public void AddField(string alias
							, string name
							, Int16 size
							, Int16 point
							, ColType type)
        {
            try
            {
				//スタック数チェック
				MapBuffChk();

                //値を設定
                mMapBuff.FieldName.Add(name);
                mMapBuff.FieldAlias.Add(alias);
                mMapBuff.FieldType.Add(type);
                // Packs both numbers into one int: size 10 with 2 decimals becomes 1002; point has
                // to stay below 100, otherwise it spills into the size half when /100 and %100
                // unpack it.
                mMapBuff.FieldSize.Add(size * 100 + point);
            }
            catch (System.Exception e)
            {
                //	Daoの標準エラーハンドラに渡す
                StringBuilder sb = new StringBuilder();

                sb.Append("Alias=").Append(alias);
                sb.Append(",name=").Append(name);
                sb.Append("  ");
                sb.Append(",Type=").Append(type.ToString());
                sb.Append(",Size(桁数×100+小数点桁)=").Append(size.ToString());
                sb.Append("  ");
                if (mMapBuff == null)
                    sb.Append(" mMapBuffがNull ");
                sb.Append(e.Message);

                logger.Error(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name
                        , "DAO_00002", sb.ToString());

                throw new DaoBaseException("DAO_00002", sb.ToString(), e);
            }
        }
        
        
		/// <summary>
		/// MapBuffの存在チェックとIdセット
		/// </summary>
		/// <exception cref="Dao_Exception">SS_000002</exception>
		private void MapBuffChk()
        {
            // Called first by the Add and key methods and by IdxCheck, so a missing buffer is
            // reported as DAO_00002 rather than as a NullReferenceException.
            if (mMapBuff == null)
            {
				string err = "mMapBuffがnullです。"
                        + "Dsippseが実行された可能性があります。";
                throw new DaoBaseException("DAO_00002", err);
            }
        }
		#endregion

		#region 項目値設定メソッド

		/// <summary>
		/// 任意型の値を追加(※内部用なので直接使わないでください)
		/// </summary>
		/// <param name="alias">エイリアス名</param>
		/// <param name="value">値</param>
		/// <exception cref="Dao_Exception">SS_000002</exception>
		internal void AddValue(string alias, object value)
        {
            // The object actually stored; it starts as the caller's value and is replaced only for
            // DEC in TEXT mode, XML and PASS, while both checks below measure the original value.
            object addValue = value;
            // Starts at -1 outside the try so the error message shows -1 when the failure happens
            // before the index is read.
            int idx = -1;

            try
            {
				//存在チェック
				MapBuffChk();

				//現在のインデックスを取得
				idx = mMapBuff.FieldValue.Count;

                //項目エイリアスチェック
                if (mMapBuff.FieldAlias.Count < idx)
                {
                    string err = "項目不正：Alias=" + alias
                        + ",idx=" + idx.ToString();
                    logger.Error(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name
                          , "DAO_00002", err);

                    throw new DaoBaseException("DAO_00002", err);
                }

                // Values must arrive in definition order: with fields A then B defined, adding a
                // value for B first finds A at index 0 and fails. The alias comparison is
                // case-sensitive.
                if (!mMapBuff.FieldAlias[idx].Equals(alias))
                {
                    string err = "値を設定する順序が不正です。："
                                + "StackAlias=" + mMapBuff.FieldAlias[idx]
                                + ",Alias=" + alias
                                + ",idx=" + idx.ToString();
                    logger.Error(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name
                          , "DAO_00002", err);

                    throw new DaoBaseException("DAO_00002", err);
                }

                // Packed width and type of the matched definition, shared by both checks below.
                int fieldFormat = mMapBuff.FieldSize[idx];
                ColType fieldType = mMapBuff.FieldType[idx];

                
				//TypeSizeCheck(フィールドの最大桁数,フィールドの型名)
                //mapbuffに定義された型名のそれぞれの最大桁数が、引数で渡されたフィールドの最大桁数を超えていないか調べる。超えていたらその最大桁数、超えていなければ0を返す。
				//もし最大桁数を超えていたら下のエラーを出力。
                int err1 = TypeSizeCheck(fieldFormat, fieldType);

				// A non-zero result is the type's limit that the declared digit count exceeded;
				// this check runs even when IsCheckSize is false.
				if (0 < err1)
                {
                    string err = "有効桁エラー：Alias=" + alias
                        + ",Type=" + fieldType.ToString()
                        + ",Size=" + (fieldFormat / 100).ToString()
                        + " (有効桁=" + err1.ToString() + ")  ";
                    logger.Error(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name
                          , "DAO_00002", err);

                    throw new DaoBaseException("DAO_00002", err);
                }

                if (IsCheckSize)
                {
                    // Checks the caller's original value against the declared width; a non-null
                    // result means it is too wide.
                    if (SizeCheck(fieldFormat, fieldType, value) != null)
                    {
                        int size2 = fieldFormat / 100;
                        int point = fieldFormat % 100;
                        string err = "桁オーバー：Alias=" + mMapBuff.FieldAlias[idx]
                                    + ",Name=" + mMapBuff.FieldName[idx]
                                    + ",Type=" + fieldType.ToString()
                                    + ",Size(全桁)=" + size2.ToString();
                        if (point != 0)
                            err += ",pos(小数点)=" + point.ToString();
                        // PASS values are replaced by asterisks in the message so the password
                        // text is not written to the log.
                        err += ",value=" + (ColType.PASS == fieldType ? "********" : value.ToString());
                        logger.Error(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name
                          , "DAO_00002", err);

                        throw new DaoBaseException("DAO_00002", err);
                    }
                }

				//テキストの場合はシンプル暗号に変換
				if (mMapBuff.DataOutMode == OutMode.TEXT)
				{
					// In TEXT mode only DEC values are converted, from their string form, through
					// UtilDao.SetSimpleCip; every other type keeps the caller's object at this
					// step.
					if (ColType.DEC == fieldType)
						addValue = UtilDao.SetSimpleCip(value.ToString());
				}

				//2013/04/05 追加
				//-> ＸＭＬは文字列として入力する
				if (ColType.XML == fieldType)
					addValue = value.ToString();
						
				//2013/04/25 追加
				//-> パスワードは文字列として入力する
				if (ColType.PASS == fieldType)
					addValue = value.ToString();
			}
            catch (System.Exception e)
            {
                //	Daoの標準エラーハンドラに渡す
                string err = "Err ：Alias=" + alias
                        + ",Idx=" + idx.ToString()
                        + "  " + (mMapBuff == null ? "(MapBuff=null)   " : "");
                // Errors raised inside the try, including the DaoBaseExceptions above, are logged
                // again here and wrapped with the alias and index.
                err += e.Message;

                logger.Error(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name
                        , "DAO_00002", err);

                throw new DaoBaseException("DAO_00002", err, e);
            }

            //値を設定
            try
            {
                // Appended only after every check passed, so a rejected value leaves
                // FieldValue.Count unchanged and the same alias can be tried again.
                mMapBuff.FieldValue.Add(addValue);
            }
            catch (System.Exception e)
            {
                //	Daoの標準エラーハンドラに渡す
                string err = "Err ：Alias=" + alias
                        + ",Idx=" + idx.ToString()
                        + "  " + e.Message;

                logger.Error(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name
                        , "DAO_00002", err);

                throw new DaoBaseException("DAO_00002", err, e);
            }

        }

        /// <summary>
        /// String任意型を追加
        /// </summary>
        /// <param name="alias">エイリアス名</param>
        /// <param name="value">値</param>
        public void AddValueString(string alias, string sField)
        {
            // Tabs become the two characters backslash and t, then line breaks are dropped: a,
            // TAB, b, CR, LF, c is stored as a\tbc. CRLF is removed before LF, and a lone CR is
            // kept.
            String str = sField.Replace("\t", "\\t");
            str = str.Replace("\r\n", "");
            str = str.Replace("\n", "");
            AddValue(alias, str);
		}

		/// <summary>
		/// String任意型を追加
		/// </summary>
		/// <param name="alias">エイリアス名</param>
		/// <param name="value">値</param>
		public void AddValueStringChar(string alias, string sField)
        {
            // Stores the string unchanged, without the tab and line-break rewriting that
            // AddValueString applies.
            AddValue(alias, sField);
        }

		/// <summary>
		/// char任意型の値を追加
		/// </summary>
		/// <param name="alias">エイリアス名</param>
		/// <param name="value">値</param>
		public void AddValueChar(string alias, char cField)
        {
            // Stored as a boxed char, the form GetFieldChar casts back.
            AddValue(alias, cField);
        }

        /// <summary>
        /// Int任意型の値を追加
        /// </summary>
        /// <param name="alias">エイリアス名</param>
        /// <param name="value">値</param>
        public void AddValueInt(string alias, int iField)
        {
            // Boxes the int, so GetFieldInt can unbox it later; reading it back through
            // GetFieldLong or GetFieldShort would fail the unboxing cast.
            AddValue(alias, iField);
        }

        public void AddValueShort(string alias, Int16 nField)
        {
            // Stored as a boxed Int16, matching the cast in GetFieldShort.
            AddValue(alias, nField);
        }

        /// <summary>
        /// Int任意型の値を追加
        /// </summary>
        /// <param name="alias">エイリアス名</param>
        /// <param name="value">値</param>
        public void AddValueLong(string alias, long lField)
        {
            // Stored as a boxed long, matching the cast in GetFieldLong.
            AddValue(alias, lField);
        }

        /// <summary>
        /// Double任意型の値を追加
        /// </summary>
        /// <param name="alias">エイリアス名</param>
        /// <param name="value">値</param>
        public void AddValueDecimal(string alias, decimal decField)
        {
            // The decimal is passed on unchanged; for a DEC column in TEXT mode AddValue stores
            // the result of UtilDao.SetSimpleCip on its string form instead.
            AddValue(alias, decField);
        }

		/// <summary>
		/// Date型の値を追加
		/// </summary>
		/// <param name="alias">エイリアス名</param>
		/// <param name="value">値</param>
		public void AddValueDate(string alias, string sField)
        {
            // Dates are stored as the caller's strings and read back as strings by GetFieldDate.
            AddValue(alias, sField);
        }

		/// <summary>
		/// Date型の値を追加
		/// </summary>
		/// <param name="alias">エイリアス名</param>
		/// <param name="value">値</param>
		public void AddValueTime(string alias, string sField)
        {
            // Times are stored as strings as well, read back by GetFieldTime.
            AddValue(alias, sField);
        }

		/// <summary>
		/// Date型の値を追加
		/// </summary>
		/// <param name="alias">エイリアス名</param>
		/// <param name="value">値</param>
		public void AddValueDateTime(string alias, DateTime dField)
        {
            // Stored as a boxed DateTime for GetFieldTimestamp.
            AddValue(alias, dField);
        }

		/// <summary>
		/// バイナリ型の値を追加
		/// </summary>
		/// <param name="alias">エイリアス名</param>
		/// <param name="value">値</param>
		public void AddValueBytea(string alias, byte[] bField)
        {
            // CLOB and other BYTEA-mapped columns get no width measurement in SizeCheck.
            AddValue(alias, bField);
        }

		/// <summary>
		/// フラグ型の値を追加
		/// </summary>
		/// <param name="alias">エイリアス名</param>
		/// <param name="value">値</param>
		public void AddValueFlag(string alias, char cField)
        {
            // Flags share the char form with AddValueChar; GetFieldFlag casts the stored value
            // back to char.
            AddValue(alias, cField);
        }

		/// <summary>
		/// ログ型（ユーザ）の値を追加
		/// </summary>
		/// <param name="alias">エイリアス名</param>
		/// <param name="value">値</param>
		public void AddValueLogUser(string alias, string sUser)
        {
            AddValue(alias, sUser);
        }

		/// <summary>
		/// ログ型（時間）の値を追加
		/// </summary>
		/// <param name="alias">エイリアス名</param>
		/// <param name="value">値</param>
		public void AddValueLogTime(string alias, DateTime dDate)
        {
            // Stored as a boxed DateTime, which GetFieldLogTime reads through GetFieldTimestamp.
            AddValue(alias, dDate);
        }

		/// <summary>
		/// パスワード型の値を追加
		/// </summary>
		/// <param name="alias">エイリアス名</param>
		/// <param name="value">値</param>
		public void AddValuePassword(string alias, string sPass)
        {
            // For a PASS column AddValue stores the string form and masks the value in width-error
            // messages.
            AddValue(alias, sPass);
        }

		/// <summary>
		/// 最小単位１も取扱可能な暗号化された数値型の値を追加
		/// </summary>
		/// <param name="alias">エイリアス名</param>
		/// <param name="value">値</param>
		public void AddValueCipnum(string alias, decimal decField)
        {
            // Converts the decimal with ToString before storing, so the column holds text and its
            // width check measures the string length.
            string strField = decField.ToString();
            AddValue(alias, strField);
        }

        
        /// <summary>
        /// テキスト型の値を追加
        /// </summary>
        /// <param name="alias">エイリアス名</param>
        /// <param name="value">値</param>
        public void AddValueText(string alias, string txtField)
        {
            // ※CC14SPで、改行を含んだ内容のデータ移行
            // テキストモードの場合
            String str = txtField.Replace("\t", "\\t");
            // CRLF is replaced before lone LF so each line break becomes exactly one literal \r\n;
            // in the other order a CRLF would become a CR followed by the literal text.
            str = str.Replace("\r\n", "\\r\\n");
            str = str.Replace("\n", "\\r\\n");
            AddValue(alias, str);
        }

        /// <summary>
        /// XML型の値を追加
        /// </summary>
        /// <param name="alias">エイリアス名</param>
        /// <param name="value">値</param>
        public void AddValueXml(string alias, string sField)
        {
            // Stored as given; AddValue converts XML-typed values to their string form.
            AddValue(alias, sField);
        }

		#endregion

		#region 並び順追加メソッド

		/// <summary>
		/// ソート順を設定(ソートされたデータを取得する際に使用)
		/// </summary>
		/// <param name="name">項目名</param>
		/// <param name="asc">資産順のオプション</param>
		/// <exception cref="Dao_Exception">SS_000002</exception>
		private void AddOrderFacade(string name, Sort asc)
        {
			//存在チェック
			MapBuffChk();

            // AddOrderDesc("CODE") stores "-CODE" and AddOrder("CODE") stores "+CODE"; the prefix
            // is always one character, which GetOrderName relies on when it strips it.
            mMapBuff.OrderName.Add(asc == Sort.DESC ? ("-" + name) : ("+" + name));
        }

        /// <summary>
        /// ソート順を設定(ソートされたデータを取得する際に使用)
        /// </summary>
        /// <param name="name">項目名</param>
        public void AddOrder(string name)
        {
            // Ascending entries carry "+", which GetOrderSort turns into an empty suffix.
            AddOrderFacade(name, Sort.ASC);
        }

        /// <summary>
        /// ソート順を設定(ソートされたデータを取得する際に使用)
        /// 降順
        /// </summary>
        /// <param name="name">項目名</param>
        public void AddOrderDesc(string name)
        {
            // Descending entries carry "-", which GetOrderSort turns into " DESC ".
            AddOrderFacade(name, Sort.DESC);
        }
        #endregion

        #region キー情報追加メソッド

        /// <summary>
        /// キー情報
        /// </summary>
        /// <param name="alias">エイリアス名</param>
        /// <param name="name">項目名</param>
        /// <param name="val">値</param>
        /// <param name="size">最大格数</param>
        /// <param name="type">見せかけ型定数</param>
        public void AddKey(string alias, string table, string name
                            , Int16 size
                            , ColType type)
        {
            // Passes 0 decimal places and keeps the given table.
            AddKey(alias, table, name, size, 0, type);
        }

		/// <summary>
		/// キー情報
		/// </summary>
		/// <param name="alias">エイリアス名</param>
		/// <param name="name">項目名</param>
		/// <param name="val">値</param>
		/// <param name="size">最大格数</param>
		/// <param name="type">見せかけ型定数</param>
		public void AddKey(string alias, string name
							, Int16 size
							, ColType type)
        {
            // No table: KeyTable receives no entry for this key, so GetKeyName returns the bare
            // name at its index.
            AddKey(alias, null, name, size, 0, type);
        }

		/// <summary>
		/// キー情報
		/// </summary>
		/// <param name="alias">エイリアス名</param>
		/// <param name="name">項目名</param>
		/// <param name="val">値</param>
		/// <param name="size">最大格数</param>
		/// <param name="pos">小数桁数</param>
		/// <param name="type">見せかけ型定数</param>
		public void AddKey(string alias, string name
							, Int16 size
							, Int16 point
							, ColType type)
        {
            // Keeps the decimal places but adds no table entry.
            AddKey(alias, null, name, size, point, type);
        }

		/// <summary>
		/// キー情報
		/// </summary>
		/// <param name="alias">エイリアス名</param>
		/// <param name="name">項目名</param>
		/// <param name="val">値</param>
		/// <param name="size">最大格数</param>
		/// <param name="pos">小数桁数</param>
		/// <param name="type">見せかけ型定数</param>
		public void AddKey(string alias, string table, string name
                            , Int16 size
                            , Int16 point
                            , ColType type)
        {
            try
            {
				//存在チェック
				MapBuffChk();

                // KeyTable grows only when a table is given while the other key lists grow on
                // every call, so the prefix in GetKeyName lines up by index only when all keys or
                // none carry a table.
                if (table != null)
                    mMapBuff.KeyTable.Add(table);
                mMapBuff.KeyName.Add(name);
                mMapBuff.KeyType.Add(type);
                mMapBuff.KeyAlias.Add(alias);
                // Same packing as fields: size × 100 + decimals.
                mMapBuff.KeySize.Add(size * 100 + point);
                // ※セットEQでは不要なため、変更
                if (mMapBuff.OrderOption == true)
                {
                    // When OrderOption is set, each key also becomes an ascending sort column,
                    // appended after any orders already added.
                    if (table != null)
                        mMapBuff.OrderTable.Add(table);
                    mMapBuff.OrderName.Add("+" + name);
                }
            }
            catch (System.Exception e)
            {
                //	Daoの標準エラーハンドラに渡す
                string msg = "Err ：Alias=" + alias
                        + ",Name=" + name
                        + ",Type=" + type.ToString()
                        + ",Size=" + size.ToString()
                        + "  " + e.Message;

                logger.Error(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name
                        , "DAO_00002", msg);

                throw new DaoBaseException("DAO_00002", msg,e);
            }

        }

        /// <summary>
        /// キー情報
        /// </summary>
		/// <param name="name">項目名</param>
        public void DelKey(string name)
        {
            try
            {
				//存在チェック
				MapBuffChk();

                //名称をキーに検索
                int idx = -1;
                // Only the first key with a matching name is removed; the comparison is
                // case-sensitive.
                for (int i = 0; i < mMapBuff.KeyName.Count; i++)
                {
                    //同じ項目名称が見つたら、そのインデックスを保存
                    if (mMapBuff.KeyName[i].Equals(name))
                    {
                        idx = i;
                        break;
                    }
                }

                //見つからない場合は処理終了
                if (idx < 0)
                    return;

                //項目情報を除去
                if(mMapBuff.KeyTable.Count > 0)
                    mMapBuff.KeyTable.RemoveAt(idx);
                // Removes the entry at the same index from each key list so they stay aligned;
                // KeyValue must already hold a value there. Sort entries that AddKey appended for
                // this key stay in OrderName.
                mMapBuff.KeyName.RemoveAt(idx);
                mMapBuff.KeyType.RemoveAt(idx);
                mMapBuff.KeyAlias.RemoveAt(idx);
                mMapBuff.KeySize.RemoveAt(idx);
                mMapBuff.KeyValue.RemoveAt(idx);
            }
            catch (System.Exception e)
            {
                //	Daoの標準エラーハンドラに渡す
                string msg = "Err ：Name=" + name 
                        + "   " + e.Message;

                logger.Error(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name
                        , "DAO_00002", msg);

                throw new DaoBaseException("DAO_00002", msg, e);
            }


        }

		/// <summary>
		/// 任意型の値を追加
		/// </summary>
		/// <param name="alias">エイリアス名</param>
		/// <param name="value">値</param>
		private void AddKeyValue(string alias, object value)
        {
            try
            {
				//存在チェック
				MapBuffChk();

                //現在のインデックスを取得
                int idx = mMapBuff.KeyValue.Count;

                //項目エイリアスチェック
                if (mMapBuff.KeyName.Count < idx)
                {
                    String err = "インデックスエラー：Alias=" + alias
                        + ",idx=" + idx.ToString();
                    //	Daoの標準エラーハンドラに渡す
                    logger.Error(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name
                          , "DAO_00002", err);

                    throw new DaoBaseException("DAO_00002", err);
                }

                // Key values follow the same rule as field values: the n-th AddKeyValue call must
                // name the alias of the n-th AddKey.
                if (!mMapBuff.KeyAlias[idx].Equals(alias))
                {
                    String err = "値を設定する順序が不正です。：StackKeyName="
                            + mMapBuff.KeyName[idx]
                            + ",Alias=" + alias
                            + ",idx=" + idx.ToString();
                    //	Daoの標準エラーハンドラに渡す
                    logger.Error(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name
                          , "DAO_00002", err);

                    throw new DaoBaseException("DAO_00002", err);
                }

                ColType keyType = mMapBuff.KeyType[idx];
                // KeySize holds the packed size × 100 + decimals and is cast to Int16 before being
                // passed to SizeCheck.
                Int16 keyLength = (Int16)mMapBuff.KeySize[idx];

                // Unlike AddValue, no TypeSizeCheck is made here and the value is later stored
                // without any conversion.
                if (IsCheckSize)
                {
                    if (SizeCheck(keyLength, keyType, value) != null)
                    {
                        // The message reports the packed width and the length of the value's text
                        // so the two can be compared in the log.
                        String err = "桁オーバー：name=" + mMapBuff.KeyName[idx]
                                    + ",Alias=" + alias
                                    + ",Type=" + keyType.ToString()
                                    + ",Size(100倍)=" + keyLength.ToString()
                                    + ",値ｻｲｽﾞ(文字変換後)=" + value.ToString().Length.ToString();
                        //	Daoの標準エラーハンドラに渡す
                        logger.Error(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name
                            , "DAO_00002", err);

                        throw new DaoBaseException("DAO_00002", err);
                    }
                }
            }
            catch (System.Exception e)
            {
                //	Daoの標準エラーハンドラに渡す
                String err = "Err ：Alias=" + alias
                        + "   " + e.Message;
                logger.Error(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name
                        , "DAO_00002", err);

                throw new DaoBaseException("DAO_00002", err, e);

            }

            //値を設定
            try
            {
                // Appended only after the checks, so a rejected key value can be added again for
                // the same alias.
                mMapBuff.KeyValue.Add(value);
            }
            catch (System.Exception e)
            {
                //	Daoの標準エラーハンドラに渡す
                string err = "Err ：Alias=" + alias
                        + "  " + e.Message;

                logger.Error(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name
                        , "DAO_00002", err);

                throw new DaoBaseException("DAO_00002", err, e);
            }

        }

		/// <summary>
		/// 任意型を追加
		/// </summary>
		/// <param name="alias">エイリアス名</param>
		/// <param name="value">値</param>
		public void AddKeyValueString(string alias, string sKey)
        {
            // Passed on unchanged; a string key is measured by its length in SizeCheck.
            AddKeyValue(alias, sKey);

        }

		/// <summary>
		/// 任意型を追加
		/// </summary>
		/// <param name="alias">エイリアス名</param>
		/// <param name="value">値</param>
		public void AddKeyValueStringChar(string alias, string sKey)
        {
            AddKeyValue(alias, sKey);
        }

		/// <summary>
		/// int任意型の値を追加
		/// </summary>
		/// <param name="alias">エイリアス名</param>
		/// <param name="value">値</param>
		public void AddKeyValueInt(string alias, int iKey)
        {
            // Boxed int; GetKeyValue returns it as an object.
            AddKeyValue(alias, iKey);
        }

        public void AddKeyValueShort(string alias, Int16 nKey)
        {
            // Stored as a boxed Int16.
            AddKeyValue(alias, nKey);
        }

        /// <summary>
        /// int任意型の値を追加
        /// </summary>
        /// <param name="alias">エイリアス名</param>
        /// <param name="value">値</param>
        public void AddKeyValueLong(string alias, long lKey)
        {
            // Stored as a boxed long.
            AddKeyValue(alias, lKey);
        }

        /// <summary>
        /// double任意型の値を追加
        /// </summary>
        /// <param name="alias">エイリアス名</param>
        /// <param name="value">値</param>
        public void AddKeyValueDecimal(string alias, decimal decKey)
        {
            // A DEC key gets the integer-part and decimal-part checks of SizeCheck but, unlike
            // field values, no TEXT-mode conversion.
            AddKeyValue(alias, decKey);
        }

		/// <summary>
		/// char任意型の値を追加
		/// </summary>
		/// <param name="alias">エイリアス名</param>
		/// <param name="value">値</param>
		public void AddKeyValueChar(string alias, char cKey)
        {
            // Stored as a boxed char; SizeCheck does not measure CHAR-mapped keys.
            AddKeyValue(alias, cKey);
        }
		#endregion


		#region インデックス設定メソッド

		/// <summary>
		/// インデックス追加
		/// 使用順番＝追加順
		/// </summary>
		/// <param name="no">追加インデックス(1～3)</param>
		/// <param name="name">項目名称</param>
		/// <exception cref="Exception">1～2</exception>
		/// <exception cref="Dao_Exception">SS_000002</exception>
		public void AddIndex(int no, string name)
        {
            try
            {
				//存在チェック
				MapBuffChk();

                //指定されたインデックスが１～３以外だったらエラー
                if (no < 1 || no > 3)
                    throw new System.Exception("インデックスキーの設定　インデックスは１～３までr ：Name=" + name
                                                + ",index=" + no.ToString());

                // Index numbers 1 to 3 map to IndexName[0] to [2]; each call appends one column,
                // so the column order of an index is the call order.
                int idx = no - 1;
                mMapBuff.IndexName[idx].Add(name);
            }
            catch (System.Exception e)
            {
                //	Daoの標準エラーハンドラに渡す
                logger.Error(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name
                        , "DAO_00002", e.Message);

                throw new DaoBaseException("DAO_00002", e.Message, e);
            }

        }

		/// <summary>
		/// インデックス追加オプション
		/// </summary>
		/// <param name="no">インデックス(1～2)</param>
		/// <param name="unique">ユニークオプション</param>
		/// <exception cref="Exception">1～2</exception>
		/// <exception cref="Dao_Exception">SS_000002</exception>
		public void AddIndexUnique(int no, bool unique)
        {
            try
            {
                //存在チェック
				MapBuffChk();

                //指定されたインデックスが１～３以外だったらエラー
                if (no < 1 || no > 3)
                    throw new System.Exception("インデックスユニークオプションの設定　インデックスは１～３まで "
                                                + "：index=" + no.ToString());

                int idx = no - 1;
                // Stores "UNIQUE" or an empty string per index slot; a later call for the same
                // number overwrites the earlier setting.
                mMapBuff.IndexInfo[idx] = (unique) ? "UNIQUE" : "";
            }
            catch (System.Exception e)
            {
                //	Daoの標準エラーハンドラに渡す
                logger.Error(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name
                        , "DAO_00002", e.Message);

                throw new DaoBaseException("DAO_00002", e.Message, e);
            }

        }

		#endregion

		#region 項目情報取得メソッド

		/// <summary>
		/// 項目名取得
		/// </summary>
		/// <param name="idx">インデックスの位置</param>
		/// <returns>項目名</returns>
		/// <exception cref="Dao_Exception">SS_000002</exception>
		public string GetFieldName(int idx)
        {
            IdxCheck(idx, mMapBuff.FieldName.Count, "GetFieldName()");
            // Qualifies the name only when a FieldTable entry exists at this index and is
            // non-empty: table T and name CODE give T.CODE, otherwise just CODE.
            if (mMapBuff.FieldTable.Count > idx && mMapBuff.FieldTable[idx].Length > 0)
                return mMapBuff.FieldTable[idx] + "." + mMapBuff.FieldName[idx];
            else
                return mMapBuff.FieldName[idx];
        }

		/// <summary>
		/// 項目タイプ取得
		/// </summary>
		/// <param name="idx">インデックスの位置</param>
		/// <returns>項目タイプ</returns>
		/// <exception cref="Dao_Exception">SS_000002</exception>
		public ColType GetFieldType(int idx)
        {
            IdxCheck(idx, mMapBuff.FieldType.Count, "GetFieldType()");

            return mMapBuff.FieldType[idx];
        }

		/// <summary>
		/// useBindValue=項目名を取得
		/// </summary>
		/// <param name="idx">インデックスの位置</param>
		/// <returns>項目名</returns>
		/// <exception cref="Dao_Exception">SS_000002</exception>
		public string GetFieldParamName(int idx)
        {
            IdxCheck(idx, mMapBuff.FieldName.Count, "GetFieldParamName()");

			//2013/04/08 変更
			//Private OrMapBuffer mMapBuff ->　変数 mMapBuf があるのでプロパティ MapBuff を使用するように変更する
            DbControl ctrl = MapBuff.Area.GetCtrl(MapBuff.GroupId);
            // The DbControl for the buffer's GroupId supplies the parameter prefix; an XMLDOC
            // field on an Http system is wrapped as XMLPARSE(DOCUMENT prefix+name), any other
            // field is just prefix+name.
            if (this.GetFieldType(idx) == ColType.XMLDOC && ctrl.DbSystem == DbSystem.Http)
                return "XMLPARSE(DOCUMENT " + ctrl.ParamSign + mMapBuff.FieldName[idx] + ")";
            return ctrl.ParamSign + mMapBuff.FieldName[idx];
        }

		/// <summary>
		/// 項目有効値取得
		/// </summary>
		/// <param name="idx">インデックスの位置</param>
		/// <returns>項目値</returns>
		/// <exception cref="Dao_Exception">SS_000002</exception>
		public object GetFieldValue(int idx)
        {
            // Bounds are checked against FieldValue, so this fails until a value has been added
            // for idx.
            IdxCheck(idx, mMapBuff.FieldValue.Count, "GetFieldValue()");
            return mMapBuff.FieldValue[idx];
        }

		/// <summary>
		/// 項目有効桁数取得
		/// </summary>
		/// <param name="idx">インデックスの位置</param>
		/// <returns>項目値</returns>
		/// <exception cref="Dao_Exception">SS_000002</exception>
		public int GetFieldSize(int idx)
        {
            IdxCheck(idx, mMapBuff.FieldSize.Count, "GetFieldSize()");

            // A packed 1002 returns 10 here and 2 from GetFieldPoint.
            return mMapBuff.FieldSize[idx] / 100;
        }

		/// <summary>
		/// 項目有効桁数取得
		/// </summary>
		/// <param name="idx">インデックスの位置</param>
		/// <returns>項目値</returns>
		/// <exception cref="Dao_Exception">SS_000002</exception>
		public int GetFieldPoint(int idx)
        {
            IdxCheck(idx, mMapBuff.FieldSize.Count, "GetFieldPoint()");

            return mMapBuff.FieldSize[idx] % 100;
        }

		/// <summary>
		/// 項目エイリアス名
		/// </summary>
		/// <param name="idx">インデックスの位置</param>
		/// <returns>エイリアス名</returns>
		public string GetFieldAlias(int idx)
        {
            // Returns an empty string past the end instead of raising DAO_00002 like the other
            // getters.
            if (idx < mMapBuff.FieldAlias.Count)
                return mMapBuff.FieldAlias[idx];
            else
                return "";
        }

		/// <summary>
		/// キー項目名
		/// </summary>
		/// <param name="idx">インデックスの位置</param>
		/// <returns>項目</returns>
		/// <exception cref="Dao_Exception">SS_000002</exception>
		public string GetKeyName(int idx)
        {
            IdxCheck(idx, mMapBuff.KeyName.Count, "GetKeyName()");
            // Same table qualification rule as GetFieldName, using KeyTable, which may be shorter
            // than KeyName.
            if (mMapBuff.KeyTable.Count > idx && mMapBuff.KeyTable[idx].Length > 0)
                return mMapBuff.KeyTable[idx] + "." + mMapBuff.KeyName[idx];
            else
                return mMapBuff.KeyName[idx];
        }

		/// <summary>
		/// シークのuseBindValue=項目取得
		/// </summary>
		/// <param name="idx">インデックスの位置</param>
		/// <returns>項目</returns>
		/// <exception cref="Dao_Exception">SS_000002</exception>
		public string GetKeyParamName(int idx)
        {
            IdxCheck(idx, mMapBuff.KeyName.Count, "GetKeyParamName()");
			//2013/04/08 変更
			//Private OrMapBuffer mMapBuff ->　変数 mMapBuf があるのでプロパティ MapBuff を使用するように変更する
            return MapBuff.Area.GetCtrl(MapBuff.GroupId).ParamSign
                        + mMapBuff.KeyName[idx] + "_KEY";
        }
        public string GetKeyParamNameEx(int idx)
        {
            IdxCheck(idx, mMapBuff.KeyName.Count, "GetKeyParamName()");
            // Same name as GetKeyParamName without the database parameter prefix; the error label
            // still reads GetKeyParamName().
            return mMapBuff.KeyName[idx] + "_KEY";
        }
        /// <summary>
        /// キー項目值
        /// </summary>
        /// <param name="idx">項目値</param>
        /// <returns></returns>
        public object GetKeyValue(int idx)
        {
            IdxCheck(idx, mMapBuff.KeyValue.Count, "GetKeyValue()");
            return mMapBuff.KeyValue[idx];
        }

		/// <summary>
		/// 並び順ソート
		/// </summary>
		/// <param name="idx">インデックスの位置</param>
		/// <returns></returns>
		/// <exception cref="Dao_Exception">SS_000002</exception>
		public string GetOrderSort(int idx)
        {
            IdxCheck(idx, mMapBuff.OrderName.Count, "GetOrderSort()");

            // Only "-" gives " DESC ", spaces included so it can be appended directly; "+" gives
            // an empty string because ascending is the SQL default.
            if (mMapBuff.OrderName[idx].Substring(0, 1) == "-")
                return " DESC ";
            else
                return "";
        }

		/// <summary>
		/// 並び順項目
		/// </summary>
		/// <param name="idx">インデックスの位置</param>
		/// <returns>項目</returns>
		/// <exception cref="Dao_Exception">SS_000002</exception>
		public string GetOrderName(int idx)
        {
            IdxCheck(idx, mMapBuff.OrderName.Count, "GetOrderName()");
            // Drops the one-character direction prefix, so "-CODE" becomes CODE; a non-empty
            // OrderTable entry at the same index then adds the table qualifier.
            string ret = mMapBuff.OrderName[idx].Substring(1,
                mMapBuff.OrderName[idx].Length - 1);
            if (mMapBuff.OrderTable.Count > idx && mMapBuff.OrderTable[idx].Length > 0)
                return mMapBuff.OrderTable[idx] + "." + ret;
            else
                return ret;
        }

		/// <summary>
		/// 項目数
		/// </summary>
		/// <returns>項目数</returns>
		/// <exception cref="Dao_Exception">SS_000002</exception>
		public int FieldCount
        {
            // Number of defined fields, not of values added so far.
            get { return mMapBuff.FieldName.Count; }
        }

		/// <summary>
		/// テーブル定義件数
		/// </summary>
		/// <returns>テーブル定義件数</returns>
		/// <exception cref="Dao_Exception">SS_000002</exception>
		public int AddFieldCount
        {
            // Counts the AddField entries; the GetAddField… methods check their index against
            // AddCount instead.
            get { return mMapBuff.AddField.Count; }
        }

		/// <summary>
		/// キー項目数
		/// </summary>
		/// <returns>キー項目数</returns>
		/// <exception cref="Dao_Exception">SS_000002</exception>
		public int KeyCount
        {
            get { return mMapBuff.KeyName.Count; }
        }

		/// <summary>
		/// 並び順項目数
		/// </summary>
		/// <returns>並び順項目数項目数</returns>
		/// <exception cref="Dao_Exception">SS_000002</exception>
		public int OrderCount
        {
            get { return mMapBuff.OrderName.Count; }
        }

		/// <summary>
		/// インデックスの存在チェック
		/// </summary>
		/// <param name="idx">指定インデックス</param>
		/// <param name="max">インデックスの最大値</param>
		/// <exception cref="Dao_Exception">SS_000002</exception>
		private void IdxCheck(int idx, int max, string func)
        {
			//存在チェック
			MapBuffChk();

            // A max of 0 gets its own message, since the list is empty and no index can be valid.
            if (idx >= max)
            {
                string err = func + " ";
                if (max == 0)
                    err += " MapBuffに項目が設定されていません。(SetFieldsが実行されていないなど)";
                else
                    err += " 指定されたIdが見つかりません。:Id=" + idx.ToString()
                        + ",MaxId=" + max.ToString();

                //	Daoの標準エラーハンドラに渡す
                logger.Error(GetType().Name, func
                        , "DAO_00002", err);

                // Logged under the caller's name passed in func, then raised as DAO_00002.
                throw new DaoBaseException("DAO_00002", err);
            }
        }

        /// <summary>
        /// 管理テーブル定義項目名取得
        /// </summary>
        /// <param name="idx">配列Index</param>
        /// <returns>管理テーブル定義項目名</returns>
        public string GetAddFieldName(int idx)
        {
            // The range is checked against AddCount, and the name is read from AddField.ColName.
            IdxCheck(idx, mMapBuff.AddCount, "GetAddFieldName()");

            return mMapBuff.AddField.ColName[idx];
        }



        /// <summary>
        /// 管理テーブル定義項目データ型取得
        /// </summary>
        /// <param name="idx">配列Index</param>
        /// <returns>管理テーブル定義項目データ型</returns>
        public ColType GetAddFieldType(int idx)
        {
            IdxCheck(idx, mMapBuff.AddCount, "GetAddFieldType()");

            return mMapBuff.AddField.ColType[idx];
        }



        /// <summary>
        /// 管理テーブル定義桁数取得
        /// </summary>
        /// <param name="idx">配列Index</param>
        /// <returns>管理テーブル定義桁数</returns>
        public int GetAddFieldSize(int idx)
        {
            IdxCheck(idx, mMapBuff.AddCount, "GetAddFieldSize()");

            int size = mMapBuff.AddField.ColLen[idx];
            // A positive ColLen is packed and returns its digit part (1002 gives 10); zero or a
            // negative value is returned unchanged.
            if (size > 0)
                return (size / 100);
            else
                return (size);
        }

        /// <summary>
        /// 管理テーブル定義小数点以下桁数取得
        /// </summary>
        /// <param name="iIdx">配列Index</param>
        /// <returns>管理テーブル定義小数点以下桁数</returns>
        public int GetAddFieldPoint(int idx)
        {
            IdxCheck(idx, mMapBuff.AddCount, "GetAddFieldPoint()");

            int size = mMapBuff.AddField.ColLen[idx];
            // For a positive ColLen the decimal part is returned (1002 gives 2); zero or negative
            // passes through as is, the same rule as GetAddFieldSize.
            if (size > 0)
                return ((short)(size % 100));
            else
                return (size);
        }

        /// <summary>
        /// Indexと引数名のチェックをして値を取得する
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="name">項目名</param>
        /// <returns></returns>
        public object GetMapField(int id, string name)
        {
            if (id < 0 || mMapBuff.FieldAlias.Count < id)
            {
                string err = "GetMapFieldで指定されたIdが見つかりません。:Id=" + id.ToString() +
                            ",MaxId=" + mMapBuff.FieldAlias.Count.ToString();
                logger.Error(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name
                        , "DAO_00002", err);

                throw new DaoBaseException("DAO_00002", err);
            }
            else
            {
                //、があったらトル
                int index = name.IndexOf('.');
                // The caller's name is upper-cased and anything up to the first dot removed, so
                // "t.code" is checked as CODE against the alias, also upper-cased; the match is
                // case-insensitive.
                string checkName = name.ToUpper();
                if (index > -1)
                {
                    try
                    {
                        checkName = checkName.Substring(index + 1);
                    }
                    catch
                    {
                        // 暗黙変換対応のため例外を無視する
                    }
                }
                // A mismatch means the caller is reading a position defined under another alias,
                // so the call fails before another column's value is returned.
                if (!(mMapBuff.FieldAlias[id].ToUpper().Equals(checkName)))
                {

                    string err = "GetMapFieldで取得した名称と設定された名称が一致しません。"
                                + "Id=" + id.ToString()
                                + ",Name=" + name
                                + ",MapName=" + mMapBuff.FieldAlias[id];
                    logger.Error(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name
                              , "DAO_00002", err);

                    throw new DaoBaseException("DAO_00002", err);

                }
            }
            // Returns the stored object unchanged; the typed getters below cast it.
            return mMapBuff.FieldValue[id];
        }

        /// <summary>
        /// 任意型取得(オーバーライド不可)※Dao継承クラス用
        /// </summary>
        /// <value>結果取得オブジェクト</value>
        public string GetFieldString(int id, string name)
        {
            // A cast to string gives null for a null value and throws InvalidCastException for any
            // non-string, such as a value stored with AddValueInt.
            return (string)this.GetMapField(id, name);
        }

        /// <summary>
        /// Char任意型取得(オーバーライド不可)※Dao継承クラス用
        /// </summary>
        /// <value>結果取得オブジェクト</value>
        public string GetFieldStringChar(int id, string name)
        {
            return (string)this.GetMapField(id, name);
        }

        /// <summary>
        /// Int型取得(オーバーライド不可)※Dao継承クラス用
        /// </summary>
        /// <value>結果取得オブジェクト</value>
        public int GetFieldInt(int id, string name)
        {
            // Unboxing needs the stored object to be exactly an int: a value added with
            // AddValueShort or AddValueLong throws InvalidCastException, and a null value throws
            // NullReferenceException.
            return (int)this.GetMapField(id, name);
        }

        public Int16 GetFieldShort(int id, string name)
        {
            // Needs a boxed Int16 exactly; an int or long stored at this index fails the cast.
            return (Int16)this.GetMapField(id, name);
        }

        /// <summary>
        /// char型取得(オーバーライド不可)※Dao継承クラス用
        /// </summary>
        /// <value>結果取得オブジェクト</value>
        public char GetFieldChar(int id, string name)
        {
            // Needs a boxed char; a one-character string does not unbox to char.
            return (char)this.GetMapField(id, name);
        }

        /// <summary>
        /// フラグ型取得(オーバーライド不可)※Dao継承クラス用
        /// </summary>
        /// <value>結果取得オブジェクト</value>
        public char GetFieldFlag(int id, string name)
        {
            return (char)this.GetMapField(id, name);
        }

        /// <summary>
        /// 長桁整数型取得(オーバーライド不可)※Dao継承クラス用
        /// </summary>
        /// <value>結果取得オブジェクト</value>
        public long GetFieldLong(int id, string name)
        {
            // Needs a boxed long exactly; a boxed int stored here fails the cast.
            return (long)this.GetMapField(id, name);
        }

        /// <summary>
        /// 浮動小数点型取得(オーバーライド不可)※Dao継承クラス用
        /// </summary>
        /// <value>結果取得オブジェクト</value>
        public decimal GetFieldDecimal(int id, string name)
        {
            // Needs a boxed decimal as stored by AddValueDecimal; a value stored as a string, as
            // AddValueCipnum does, throws InvalidCastException.
            return (decimal)this.GetMapField(id, name);
        }

        /// <summary>
        /// 日付型取得(オーバーライド不可)
        /// </summary>
        /// <value>結果取得オブジェクト</value>
        public string GetFieldDate(int id, string name)
        {
            return (string)this.GetMapField(id, name);
        }


        /// <summary>
        /// 時間型取得(オーバーライド不可)
        /// </summary>
        /// <value>結果取得オブジェクト</value>
        public string GetFieldTime(int id, string name)
        {
            return (string)this.GetMapField(id, name);
        }

        /// <summary>
        /// 日時型取得(オーバーライド不可)※Dao継承クラス用
        /// </summary>
        /// <value>結果取得オブジェクト</value>
        public System.DateTime GetFieldTimestamp(int id, string name)
        {
            // Needs a boxed DateTime; date and time columns held as strings must be read with
            // GetFieldDate or GetFieldTime.
            return (System.DateTime)this.GetMapField(id, name);
        }

        /// <summary>
        /// Bin型取得(オーバーライド不可)※Dao継承クラス用
        /// </summary>
        /// <value>結果取得オブジェクト</value>
        public byte[] GetFieldBytea(int id, string name)
        {
            // Returns the stored array itself as cast from the field value.
            return (byte[])this.GetMapField(id, name);
        }

        /// <summary>
		/// ログ型(ユーザ)取得(オーバーライド不可)
		/// </summary>
		/// <value>結果取得オブジェクト</value>
		public string GetFieldLogUser(int id, string name)
        {
            // Same index and alias check and cast as GetFieldString.
            return GetFieldString(id, name);
        }

		/// <summary>
		/// ログ型(時刻)取得(オーバーライド不可)
		/// </summary>
		/// <value>結果取得オブジェクト</value>
		public DateTime GetFieldLogTime(int id, string name)
        {
            // Delegates to GetFieldTimestamp, so the stored value must be a boxed DateTime.
            return GetFieldTimestamp(id, name);
        }

		/// <summary>
		/// パスワード型取得(オーバーライド不可)
		/// </summary>
		/// <value>結果取得オブジェクト</value>
		public string GetFieldPassword(int id, string name)
        {
            // Same string cast as GetFieldString.
            return GetFieldString(id, name);
        }

		/// <summary>
		/// 暗号化された数値型型取得
		/// </summary>
		/// <value>結果取得オブジェクト</value>
		/// <remarks>暗号化はフォームで行なってください</remarks>
		public decimal GetFieldCipnum(int id, string name)
        {
            GetFieldString(id, name);
            return 0;
        }

        /// <summary>
        /// テキスト型取得(オーバーライド不可)
        /// </summary>
        /// <value>結果取得オブジェクト</value>
        public string GetFieldText(int id, string name)
        {
            // Returns the stored text as is; the literal \t and \r\n sequences written by
            // AddValueText are not turned back into control characters here.
            return GetFieldString(id, name);
        }

        #endregion
	}
}

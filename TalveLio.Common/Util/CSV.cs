/*
 * Builds and parses single CSV lines, with DoubleQuotationMode deciding whether text is written
 * inside quotes and whether a quote opens a quoted run when reading. Both CreateCsvString
 * overloads put a comma before every field and then drop the first character, so an empty list
 * gives an empty string. SplitCsvString scans the trimmed line one character at a time while
 * tracking whether it is inside quotes. It then hands the raw fields to CutDoubleQuotation, which
 * strips the outer quotes and turns doubled quotes back into single ones.
 */
using System.Collections.Generic;

namespace TalveLio.Common.Util
{
	/// <summary>CSV文字列編集関連ユーティリティクラス</summary>
    /// <remarks>CSV文字列関連のユーティリティです。</remarks>
    public class CSV
	{
		/// <summary>ダブルクォーテーション</summary>
		private const char DQ = '"';

		/// <summary>カンマ</summary>
		private const char SEP = ',';

		/// <summary>ダブルクォート モード</summary>
		public bool DoubleQuotationMode = true;

		/// <summary>CSVのコンストラクタ</summary>
		/// <param name="bDoubleQuotationMode">ダブルクォーテーション使用モード</param>
		public CSV(bool bDoubleQuotationMode)
		{
			DoubleQuotationMode = bDoubleQuotationMode;
		}

		#region publicメソッド定義
		/// <summary>CSV文字列作成</summary>
		/// <param name="datalist">文字列のリスト</param>
		/// <returns>CSV文字列</returns>
		public string CreateCsvString(List<string> datalist)
		{
			string strresult = "";

			foreach (string linedata in datalist)
			{
				string strcutCrLf = linedata;

				if (DoubleQuotationMode)
				{
					// Quotes are doubled and the field wrapped before CutCrLf runs, so CR and LF
					// are dropped even inside the quotes; e.g. a"b becomes "a""b".
					strcutCrLf = DQ + CheckDoubleQuote(strcutCrLf) + DQ;
				}

				strcutCrLf = CutCrLf(strcutCrLf);

				strresult = strresult + SEP + strcutCrLf;
			}
			if (strresult.Length > 0)
			{
				strresult = strresult.Substring(1);
			}

			return strresult;
		}

		/// <summary>CSV文字列作成</summary>
		/// <param name="datalist">文字列のリスト</param>
		/// <returns>CSV文字列</returns>
		public string CreateCsvString(List<object> datalist)
		{
			string strresult = "";

			string strline = "";
			foreach (object linedata in datalist)
			{
				// Picks the format from the element's runtime type name; a null element throws
				// NullReferenceException at GetType.
				switch (linedata.GetType().FullName)
				{
					case "System.String":
					case "System.Char":
						strline = linedata.ToString();
						strline = CutCrLf(strline);
						if (DoubleQuotationMode)
						{
							strline = DQ + CheckDoubleQuote(strline) + DQ;
						}
						break;
					case "System.Int16":
					case "System.Int32":
					case "System.Int64":
					case "System.Double":
					case "System.Single":
					case "System.Decimal":
					case "System.Byte":
					case "System.UInt16":
					case "System.UInt32":
					case "System.UInt64":
						strline = linedata.ToString();
						break;
					case "System.DateTime":
					case "System.Boolean":
						// DateTime and Boolean values are always quoted, even with
						// DoubleQuotationMode off.
						strline = "\"" + linedata.ToString() + "\"";
						break;
					default:
						// Any other type, such as an enum, is written as a single space.
						strline = " ";
						break;
				}
				strresult = strresult + SEP + strline;
			}
			if (strresult.Length > 0)
			{
				strresult = strresult.Substring(1);
			}

			return strresult;
		}

		/// <summary>行文字分割</summary>
		/// <param name="linedata">分割を行う文字列</param>
		/// <returns>分割された文字列リスト</returns>
		public List<string> SplitCsvString(string linedata)
		{

			List<string> strlist = new List<string>();
			// Trimming drops leading spaces of the first field and trailing spaces of the last.
			string linetemp = linedata.Trim();
			int length = linetemp.Length;
			// Starts at -1 because the loop increments before reading; when the loop ends,
			// totalcnt equals the length.
			int totalcnt = -1;
			int startcnt = 0;
			bool readStatus = false;

			while (true)
			{
				totalcnt++;
				if (totalcnt > length - 1)
				{
					break;
				}
				string one_charcter = linetemp.Substring(totalcnt, 1);
				switch (one_charcter.ToCharArray()[0])
				{
					case SEP:
						if (readStatus)
						{
						}
						else
						{
							if (startcnt != totalcnt)
							{
								strlist.Add(linetemp.Substring(startcnt, totalcnt - startcnt));
							}
                            else
                            {
								// Adjacent commas give an empty field.
								strlist.Add("");
							}
							startcnt = totalcnt + 1;
						}
						break;
					case DQ:
						if (readStatus)
						{
							if (!(length > totalcnt + 1))
							{
								readStatus = false;
							}
							else
							{
								// Inside quotes, a quote followed by another quote is an escaped
								// quote: both are skipped and the run stays open, while any other
								// following character closes it.
								if (linetemp.Substring(totalcnt + 1, 1) != DQ.ToString())
								{
									readStatus = false;
								}
								else
								{
									totalcnt++;
								}
							}
						}
						else
						{
							if (!DoubleQuotationMode)
							{
							}
							else
							{
								readStatus = true;
								// The field restarts at the opening quote, so text between the
								// previous comma and the quote is dropped; e.g. ab"cd" yields cd.
								startcnt = totalcnt;
							}
						}
						break;
				}
			}
			// Adds the last field: a trailing comma gives a final empty field and an empty line
			// gives one empty field. For example, a,"b,c","""" splits into a, "b,c" and """",
			// which come back as a, b,c and a single quote.
			strlist.Add(linetemp.Substring(startcnt, totalcnt - startcnt));

			return CutDoubleQuotation(strlist);
		}

        /// <summary>
        /// Each non-empty field loses its trailing whitespace and at most one leading and one
        /// trailing quote, and each doubled quote is collapsed; this runs even with
        /// DoubleQuotationMode off.
        /// </summary>
        private List<string> CutDoubleQuotation(List<string> strlist)
        {
            List<string> retList = new List<string>();

            int no = 0;
            string buf = "";
            foreach (string data in strlist)
            {
                if (data != "")
                {
                    string linedata = data;
                    no++;

                    linedata = linedata.TrimEnd(null);
                    if (linedata.StartsWith(DQ.ToString(), System.StringComparison.Ordinal))
                    {
                        linedata = linedata.Substring(1, linedata.Length - 1);
                    }

                    if (linedata.EndsWith(DQ.ToString(), System.StringComparison.Ordinal))
                    {
                        linedata = linedata.Substring(0, linedata.Length - 1);
                    }

                    buf = linedata.Replace(DQ.ToString() + DQ.ToString(), DQ.ToString());
                }
                else
                {
                    buf = data;
                }

                retList.Add(buf);
            }

            return retList;
        }

        /// <summary>改行削除</summary>
        /// <param name="source">対象文字列</param>
        /// <returns>改行を削除された文字列</returns>
        private string CutCrLf(string source)
        {
            string ret = source;
            // Removes every CR and then every LF by splitting and rejoining.
            string[] buffer = ret.Split(new char[] { '\r' });
            ret = "";
            foreach (string work1 in buffer)
            {
                ret += work1;
            }
            buffer = ret.Split(new char[] { '\n' });
            ret = "";
            foreach (string work2 in buffer)
            {
                ret += work2;
            }

            return ret;
        }

        /// <summary>ダブルクォーテションをチェック</summary>
        /// <param name="s">チェック対象文字列</param>
        /// <returns>チェックされた文字列</returns>
        private string CheckDoubleQuote(string s)
        {
            // Escapes by doubling each quote, the reverse of the Replace in CutDoubleQuotation.
            return s.Replace(DQ.ToString(), DQ.ToString() + DQ.ToString());
        }
        #endregion
    }
}

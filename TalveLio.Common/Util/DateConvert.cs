/*
 * Converts between Gregorian years and Japanese era notation, and between calendar months and
 * fiscal-year months numbered 13 to 15. It also truncates and compares DateTime values at
 * one-second precision. The year conversions treat April 1 as the representative day of a year in
 * both directions, so ADtoJP and JPtoAD are inverses on that day. The era and fiscal conversions
 * log failures through LogService and rethrow them as MainException with code CPUT_0001, and the
 * DateTime helpers rethrow without logging. Argument checks placed outside a try reach the caller
 * unwrapped.
 */
using System;
using System.Globalization;

using TalveLio.Common.Exceptions;
using TalveLio.Common.Logging;
using TalveLio.Common.Util.Properties;

namespace TalveLio.Common.Util
{
	/// <summary>
	/// 日付変換クラス
	/// </summary>
	public static class DateConvert
	{
		/// <summary>
		/// Shared by the year-based ADtoJP overloads and JPtoAD, each of which sets its Calendar to
		/// JapaneseCalendar again before formatting or parsing with it.
		/// </summary>
		private static CultureInfo culture = new CultureInfo("ja-JP", true);

		/// <summary>
		/// 年定数
		/// </summary>
		private const string KANJI_NEN = "年";

		/// <summary>
		/// The day of the year used for era lookup and parsing: April 1 of the given year.
		/// </summary>
		private const int APRIL = 4;

		/// <summary>
		/// The offset between fiscal months 13–15 and calendar months 1–3.
		/// </summary>
		private const int DECEMBER = 12;

		private const int MARCH = 15;

		/// <summary>
		/// 年号フォーマット文字列(元号)
		/// </summary>
		private const string DATE_FORMAT_ERA = "gg";

		/// <summary>
		/// 年フォーマット文字列(年)
		/// </summary>
		private const string DATE_FORMAT_YEAR_Y = "y";

		/// <summary>
		/// 年フォーマット文字列(年2桁)
		/// </summary>
		private const string DATE_FORMAT_YEAR_YY = "yy";

		/// <summary>
		/// 月フォーマット文字列(月)
		/// </summary>
		private const string DATE_FORMAT_MONTH_M = "M";

		/// <summary>
		/// 元年フォーマット文字列(元年)
		/// </summary>
		private const string DATE_GANNEN = "元";

		/// <summary>
		/// 年号を付けて返す
		/// </summary>
		/// <param name="year">年</param>
		/// <returns>年号付西暦年</returns>
		public static string ADtoJP(short year)
		{
			// 値が 0 の場合は 和歴 0 を返却
			if (year == 0)
			{
				return "0";
			}

			// 年が 0 より小さい場合は例外
			if (year < 0)
			{
				throw new ArgumentOutOfRangeException("year");
			}

			// The zero and negative checks above sit outside the try, so
			// ArgumentOutOfRangeException reaches the caller as is rather than as MainException.
			try
			{
				// 和年『和歴』を返すようCalendarを変更する
				culture.DateTimeFormat.Calendar = new JapaneseCalendar();

				// 暦上日としDateTimeクラスで返却
				DateTime dateTime = new DateTime(year, APRIL, 1);

				// 年号取得（平成など）
				string formatEra = dateTime.ToString(DATE_FORMAT_ERA, culture);

				// 年取得
				string formatYear = null;

				// もし 0X の場合はXを取得
				if (int.Parse(dateTime.ToString(DATE_FORMAT_YEAR_YY, culture)) == 1)
				{
					// When the era year is 1, 元 is written instead of the digit.
					formatYear = DateConvert.DATE_GANNEN;
				}
				else
				{
					// "yy" gives a zero-padded era year, and int.Parse removes the padding: for
					// example "05" becomes 5, so the result is the era name followed by "5".
					formatYear = int.Parse(dateTime.ToString(DATE_FORMAT_YEAR_YY, culture)).ToString();
				}

				return formatEra + formatYear;
			}
			catch (Exception ex)
			{
				// ログの出力
				LogService.GetInstance().Error(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "CPUT_0001", Resources.CONVERT_WAREKI_FAILURE);
				throw new MainException("CPUT_0001", Resources.CONVERT_WAREKI_FAILURE, ex);
			}
		}

		/// <summary>
		/// 年号を付けて返す
		/// </summary>
		/// <param name="year">年</param>
		/// <returns>年号付西暦年</returns>
		public static string ADtoJP(string year)
		{
			if (string.IsNullOrEmpty(year))
			{
				throw new ArgumentException(Resources.NULL_OR_EMPTY, "year");
			}

			// Non-numeric text or values outside the short range make short.Parse throw here,
			// outside any try, so the exception is not wrapped.
			return ADtoJP(short.Parse(year));
		}

		/// <summary>
		/// 年号を付けて返す
		/// </summary>
		/// <param name="year">年</param>
		/// <param name="gengo">元号</param>
		/// <param name="nen">年</param>
		public static void ADtoJP(short year, ref string gengo, ref string nen)
		{
			// 値が 0 の場合は 和歴 0 を返却
			if (year == 0)
			{
				// Year 0 yields an empty era and "0" instead of throwing.
				gengo = "";
				nen = "0";
				return;
			}
			else if (year < 0)
			{
				throw new ArgumentOutOfRangeException("year");
			}

			try
			{
				// 和年『和歴』を返すようCalendarを変更する
				culture.DateTimeFormat.Calendar = new JapaneseCalendar();

				// 暦上日としDateTimeクラスで返却
				DateTime dateTime = new DateTime(year, APRIL, 1);

				// 年号取得（平成など）
				gengo = dateTime.ToString(DATE_FORMAT_ERA, culture);

				// 年取得
				nen = null;

				// もし 0X の場合はXを取得
				if (int.Parse(dateTime.ToString(DATE_FORMAT_YEAR_YY, culture)) == 1)
				{
					nen = DateConvert.DATE_GANNEN;
				}
				else
				{
					nen = int.Parse(dateTime.ToString(DATE_FORMAT_YEAR_YY, culture)).ToString();
				}
			}
			catch (Exception ex)
			{
				// ログの出力
				LogService.GetInstance().Error(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "CPUT_0001", Resources.CONVERT_WAREKI_FAILURE);
				throw new MainException("CPUT_0001", Resources.CONVERT_WAREKI_FAILURE, ex);
			}
		}

		/// <summary>
		/// 年号を付けて返す
		/// </summary>
		/// <param name="year">年</param>
		/// <param name="gengo">元号</param>
		/// <param name="nen">年</param>
		public static void ADtoJP(string year, ref string gengo, ref string nen)
		{
			if (string.IsNullOrEmpty(year))
			{
				throw new ArgumentException(Resources.NULL_OR_EMPTY, "year");
			}

			// Parse errors propagate unwrapped, as in the single-string overload.
			ADtoJP(short.Parse(year), ref gengo, ref nen);
		}

		/// <summary>
		/// 西暦を和暦に変える（引数：yyyymmdd、戻り値：和暦yyyy年mm月dd日）
		/// </summary>
		/// <param name="dt">西暦</param>
		/// <returns>和暦日付文字列</returns>
		public static string ADtoJP(System.DateTime dt)
		{
			try
			{
				// This method uses a local culture and does not touch the shared field.
				CultureInfo jpCulture = new CultureInfo("ja-JP", true);
				jpCulture.DateTimeFormat.Calendar = new JapaneseCalendar();

				// Unlike the year overloads, this keeps the zero-padded two-digit era year and
				// never substitutes 元: era year 1 prints as "01".
				return dt.ToString("ggyy年MM月dd日", jpCulture);
			}
			catch (Exception ex)
			{
				// ログの出力
				LogService.GetInstance().Error(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "CPUT_0001", Resources.CONVERT_WAREKI_FAILURE);
				throw new MainException("CPUT_0001", Resources.CONVERT_WAREKI_FAILURE, ex);
			}
		}

		/// <summary>
		/// 元号を取得する
		/// </summary>
		/// <param name="dt">日付型</param>
		/// <returns>和年</returns>
		public static string GetGengo(DateTime dt)
		{
			try
			{
				CultureInfo jpCulture = new CultureInfo("ja-JP", true);
				jpCulture.DateTimeFormat.Calendar = new JapaneseCalendar();
				// Only the era name is returned, taken from the given date itself rather than from
				// April 1.
				return dt.ToString(DATE_FORMAT_ERA, jpCulture);
			}
			catch (Exception ex)
			{
				// ログの出力
				LogService.GetInstance().Error(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "CPUT_0001", Resources.CONVERT_WAREKI_FAILURE);
				throw new MainException("CPUT_0001", Resources.CONVERT_WAREKI_FAILURE, ex);
			}
		}

		/// <summary>
		/// 年号を付けて返す
		/// </summary>
		/// <param name="gengo">元号</param>
		/// <param name="nen">年</param>
		/// <returns>年（ＤＢ用）</returns>
		public static string JPtoAD(string gengo, string nen)
		{
			if (string.IsNullOrEmpty(gengo))
			{
				throw new ArgumentException(Resources.NULL_OR_EMPTY, "gengo");
			}

			if (string.IsNullOrEmpty(nen))
			{
				throw new ArgumentException(Resources.NULL_OR_EMPTY, "nen");
			}

			try
			{
				// 和年『和歴』を返すようCalendarを変更する
				culture.DateTimeFormat.Calendar = new JapaneseCalendar();

				// もし 元年と渡された場合は1年とみなす
				if (nen == DateConvert.DATE_GANNEN)
				{
					// Accepts 元 as the inverse of the substitution in ADtoJP; any other text is
					// passed to the parser unchanged.
					nen = "1";
				}

				// 4月1日を暦日に変換して返却
				DateTime dateTime = DateTime.ParseExact(gengo + nen + DateConvert.KANJI_NEN + APRIL, "ggy年M", culture);

				// The text parsed above is, for example, era + "5" + "年" + "4" read with "ggy年M",
				// which is April 1 of era year 5; Year then gives its Gregorian year as a string.
				return dateTime.Year.ToString();
			}
			catch (Exception ex)
			{
				// ログの出力
				LogService.GetInstance().Error(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "CPUT_0001", Resources.CONVERT_SEIREKI_FAILURE);
				throw new MainException("CPUT_0001", Resources.CONVERT_SEIREKI_FAILURE, ex);
			}
		}

		/// <summary>
		/// 年月(年度)を年にする
		/// </summary>
		/// <param name="yyyy">対象年数</param>
		/// <param name="mm">対象月数</param>
		public static void NendoToNen(ref string yyyy, ref string mm)
		{
			try
			{
				// 対象年を数値に格納する
				short year = short.Parse(yyyy);
				// Parse failures here fall into the catch below and come back as MainException.
				short month = short.Parse(mm);

				DateConvert.NendoToNen(ref year, ref month);

				// 計算後の対象年を文字型に格納する
				yyyy = year.ToString();
				// Writing back to the ref strings drops any leading zeros: "03" comes back as "3".
				mm = month.ToString();
			}
			catch (Exception ex)
			{
				// ログの出力
				LogService.GetInstance().Error(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "CPUT_0001", Resources.CONVERT_NENDO2NEN_FAILURE);
				throw new MainException("CPUT_0001", Resources.CONVERT_NENDO2NEN_FAILURE, ex);
			}
		}

		/// <summary>
		/// 年月(年度)を年にする
		/// </summary>
		/// <param name="yyyy">対象年数</param>
		/// <param name="mm">対象月数</param>
		public static void NendoToNen(ref short yyyy, ref short mm)
		{
			try
			{
				// 対象月が1月から12月は変更しない
				switch (mm)
				{
					// Months 1–12 are already calendar months and pass through unchanged.
					case 1:
					case 2:
					case 3:
					case 4:
					case 5:
					case 6:
					case 7:
					case 8:
					case 9:
					case 10:
					case 11:
					case 12:
						break;
					// Fiscal months 13–15 are January to March of the next calendar year: for
					// example 2020/14 becomes 2021/2.
					case 13:
					case 14:
					case 15:
						// 対象年に１を加算する
						yyyy++;

						// 対象月に12を減算する
						mm -= DateConvert.DECEMBER;

						break;
					// Any other month, such as 0, 16 or a negative value, sets both the year and
					// the month to 0.
					default:
						yyyy = 0;
						mm = 0;
						break;
				}
			}
			catch (Exception ex)
			{
				// ログの出力
				LogService.GetInstance().Error(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "CPUT_0001", Resources.CONVERT_NENDO2NEN_FAILURE);
				throw new MainException("CPUT_0001", Resources.CONVERT_NENDO2NEN_FAILURE, ex);
			}
		}

		/// <summary>
		/// 年月を年度に変更する
		/// </summary>
		/// <param name="yyyy">対象年数</param>
		/// <param name="mm">対象月数</param>
		public static void NenToNendo(ref string yyyy, ref string mm)
		{
			try
			{
				// 対象年を数値に格納する
				short year = short.Parse(yyyy);
				short month = short.Parse(mm);

				DateConvert.NenToNendo(ref year, ref month);

				// 計算後の対象年を文字型に格納する
				yyyy = year.ToString();
				mm = month.ToString();
			}
			catch (Exception ex)
			{
				// ログの出力
				LogService.GetInstance().Error(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "CPUT_0001", Resources.CONVERT_NEN2NENDO_FAILURE);
				throw new MainException("CPUT_0001", Resources.CONVERT_NEN2NENDO_FAILURE, ex);
			}
		}

		/// <summary>
		/// 年月を年度に変更する
		/// </summary>
		/// <param name="yyyy">対象年数</param>
		/// <param name="mm">対象月数</param>
		public static void NenToNendo(ref short yyyy, ref short mm)
		{
			try
			{
				// 対象月が1月から3月の場合は計算をする
				switch (mm)
				{
					// January to March belong to the previous fiscal year as months 13–15: for
					// example 2021/2 becomes 2020/14.
					case 1:
					case 2:
					case 3:
						// 対象年に１を減算する
						--yyyy;

						// 対象月に12を加算する
						mm += DateConvert.DECEMBER;

						break;
					// Months 4 and later, including out-of-range values, are left as they are.
					default:
						break;
				}
			}
			catch (Exception ex)
			{
				// ログの出力
				LogService.GetInstance().Error(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "CPUT_0001", Resources.CONVERT_NEN2NENDO_FAILURE);
				throw new MainException("CPUT_0001", Resources.CONVERT_NEN2NENDO_FAILURE, ex);
			}
		}

		/// <summary>
		/// ミリ秒部分を削除した日付・時刻を返す
		/// </summary>
		/// <param name="dt">変換元日時</param>
		/// <returns>変換後日時</returns>
		public static System.DateTime DateCat(DateTime dt)
		{
			try
			{
				// Rebuilding the value from its components drops milliseconds and smaller ticks,
				// and the result has DateTimeKind.Unspecified whatever the Kind of dt.
				return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
			}
			catch (Exception e)
			{
				throw new MainException("CPUT_0001", e.Message, e);
			}
		}

		/// <summary>
		/// 日時比較。ただし 3秒未満の差異を認める
		/// </summary>
		/// <param name="dt1">比較日時１</param>
		/// <param name="dt2">比較日時２</param>
		/// <returns>等しい場合 True</returns>
		public static bool DateComp(System.DateTime dt1, System.DateTime dt2)
		{
			return DateComp(dt1, dt2, true);
		}

		/// <summary>
		/// 日時比較。
		/// </summary>
		/// <param name="dt1">比較日時１</param>
		/// <param name="dt2">比較日時２</param>
		/// <param name="gosa">誤差 True : あり /False : なし</param>
		/// <returns>等しい場合 True</returns>
		public static bool DateComp(System.DateTime dt1, System.DateTime dt2, bool gosa)
		{
			try
			{
				// The tolerance applies only within the same minute, so 12:00:59 and 12:01:00
				// compare unequal even though they are one second apart.
				if ((dt1.Year == dt2.Year) && (dt1.Month == dt2.Month) && (dt1.Day == dt2.Day) &&
					(dt1.Hour == dt2.Hour) && (dt1.Minute == dt2.Minute))
				{
					if (dt1.Second == dt2.Second)
					{
						return true;
					}
					else if (gosa)
					{
						// Differences of 0–2 seconds count as equal and 3 or more do not;
						// milliseconds are never compared.
						int jikan = Math.Abs(dt1.Second - dt2.Second);
						return (jikan < 3);
					}
					else
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}
			catch (Exception e)
			{
				throw new MainException("CPUT_0001", e.Message, e);
			}
		}

		/// <summary>
		/// 日時比較。ミリ秒については見ない
		/// </summary>
		/// <param name="dt1">比較日時１</param>
		/// <param name="dt2">比較日時２</param>
		/// <returns>
		/// 0 : dt1 と dt2 は等しい
		/// -1 : dt1 より dt2 が後
		/// 1 : dt2 より dt1 が後
		/// </returns>
		public static int Compare(System.DateTime dt1, System.DateTime dt2)
		{
			try
			{
				// Both sides are truncated to whole seconds first, so values that differ only in
				// milliseconds return 0.
				return DateCat(dt1).CompareTo(DateCat(dt2));
			}
			catch (Exception e)
			{
				throw new MainException("CPUT_0001", e.Message, e);
			}
		}

		/// <summary>
		/// ミリ秒部分を削除した現在日時を返す
		/// </summary>
		/// <returns>変換後日時</returns>
		public static System.DateTime GetNow()
		{
			// Local time, truncated to whole seconds.
			return DateCat(System.DateTime.Now);
		}
	}
}

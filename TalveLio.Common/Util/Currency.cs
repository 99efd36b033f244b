/*
 * Formats a decimal as text by rendering it with 15 fractional digits and then truncating it. It
 * can add thousands separators and can keep only the lowest integer digits. The shorter str
 * overloads default to no fraction, no digit limit and commas on.
 */
using System;

namespace TalveLio.Common.Util
{
	/// <summary>通貨文字列関連ユーティリティクラス</summary>
	/// <remarks>通貨型変換などの関連ユーティリティです。</remarks>
	public class Currency
	{
		/// <summary>通貨文字列を作成</summary>
		/// <param name="data">文字列化を行う値</param>
		/// <returns>文字列</returns>
		public string str(Decimal data)
		{
			return str(data, 0, 0, true);
		}

		/// <summary>通貨文字列を作成</summary>
		/// <param name="data">文字列化を行う値</param>
		/// <param name="sk">少数以下の桁数（0～14まで）</param>
		/// <returns>文字列</returns>
		public string str(Decimal data, short sk)
		{
			return str(data, sk, 0, true);
		}

		/// <summary>通貨文字列を作成</summary>
		/// <param name="data">文字列化を行う値</param>
		/// <param name="sk">少数以下の桁数（0～14まで）</param>
		/// <param name="zk">整数部の桁数</param>
		/// <returns>文字列</returns>
		public string str(Decimal data, short sk, short zk)
		{
			return str(data, sk, zk, true);
		}

		/// <summary>通貨文字列を作成</summary>
		/// <param name="data">文字列化を行う値</param>
		/// <param name="sk">少数以下の桁数（0～14まで）</param>
		/// <param name="zk">整数部の桁数</param>
		/// <param name="comma">３桁カンマの有無</param>
		/// <returns>文字列</returns>
		public string str(Decimal data, short sk, short zk, Boolean comma)
		{
			if (sk > 14)
				sk = 14;

			if (sk < 0)
				sk = 0;

			if (zk < 0)
				zk = 0;

			string ret = "";
			// Values below 1 in magnitude use a 0 pattern so the leading zero survives, and they
			// never get commas.
			if (Math.Abs(data) < Decimal.One)
			{
				ret = data.ToString("0.000000000000000");
			}
			else
			{
				if (comma)
				{
					ret = data.ToString("#,#.000000000000000");
				}
				else
				{
					ret = data.ToString("#.000000000000000");
				}
			}

			char[] sep = new char[] { '.' };
			// Cutting the string truncates instead of rounding: 1234.5678 with sk 2 gives
			// 1,234.56, and with sk 0 gives 1,234.
			if (sk == 0)
			{
				int intp = ret.IndexOfAny(sep);
				ret = ret.Substring(0, intp);
			}
			else
			{
				int intp = ret.IndexOfAny(sep);
				ret = ret.Substring(0, intp + sk + 1);
			}
			if (zk != 0)
			{
				int dp = ret.IndexOfAny(sep);
				string ip = (dp < 0) ? ret : ret.Substring(0, dp);
				string fp = (dp < 0) ? "" : ret.Substring(dp);
				string sign = ip.StartsWith("-") ? "-" : "";
				string digits = ip.Substring(sign.Length);
				int cnt = 0;
				int pos = digits.Length;
				// Counts zk digits from the right, skipping commas: 1,234,567 with zk 4 keeps
				// 4,567, and a number with no more than zk digits is left whole.
				while (pos > 0 && cnt < zk)
				{
					pos--;
					if (Char.IsDigit(digits[pos]))
						cnt++;
				}
				if (pos > 0)
				{
					ret = sign + digits.Substring(pos) + fp;
				}
			}
			return ret;
		}
	}
}

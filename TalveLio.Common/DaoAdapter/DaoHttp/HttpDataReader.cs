/*
 * Serves the rows of one HTTP query response through the ordinary IDataReader interface. The
 * constructor parses the column names, column types and every row at once into string arrays. Read
 * then steps a cursor through the rows, and the getters convert the current row's string values on
 * demand with invariant culture. Every value stays a string or null until read, so type conversion
 * happens in whichever getter the caller picks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using Newtonsoft.Json;

namespace TalveLio.Common.DaoAdapter.DaoHttp
{
    /// <summary>
    /// Http通信で受け取った検索結果を読むDataReader
    /// fieldName、fieldType：列名、列の型名（.NETの型名）のJSON配列
    /// result：1行を値の文字列（NULLはnull、byte[]はBase64）のJSON配列とし、改行で区切った行（ページ単位に連結される）
    /// </summary>
    public class HttpDataReader : IDataReader
    {
        /// <summary>
        /// One string array per non-blank result line, in response order.
        /// </summary>
        private readonly List<string[]> _rows = new List<string[]>();
        /// <summary>
        /// Starts before the first row, so the indexer fails until Read has been called once.
        /// </summary>
        private int _pos = -1;

        public HttpDataReader(string fieldName, string fieldType, string result)
        {
            FieldNames = ToArray(fieldName);
            FieldTypes = ToArray(fieldType);
            // A null result becomes "", which yields one empty line and so zero rows;
            // "[\"1\",null]\n[\"2\",\"x\"]\n" yields two rows because the trailing empty piece is
            // skipped.
            foreach (string line in (result ?? "").Split('\n'))
            {
                if (line.Trim().Length > 0)
                {
                    _rows.Add(ToArray(line));
                }
            }
        }

        private static string[] ToArray(string json)
        {
            // Null or empty JSON gives an empty array, so a missing fieldName gives FieldCount 0.
            return string.IsNullOrEmpty(json) ? new string[0] : JsonConvert.DeserializeObject<string[]>(json);
        }

        //プロパティ
        public string[] FieldNames { get; private set; }
        public string[] FieldTypes { get; private set; }
        public int FieldCount => FieldNames.Length;
        public int Depth => 0;
        public bool IsClosed { get; private set; }
        public int RecordsAffected => -1;

        /// <summary>現在行の値（NULLはnull）</summary>
        public object this[int i] => _rows[_pos][i];
        /// <summary>
        /// Name lookup ignores case; an unknown name gives ordinal -1, and the array access then
        /// throws IndexOutOfRangeException.
        /// </summary>
        public object this[string name] => this[GetOrdinal(name)];

        //メソッド
        public bool Read() => ++_pos < _rows.Count;
        /// <summary>
        /// Each reader holds one result set only.
        /// </summary>
        public bool NextResult() => false;
        public void Close() { IsClosed = true; }
        public void Dispose() { Close(); }
        public DataTable GetSchemaTable() { throw new NotImplementedException(); }
        public IDataReader GetData(int i) { throw new NotImplementedException(); }

        public string GetName(int i) => FieldNames[i];
        public int GetOrdinal(string name) => Array.FindIndex(FieldNames, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
        public string GetDataTypeName(int i) => FieldTypes[i];
        /// <summary>
        /// Type.GetType resolves names such as "System.Int32" and returns null for a name it cannot
        /// find.
        /// </summary>
        public Type GetFieldType(int i) => Type.GetType(FieldTypes[i]);
        /// <summary>
        /// NULL is held as null in the row array, not as DBNull, so this is the test for it.
        /// </summary>
        public bool IsDBNull(int i) => this[i] == null;
        /// <summary>
        /// Turns the stored null into DBNull.Value, as IDataReader callers expect.
        /// </summary>
        public object GetValue(int i) => this[i] ?? DBNull.Value;

        public int GetValues(object[] values)
        {
            // Copies as many values as both sides can hold: a 3-slot array with 5 columns gets 3
            // values and 3 is returned.
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++)
            {
                values[i] = GetValue(i);
            }
            return n;
        }

        public string GetString(int i) => (string)this[i];
        public char GetChar(int i) => GetString(i)[0];
        /// <summary>
        /// These Convert calls return 0, false or DateTime.MinValue for a null value instead of
        /// throwing, so call IsDBNull first when NULL must be told apart.
        /// </summary>
        public bool GetBoolean(int i) => Convert.ToBoolean(this[i], CultureInfo.InvariantCulture);
        public byte GetByte(int i) => Convert.ToByte(this[i], CultureInfo.InvariantCulture);
        public short GetInt16(int i) => Convert.ToInt16(this[i], CultureInfo.InvariantCulture);
        public int GetInt32(int i) => Convert.ToInt32(this[i], CultureInfo.InvariantCulture);
        public long GetInt64(int i) => Convert.ToInt64(this[i], CultureInfo.InvariantCulture);
        public float GetFloat(int i) => Convert.ToSingle(this[i], CultureInfo.InvariantCulture);
        public double GetDouble(int i) => Convert.ToDouble(this[i], CultureInfo.InvariantCulture);
        public decimal GetDecimal(int i) => Convert.ToDecimal(this[i], CultureInfo.InvariantCulture);
        public DateTime GetDateTime(int i) => Convert.ToDateTime(this[i], CultureInfo.InvariantCulture);
        public Guid GetGuid(int i) => Guid.Parse(GetString(i));

        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
        {
            // The column must hold Base64 text; the whole value is decoded again on every call.
            byte[] b = Convert.FromBase64String(GetString(i));
            return Copy(b, fieldOffset, buffer, bufferoffset, length);
        }

        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
        {
            return Copy(GetString(i).ToCharArray(), fieldoffset, buffer, bufferoffset, length);
        }

        private static long Copy<T>(T[] src, long offset, T[] buffer, int bufferoffset, int length)
        {
            if (buffer == null)
            {
                // A null buffer asks only for the full length, as IDataReader defines.
                return src.Length;
            }
            // Clamps to what remains after offset: 10 items, offset 8 and length 5 copy 2; offset
            // 12 copies 0.
            int n = (int)Math.Max(0, Math.Min(length, src.Length - offset));
            Array.Copy(src, offset, buffer, bufferoffset, n);
            return n;
        }
    }
}

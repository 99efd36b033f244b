/*
 * Provides the parameter, parameter collection and transaction objects used on the HTTP path in
 * place of a database provider's. Parameters only hold a name and a value, or an HttpDbType, for
 * later sending. The collection is a plain List with lookup by name added, and the transaction
 * object only satisfies DbTransaction.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace TalveLio.Common.DaoAdapter.DaoHttp
{
    /// <summary>
    /// Http通信用のパラメータの型（送信時は値の型名を使用する）
    /// </summary>
    public enum HttpDbType
    {
        Bytea,
        Xml
    }

    /// <summary>
    /// Http通信用のパラメータ
    /// </summary>
    public class HttpParameter : IDataParameter
    {
        /// <summary>
        /// HttpDbType keeps its default, Bytea, when this value constructor is used.
        /// </summary>
        public HttpParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        /// <summary>
        /// Value stays null with this constructor until it is set.
        /// </summary>
        public HttpParameter(string parameterName, HttpDbType dbType)
        {
            ParameterName = parameterName;
            HttpDbType = dbType;
        }

        public HttpDbType HttpDbType { get; set; }
        public string ParameterName { get; set; }
        public object Value { get; set; }
        public DbType DbType { get; set; }
        public ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        /// <summary>
        /// Always reports nullable, whatever the value.
        /// </summary>
        public bool IsNullable => true;
        public string SourceColumn { get; set; }
        public DataRowVersion SourceVersion { get; set; }
    }

    /// <summary>
    /// Http通信用のパラメータのコレクション
    /// </summary>
    public class HttpParameterCollection : List<HttpParameter>, IDataParameterCollection
    {
        public object this[string parameterName]
        {
            // Lookup by name is exact and case-sensitive; an unknown name gives -1, and the List
            // indexer then throws ArgumentOutOfRangeException, as RemoveAt(string) does.
            get { return this[IndexOf(parameterName)]; }
            // The setter casts, so assigning anything other than an HttpParameter throws
            // InvalidCastException.
            set { this[IndexOf(parameterName)] = (HttpParameter)value; }
        }

        public bool Contains(string parameterName)
        {
            return IndexOf(parameterName) >= 0;
        }

        public int IndexOf(string parameterName)
        {
            return FindIndex(p => p.ParameterName == parameterName);
        }

        public void RemoveAt(string parameterName)
        {
            RemoveAt(IndexOf(parameterName));
        }
    }

    /// <summary>
    /// Http通信用のトランザクション（SQLはHttpConnectionに溜め、コミットはHttpConnection.ExecuteTransactionで行う）
    /// </summary>
    public class HttpTransaction : System.Data.Common.DbTransaction
    {
        public override IsolationLevel IsolationLevel => IsolationLevel.Unspecified;
        /// <summary>
        /// Has no connection, and Commit and Rollback below send nothing themselves.
        /// </summary>
        protected override System.Data.Common.DbConnection DbConnection => null;
        public override void Commit() { }
        public override void Rollback() { }
    }
}

/*
 * Declares shared types for the data-access layer: enums for application kind, database server and
 * engine, SQL statement kind and modes, column-name string constants, export and import callback
 * delegates, and interfaces for reading environment entries. It holds no state or logic, and every
 * enum is backed by short.
 */
using System.Data;
using TalveLio.Common.DaoAdapter;
using TalveLio.Common.DaoColType;
using TalveLio.Common.DaoLog;
using TalveLio.Common.Exceptions;
using TalveLio.Common.Logging;
using TalveLio.Common.SysUser;
using TalveLio.Common.Util;

namespace TalveLio.Common.DaoBase
{
	public delegate void SetTablePatamMethod();
	/// <summary>
	/// No member has the value 8, so a stored short of 8 cast to ApplicationType has no name; NonDB
	/// is 9 and Tool is 10.
	/// </summary>
	public enum ApplicationType : short
	{
		Normal = 0,
		Batch = 1,
		Login = 2,
		Install = 3,
		Recover = 4,
		DevInit = 5,
		Menu = 6,
		ServerInstall = 7,
		NonDB = 9,
		Tool = 10
	}
	public static class ConstField
	{
		public const string GroupId = "GroupId";

		public const string TableId = "TableId";

		/// <summary>
		/// Name holds the column string NameJ, not Name, so code using ConstField.Name matches
		/// columns named NameJ.
		/// </summary>
		public const string Name = "NameJ";

		public const string TableName = "TableName";

		public const string Ver = "Ver";

		public const string Opt = "Opt";

		public const string Sort = "Sort";

		public const string PrimaryId = "PrimaryId";

		public const string HPrimaryId = "HPrimaryId";

		public const string Syubetsu = "Syubetsu";

		public const string VerCatlogId = "VerCatlogId";

		public const string TestFlag = "TestFlag";

		public const string DspName = "DspName";

		public const string DspNamePri = "DspNamePri";

		public const string ListAry = "ListAry";

		public const string Bikou = "Bikou";

		public const string GroupName = "GroupName";
	}
	public enum DbKyotenType : short
	{
		/// <summary>
		/// Because NotOpen is set to -1, the next members count up from 0: Normal is 0 and Nendo is
		/// 4. The default value of a DbKyotenType is therefore Normal, not NotOpen.
		/// </summary>
		NotOpen = -1,
		Normal,
		KyokuKijyun,
		BriladexKijyun,
		DantaiKijyun,
		/// <summary>年度テーブル（NendoView）</summary>
		Nendo
	}
	public enum DbServer : short
	{
		Program,
		Local,
		Server,
		SysazaLocal,
		ViewLocal,
		RemoteServer,
		ExtServer,
		GmtServer,
		RemoteGmtServer,
		RemoteServer2,
		RemoteGmtServer2,
		RemoteServer3
	}
	public enum DbSystem : short
	{
		SQLite,
		PgSql,
		Oracle,
		Ole,
		Npgsql,
		Http
	}
	public enum EnvErrMode : short
	{
		/// <summary>
		/// ERR_EXCEPTION is 0, so an unassigned EnvErrMode field holds ERR_EXCEPTION.
		/// </summary>
		ERR_EXCEPTION,
		ERR_NULL
	}
	public delegate void ExportMethod(TableBase tbl, IDataReader rd, RecBase rec);
	public interface IEntryRec
	{
		string 項目ENTRY { get; set; }

		string[] 項目値 { get; set; }

		void Initialize();
	}
	public interface IEnvAccess
	{
		EnvErrMode ErrMode { get; set; }

		void ErrModeReset();

		IEntryRec GetEnvEntryValue(string bunruiId, string key, string entry);

		IEntryRec GetEnvEntryValue(string bunruiId, string key, int hojyoNo, string entry);

		IEntryRec GetServerEntryValue(string bunruiId, string key, string entry);

		IEntryRec GetServerEntryValue(string bunruiId, string key, int hojyoNo, string entry);
	}
	public delegate bool InportMethod(OrMapBuffer mapBuf);
	public enum OnLineMode : short
	{
		/// <summary>
		/// Off is 0, so an unassigned OnLineMode is Off; TerminalFlag follows the same layout.
		/// </summary>
		Off,
		On
	}
	public enum SQLType : short
	{
		SELECT,
		INSERT,
		UPDATE,
		DELETE,
		CREATE,
		DROP,
		TRUNCATE,
		REPLACE,
		ALTER,
		ETC
	}
	public enum StructMode : short
	{
		ClassStruct,
		TableStruct
	}
	public enum TerminalFlag : short
	{
		Off,
		On
	}
}

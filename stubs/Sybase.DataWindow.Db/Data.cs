// Stands in for the enums of the grid engine's database layer (Sybase.DataWindow.Db.Data) that
// AseBlock and OraBlock use; written from their callers. The two blocks use two naming
// generations for the same states, so the later names are aliases of the earlier ones.
namespace Sybase.DataWindow.Db.Data
{
	public enum DbDrivers { SYC_ASE, OraClientDriver }
	public enum Dbms { SYC_ASE, OraDB }
	public enum DBVersion { None, BESTOP_ASE, BESTOP_ASE_1251, BESTOP_ASE_1252, OraClient_ODP, OraClient_ODP_10G }
	public enum DbReturn { NONE = 0, DbOk = 0, WARNING = 1, DbWarning = 1, FAILURE = -1, DbError = -1 }
	public enum DbSchema
	{
		ALLTABLES, SysTable = ALLTABLES, TABLES, COLUMNS, SysColumn = COLUMNS, PROCEDURE_SCHEMA, SysProc,
		PROCEDURE_PARMS, SysProcParm = PROCEDURE_PARMS, PRIMARY_KEYS, SysPrimaryKey = PRIMARY_KEYS,
		INDEXES, SysIndex = INDEXES, FOREIGN_KEYS, SysForeignKey = FOREIGN_KEYS, FOREIGN_KEY, SysPkCol = FOREIGN_KEY,
		DBMS_PROC_INFO, SysSchemaTable = DBMS_PROC_INFO
	}
	// SQL / CommandText: a statement without a result set; Query: one that returns rows.
	public enum CmdType { SQL, CommandText = SQL, Query }
	// Named as System.Data.IsolationLevel names them (DbBlock.GetSysIsolation maps by name).
	public enum IsoLevel { Unspecified, ReadUncommitted, ReadCommitted, RepeatableRead, Serializable }
	public enum PBADOTYPE
	{
		BIGINT, BINARY, BINARY_FLOAT, BLOB, BOOLEAN, CHAR, CLOB, DATE, DATETIME, DECIMAL, DOUBLE, FLOAT, INT,
		LCID, LONG, LONGLONG, LONGNVARCHAR, LONGVARBINARY, LONGVARCHAR, MONEY, NCHAR, NCLOB, NTEXT, NUMBER,
		NUMERIC_IDENTITY, NVARCHAR, RAW, ROWID, SMALLDATETIME, SMALLMONEY, STRING, SYSNAME, TEXT, TIME,
		TIMESTAMP, TINYINT, UBIGINT, UINT, ULONG, UNICHAR, UNIVAR, USER, USMALLINT, VARBINARY, VARCHAR,
		WCHAR, WVARCHAR
	}
}

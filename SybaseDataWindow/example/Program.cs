// Plays the grid's database engine (the host of the database blocks): connects an AseBlock and
// an OraBlock to the stand-in databases (SQLite files ase.db / ora.db in the folder given, default
// the current one), also on a shared connection, runs SQL with binds, a retrieve, a blob write and
// read, the catalog queries, a procedure and an RPC call, maps the provider types, makes an error,
// and disconnects, printing what comes back.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using Oracle.DataAccess.Client;
using Sybase.Data.AseClient;
using Sybase.DataWindow.Db;
using Sybase.DataWindow.Db.Data;
using Sybase.DataWindow.DbExt;

namespace DbExtExample
{
	public static class Engine
	{
		// Connection block: [0] connection string, [1] isolation, [2] command timeout, [3] user, [4] procedure cache size.
		// The block reports the DBMS, the server version and the user.
		public static object[] Connect(DbBlock blk, string cnn)
		{
			blk.Connect(new object[] { cnn, IsoLevel.ReadCommitted, 30, null, 10 }, out Dbms dbms, out DBVersion ver, out string user);
			return new object[] { dbms, ver, user };
		}

		// A block on a connection the application shares: [0] sharing key, [1] command timeout, [2] procedure cache size.
		public static object[] Share(DbBlock blk, IDbConnection cnn)
		{
			blk.GetConnect(new object[] { Sharing.Share(cnn), 30, 10 }, out Dbms dbms, out DBVersion ver, out string user);
			return new object[] { dbms, ver, user };
		}

		// SQL with binds given as (PB type, value) pairs: the rows of a query, else the count of rows changed.
		public static object[] Execute(DbBlock blk, string sql, CmdType type, params object[] parms)
		{
			blk.ExecuteWithParms(sql, parms, type, out int n, out object[] datas);
			return type == CmdType.Query ? datas : new object[] { n };
		}

		// A catalog query of the engine: the block's SQL for owner and name run, its first row read, the reader
		// handed to the block. The primary key's name (for indexes and keys) and the foreign key's name are asked first.
		public static object[] Schema(DbBlock blk, DbSchema schema, string sql, string owner, string name)
		{
			blk.mb_schema = schema;
			if (schema == DbSchema.INDEXES || schema == DbSchema.PRIMARY_KEYS)
				blk.mb_strPKey = blk.GetSingleData(string.Format(blk.mb_cmdPKName, owner, name)) as string;
			if (schema == DbSchema.FOREIGN_KEYS && blk.mb_cmdFKName != null)
				blk.mb_strFKey = blk.GetSingleData(string.Format(blk.mb_cmdFKName, owner, name)) as string;
			IDbCommand cmd = blk.mb_iCnn.CreateCommand();
			cmd.CommandText = string.Format(sql, owner, name);
			using (IDataReader reader = cmd.ExecuteReader())
			{
				object[] datas = new object[0];
				if (reader.Read())
					blk.FetchSchemaResultSet(reader, out datas);
				return datas;
			}
		}

		// The columns of the last retrieve, as the block describes them to the engine (column 6: the PB type).
		public static object[] ResultSchema(DbBlock blk)
		{
			blk.mb_schema = blk is AseBlock ? DbSchema.DBMS_PROC_INFO : DbSchema.SysSchemaTable;
			blk.GetSchemaTableData(out object[] datas);
			foreach (object[] column in datas)
				column[6] = (PBADOTYPE) Convert.ToInt32(column[6]);
			return datas;
		}

		// A provider type mapped to the PB type by the block.
		public static PBADOTYPE PBType(DbBlock blk, object providerType)
		{
			blk.DbTypeToPBADOType(ref providerType);
			return (PBADOTYPE) Convert.ToInt32(providerType);
		}

		public static string Show(object value)
		{
			if (value is object[] list)
			{
				string[] items = new string[list.Length];
				for (int i = 0; i < list.Length; i++)
					items[i] = Show(list[i]);
				return "[" + string.Join(", ", items) + "]";
			}
			if (value is byte[] bytes)
				return "0x" + BitConverter.ToString(bytes).Replace("-", "");
			return value == null ? "null" : value is DBNull ? "NULL" : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
		}
	}

	static class Program
	{
		static void Print(string what, DbBlock blk, object result)
		{
			Console.WriteLine(what + ": " + Engine.Show(result) + (blk.mb_return != DbReturn.NONE
				? "  (" + blk.mb_return + " " + blk.mb_errCode + ": " + (blk.mb_errMessage ?? blk.mb_warningMessage) + ")" : ""));
		}

		// The catalog as the engine's painters ask for it (AseBlock has no branch for the list of procedures).
		static void Catalog(DbBlock blk, string owner, string table, string parent, string proc)
		{
			Print("tables", blk, Engine.Schema(blk, DbSchema.ALLTABLES, blk.mb_cmdTables, owner, null));
			Print("columns of " + table, blk, Engine.Schema(blk, DbSchema.COLUMNS, blk.mb_cmdColumns, owner, table));
			Print("primary key of " + table, blk, Engine.Schema(blk, DbSchema.PRIMARY_KEYS, blk.mb_cmdPKey, owner, table));
			Print("foreign keys of " + table, blk, Engine.Schema(blk, DbSchema.FOREIGN_KEYS, blk.mb_cmdFKeys, owner, table));
			Print("tables referring to " + parent, blk, Engine.Schema(blk, DbSchema.FOREIGN_KEY, blk.mb_cmdFKeys1, owner, parent));
			Print("indexes of " + table, blk, Engine.Schema(blk, DbSchema.INDEXES, blk.mb_cmdIndexes, owner, table));
			if (blk is OraBlock)
				Print("procedures", blk, Engine.Schema(blk, DbSchema.SysProc, blk.mb_cmdProcs, owner, null));
			blk.mb_spName = proc + ";1";
			Print("parameters of " + proc, blk, Engine.Schema(blk, DbSchema.PROCEDURE_PARMS, blk.mb_cmdProcParms, owner, proc));
		}

		static void Types(DbBlock blk, Type providerTypes)
		{
			List<string> map = new List<string>();
			foreach (object type in Enum.GetValues(providerTypes))
				map.Add(type + " " + Engine.PBType(blk, Convert.ToInt32(type)));
			Print("type mapping", blk, string.Join(", ", map));
		}

		static int Main(string[] args)
		{
			string folder = args.Length > 0 ? args[0] : ".";
			File.Delete(Path.Combine(folder, "ase.db"));
			File.Delete(Path.Combine(folder, "ora.db"));
			byte[] photo = { 1, 2, 3, 4, 5 };

			// charset=utf8: the block sizes text in UTF-8 bytes by the server's character set (AseCharSet)
			AseBlock ase = new AseBlock();
			Print("ASE connect", ase, Engine.Connect(ase, "Data Source=" + Path.Combine(folder, "ase.db") + ";UID=sa;charset=utf8"));
			AseBlock shared = new AseBlock();
			Print("ASE shared connect", shared, Engine.Share(shared, ase.mb_iCnn));
			shared.Disconnect();
			Print("ASE shared disconnect, connection", shared, ase.mb_iCnn.State);
			AseBlock cmd = new AseBlock(1, ase);
			foreach (string sql in new[] { "create table dept (id int primary key, name varchar(20))",
				"create table emp (id int primary key, name varchar(20) not null, salary numeric(10,2) default 0 null, " +
				"dept int null references dept(id), photo image null)", "create index emp_name on emp (name)" })
				Print("create", cmd, Engine.Execute(cmd, sql, CmdType.SQL));
			Print("insert", cmd, Engine.Execute(cmd, "insert into emp (id, name, salary) values (@Parm1, @Parm2, @Parm3)", CmdType.SQL,
				PBADOTYPE.LONG, "1", PBADOTYPE.VARCHAR, "Kim", PBADOTYPE.DECIMAL, "1500.50"));
			Print("insert", cmd, Engine.Execute(cmd, "insert into emp (id, name, salary) values (@Parm1, @Parm2, @Parm3)", CmdType.SQL,
				PBADOTYPE.LONG, "2", PBADOTYPE.VARCHAR, "Lee", PBADOTYPE.DECIMAL, "2100"));
			Print("retrieve", cmd, Engine.Execute(cmd, "select id, name, salary from emp where id >= @Parm1 order by id", CmdType.Query, PBADOTYPE.LONG, "1"));
			Print("result columns", cmd, Engine.ResultSchema(cmd));
			Types(cmd, typeof(AseDbType));
			cmd.WriteBlob("select photo from emp where id = 1", "update emp set photo = @Parm where id = 1", photo, out int n);
			cmd.ReadBlob("select photo from emp where id = 1", out object blob);
			Print("blob written " + n + ", read", cmd, blob);
			Engine.Execute(cmd, "create procedure raise_pay @id int, @pct int, @newsal numeric(10,2) output as " +
				"update emp set salary = salary * (100 + @pct) / 100 where id = @id; select @newsal = salary from emp where id = @id; " +
				"print 'pay raised'; select id, name, salary from emp where id = @id; return 0", CmdType.SQL);
			Catalog(cmd, "dbo", "emp", "dept", "raise_pay");
			cmd.ExecuteProcedure("raise_pay", new object[] { "@ret", 2, null, "@id", 0, "1", "@pct", 0, "10", "@newsal", 1, null }, 1,
				out object[] parmInfo, out int fields, out object[] rows);
			Print("procedure rows", cmd, rows);
			cmd.FetchSPParmValue(new int[] { (int) parmInfo[0], (int) parmInfo[2] }, out object[] values);
			Print("procedure return, output", cmd, values);
			cmd.RpcExecute("raise_pay", new object[] { 0, (int) PBADOTYPE.LONG, "2", 0, (int) PBADOTYPE.LONG, "10", 1, (int) PBADOTYPE.DECIMAL, null },
				out values, out n);
			Print("rpc output", cmd, values);
			Print("error", cmd, Engine.Execute(cmd, "select * from nosuch", CmdType.Query));
			ase.Disconnect();
			Print("ASE disconnect", ase, ase.mb_iCnn.State);

			OraBlock ora = new OraBlock();
			Print("Oracle connect", ora, Engine.Connect(ora, "Data Source=" + Path.Combine(folder, "ora.db") + ";User Id=scott"));
			OraBlock oshared = new OraBlock();
			Print("Oracle shared connect", oshared, Engine.Share(oshared, ora.mb_iCnn));
			oshared.Disconnect();
			Print("Oracle shared disconnect, connection", oshared, ora.mb_iCnn.State);
			OraBlock ocmd = new OraBlock(1, ora);
			foreach (string sql in new[] { "CREATE TABLE DEPT (ID NUMBER(10) PRIMARY KEY, NAME VARCHAR2(20))",
				"CREATE TABLE EMP (ID NUMBER(10) PRIMARY KEY, NAME VARCHAR2(20) NOT NULL, SALARY NUMBER(10,2) DEFAULT 0, NOTE CLOB, PHOTO BLOB, " +
				"DEPT NUMBER(10) REFERENCES DEPT(ID))", "CREATE INDEX EMP_NAME ON EMP (NAME)" })
				Print("create", ocmd, Engine.Execute(ocmd, sql, CmdType.CommandText));
			Print("insert", ocmd, Engine.Execute(ocmd, "INSERT INTO EMP (ID, NAME, SALARY, NOTE, PHOTO) VALUES (:1, :2, :3, :4, :5)", CmdType.CommandText,
				PBADOTYPE.LONG, "1", PBADOTYPE.VARCHAR, "Park", PBADOTYPE.DECIMAL, "1750.25", PBADOTYPE.NTEXT, "new", PBADOTYPE.BLOB, new byte[] { 0 }));
			Print("retrieve", ocmd, Engine.Execute(ocmd, "SELECT ID, NAME, SALARY FROM EMP WHERE ID >= :1", CmdType.Query, PBADOTYPE.LONG, "1"));
			Print("result columns", ocmd, Engine.ResultSchema(ocmd));
			Types(ocmd, typeof(OracleDbType));
			ocmd.WriteBlob("SELECT PHOTO FROM EMP WHERE ID = 1 FOR UPDATE", "UPDATE EMP SET PHOTO = :1 WHERE ID = 1", photo, out n);
			ocmd.ReadBlob("SELECT PHOTO FROM EMP WHERE ID = 1", out blob);
			Print("blob written " + n + ", read", ocmd, blob);
			ocmd.WriteBlob("SELECT NOTE FROM EMP WHERE ID = 1 FOR UPDATE", "UPDATE EMP SET NOTE = :1 WHERE ID = 1", Encoding.Unicode.GetBytes("note"), out n);
			ocmd.ReadBlob("SELECT NOTE FROM EMP WHERE ID = 1", out blob);
			Print("clob written " + n + ", read", ocmd, Encoding.Unicode.GetString((byte[]) blob));
			Engine.Execute(ocmd, "CREATE PROCEDURE RAISE_PAY (P_ID IN NUMBER, P_PCT IN NUMBER, P_NEWSAL OUT NUMBER) AS " +
				"UPDATE EMP SET SALARY = SALARY * (100 + :P_PCT) / 100 WHERE ID = :P_ID; " +
				":P_NEWSAL := (SELECT SALARY FROM EMP WHERE ID = :P_ID); PRINT 'pay raised'; SELECT ID, NAME, SALARY FROM EMP WHERE ID = :P_ID", CmdType.CommandText);
			Catalog(ocmd, ora.mb_user, "EMP", "DEPT", "RAISE_PAY");
			ocmd.ExecuteProcedure("RAISE_PAY", new object[] { "P_ID", 0, "1", "P_PCT", 0, "10", "P_NEWSAL", 1, null }, 1, out parmInfo, out fields, out rows);
			Print("procedure rows", ocmd, rows);
			ocmd.FetchSPParmValue(new int[] { (int) parmInfo[0] }, out values);
			Print("procedure output", ocmd, values);
			ocmd.RpcExecute("RAISE_PAY", new object[] { 0, (int) PBADOTYPE.LONG, "1", 0, (int) PBADOTYPE.LONG, "10", 1, (int) PBADOTYPE.DECIMAL, null },
				out values, out n);
			Print("rpc output", ocmd, values);
			Print("error", ocmd, Engine.Execute(ocmd, "SELECT * FROM NOSUCH", CmdType.Query));
			ora.Disconnect();
			Print("Oracle disconnect", ora, ora.mb_iCnn.State);
			return 0;
		}
	}
}

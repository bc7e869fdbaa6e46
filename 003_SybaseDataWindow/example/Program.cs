// Plays the grid's database engine (the host of the database blocks): connects an AseBlock and
// an OraBlock to the stand-in databases (SQLite files ase.db / ora.db in the folder given, default
// the current one), runs SQL with binds, a retrieve, a blob write and read, the schema fetches, a
// procedure and an RPC call, an error, and disconnects, printing what comes back.
using System;
using System.Data;
using System.IO;
using System.Text;
using Sybase.DataWindow.Db;
using Sybase.DataWindow.Db.Data;
using Sybase.DataWindow.DbExt;

namespace DbExtExample
{
	public static class Engine
	{
		// Connection block: [0] connection string, [1] isolation, [2] command timeout, [3] user, [4] procedure cache size.
		public static T Connect<T>(T blk, string cnn) where T : DbBlock
		{
			blk.Connect(new object[] { cnn, IsoLevel.ReadCommitted, 30, null, 10 }, out Dbms dbms, out DBVersion ver, out string user);
			return blk;
		}

		// SQL with binds given as (PB type, value) pairs: the rows of a query, else the count of rows changed.
		public static object[] Execute(DbBlock blk, string sql, CmdType type, params object[] parms)
		{
			blk.ExecuteWithParms(sql, parms, type, out int n, out object[] datas);
			return type == CmdType.Query ? datas : new object[] { n };
		}

		// A catalog query of the engine: the block's SQL run, its first row read, the reader handed to the block.
		public static object[] Schema(DbBlock blk, DbSchema schema, string sql)
		{
			blk.mb_schema = schema;
			IDbCommand cmd = blk.mb_iCnn.CreateCommand();
			cmd.CommandText = sql;
			using (IDataReader reader = cmd.ExecuteReader())
			{
				object[] datas = new object[0];
				if (reader.Read())
					blk.FetchSchemaResultSet(reader, out datas);
				return datas;
			}
		}

		// The columns of the last retrieve, as the block describes them to the engine.
		public static object[] ResultSchema(DbBlock blk)
		{
			blk.mb_schema = blk is AseBlock ? DbSchema.DBMS_PROC_INFO : DbSchema.SysSchemaTable;
			blk.GetSchemaTableData(out object[] datas);
			return datas;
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

		static int Main(string[] args)
		{
			string folder = args.Length > 0 ? args[0] : ".";
			File.Delete(Path.Combine(folder, "ase.db"));
			File.Delete(Path.Combine(folder, "ora.db"));
			byte[] photo = { 1, 2, 3, 4, 5 };

			AseBlock ase = Engine.Connect(new AseBlock(), "Data Source=" + Path.Combine(folder, "ase.db") + ";UID=sa");
			Print("ASE connect", ase, new object[] { ase.mb_user, ase.mb_version });
			AseBlock shared = new AseBlock();
			shared.GetConnect(new object[] { Sharing.Share(ase.mb_iCnn), 30, 10 }, out Dbms dbms, out DBVersion ver, out string user);
			shared.Disconnect();
			Print("ASE shared connect, disconnect", shared, new object[] { user, ver, ase.mb_iCnn.State });
			AseBlock cmd = new AseBlock(1, ase);
			Print("create table", cmd, Engine.Execute(cmd, "create table emp (id int, name varchar(20), salary numeric(10,2), photo image)", CmdType.SQL));
			Print("insert", cmd, Engine.Execute(cmd, "insert into emp values (@Parm1, @Parm2, @Parm3, null)", CmdType.SQL,
				PBADOTYPE.LONG, "1", PBADOTYPE.VARCHAR, "Kim", PBADOTYPE.DECIMAL, "1500.50"));
			Print("insert", cmd, Engine.Execute(cmd, "insert into emp values (@Parm1, @Parm2, @Parm3, null)", CmdType.SQL,
				PBADOTYPE.LONG, "2", PBADOTYPE.VARCHAR, "Lee", PBADOTYPE.DECIMAL, "2100"));
			Print("retrieve", cmd, Engine.Execute(cmd, "select id, name, salary from emp where id >= @Parm1 order by id", CmdType.Query, PBADOTYPE.LONG, "1"));
			Print("result columns", cmd, Engine.ResultSchema(cmd));
			cmd.WriteBlob("select photo from emp where id = 1", "update emp set photo = @Parm where id = 1", photo, out int n);
			cmd.ReadBlob("select photo from emp where id = 1", out object blob);
			Print("blob written " + n + ", read", cmd, blob);
			Print("tables", cmd, Engine.Schema(cmd, DbSchema.ALLTABLES, cmd.mb_cmdTables));
			Engine.Execute(cmd, "create procedure raise_pay @id int, @pct int, @newsal numeric(10,2) output as " +
				"update emp set salary = salary * (100 + @pct) / 100 where id = @id; select @newsal = salary from emp where id = @id; " +
				"print 'pay raised'; select id, name, salary from emp where id = @id; return 0", CmdType.SQL);
			cmd.mb_spName = "raise_pay;1";
			Print("procedure parameters", cmd, Engine.Schema(cmd, DbSchema.PROCEDURE_PARMS, string.Format(cmd.mb_cmdProcParms, "dbo", "raise_pay")));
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

			OraBlock ora = Engine.Connect(new OraBlock(), "Data Source=" + Path.Combine(folder, "ora.db") + ";User Id=scott");
			Print("Oracle connect", ora, new object[] { ora.mb_user, ora.mb_version });
			OraBlock ocmd = new OraBlock(1, ora);
			Print("create table", ocmd, Engine.Execute(ocmd, "CREATE TABLE EMP (ID NUMBER(10), NAME VARCHAR2(20), SALARY NUMBER(10,2), NOTE CLOB, PHOTO BLOB)", CmdType.CommandText));
			Print("insert", ocmd, Engine.Execute(ocmd, "INSERT INTO EMP VALUES (:1, :2, :3, :4, :5)", CmdType.CommandText,
				PBADOTYPE.LONG, "1", PBADOTYPE.VARCHAR, "Park", PBADOTYPE.DECIMAL, "1750.25", PBADOTYPE.NTEXT, "new", PBADOTYPE.BLOB, new byte[] { 0 }));
			Print("retrieve", ocmd, Engine.Execute(ocmd, "SELECT ID, NAME, SALARY FROM EMP WHERE ID >= :1", CmdType.Query, PBADOTYPE.LONG, "1"));
			Print("result columns", ocmd, Engine.ResultSchema(ocmd));
			ocmd.WriteBlob("SELECT PHOTO FROM EMP WHERE ID = 1 FOR UPDATE", "UPDATE EMP SET PHOTO = :1 WHERE ID = 1", photo, out n);
			ocmd.ReadBlob("SELECT PHOTO FROM EMP WHERE ID = 1", out blob);
			Print("blob written " + n + ", read", ocmd, blob);
			ocmd.WriteBlob("SELECT NOTE FROM EMP WHERE ID = 1 FOR UPDATE", "UPDATE EMP SET NOTE = :1 WHERE ID = 1", Encoding.Unicode.GetBytes("note"), out n);
			ocmd.ReadBlob("SELECT NOTE FROM EMP WHERE ID = 1", out blob);
			Print("clob written " + n + ", read", ocmd, Encoding.Unicode.GetString((byte[]) blob));
			Print("columns", ocmd, Engine.Schema(ocmd, DbSchema.SysColumn, string.Format(ocmd.mb_cmdColumns, ora.mb_user, "EMP")));
			Engine.Execute(ocmd, "CREATE PROCEDURE RAISE_PAY (P_ID IN NUMBER, P_PCT IN NUMBER, P_NEWSAL OUT NUMBER) AS " +
				"UPDATE EMP SET SALARY = SALARY * (100 + :P_PCT) / 100 WHERE ID = :P_ID; " +
				":P_NEWSAL := (SELECT SALARY FROM EMP WHERE ID = :P_ID); SELECT ID, NAME, SALARY FROM EMP WHERE ID = :P_ID", CmdType.CommandText);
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

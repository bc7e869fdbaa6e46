// The database blocks driven as the example engine drives them, on the SQLite stand-in databases.
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using DbExtExample;
using Sybase.DataWindow.Db;
using Sybase.DataWindow.Db.Data;
using Sybase.DataWindow.DbExt;
using Xunit;

public class DbExtTests : IDisposable
{
	readonly string dir = Path.Combine(Path.GetTempPath(), "dbext-" + Guid.NewGuid().ToString("N"));
	readonly AseBlock ase;
	readonly OraBlock ora;

	public DbExtTests()
	{
		Directory.CreateDirectory(dir);
		ase = Engine.Connect(new AseBlock(), "Data Source=" + Path.Combine(dir, "ase.db") + ";UID=sa");
		ora = Engine.Connect(new OraBlock(), "Data Source=" + Path.Combine(dir, "ora.db") + ";User Id=scott");
	}

	public void Dispose()
	{
		ase.Disconnect();
		ora.Disconnect();
		Directory.Delete(dir, true);
	}

	AseBlock AseEmp()
	{
		AseBlock cmd = new AseBlock(1, ase);
		Engine.Execute(cmd, "create table emp (id int, name varchar(20), salary float, photo image)", CmdType.SQL);
		return cmd;
	}

	OraBlock OraEmp()
	{
		OraBlock cmd = new OraBlock(1, ora);
		Engine.Execute(cmd, "CREATE TABLE EMP (ID NUMBER(10), NAME VARCHAR2(20), SALARY NUMBER(10,2), NOTE CLOB, PHOTO BLOB)", CmdType.CommandText);
		Engine.Execute(cmd, "INSERT INTO EMP VALUES (:1, :2, NULL, :3, :4)", CmdType.CommandText,
			PBADOTYPE.LONG, "1", PBADOTYPE.VARCHAR, "Park", PBADOTYPE.NTEXT, "x", PBADOTYPE.BLOB, new byte[] { 0 });
		return cmd;
	}

	AseBlock AseProcedure()
	{
		AseBlock cmd = AseEmp();
		Engine.Execute(cmd, "insert into emp values (1, 'Kim', 100, null)", CmdType.SQL);
		Engine.Execute(cmd, "create procedure raise_pay @id int, @pct int, @newsal float output as " +
			"update emp set salary = salary * (100 + @pct) / 100 where id = @id; select @newsal = salary from emp where id = @id; " +
			"print 'pay raised'; select name from emp where id = @id; return 7", CmdType.SQL);
		return cmd;
	}

	[Fact]
	public void ConnectAndDisconnect()
	{
		Assert.Equal(new object[] { "sa", DBVersion.BESTOP_ASE_1252, DbReturn.NONE }, new object[] { ase.mb_user, ase.mb_version, ase.mb_return });
		Assert.Equal(new object[] { "SCOTT", DBVersion.OraClient_ODP_10G }, new object[] { ora.mb_user, ora.mb_version });
		Assert.Contains("ALL_TABLES", ora.mb_cmdTables);
		AseBlock shared = new AseBlock();
		shared.GetConnect(new object[] { Sharing.Share(ase.mb_iCnn), 30, 10 }, out Dbms dbms, out DBVersion ver, out string user);
		shared.Disconnect();
		Assert.Equal(new object[] { "sa", DBVersion.BESTOP_ASE_1252, ConnectionState.Open }, new object[] { user, ver, ase.mb_iCnn.State });
		ase.Disconnect();
		ora.Disconnect();
		Assert.Equal(ConnectionState.Closed, ase.mb_iCnn.State);
		Assert.Equal(ConnectionState.Closed, ora.mb_iCnn.State);
	}

	[Fact]
	public void ExecuteWithParmsAndRetrieve()
	{
		AseBlock cmd = AseEmp();
		Assert.Equal(1, Engine.Execute(cmd, "insert into emp values (@Parm1, @Parm2, null, null)", CmdType.SQL, PBADOTYPE.LONG, "2", PBADOTYPE.VARCHAR, "Lee")[0]);
		Assert.Equal("[[2, Lee]]", Engine.Show(Engine.Execute(cmd, "select id, name from emp where id = @Parm1", CmdType.Query, PBADOTYPE.LONG, "2")));
		Assert.Equal("[[id, 0, 0, 0, 0, True, " + (int) PBADOTYPE.LONG + ", False], [name, 1, 20, 0, 0, True, " + (int) PBADOTYPE.VARCHAR + ", False]]",
			Engine.Show(Engine.ResultSchema(cmd)));

		OraBlock ocmd = OraEmp();
		Assert.Equal("[[1, Park]]", Engine.Show(Engine.Execute(ocmd, "SELECT ID, NAME FROM EMP WHERE NAME = :1", CmdType.Query, PBADOTYPE.VARCHAR, "Park")));
		Assert.Equal("[[ID, 0, 10, 0, 0, True, " + (int) PBADOTYPE.STRING + ", null], [NAME, 1, 20, 0, 0, True, " + (int) PBADOTYPE.VARCHAR + ", null]]",
			Engine.Show(Engine.ResultSchema(ocmd)));
	}

	[Fact]
	public void BlobWriteAndRead()
	{
		AseBlock cmd = AseEmp();
		Engine.Execute(cmd, "insert into emp values (1, 'Kim', 100, null)", CmdType.SQL);
		cmd.WriteBlob("select photo from emp where id = 1", "update emp set photo = @Parm where id = 1", new byte[] { 1, 2, 3 }, out int n);
		cmd.ReadBlob("select photo from emp where id = 1", out object blob);
		Assert.Equal(new object[] { 1, new byte[] { 1, 2, 3 } }, new object[] { n, blob });

		OraBlock ocmd = OraEmp();
		ocmd.WriteBlob("SELECT PHOTO FROM EMP WHERE ID = 1 FOR UPDATE", "UPDATE EMP SET PHOTO = :1 WHERE ID = 1", new byte[] { 4, 5 }, out n);
		ocmd.ReadBlob("SELECT PHOTO FROM EMP WHERE ID = 1", out blob);
		Assert.Equal(new object[] { 1, new byte[] { 4, 5 } }, new object[] { n, blob });
		ocmd.WriteBlob("SELECT NOTE FROM EMP WHERE ID = 1 FOR UPDATE", "UPDATE EMP SET NOTE = :1 WHERE ID = 1", Encoding.Unicode.GetBytes("note"), out n);
		ocmd.ReadBlob("SELECT NOTE FROM EMP WHERE ID = 1", out blob);
		Assert.Equal("note", Encoding.Unicode.GetString((byte[]) blob));
	}

	[Fact]
	public void SchemaFetch()
	{
		AseBlock cmd = AseProcedure();
		Assert.Equal("[[dbo, emp, TABLE]]", Engine.Show(Engine.Schema(cmd, DbSchema.ALLTABLES, cmd.mb_cmdTables)));
		cmd.mb_spName = "raise_pay;1";
		Assert.Equal("[[RETURN_VALUE, 5, int, 10, 4, 0], [@id, 1, int, 0, 0, 0], [@pct, 1, int, 0, 0, 0], [@newsal, 2, float, 0, 0, 0]]",
			Engine.Show(Engine.Schema(cmd, DbSchema.PROCEDURE_PARMS, string.Format(cmd.mb_cmdProcParms, "dbo", "raise_pay"))));

		OraBlock ocmd = OraEmp();
		Assert.Equal("[[ID, NUMBER, 10, NULL, 1, NULL, 1], [NAME, VARCHAR2, 20, NULL, 1, NULL, 2], [SALARY, NUMBER, 10, 2, 1, NULL, 3], " +
			"[NOTE, CLOB, 0, NULL, 1, NULL, 4], [PHOTO, BLOB, 0, NULL, 1, NULL, 5]]",
			Engine.Show(Engine.Schema(ocmd, DbSchema.SysColumn, string.Format(ocmd.mb_cmdColumns, ora.mb_user, "EMP"))));
	}

	[Fact]
	public void ProcedureAndRpc()
	{
		AseBlock cmd = AseProcedure();
		cmd.ExecuteProcedure("raise_pay", new object[] { "@ret", 2, null, "@id", 0, "1", "@pct", 0, "10", "@newsal", 1, null }, 1,
			out object[] parmInfo, out int fields, out object[] rows);
		cmd.FetchSPParmValue(new int[] { (int) parmInfo[0], (int) parmInfo[2] }, out object[] values);
		Assert.Equal("[[Kim]] [7, 110]", Engine.Show(rows) + " " + Engine.Show(values));
		Assert.Equal(DbReturn.WARNING, cmd.mb_return);
		Assert.Contains("pay raised", cmd.mb_warningMessage);

		cmd.RpcExecute("raise_pay", new object[] { 0, (int) PBADOTYPE.LONG, "1", 0, (int) PBADOTYPE.LONG, "100", 1, (int) PBADOTYPE.DOUBLE, null },
			out values, out int n);
		Assert.Equal("[220] 1", Engine.Show(values) + " " + n);

		OraBlock ocmd = OraEmp();
		Engine.Execute(ocmd, "UPDATE EMP SET SALARY = 100", CmdType.CommandText);
		Engine.Execute(ocmd, "CREATE FUNCTION RAISE_PAY (P_ID IN NUMBER, P_PCT IN NUMBER, P_NEWSAL OUT NUMBER) RETURN NUMBER AS " +
			"UPDATE EMP SET SALARY = SALARY * (100 + :P_PCT) / 100 WHERE ID = :P_ID; :P_NEWSAL := (SELECT SALARY FROM EMP WHERE ID = :P_ID); " +
			"SELECT NAME FROM EMP WHERE ID = :P_ID; PRINT 'raised'; RETURN 7", CmdType.CommandText);
		ocmd.ExecuteProcedure("RAISE_PAY", new object[] { null, 2, null, "P_ID", 0, "1", "P_PCT", 0, "10", "P_NEWSAL", 1, null }, 1,
			out parmInfo, out fields, out rows);
		ocmd.FetchSPParmValue(new int[] { (int) parmInfo[0], (int) parmInfo[2] }, out values);
		Assert.Equal("[[Park]] [7, 110]", Engine.Show(rows) + " " + Engine.Show(values));
		Assert.Equal(DbReturn.DbWarning, ocmd.mb_return);
		Assert.Contains("raised", ocmd.mb_warningMessage);
		ocmd.RpcExecute("RAISE_PAY", new object[] { 2, (int) PBADOTYPE.LONG, null, 0, (int) PBADOTYPE.LONG, "1", 0, (int) PBADOTYPE.LONG, "100",
			1, (int) PBADOTYPE.DECIMAL, null }, out values, out n);
		Assert.Equal("[7, 220] 1", Engine.Show(values) + " " + n);
	}

	[Fact]
	public void ErrorProcessing()
	{
		AseBlock cmd = new AseBlock(1, ase);
		Assert.Null(Engine.Execute(cmd, "select * from nosuch", CmdType.Query));
		Assert.Equal(DbReturn.FAILURE, cmd.mb_return);
		Assert.Contains("no such table: nosuch", cmd.mb_errMessage);

		OraBlock ocmd = new OraBlock(1, ora);
		Engine.Execute(ocmd, "SELECT * FROM NOSUCH", CmdType.Query);
		Assert.Equal(DbReturn.DbError, ocmd.mb_return);
		Assert.Contains("no such table: NOSUCH", ocmd.mb_errMessage);
		Assert.Equal(1, ocmd.mb_errCode);
	}

	// --- faults in the blocks' rules

	[Fact]
	public void AseBinaryParameterKeepsItsBytes()
	{
		AseBlock cmd = AseEmp();
		Engine.Execute(cmd, "insert into emp values (1, 'Kim', 100, @Parm1)", CmdType.SQL, PBADOTYPE.BLOB, new byte[] { 1, 2, 3, 4 });
		cmd.ReadBlob("select photo from emp where id = 1", out object blob);
		Assert.Equal(new byte[] { 1, 2, 3, 4 }, blob);
	}

	[Fact]
	public void FloatParametersReadTheSameInEveryCulture()
	{
		CultureInfo culture = Thread.CurrentThread.CurrentCulture;
		Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			AseBlock cmd = AseEmp();
			Engine.Execute(cmd, "insert into emp values (1, 'Kim', @Parm1, null)", CmdType.SQL, PBADOTYPE.DOUBLE, "1.5");
			Assert.Equal(1.5, Convert.ToDouble(((object[]) Engine.Execute(cmd, "select salary from emp", CmdType.Query)[0])[0]));
			OraBlock ocmd = OraEmp();
			Engine.Execute(ocmd, "UPDATE EMP SET SALARY = :1", CmdType.CommandText, PBADOTYPE.DOUBLE, "2.25");
			Assert.Equal(2.25, Convert.ToDouble(((object[]) Engine.Execute(ocmd, "SELECT SALARY FROM EMP", CmdType.Query)[0])[0]));
		}
		finally
		{
			Thread.CurrentThread.CurrentCulture = culture;
		}
	}

	[Fact]
	public void OraDecimalParameterBindsAsNumber()
	{
		OraBlock ocmd = OraEmp();
		Engine.Execute(ocmd, "UPDATE EMP SET SALARY = :1", CmdType.CommandText, PBADOTYPE.DECIMAL, "12.5");
		Assert.Equal(12.5m, Convert.ToDecimal(((object[]) Engine.Execute(ocmd, "SELECT SALARY FROM EMP", CmdType.Query)[0])[0]));
	}

	[Fact]
	public void AseReturnValueMayFollowTheParameters()
	{
		AseBlock cmd = AseProcedure();
		cmd.ExecuteProcedure("raise_pay", new object[] { "@id", 0, "1", "@pct", 0, "10", "@newsal", 1, null, "@ret", 2, null }, 1,
			out object[] parmInfo, out int fields, out object[] rows);
		cmd.FetchSPParmValue(new int[] { (int) parmInfo[0], (int) parmInfo[2] }, out object[] values);
		Assert.Equal("[110, 7]", Engine.Show(values));
		Exception e = Assert.Throws<Exception>(() => cmd.ExecuteProcedure("raise_pay", new object[] { "@id", 0, "1", "@bogus", 0, "1" }, 1,
			out parmInfo, out fields, out rows));
		Assert.Equal("@bogus is not a parameter of procedure raise_pay;1", e.Message);
	}

	[Fact]
	public void AseUnknownQualifiedProcedureIsReportedMissing()
	{
		AseBlock cmd = AseEmp();
		Exception e = Assert.Throws<Exception>(() => cmd.ExecuteProcedure("dbo.nosuch", new object[] { "@a", 0, "1" }, 1,
			out object[] parmInfo, out int fields, out object[] rows));
		Assert.Equal("No parameter found in procedure dbo.nosuch;1", e.Message);
	}

	[Fact]
	public void OraLobWriteReplacesALongerValue()
	{
		OraBlock ocmd = OraEmp();
		ocmd.WriteBlob("SELECT PHOTO FROM EMP WHERE ID = 1 FOR UPDATE", "", new byte[] { 1, 2, 3, 4 }, out int n);
		ocmd.WriteBlob("SELECT PHOTO FROM EMP WHERE ID = 1 FOR UPDATE", "", new byte[] { 9 }, out n);
		ocmd.ReadBlob("SELECT PHOTO FROM EMP WHERE ID = 1", out object blob);
		Assert.Equal(new byte[] { 9 }, blob);
	}
}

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

/// <summary>
/// xunit builds a new instance for each test, so each test gets its own temporary folder and two
/// freshly connected blocks. Dispose disconnects both blocks and deletes the folder with its
/// database files.
/// </summary>
public class DbExtTests : IDisposable
{
	/// <summary>
	/// The GUID in "N" form keeps the folders of separate tests and runs apart.
	/// </summary>
	readonly string dir = Path.Combine(Path.GetTempPath(), "dbext-" + Guid.NewGuid().ToString("N"));
	readonly AseBlock ase;
	readonly OraBlock ora;

	public DbExtTests()
	{
		Directory.CreateDirectory(dir);
		// The assignment inside the call keeps the connected block in the field. Command blocks
		// are later created on top of it with new AseBlock(1, ase).
		Engine.Connect(ase = new AseBlock(), AseDb);
		Engine.Connect(ora = new OraBlock(), "Data Source=" + Path.Combine(dir, "ora.db") + ";User Id=scott");
	}

	/// <summary>
	/// This is a property because the constructor and two tests each connect to the same ase.db
	/// again. UID=sa is the user that Show reports back.
	/// </summary>
	string AseDb => "Data Source=" + Path.Combine(dir, "ase.db") + ";UID=sa";

	public void Dispose()
	{
		// Both blocks are disconnected before the folder is deleted, so no open connection still
		// holds the database files.
		ase.Disconnect();
		ora.Disconnect();
		Directory.Delete(dir, true);
	}

	AseBlock AseEmp()
	{
		// The column order id, name, salary, photo is what the four-value inserts in the tests
		// rely on.
		AseBlock cmd = new AseBlock(1, ase);
		Engine.Execute(cmd, "create table emp (id int, name varchar(20), salary float, photo image)", CmdType.SQL);
		return cmd;
	}

	OraBlock OraEmp()
	{
		OraBlock cmd = new OraBlock(1, ora);
		// Statements on the Ora block use CmdType.CommandText, while the Ase block uses
		// CmdType.SQL.
		Engine.Execute(cmd, "CREATE TABLE EMP (ID NUMBER(10), NAME VARCHAR2(20), SALARY NUMBER(10,2), NOTE CLOB, PHOTO BLOB)", CmdType.CommandText);
		// Parameters follow the statement as pairs of a PBADOTYPE and a value, bound to :1 to :4
		// in order. SALARY is left NULL, and row ID 1 is the one later tests select and update.
		Engine.Execute(cmd, "INSERT INTO EMP VALUES (:1, :2, NULL, :3, :4)", CmdType.CommandText,
			PBADOTYPE.LONG, "1", PBADOTYPE.VARCHAR, "Park", PBADOTYPE.NTEXT, "x", PBADOTYPE.BLOB, new byte[] { 0 });
		return cmd;
	}

	AseBlock AseProcedure()
	{
		AseBlock cmd = AseEmp();
		Engine.Execute(cmd, "insert into emp values (1, 'Kim', 100, null)", CmdType.SQL);
		// The procedure multiplies @id's salary by (100 + @pct) / 100, returns the new salary in
		// @newsal, prints a message, selects the name and returns 7. Example: salary 100 with @pct
		// 10 gives 100 * 110 / 100 = 110.
		Engine.Execute(cmd, "create procedure raise_pay @id int, @pct int, @newsal float output as " +
			"update emp set salary = salary * (100 + @pct) / 100 where id = @id; select @newsal = salary from emp where id = @id; " +
			"print 'pay raised'; select name from emp where id = @id; return 7", CmdType.SQL);
		return cmd;
	}

	[Fact]
	public void ConnectAndDisconnect()
	{
		AseBlock ase2 = new AseBlock(), aseShared = new AseBlock();
		OraBlock ora2 = new OraBlock(), oraShared = new OraBlock();
		// Share puts a second block on the connection opened by ase2. Both blocks must report the
		// same server, client and user triple.
		Assert.Equal("[SYC_ASE, BESTOP_ASE_1252, sa] [SYC_ASE, BESTOP_ASE_1252, sa]",
			Engine.Show(Engine.Connect(ase2, AseDb)) + " " + Engine.Show(Engine.Share(aseShared, ase2.mb_iCnn)));
		Assert.Equal("[OraDB, OraClient_ODP_10G, SCOTT] [OraDB, OraClient_ODP_10G, SCOTT]",
			Engine.Show(Engine.Connect(ora2, "Data Source=" + Path.Combine(dir, "ora.db") + ";User Id=scott")) + " " + Engine.Show(Engine.Share(oraShared, ora2.mb_iCnn)));
		// Connecting the Ora block fills in its catalog query text, which must mention ALL_TABLES.
		Assert.Contains("ALL_TABLES", ora2.mb_cmdTables);
		// Disconnecting a block that only shares a connection must leave that connection open, as
		// the next assertion checks. Only disconnecting the block that opened it closes it.
		aseShared.Disconnect();
		oraShared.Disconnect();
		Assert.Equal(new[] { ConnectionState.Open, ConnectionState.Open }, new[] { ase2.mb_iCnn.State, ora2.mb_iCnn.State });
		ase2.Disconnect();
		ora2.Disconnect();
		Assert.Equal(new[] { ConnectionState.Closed, ConnectionState.Closed }, new[] { ase2.mb_iCnn.State, ora2.mb_iCnn.State });
	}

	[Fact]
	public void ExecuteWithParmsAndRetrieve()
	{
		AseBlock cmd = AseEmp();
		// Element 0 of the result is 1 here, matching the one row inserted. The values bind to
		// @Parm1 and @Parm2 in the order of the type/value pairs.
		Assert.Equal(1, Engine.Execute(cmd, "insert into emp values (@Parm1, @Parm2, null, null)", CmdType.SQL, PBADOTYPE.LONG, "2", PBADOTYPE.VARCHAR, "Lee")[0]);
		// A Query returns the rows, each as an array of column values. Show renders them as [[2,
		// Lee]].
		Assert.Equal("[[2, Lee]]", Engine.Show(Engine.Execute(cmd, "select id, name from emp where id = @Parm1", CmdType.Query, PBADOTYPE.LONG, "2")));

		OraBlock ocmd = OraEmp();
		Assert.Equal("[[1, Park]]", Engine.Show(Engine.Execute(ocmd, "SELECT ID, NAME FROM EMP WHERE NAME = :1", CmdType.Query, PBADOTYPE.VARCHAR, "Park")));
	}

	[Fact]
	public void BlobWriteAndRead()
	{
		AseBlock cmd = AseEmp();
		Engine.Execute(cmd, "insert into emp values (1, 'Kim', 100, null)", CmdType.SQL);
		// WriteBlob takes a select that finds the column and an update with @Parm for the bytes. n
		// comes back as 1 here, the single row written.
		cmd.WriteBlob("select photo from emp where id = 1", "update emp set photo = @Parm where id = 1", new byte[] { 1, 2, 3 }, out int n);
		cmd.ReadBlob("select photo from emp where id = 1", out object blob);
		Assert.Equal(new object[] { 1, new byte[] { 1, 2, 3 } }, new object[] { n, blob });

		OraBlock ocmd = OraEmp();
		// On the Ora block the select carries FOR UPDATE and the update binds the bytes as :1.
		ocmd.WriteBlob("SELECT PHOTO FROM EMP WHERE ID = 1 FOR UPDATE", "UPDATE EMP SET PHOTO = :1 WHERE ID = 1", new byte[] { 4, 5 }, out n);
		ocmd.ReadBlob("SELECT PHOTO FROM EMP WHERE ID = 1", out blob);
		Assert.Equal(new object[] { 1, new byte[] { 4, 5 } }, new object[] { n, blob });
		// The CLOB column NOTE is written as UTF-16 bytes and read back as bytes, so decoding them
		// the same way must give "note".
		ocmd.WriteBlob("SELECT NOTE FROM EMP WHERE ID = 1 FOR UPDATE", "UPDATE EMP SET NOTE = :1 WHERE ID = 1", Encoding.Unicode.GetBytes("note"), out n);
		ocmd.ReadBlob("SELECT NOTE FROM EMP WHERE ID = 1", out blob);
		Assert.Equal("note", Encoding.Unicode.GetString((byte[]) blob));
		// Writing null stores a database null. Reading it gives DBNull.Value, and n is still 1.
		ocmd.WriteBlob("SELECT PHOTO FROM EMP WHERE ID = 1 FOR UPDATE", "UPDATE EMP SET PHOTO = :1 WHERE ID = 1", null, out n);
		ocmd.ReadBlob("SELECT PHOTO FROM EMP WHERE ID = 1", out blob);
		Assert.Equal(new object[] { 1, DBNull.Value }, new object[] { n, blob });
	}

	// The catalog as the engine asks for it: tables, columns, keys, indexes, procedures and their parameters.
	[Fact]
	public void Catalog()
	{
		AseBlock cmd = new AseBlock(1, ase);
		foreach (string sql in new[] { "create table dept (id int primary key, name varchar(20))", "create table emp (id int primary key, " +
			"name varchar(20) not null, pay numeric(10,2) default 0 null, dept int references dept (id) on delete cascade)",
			"create index emp_name on emp (name)", "create procedure raise_pay @id int, @pay float output as return 0" })
			Engine.Execute(cmd, sql, CmdType.SQL);
		// The Ase catalog uses the DbSchema ALLTABLES to PROCEDURE_PARMS queries. The owner "dbo"
		// and the table name (null for all tables) are passed along with the block's stored query
		// text.
		Assert.Equal("[[dbo, dept, TABLE], [dbo, emp, TABLE]]", Engine.Show(Engine.Schema(cmd, DbSchema.ALLTABLES, cmd.mb_cmdTables, "dbo", null)));
		Assert.Equal("[[id, int, 0, NULL, 8, NULL, 1], [name, varchar, 20, NULL, 0, NULL, 2], [pay, numeric, 10, 2, 8, 0, 3], [dept, int, 0, NULL, 8, NULL, 4]]",
			Engine.Show(Engine.Schema(cmd, DbSchema.COLUMNS, cmd.mb_cmdColumns, "dbo", "emp")));
		// Three lookups are joined into one string: the primary key of emp, the foreign keys of
		// emp, and the keys referencing dept.
		Assert.Equal("[[id, sqlite_autoindex_emp_1]] [[dbo, dept, dept, 1, 0, emp_fk1]] [[dbo, emp, 1]]",
			Engine.Show(Engine.Schema(cmd, DbSchema.PRIMARY_KEYS, cmd.mb_cmdPKey, "dbo", "emp")) + " " +
			Engine.Show(Engine.Schema(cmd, DbSchema.FOREIGN_KEYS, cmd.mb_cmdFKeys, "dbo", "emp")) + " " +
			Engine.Show(Engine.Schema(cmd, DbSchema.FOREIGN_KEY, cmd.mb_cmdFKeys1, "dbo", "dept")));
		Assert.Equal("[[emp, 0, dbo, sqlite_autoindex_emp_1, 3, 1, id, A, True], [emp, 1, dbo, emp_name, 3, 1, name, A, False]]",
			Engine.Show(Engine.Schema(cmd, DbSchema.INDEXES, cmd.mb_cmdIndexes, "dbo", "emp")));
		// The procedure name must be set on the block, with the ";1" suffix, before the parameter
		// query runs.
		cmd.mb_spName = "raise_pay;1";
		// A RETURN_VALUE row comes first, followed by @id and @pay in declaration order.
		Assert.Equal("[[RETURN_VALUE, 5, int, 10, 4, 0], [@id, 1, int, 0, 0, 0], [@pay, 2, float, 0, 0, 0]]",
			Engine.Show(Engine.Schema(cmd, DbSchema.PROCEDURE_PARMS, cmd.mb_cmdProcParms, "dbo", "raise_pay")));

		OraBlock ocmd = new OraBlock(1, ora);
		foreach (string sql in new[] { "CREATE TABLE DEPT (ID NUMBER(10) PRIMARY KEY, NAME VARCHAR2(20))", "CREATE TABLE EMP (ID NUMBER(10) PRIMARY KEY, " +
			"NAME VARCHAR2(20) NOT NULL, PAY NUMBER(10,2) DEFAULT 0, DEPT NUMBER(10) REFERENCES DEPT (ID))", "CREATE INDEX EMP_NAME ON EMP (NAME)",
			"CREATE FUNCTION RAISE_PAY (P_ID IN NUMBER, P_NOTE OUT VARCHAR2) RETURN NUMBER AS RETURN 0", "CREATE PROCEDURE TOUCH AS UPDATE EMP SET PAY = PAY" })
			Engine.Execute(ocmd, sql, CmdType.CommandText);
		// The Ora block is queried through the Sys* members of DbSchema, with SCOTT as owner.
		// Names come back in upper case.
		Assert.Equal("[[SCOTT, DEPT, TABLE], [SCOTT, EMP, TABLE]]", Engine.Show(Engine.Schema(ocmd, DbSchema.SysTable, ocmd.mb_cmdTables, "SCOTT", null)));
		Assert.Equal("[[ID, NUMBER, 10, NULL, 1, NULL, 1], [NAME, VARCHAR2, 20, NULL, 0, NULL, 2], [PAY, NUMBER, 10, 2, 1, 0, 3], [DEPT, NUMBER, 10, NULL, 1, NULL, 4]]",
			Engine.Show(Engine.Schema(ocmd, DbSchema.SysColumn, ocmd.mb_cmdColumns, "SCOTT", "EMP")));
		Assert.Equal("[[ID, sqlite_autoindex_EMP_1]] [[SCOTT, DEPT, DEPT, 1, 1, EMP_fk1]] [[SCOTT, EMP, 1]]",
			Engine.Show(Engine.Schema(ocmd, DbSchema.SysPrimaryKey, ocmd.mb_cmdPKey, "SCOTT", "EMP")) + " " +
			Engine.Show(Engine.Schema(ocmd, DbSchema.SysForeignKey, ocmd.mb_cmdFKeys, "SCOTT", "EMP")) + " " +
			Engine.Show(Engine.Schema(ocmd, DbSchema.SysPkCol, ocmd.mb_cmdFKeys1, "SCOTT", "DEPT")));
		// Unlike the Ase result, the Ora index list puts EMP_NAME before the primary key index,
		// and its fifth column is null.
		Assert.Equal("[[EMP, 1, SCOTT, EMP_NAME, null, 1, NAME, A, False], [EMP, 0, SCOTT, sqlite_autoindex_EMP_1, null, 1, ID, A, True]]",
			Engine.Show(Engine.Schema(ocmd, DbSchema.SysIndex, ocmd.mb_cmdIndexes, "SCOTT", "EMP")));
		Assert.Equal("[[SCOTT, RAISE_PAY, 2], [SCOTT, TOUCH, 1]]", Engine.Show(Engine.Schema(ocmd, DbSchema.SysProc, ocmd.mb_cmdProcs, "SCOTT", null)));
		// TOUCH has no parameters, so its lookup renders as null rather than an empty list.
		Assert.Equal("[[NULL, 4, NUMBER, NULL, NULL, NULL, 0, 0], [P_ID, 1, NUMBER, NULL, NULL, NULL, 1, 0], [P_NOTE, 3, VARCHAR2, NULL, 4000, NULL, 2, 0]] null",
			Engine.Show(Engine.Schema(ocmd, DbSchema.SysProcParm, ocmd.mb_cmdProcParms, "SCOTT", "RAISE_PAY")) + " " +
			Engine.Show(Engine.Schema(ocmd, DbSchema.SysProcParm, ocmd.mb_cmdProcParms, "SCOTT", "TOUCH")));
	}

	// Provider types as the engine sees them: the columns of a retrieve, the charset factor of an ASE server reached
	// with charset=utf8 (sizes of unichar columns come in bytes), and a type code the engine maps.
	[Fact]
	public void TypeMappingAndCharset()
	{
		AseBlock utf8 = new AseBlock();
		// Adding charset=utf8 to the connection string still connects as the same triple.
		// mb_return reads NONE, so neither an error nor a warning was raised.
		Assert.Equal("[SYC_ASE, BESTOP_ASE_1252, sa] NONE", Engine.Show(Engine.Connect(utf8, AseDb + ";charset=utf8")) + " " + utf8.mb_return);
		AseBlock cmd = new AseBlock(1, utf8);
		Engine.Execute(cmd, "create table t (a univarchar(10), b varchar(20), c float, d money, e datetime, f image)", CmdType.SQL);
		Engine.Execute(cmd, "select * from t", CmdType.Query);
		// Each column row gives name, ordinal, size and type name as the engine sees them.
		// univarchar(10) is reported with size 10.
		Assert.Equal("[[a, 0, 10, 0, 0, True, UNIVAR, False], [b, 1, 20, 0, 0, True, VARCHAR, False], [c, 2, 0, 0, 0, True, DOUBLE, False], " +
			"[d, 3, 0, 0, 0, True, MONEY, False], [e, 4, 0, 0, 0, True, DATETIME, False], [f, 5, 0, 0, 0, True, BLOB, False]]", Engine.Show(Engine.ResultSchema(cmd)));
		// PBType turns a provider type code into the engine's PBADOTYPE: the UniChar code maps to
		// UNICHAR.
		Assert.Equal(PBADOTYPE.UNICHAR, Engine.PBType(cmd, (int) Sybase.Data.AseClient.AseDbType.UniChar));
		utf8.Disconnect();

		OraBlock ocmd = new OraBlock(1, ora);
		Engine.Execute(ocmd, "CREATE TABLE T (A NUMBER(10), B NVARCHAR2(10), C DATE, D CLOB)", CmdType.CommandText);
		Engine.Execute(ocmd, "SELECT * FROM T", CmdType.Query);
		// On the Ora side NUMBER(10) comes back as STRING, NVARCHAR2 as WVARCHAR and CLOB as
		// NTEXT. The last field is null where the Ase rows have False.
		Assert.Equal("[[A, 0, 10, 0, 0, True, STRING, null], [B, 1, 10, 0, 0, True, WVARCHAR, null], [C, 2, 0, 0, 0, True, DATE, null], " +
			"[D, 3, 0, 0, 0, True, NTEXT, null]]", Engine.Show(Engine.ResultSchema(ocmd)));
		// The Ora PBType maps the provider's Int32 code to STRING, consistent with NUMBER(10)
		// above.
		Assert.Equal(PBADOTYPE.STRING, Engine.PBType(ocmd, (int) Oracle.DataAccess.Client.OracleDbType.Int32));
	}

	[Fact]
	public void ProcedureAndRpc()
	{
		AseBlock cmd = AseProcedure();
		// Parameters are flattened triples of name, kind and value: 0 for the inputs @id and @pct,
		// 1 for the output @newsal, and 2 for @ret, the return value. The argument 1 and the out
		// values rows and fields carry the result set.
		cmd.ExecuteProcedure("raise_pay", new object[] { "@ret", 2, null, "@id", 0, "1", "@pct", 0, "10", "@newsal", 1, null }, 1,
			out object[] parmInfo, out int fields, out object[] rows);
		// parmInfo[0] and parmInfo[2] are the handles used to fetch @ret and @newsal. They come
		// back as 7 and 110 (100 raised by 10 percent).
		cmd.FetchSPParmValue(new int[] { (int) parmInfo[0], (int) parmInfo[2] }, out object[] values);
		Assert.Equal("[[Kim]] [7, 110]", Engine.Show(rows) + " " + Engine.Show(values));
		// The print inside the procedure makes the call end with WARNING, and the printed text
		// lands in mb_warningMessage.
		Assert.Equal(DbReturn.WARNING, cmd.mb_return);
		Assert.Contains("pay raised", cmd.mb_warningMessage);

		// RpcExecute takes unnamed triples of kind, PBADOTYPE and value. @pct 100 doubles the
		// stored 110 to 220. values holds only the output parameter, and n is 1.
		cmd.RpcExecute("raise_pay", new object[] { 0, (int) PBADOTYPE.LONG, "1", 0, (int) PBADOTYPE.LONG, "100", 1, (int) PBADOTYPE.DOUBLE, null },
			out values, out int n);
		Assert.Equal("[220] 1", Engine.Show(values) + " " + n);

		OraBlock ocmd = OraEmp();
		Engine.Execute(ocmd, "UPDATE EMP SET SALARY = 100", CmdType.CommandText);
		Engine.Execute(ocmd, "CREATE FUNCTION RAISE_PAY (P_ID IN NUMBER, P_PCT IN NUMBER, P_NEWSAL OUT NUMBER) RETURN NUMBER AS " +
			"UPDATE EMP SET SALARY = SALARY * (100 + :P_PCT) / 100 WHERE ID = :P_ID; :P_NEWSAL := (SELECT SALARY FROM EMP WHERE ID = :P_ID); " +
			"SELECT NAME FROM EMP WHERE ID = :P_ID; PRINT 'raised'; RETURN 7", CmdType.CommandText);
		// On the Ora block the return-value entry has a null name. Its parameters are named
		// without the @ sign.
		ocmd.ExecuteProcedure("RAISE_PAY", new object[] { null, 2, null, "P_ID", 0, "1", "P_PCT", 0, "10", "P_NEWSAL", 1, null }, 1,
			out parmInfo, out fields, out rows);
		// Same fetch as for Ase: return value 7 and the new salary 110.
		ocmd.FetchSPParmValue(new int[] { (int) parmInfo[0], (int) parmInfo[2] }, out values);
		Assert.Equal("[[Park]] [7, 110]", Engine.Show(rows) + " " + Engine.Show(values));
		// The PRINT in the Ora function must end as DbWarning, the Ora block's counterpart of
		// WARNING.
		Assert.Equal(DbReturn.DbWarning, ocmd.mb_return);
		Assert.Contains("raised", ocmd.mb_warningMessage);
		// The return value is listed first with kind 2, so values holds it before the output: [7,
		// 220].
		ocmd.RpcExecute("RAISE_PAY", new object[] { 2, (int) PBADOTYPE.LONG, null, 0, (int) PBADOTYPE.LONG, "1", 0, (int) PBADOTYPE.LONG, "100",
			1, (int) PBADOTYPE.DECIMAL, null }, out values, out n);
		Assert.Equal("[7, 220] 1", Engine.Show(values) + " " + n);
	}

	[Fact]
	public void ErrorProcessing()
	{
		AseBlock nowhere = new AseBlock();
		// The database path lies in a folder that does not exist, so the connect must fail and
		// record the message.
		Engine.Connect(nowhere, "Data Source=" + Path.Combine(dir, "no", "ase.db"));
		Assert.Equal(DbReturn.FAILURE, nowhere.mb_return);
		Assert.Contains("Unable to open the database", nowhere.mb_errMessage);

		AseBlock cmd = new AseBlock(1, ase);
		// A failing Query returns null and sets FAILURE. On the Ora block the same case reports
		// DbError together with error code 1.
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
		// A BLOB parameter bound through @Parm1 must be stored with the same four bytes it was
		// given.
		Engine.Execute(cmd, "insert into emp values (1, 'Kim', 100, @Parm1)", CmdType.SQL, PBADOTYPE.BLOB, new byte[] { 1, 2, 3, 4 });
		cmd.ReadBlob("select photo from emp where id = 1", out object blob);
		Assert.Equal(new byte[] { 1, 2, 3, 4 }, blob);
	}

	[Fact]
	public void FloatParametersReadTheSameInEveryCulture()
	{
		CultureInfo culture = Thread.CurrentThread.CurrentCulture;
		// de-DE uses a comma as the decimal separator. The string values "1.5" and "2.25" must
		// still be read as 1.5 and 2.25, so the blocks must not parse them with the thread
		// culture.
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
			// The culture is restored in finally so later code on this thread runs under the
			// original culture.
			Thread.CurrentThread.CurrentCulture = culture;
		}
	}

	[Fact]
	public void OraDecimalParameterBindsAsNumber()
	{
		OraBlock ocmd = OraEmp();
		// A DECIMAL parameter given as "12.5" must reach the NUMBER column as 12.5 exactly.
		Engine.Execute(ocmd, "UPDATE EMP SET SALARY = :1", CmdType.CommandText, PBADOTYPE.DECIMAL, "12.5");
		Assert.Equal(12.5m, Convert.ToDecimal(((object[]) Engine.Execute(ocmd, "SELECT SALARY FROM EMP", CmdType.Query)[0])[0]));
	}

	[Fact]
	public void AseReturnValueMayFollowTheParameters()
	{
		AseBlock cmd = AseProcedure();
		// Here @ret comes last. The fetched values follow the parmInfo order, so the new salary
		// 110 comes before the return value 7.
		cmd.ExecuteProcedure("raise_pay", new object[] { "@id", 0, "1", "@pct", 0, "10", "@newsal", 1, null, "@ret", 2, null }, 1,
			out object[] parmInfo, out int fields, out object[] rows);
		cmd.FetchSPParmValue(new int[] { (int) parmInfo[0], (int) parmInfo[2] }, out object[] values);
		Assert.Equal("[110, 7]", Engine.Show(values));
		// A name the procedure does not declare is rejected with an exception naming the parameter
		// and the procedure with its ";1" suffix.
		Exception e = Assert.Throws<Exception>(() => cmd.ExecuteProcedure("raise_pay", new object[] { "@id", 0, "1", "@bogus", 0, "1" }, 1,
			out parmInfo, out fields, out rows));
		Assert.Equal("@bogus is not a parameter of procedure raise_pay;1", e.Message);
	}

	[Fact]
	public void AseUnknownQualifiedProcedureIsReportedMissing()
	{
		AseBlock cmd = AseEmp();
		// An owner-qualified name that has no procedure behind it is reported as having no
		// parameters, again with the ";1" suffix.
		Exception e = Assert.Throws<Exception>(() => cmd.ExecuteProcedure("dbo.nosuch", new object[] { "@a", 0, "1" }, 1,
			out object[] parmInfo, out int fields, out object[] rows));
		Assert.Equal("No parameter found in procedure dbo.nosuch;1", e.Message);
	}

	[Fact]
	public void OraLobWriteReplacesALongerValue()
	{
		OraBlock ocmd = OraEmp();
		// The update statement is empty, so the write goes through the FOR UPDATE select alone.
		// Writing 4 bytes and then 1 byte must leave only [9], not 9 followed by the old tail 2,
		// 3, 4.
		ocmd.WriteBlob("SELECT PHOTO FROM EMP WHERE ID = 1 FOR UPDATE", "", new byte[] { 1, 2, 3, 4 }, out int n);
		ocmd.WriteBlob("SELECT PHOTO FROM EMP WHERE ID = 1 FOR UPDATE", "", new byte[] { 9 }, out n);
		ocmd.ReadBlob("SELECT PHOTO FROM EMP WHERE ID = 1", out object blob);
		Assert.Equal(new byte[] { 9 }, blob);
	}
}

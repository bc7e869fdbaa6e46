// Stands in for the Oracle provider's types (Oracle.DataAccess.Types) that OraBlock uses: LOB
// locators (kept in memory; one fetched for update writes itself back when closed), and the
// binary / string values a reader hands out. Written from OraBlock's calls.
using System;
using System.IO;
using System.Text;
using Oracle.DataAccess.Client;

namespace Oracle.DataAccess.Types
{
	public abstract class OracleLob : IDisposable
	{
		// Write goes to the current position (0 when fetched), as on a stream.
		protected readonly MemoryStream data = new MemoryStream();
		internal Action<object> writeBack;
		protected OracleLob(byte[] bytes) { data.Write(bytes, 0, bytes.Length); data.Position = 0; }
		internal abstract object Content { get; }
		public void BeginChunkWrite() { }
		public void EndChunkWrite() { }
		public void Write(byte[] buffer, int offset, int count) => data.Write(buffer, offset, count);
		public void SetLength(long length) => data.SetLength(length);
		public void Close()
		{
			writeBack?.Invoke(Content);
			writeBack = null;
		}
		public void Dispose() => Close();
	}

	// Characters are held as UTF-16 bytes; Length counts characters.
	public class OracleClob : OracleLob
	{
		public OracleClob(OracleConnection cnn, bool bCaching, bool bNClob) : base(new byte[0]) { }
		internal OracleClob(string text) : base(Encoding.Unicode.GetBytes(text)) { }
		public long Length => data.Length / 2;
		public string Value => Encoding.Unicode.GetString(data.ToArray());
		internal override object Content => Value;
		public void Write(char[] buffer, int offset, int count) { byte[] b = Encoding.Unicode.GetBytes(buffer, offset, count); data.Write(b, 0, b.Length); }
	}

	public class OracleBlob : OracleLob
	{
		public OracleBlob(OracleConnection cnn) : base(new byte[0]) { }
		internal OracleBlob(byte[] bytes) : base(bytes) { }
		public long Length => data.Length;
		public byte[] Value => data.ToArray();
		internal override object Content => Value;
	}

	public class OracleBFile : OracleLob
	{
		internal OracleBFile(byte[] bytes) : base(bytes) { }
		public long Length => data.Length;
		public byte[] Value => data.ToArray();
		internal override object Content => Value;
	}

	public struct OracleBinary
	{
		readonly byte[] value;
		internal OracleBinary(byte[] value) { this.value = value; }
		public int Length => value.Length;
		public static explicit operator byte[](OracleBinary b) => b.value;
	}

	public struct OracleString
	{
		readonly string value;
		internal OracleString(string value) { this.value = value; }
		public int Length => value.Length;
		public static explicit operator string(OracleString s) => s.value;
	}
}

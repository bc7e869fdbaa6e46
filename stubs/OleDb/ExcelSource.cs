// Stand-in part of System.Data.OleDb: the Jet/ACE Excel and HTML Import sources.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	static class ExcelSource
	{
		internal static void Load(SqliteConnection con, string file, string extendedProperties)
		{
			throw new Exception("External table is not in the expected format.");
		}
	}
}

using System;

namespace nordelor
{
    /// <summary>
    /// One account chosen in FormSelectAccountCode: income/expense side (acc_io), code and name.
    /// All three start as "", so a caller can tell "nothing chosen" by Dcode == "".
    /// </summary>
    public class DB_account_code
    {
		private String acc_io = "";
		private String dcode = "";
		private String dcodetext = "";

		public string Acc_io { get => acc_io; set => acc_io = value; }
		public string Dcode { get => dcode; set => dcode = value; }
		public string Dcodetext { get => dcodetext; set => dcodetext = value; }
	}
}

// Stand-in for the update server of the bank-statement importer that nordelor's FormUploadExcel asks on load
// (checkYtgbVersion): http://updates.example/ytgb/ytgbv.htm answers the released version ("<version>#"), ytgbv.dtb
// and ytgb.dll (over https) hand out the release. The release lives in <data folder>/ytgb/; with none put there, the released
// version is the one the program ships (nordelor/ytgbv.dtb, the importer's getVersion()), so nothing is replaced.
using System.IO;
using System.Linq;

namespace LocalServices
{
	static class BankUpdate
	{
		const string Shipped = "1.0#";

		static string Stored(string name)
		{
			return Path.Combine(Server.DataFolder, "ytgb", name);
		}

		[Service("updates.example/ytgb/ytgbv.htm")]
		static void Version(Request r)
		{
			r.Reply = File.Exists(Stored("ytgbv.dtb")) ? File.ReadAllLines(Stored("ytgbv.dtb")).Last(l => l.Trim() != "") : Shipped;
		}

		[Service("updates.example/ytgb/ytgbv.dtb")]
		[Service("updates.example/ytgb/ytgb.dll")]
		static void Release(Request r)
		{
			string file = Stored(Path.GetFileName(r.Path));
			if (File.Exists(file))
				r.ReplyBytes = File.ReadAllBytes(file);
			else
				r.Status = 404;
		}
	}
}

// Stand-in for the update server of nordelor that dalneRix (dalneRix/src/Form1.cs) calls at
// http(s)://www.update-server.example/... . Its data: <dataFolder>/nordelor/dalneRixNotice.htm (the notice text),
// <dataFolder>/nordelor/updateFile/ (the files handed out; their list is built from this folder),
// <dataFolder>/nordelor/NordeLorVersion.log (the reports of finished updates).
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace LocalServices
{
	static class Update
	{
		static string Folder(string name)
		{
			return Path.Combine(Server.DataFolder, "nordelor", name);
		}

		[Service("www.update-server.example/NordeLor/dalneRixNotice.htm")]
		static void Notice(Request r)
		{
			string file = Folder("dalneRixNotice.htm");
			r.Reply = File.Exists(file) ? File.ReadAllText(file) : "";
		}

		// 한 줄에 하나씩 "파일이름:받을이름=버전;" (버전은 파일의 수정 시각), 끝에 update.OK
		[Service("www.update-server.example/nordelor/dalneRixFileList.htm")]
		static void FileList(Request r)
		{
			Directory.CreateDirectory(Folder("updateFile"));
			if (!File.Exists(Folder("updateFile/update.OK")))
				File.WriteAllText(Folder("updateFile/update.OK"), "");
			StringBuilder list = new StringBuilder();
			foreach (FileInfo file in new DirectoryInfo(Folder("updateFile")).GetFiles().OrderBy(f => f.Name == "update.OK" ? 1 : 0).ThenBy(f => f.Name))
				list.AppendFormat("{0}:{0}={1:yyyyMMddHHmmss};\n", file.Name, file.LastWriteTimeUtc);
			r.Reply = list.ToString();
		}

		[Service("www.update-server.example/nordelor/updateFile/*")]
		static void UpdateFile(Request r)
		{
			string file = Folder("updateFile/" + Path.GetFileName(r.Path));
			if (File.Exists(file))
				r.ReplyBytes = File.ReadAllBytes(file);
			else
				r.Status = 404;
		}

		[Service("www.update-server.example/nordelor/NordeLorVersion.html")]
		static void VersionReport(Request r)
		{
			File.AppendAllText(Folder("NordeLorVersion.log"), string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}\n", DateTime.Now, r.Context.Request.RemoteEndPoint.Address));
			r.Reply = "OK";
		}
	}
}

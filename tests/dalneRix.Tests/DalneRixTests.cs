/*
 * Builds a throwaway install for each test: a temp app folder holding the program, a SQLite update
 * table and an old nordelor.exe, plus a data folder served by a separate services.exe process on a
 * free loopback port. Each test runs the program in one mode through Run, then checks its printed
 * output and the files, table rows and marker files it leaves. Exec is the only way out to other
 * processes (sqlite3, mono, chmod, cp) and fails the test on a non-zero exit code. Dispose stops
 * the server if it is still alive and deletes the whole temp tree, so tests share nothing on disk.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace dalneRix.Tests
{
	// 임시 프로그램 폴더 (app) 와 업데이트 서버 대역 (mono services.exe <port> <data>) 을 차려 두고
	// Driver 로 Form1 을 움직인다.
	public class DalneRixTests : IDisposable
	{
		/// <summary>
		/// Folder with the built binaries, the config template, the SQL script and services.exe.
		/// </summary>
		static readonly string bin = AppDomain.CurrentDomain.BaseDirectory;
		/// <summary>
		/// A GUID without dashes makes the folder unique per test instance, so concurrent or
		/// leftover runs never collide.
		/// </summary>
		readonly string work = Path.Combine(Path.GetTempPath(), "dalneRix" + Guid.NewGuid().ToString("N"));
		readonly string app, files;
		readonly Process server;
		const string Notice = "[업데이트 안내]\r\n새 버전의 장부가 나왔습니다.";

		public DalneRixTests()
		{
			app = Path.Combine(work, "app");
			// The folder the server lists and hands out as update files; the client downloads into
			// app/updateFile.
			files = Path.Combine(work, "data", "nordelor", "updateFile");
			Directory.CreateDirectory(app);
			Directory.CreateDirectory(files);
			// The program goes in as dalneRix.dll and the test assembly takes the dalneRix.exe
			// name, so launching app/dalneRix.exe starts the driver.
			File.Copy(Path.Combine(bin, "dalneRix.exe"), Path.Combine(app, "dalneRix.dll"));
			File.Copy(Path.Combine(bin, "dalneRix.Tests.exe"), Path.Combine(app, "dalneRix.exe"));
			// The known content "old" shows whether an install replaced this file.
			File.WriteAllText(Path.Combine(app, "nordelor.exe"), "old");
			Exec("sqlite3", "\"" + Path.Combine(app, "dalneRixFiles.mdb") + "\" \".read '" + Path.Combine(bin, "dalneRixFiles.sql") + "'\"");
			File.WriteAllText(Path.Combine(work, "data", "nordelor", "dalneRixNotice.htm"), Notice);
			// The offered nordelor.exe is the test assembly itself, so a started copy can leave a
			// nordelor.exe.started marker for WaitFor.
			File.Copy(Path.Combine(bin, "dalneRix.Tests.exe"), Path.Combine(files, "nordelor.exe"));

			// Binding port 0 lets the OS pick a free port; the listener is stopped at once so the
			// server can bind that port.
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			// The config template points at port 18080; only that URL prefix is rewritten to the
			// chosen port.
			File.WriteAllText(Path.Combine(app, "dalneRix.exe.config"),
				File.ReadAllText(Path.Combine(bin, "dalneRix.exe.config")).Replace("http://127.0.0.1:18080/", "http://127.0.0.1:" + port + "/"));
			server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "services.exe") + "\" " + port + " \"" + Path.Combine(work, "data") + "\"")
				{ UseShellExecute = false, RedirectStandardOutput = true });
			// Polls until the server accepts a connection: up to 102 tries 100 ms apart (about 10
			// s), after which the SocketException is rethrown.
			for (int i = 0; ; i++)
				try { new TcpClient("127.0.0.1", port).Close(); break; }
				catch (SocketException) { if (i > 100) throw; Thread.Sleep(100); }
		}

		public void Dispose()
		{
			// A test may already have killed the server (UnreachableServerWarnsAndCloses), hence
			// the HasExited check.
			if (!server.HasExited) server.Kill();
			server.WaitForExit();
			Directory.Delete(work, true);
		}

		static string Exec(string file, string args, string path = null)
		{
			ProcessStartInfo psi = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, StandardOutputEncoding = Encoding.UTF8 };
			// MONO_IOMAP=all lets Mono map Windows-style paths (backslashes, letter case) onto the
			// Unix file system for the child.
			psi.EnvironmentVariables["MONO_IOMAP"] = "all";
			// A non-null path goes first in PATH, so a program of the same name there, such as the
			// script iexplore, is found first.
			if (path != null) psi.EnvironmentVariables["PATH"] = path + ":" + psi.EnvironmentVariables["PATH"];
			using (Process p = Process.Start(psi))
			{
				// Both streams are drained asynchronously before waiting, so a child that fills
				// one pipe cannot block forever.
				var error = p.StandardError.ReadToEndAsync();
				var output = p.StandardOutput.ReadToEndAsync();
				// After 60 s the child is killed; the assertion below then reports its output and
				// error text.
				if (!p.WaitForExit(60000)) { p.Kill(); p.WaitForExit(); }
				Assert.True(p.ExitCode == 0, file + " " + args + ": " + output.Result + error.Result);
				return output.Result;
			}
		}

		// Form1.Main 을 구동기로 돌린다 (mode: Driver.Act)
		string Run(string mode, string path = null)
		{
			string output = Exec("mono", "\"" + Path.Combine(app, "dalneRix.exe") + "\" " + mode, path);
			// Every mode must print "end"; output without it fails the test whatever the exit
			// code.
			Assert.Contains("end", output);
			return output;
		}

		string Sql(string query)
		{
			// Trim drops the newline sqlite3 puts after the value.
			return Exec("sqlite3", "\"" + Path.Combine(app, "dalneRixFiles.mdb") + "\" \"" + query + "\"").Trim();
		}

		static string Version(string file)
		{
			// Same format as updateFileTable.fileVersion: a UTC write time of 2020-01-01 00:00
			// gives "20200101000000".
			return File.GetLastWriteTimeUtc(file).ToString("yyyyMMddHHmmss");
		}

		[Fact]
		public void ShowsTheUpdateNoticeFromTheServer()
		{
			// The driver prints the notice with its CRLF line breaks shown as "/".
			Assert.Contains("notice: " + Notice.Replace("\r\n", "/") + "\n", Run("notice"));
		}

		[Fact]
		public void DownloadsTheFilesNewerThanUpdateFileTableWithProgress()
		{
			// same.txt is served with a write time equal to the version recorded for it, so it
			// counts as installed and is never fetched.
			File.WriteAllText(Path.Combine(files, "same.txt"), "installed already");
			File.SetLastWriteTimeUtc(Path.Combine(files, "same.txt"), new DateTime(2020, 1, 1));
			Sql("insert into updateFileTable values ('same.txt', '20200101000000')");

			string output = Run("update");
			Assert.Contains("labelFile: 업데이트 파일 : nordelor.exe\n", output);
			Assert.Contains("labelPercent: 100 %\n", output);
			// The total-progress line must reach 100 % exactly once.
			Assert.Equal(1, output.Split('\n').Count(l => l == "labelTotalPercent: 100 %"));
			Assert.DoesNotContain("same.txt", output);
			Assert.Equal(File.ReadAllBytes(Path.Combine(files, "nordelor.exe")), File.ReadAllBytes(Path.Combine(app, "updateFile", "nordelor.exe")));
			Assert.False(File.Exists(Path.Combine(app, "updateFile", "same.txt")));
		}

		[Fact]
		public void InstallsRecordsReportsAndStartsNordelor()
		{
			string output = Run("start");
			Assert.Contains("ok shown", output);
			Assert.Equal(File.ReadAllBytes(Path.Combine(files, "nordelor.exe")), File.ReadAllBytes(Path.Combine(app, "nordelor.exe")));
			// After a successful install the backup folder is left empty.
			Assert.Empty(Directory.GetFiles(Path.Combine(app, "BackUp")));
			Assert.Equal(Version(Path.Combine(files, "nordelor.exe")), Sql("select fileVersion from updateFileTable where fileName = 'nordelor.exe'"));
			// One version report leaves one line in the log.
			Assert.Single(File.ReadAllLines(Path.Combine(work, "data", "nordelor", "NordeLorVersion.log")));
			WaitFor(Path.Combine(app, "nordelor.exe.started"));
		}

		[Fact]
		public void ReloadAndManualUpdateButtons()
		{
			// reload restarts the program; the relaunched driver leaves its marker.
			Run("reload");
			WaitFor(Path.Combine(app, "dalneRix.exe.started"));

			// 브라우저 대신 받은 인자를 적어 두는 iexplore
			string browser = Path.Combine(work, "iexplore");
			// A shell script named iexplore that writes its arguments to iexplore.args.
			File.WriteAllText(browser, "#!/bin/sh\necho \"$@\" > \"" + browser + ".args\"\n");
			Exec("chmod", "+x \"" + browser + "\"");
			Run("manual", work);
			WaitFor(browser + ".args");
			Assert.Equal("https://www.update-server.example/nordelor/updateFile/ManualUpdate.exe", File.ReadAllText(browser + ".args").Trim());
		}

		[Fact]
		public void ManualUpdateWithoutABrowserCloses()
		{
			// work holds no iexplore here; the run must still print "end".
			Run("manual", work);
		}

		[Fact]
		public void FileListErrorWarnsAndStops()
		{
			Directory.Delete(files, true);
			File.WriteAllText(files, "");	// 목록을 만들 폴더 자리에 파일: 서버가 500 으로 답한다
			string output = Run("update");
			Assert.Contains("box: 알림 | 사회복지시설 장부 접속에 문제가 있습니다.", output);
			Assert.False(Directory.Exists(Path.Combine(app, "updateFile")));
		}

		[Fact]
		public void VersionReportErrorWarnsAndCloses()
		{
			// A directory where the log file belongs makes the report write fail.
			Directory.CreateDirectory(Path.Combine(work, "data", "nordelor", "NordeLorVersion.log"));	// 보고를 적을 수 없다: 500
			string output = Run("start");
			Assert.Contains("box: 알림 | 사회복지시설 장부 접속에 문제가 있습니다.", output);
			// The file is installed before the report fails, but it is not started.
			Assert.Equal(File.ReadAllBytes(Path.Combine(files, "nordelor.exe")), File.ReadAllBytes(Path.Combine(app, "nordelor.exe")));
			Assert.False(File.Exists(Path.Combine(app, "nordelor.exe.started")));
		}

		[Fact]
		public void RefusesWhileNordelorIsInUse()
		{
			string output = Run("busy");
			Assert.Contains("box: 알림 | 누리온 요양시설 장부가 현재 실행중입니다.", output);
			// Nothing is downloaded, backed up or replaced while the program counts as running.
			Assert.Equal("old", File.ReadAllText(Path.Combine(app, "nordelor.exe")));
			Assert.Empty(Directory.GetFiles(Path.Combine(app, "BackUp")));
			Assert.False(Directory.Exists(Path.Combine(app, "updateFile")));
		}

		[Fact]
		public void UnreachableServerWarnsAndCloses()
		{
			server.Kill();
			server.WaitForExit();
			string output = Run("update");
			Assert.Contains("box: 알림 | 누리온 요양시설 장부 서버 접속에 문제가 있습니다.", output);
			Assert.False(Directory.Exists(Path.Combine(app, "updateFile")));
		}

		[Fact]
		public void PathGuardSkipsNamesOutsideTheProgramFolder()
		{
			// On Unix the backslash is an ordinary character, so this places one file named
			// ..\evil.exe inside the served folder; the client must not turn it into a path one
			// folder up.
			Exec("cp", "\"" + Path.Combine(files, "nordelor.exe") + "\" \"" + files + "/..\\evil.exe\"");
			string output = Run("update");
			Assert.Contains("labelFile: 업데이트 파일 : nordelor.exe\n", output);
			Assert.DoesNotContain("evil", output);
			// Any copy outside the served folder means the name left the program folder.
			Assert.DoesNotContain(Directory.GetFiles(work, "*evil*", SearchOption.AllDirectories), f => !f.StartsWith(files));
		}

		static void WaitFor(string file)
		{
			// Up to 100 checks 100 ms apart (about 10 s), then the assertion names the missing
			// file.
			for (int i = 0; i < 100 && !File.Exists(file); i++)
				Thread.Sleep(100);
			Assert.True(File.Exists(file), file);
		}
	}
}

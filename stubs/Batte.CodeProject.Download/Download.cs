// Stand-in for the downloader library Batte.CodeProject.Download that dalneRix (dalneRix/src/Form1.cs) calls:
// only the members Form1 uses, written from its calls. Downloads over HTTP with WebRequest, raising the events
// on the calling thread; errors are thrown to the caller.
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace Batte.CodeProject.Download
{
	public delegate void DownloadProgressHandler(object sender, DownloadEventArgs e);

	public class DownloadEventArgs : EventArgs
	{
		public readonly int PercentDone;      // 0..100
		public readonly string DownloadState; // 상태 문구, FileChanged 에서는 파일 이름

		public DownloadEventArgs(int percentDone, string downloadState)
		{
			PercentDone = percentDone;
			DownloadState = downloadState;
		}
	}

	public class FileDownloader : IDisposable
	{
		public event DownloadProgressHandler ProgressChanged;
		public event DownloadProgressHandler StateChanged;

		// 받은 파일은 끝까지 닫은 뒤에 100 % 를 알린다.
		public void Download(string url, string destinationFile, WaitHandle cancelEvent)
		{
			Raise(this, StateChanged, 0, "download " + url);
			int percent = 0;
			using (WebResponse response = WebRequest.Create(url).GetResponse())
			using (Stream input = response.GetResponseStream())
			using (FileStream output = File.Create(destinationFile))
			{
				long length = response.ContentLength, done = 0;
				byte[] buffer = new byte[16384];
				int count;
				while ((count = input.Read(buffer, 0, buffer.Length)) > 0)
				{
					if (cancelEvent != null && cancelEvent.WaitOne(0))
						throw new OperationCanceledException(url);
					output.Write(buffer, 0, count);
					done += count;
					int now = length > 0 ? (int)Math.Min(99, done * 100 / length) : 0;
					if (now != percent)
						Raise(this, ProgressChanged, percent = now, url);
				}
			}
			Raise(this, ProgressChanged, 100, url);
			Raise(this, StateChanged, 100, "done " + url);
		}

		internal static void Raise(object sender, DownloadProgressHandler handler, int percent, string state)
		{
			if (handler != null)
				handler(sender, new DownloadEventArgs(percent, state));
		}

		public void Dispose() { }
	}

	public class BatchDownloader : IDisposable
	{
		public event DownloadProgressHandler CurrentProgressChanged;
		public event DownloadProgressHandler StateChanged;
		public event DownloadProgressHandler FileChanged;
		public event DownloadProgressHandler TotalProgressChanged;

		// 각 URL 을 destinationFolder 에 같은 파일 이름으로 받는다. 전체 100 % 는 마지막 파일 뒤에 한 번만.
		public void Download(string[] urls, string destinationFolder, ManualResetEvent cancelEvent)
		{
			for (int i = 0; i < urls.Length; i++)
			{
				int index = i;
				string name = Path.GetFileName(urls[i]);
				using (FileDownloader file = new FileDownloader())
				{
					FileDownloader.Raise(this, FileChanged, 0, name);
					file.ProgressChanged += delegate(object sender, DownloadEventArgs e)
					{
						FileDownloader.Raise(this, CurrentProgressChanged, e.PercentDone, name);
						FileDownloader.Raise(this, TotalProgressChanged, Math.Min(99, (index * 100 + e.PercentDone) / urls.Length), name);
					};
					file.StateChanged += delegate(object sender, DownloadEventArgs e) { FileDownloader.Raise(this, StateChanged, e.PercentDone, e.DownloadState); };
					file.Download(urls[i], Path.Combine(destinationFolder, name), cancelEvent);
				}
			}
			FileDownloader.Raise(this, TotalProgressChanged, 100, "done");
		}

		public void Dispose() { }
	}
}

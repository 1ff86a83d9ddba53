using System;
using System.ComponentModel;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace OblaLio.Updater
{
	/// <summary>
	/// Downloads one file over a plain socket (HTTP GET, or HTTPS through an SSL stream) on its own thread, into
	/// the folder the parameters name. The events are raised on that thread; DownloadComplete is raised once the
	/// thread ends, whether or not the file came, after DownloadError when it did not.
	/// </summary>
	public class Downloader : IDisposable
	{
		public delegate void DownloadCompleteEventHandle(Downloader sender, string filename);

		public delegate void DownloadStartEventHandle(Downloader sender);

		public delegate void DownloadErrorEventHandle(Downloader sender, Exception err);

		public class DownloadParams
		{
			public string m_URL;

			public string m_SavePath;

			/// <summary>The name the file is saved under; empty takes the last segment of the URL.</summary>
			public string m_SaveFilename;

			public DownloadParams()
			{
			}

			public DownloadParams(DownloadParams other)
			{
				m_URL = other.m_URL;
				m_SavePath = other.m_SavePath;
				m_SaveFilename = other.m_SaveFilename;
			}
		}

		public class FileSizeInfo
		{
			public int CurrentSize;

			/// <summary>The length the server announced; 0 when it announced none.</summary>
			public int TotalSize;
		}

		public interface IDownloadInfo
		{
			FileSizeInfo FileSizeInfo { get; }
		}

		private class DownloadInfo : IDownloadInfo
		{
			public FileSizeInfo FileSizeInfo { get; } = new FileSizeInfo();
		}

		private readonly ISynchronizeInvoke owner;

		private readonly DownloadParams parameters;

		private readonly object userState;

		private readonly DownloadInfo info = new DownloadInfo();

		private Thread thread;

		private volatile bool disposed;

		public event DownloadCompleteEventHandle DownloadComplete;

		public event DownloadStartEventHandle DownloadStart;

		public event DownloadErrorEventHandle DownloadError;

		public Downloader(ISynchronizeInvoke owner, DownloadParams parameters, object userState)
		{
			this.owner = owner;
			this.parameters = new DownloadParams(parameters);
			this.userState = userState;
		}

		public IDownloadInfo Info
		{
			get { return info; }
		}

		/// <summary>Starts the download thread; false when it was started before.</summary>
		public bool Start()
		{
			if (thread != null)
			{
				return false;
			}
			thread = new Thread(Run) { IsBackground = true };
			thread.Start();
			return true;
		}

		/// <summary>Waits for the download thread to end; with <paramref name="untilDone"/> false it only looks.</summary>
		public bool Wait(bool untilDone)
		{
			if (thread == null)
			{
				return true;
			}
			if (untilDone)
			{
				thread.Join();
				return true;
			}
			return thread.Join(0);
		}

		public void Dispose()
		{
			disposed = true;
		}

		private void Run()
		{
			string fileName = null;
			try
			{
				var uri = new Uri(parameters.m_URL);
				string name = string.IsNullOrEmpty(parameters.m_SaveFilename) ? Path.GetFileName(uri.LocalPath) : parameters.m_SaveFilename;
				fileName = Path.Combine(parameters.m_SavePath ?? string.Empty, name);
				DownloadStart?.Invoke(this);
				using (var client = new TcpClient(uri.Host, uri.Port))
				{
					Stream stream = client.GetStream();
					if (uri.Scheme == Uri.UriSchemeHttps)
					{
						var ssl = new SslStream(stream);
						ssl.AuthenticateAsClient(uri.Host);
						stream = ssl;
					}
					using (stream)
					{
						byte[] request = Encoding.ASCII.GetBytes("GET " + uri.PathAndQuery + " HTTP/1.0\r\nHost: " + uri.Authority + "\r\nConnection: close\r\n\r\n");
						stream.Write(request, 0, request.Length);
						ReadHeader(stream);
						using (var file = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
						{
							byte[] buffer = new byte[16384];
							int read;
							while (!disposed && (read = stream.Read(buffer, 0, buffer.Length)) > 0)
							{
								file.Write(buffer, 0, read);
								info.FileSizeInfo.CurrentSize += read;
							}
						}
					}
				}
				if (disposed)
				{
					throw new OperationCanceledException();
				}
			}
			catch (Exception e)
			{
				try
				{
					if (fileName != null && File.Exists(fileName))
					{
						File.Delete(fileName);
					}
				}
				catch (IOException)
				{
				}
				DownloadError?.Invoke(this, e);
			}
			DownloadComplete?.Invoke(this, fileName);
		}

		/// <summary>Reads the status line and headers; a status other than 2xx is an error. Takes the length.</summary>
		private void ReadHeader(Stream stream)
		{
			string status = ReadLine(stream);
			string[] parts = status.Split(' ');
			if (parts.Length < 2 || !parts[1].StartsWith("2"))
			{
				throw new IOException("The server answered: " + status);
			}
			string line;
			while ((line = ReadLine(stream)).Length > 0)
			{
				int colon = line.IndexOf(':');
				if (colon > 0 && string.Compare(line.Substring(0, colon).Trim(), "Content-Length", true) == 0)
				{
					int.TryParse(line.Substring(colon + 1).Trim(), out info.FileSizeInfo.TotalSize);
				}
			}
		}

		private static string ReadLine(Stream stream)
		{
			var line = new StringBuilder();
			int b;
			while ((b = stream.ReadByte()) >= 0 && b != '\n')
			{
				if (b != '\r')
				{
					line.Append((char)b);
				}
			}
			if (b < 0 && line.Length == 0)
			{
				throw new EndOfStreamException();
			}
			return line.ToString();
		}
	}
}

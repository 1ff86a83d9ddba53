/*
 * Shows a checkable list of the updates UpdateManager reports and lets the user download and
 * install the checked ones. The Download button closes running OblaLio processes, marks each
 * checked item Pending and starts a background thread. That thread makes three passes over
 * UpdateManager.Updates: download and checksum validation, then install, then a check that each
 * install landed. The thread reports progress only through MainThreadUpdateDownloadStatus, which
 * marshals to the UI thread. An Application.Idle handler enables or disables the controls
 * depending on whether that thread is alive. TwoLetterISOLanguageName must be set before the form
 * loads, because OnLoad passes it to UpdateManager.GetUpdateInfo.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.Properties;

namespace OblaLio.Updater
{
	internal class UpdatesForm : Office2007Form
	{
		/// <summary>
		/// Static, so the size the user gives the window lasts across instances within the process;
		/// OnClosed stores it and the constructor restores it when it is non-empty.
		/// </summary>
		private static Size savedSize;
		private enum DownloadMechanisms
		{
			Sockets,
			WebRequest,
		}

		/// <summary>
		/// Indexes into each row's SubItems, in the same order as the columns added in the
		/// constructor; UpdateDownloadStatus writes to index 3.
		/// </summary>
		private enum SubItems
		{
			Name = 0,
			Type = 1,
			Published = 2,		
			Status = 3,
		}

		/// <summary>
		/// Held for the whole of DownloadUpdateUsingSockets, so only one socket download runs its
		/// setup and wait loop at a time.
		/// </summary>
		private object m_sync = new object();

		/// <summary>
		/// Template copied for each socket download; only the URL and the save path are overwritten
		/// in the copy.
		/// </summary>
		private Downloader.DownloadParams m_DownloadParams = new Downloader.DownloadParams();

		private string lang;

		private string applicationPath;

		private string updateTempFolder;

		/// <summary>
		/// The DownloadComplete handler sets this, and the socket wait loop polls it every 50 ms;
		/// it is cleared at the start of each socket download.
		/// </summary>
		private bool downloadFinished;

		private string BaseURL = "http://files.vendor.example/OblaLio";

		/// <summary>
		/// Stays null if the assembly lacks a file-version attribute, because InitializeFileVersion
		/// swallows the failure.
		/// </summary>
		private Version fileVersion;

		private Thread downloadThread;

		/// <summary>
		/// A manual-reset event, created on the first download click; its signalled state means
		/// cancel, and the download code polls it with WaitOne(0).
		/// </summary>
		private EventWaitHandle cancelDownloadEvent;

		private Downloader m_downloader;

		/// <summary>
		/// Left null unless some update description matches ConstructUpdateURL's pattern; a later
		/// matching update overwrites the value from an earlier one.
		/// </summary>
		private string ReleaseNotesURL;

		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Button cancelButton;

		private System.Windows.Forms.ListView listViewEx1;

		private System.Windows.Forms.Button downloadButton;

		private System.Windows.Forms.Label label1;

		private DevComponents.DotNetBar.Controls.ProgressBarX progressBar;

		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;

		private System.Windows.Forms.ToolStripMenuItem viewDetailsToolStripMenuItem;

		private System.Windows.Forms.Label adminWarningLabel;

		private System.Windows.Forms.LinkLabel ReleaseNotesLinkLabel;

		public UpdatesForm()
		{
			this.InitializeComponent();
			RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme.Silver);

			this.progressBar.Visible = false;

			// Column widths scale with the list font, e.g. an 8.25 pt font gives the Name column
			// (int)(32 × 8.25) = 264 pixels.
			float fontSize = listViewEx1.Font.SizeInPoints;
			listViewEx1.Columns.Add(OblaLio.Properties.Resources.UpdatesFormColumn_Name, (int)(32f * fontSize), HorizontalAlignment.Left);
			listViewEx1.Columns.Add(OblaLio.Properties.Resources.UpdatesFormColumn_Type, (int)(12f * fontSize), HorizontalAlignment.Center);		
			listViewEx1.Columns.Add(OblaLio.Properties.Resources.UpdatesFormColumn_Published, (int)(10f * fontSize), HorizontalAlignment.Center);
			listViewEx1.Columns.Add(OblaLio.Properties.Resources.UpdatesFormColumn_Status, (int)(17f * fontSize), HorizontalAlignment.Center);

			this.listViewEx1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewEx1_MouseDoubleClick);
			this.listViewEx1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewEx1_KeyDown);


			if (!savedSize.IsEmpty)
				this.Size = savedSize;

			// Application.Idle is a static event, so Dispose removes this handler again.
			Application.Idle += new EventHandler(Application_Idle);
		}

		private void Application_Idle(object sender, EventArgs e)
		{
			// Button and list state is derived from whether the thread is alive, not from events,
			// so it catches up on the first idle after the thread ends.
			bool isDownloading = (downloadThread != null) ? downloadThread.IsAlive : false;

			// Download needs at least one checked row and no running download.
			downloadButton.Enabled = !isDownloading && (listViewEx1.CheckedItems.Count > 0);
			listViewEx1.Enabled = !isDownloading;
			this.progressBar.Visible = isDownloading;
			if (isDownloading)
			{
				// The text is compared before it is assigned, so an idle tick with no change does
				// not reset the button text.
				if (cancelButton.Text != OblaLio.Properties.Resources.CancelButtonText)
					cancelButton.Text = OblaLio.Properties.Resources.CancelButtonText;
			}
			else
			{
				if (cancelButton.Text != OblaLio.Properties.Resources.CloseButtonText)
					cancelButton.Text = OblaLio.Properties.Resources.CloseButtonText;
			}			
		}

		public string TwoLetterISOLanguageName
		{
			get { return lang; }
			set { lang = value; }
		}

		public string ApplicationPath
		{
			get { return applicationPath; }
			// Also pushes the path into the static Update.ApplicationPath, which update code
			// outside this form reads.
			set
			{
				OblaLio.Updater.Update.ApplicationPath = value;
				applicationPath = value;
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// The file version must be initialized before GetUpdateInfo runs, because
			// InitializeFileVersion is what calls UpdateManager.Initialize.
			this.InitializeFileVersion();			

			UpdateManager.GetUpdateInfo(TwoLetterISOLanguageName);
			
			foreach (Update update in UpdateManager.Updates)
			{
				this.AddUpdate(update);
			}

			// Counts every update, including hidden ones; Application_Idle recomputes this from
			// the checked rows on the next idle.
			this.downloadButton.Enabled = (UpdateManager.Updates.Count != 0);

			this.listViewEx1.Refresh();
			this.listViewEx1.ResumeLayout();
			// Must run before any download, because the download methods build file paths from
			// updateTempFolder.
			this.CreateTempDirectory();
		}

		/// <summary>
		/// Reads the first AssemblyFileVersionAttribute. A missing attribute or an unparsable
		/// version throws, the catch swallows it, and UpdateManager.Initialize is then skipped.
		/// </summary>
		private void InitializeFileVersion()
		{
			try
			{
				object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof (AssemblyFileVersionAttribute), false);
				string version = ((AssemblyFileVersionAttribute) customAttributes[0]).Version;
				this.fileVersion = new Version(version);

				UpdateManager.Initialize(fileVersion);
			}
			catch (Exception)
			{
			}
		}

		protected override void OnClosed(EventArgs e)
		{
			savedSize = this.Size;
			this.CancelDownload();
			base.OnClosed(e);
		}

		/// <summary>
		/// Writes the update URL and raw XML to a text file in the user's documents folder, then
		/// opens it with its shell association; any failure only goes to Trace.
		/// </summary>
		private static void WriteDebugInfo()
		{
			try
			{
				// Very intentionally not localized so the support guys can read it
				string debugText = UpdateManager.Url + "\r\n\r\n" + UpdateManager.Xml;
				string documentsFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
				char dirSep = System.IO.Path.DirectorySeparatorChar;
				string fullFilename = documentsFolder + dirSep + "OblaLio_Updater_Debug_Info.txt";
				FileStream fs = new FileStream(fullFilename, FileMode.Create);
				System.IO.StreamWriter sw = new StreamWriter(fs);
				sw.Write(debugText);
				sw.Close();
				
				System.Diagnostics.Process.Start(fullFilename);
			}
			catch (System.Exception ex1)
			{
				Trace.WriteLine(ex1);
			}
		}

		private void listViewEx1_KeyDown(object sender, KeyEventArgs e)
		{
		}

		private void listViewEx1_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Hit-tests the click point; a double-click on empty space below the rows returns null
			// and is ignored.
			ListViewItem listItem = listViewEx1.GetItemAt(e.X, e.Y);
			if (listItem == null)
				return;
			Update update = listItem.Tag as Update;
			this.ShowDetails(update);
		}

		private void viewDetailsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (listViewEx1.SelectedItems.Count < 1)
				return;

			// With several rows selected, only the first one's details are shown.
			ListViewItem listItem = listViewEx1.SelectedItems[0];
			if (listItem == null)
				return;
			Update update = listItem.Tag as Update;
			this.ShowDetails(update);

		}

		/// <summary>
		/// Builds markup for UpdateInfoForm. For failed updates it adds, side by side, the expected
		/// MD5 and the MD5 computed now for the downloaded file and for the installed key file,
		/// plus the expected and actual key-file size, so a mismatch can be read off directly.
		/// </summary>
		private void ShowDetails(Update update)
		{
			string infoText = string.Empty;

			infoText = infoText + "<font size=\"+1\"><b>" + update.Name + "</b></font><br/><br/>";
			infoText = infoText + Resources.DownloadSize + "   " + update.DownloadSize + "<br/><br/>";
			infoText = infoText + Resources.UpdateType + "   " + GetUpdateTypeText(update) + "<br/><br/>";
			if (!string.IsNullOrEmpty(update.Description))
				infoText = infoText + update.Description + "<br/><br/>";
			if (!string.IsNullOrEmpty(update.InfoUrl))
				infoText = infoText + Resources.MoreInformation + " <br/>" + "<a href=\"" + update.InfoUrl + "\">" + update.InfoUrl + "</a><br/><br/>";

			if (update.State == PackageUpdateState.Error)
			{
				infoText = infoText + "<b>" + Resources.ErrorDetails + "</b><br/><br/>";
				if (!string.IsNullOrEmpty(update.ErrorText))
					infoText = infoText + "<div " + "padding=\"10,0,0,0\"" + ">" + update.ErrorText + "</div><br/><br/>";

				infoText = infoText + "<div " + "padding=\"5,0,0,0\"" + "><b>Downloaded File Info:</b>  " + update.LocalFileName + "</div><br/>";
				infoText = infoText + "<div " + "padding=\"15,0,0,0\"" + ">Download file Md5:  '" + update.DownloadUrlMD5 + "'<br/>" +
						   "Local file Md5:  '" + OblaLio.Updater.Update.GetChecksum(update.LocalFileName) + "'</div><br/><br/>";

				infoText = infoText + "<div " + "padding=\"5,0,0,0\"" + "><b>Key File Info:</b> " + update.InstalledFileKey + "</div><br/>";
				infoText = infoText + "<div " + "padding=\"15,0,0,0\"" + ">Key file Md5:  '" + update.InstalledFileMD5 + "'<br/>" +
						   "Local File Md5:  '" + OblaLio.Updater.Update.GetChecksum(update.InstalledFileKey) + "'</div><br/><br/>";
				infoText = infoText + "<div " + "padding=\"15,0,0,0\"" + ">Key file size:  '" + update.InstalledFileSize + "'<br/>" +
						   "Local File size:  '" + OblaLio.Updater.Update.GetFileSize(update.InstalledFileKey) + "'</div><br/><br/>";
			}

			using (UpdateInfoForm infoForm = new UpdateInfoForm())
			{
				infoForm.InfoText = infoText;
				infoForm.Text = this.Text;
				infoForm.ShowDialog(this);
			}
		}


		/// <summary>
		/// Any value outside the enum trips the debug assertion and falls back to a fixed English
		/// label.
		/// </summary>
		private static string GetUpdateTypeText(Update update)
		{
			switch (update.Type)
			{
				case UpdateTypes.New:
				case UpdateTypes.Optional:
					return Resources.UpdateType_Optional;
				case UpdateTypes.Critical:
					return Resources.UpdateType_Critical;
				default:
					Debug.Assert(false);
					return "Unknown Type";
			}
		}

		private void AddUpdate(Update update)
		{
			// Hidden updates never get a row, so every Tag in the list holds a visible Update.
			if (!update.IsUpdateVisibleToUser)
				return;

			ListViewItem item = new ListViewItem(update.Name, 0);

			item.Tag = update;
			// Rows start checked; the third sub-item is the empty Status cell that
			// UpdateDownloadStatus fills in later.
			item.Checked = true;
			item.SubItems.Add(GetUpdateTypeText(update));			
			item.SubItems.Add(update.PublishedDate.Date.ToShortDateString());
			item.SubItems.Add(string.Empty);
			this.listViewEx1.Items.Add(item);

			// Called once per added row, so ReleaseNotesURL comes from the last visible update
			// whose description matches.
			this.ConstructUpdateURL(update);
		}

		/// <summary>
		/// A click while the thread is alive is ignored. The download stops before it starts if the
		/// user refuses to close running OblaLio processes.
		/// </summary>
		private void downloadButton_Click(object sender, System.EventArgs e)
		{
			if ((downloadThread != null) && downloadThread.IsAlive)
				return;

			if (UpdateManager.Updates.Count == 0)
				return;

			if (!CloseRunningOblaLioApplications())
				return;

			foreach (ListViewItem item in this.listViewEx1.Items)
			{
				Update update = item.Tag as Update;
				// The check state becomes update.Enabled, which IsUpdateValid tests to decide
				// whether the download thread handles the update.
				update.Enabled = item.Checked;

				// Completed updates keep their state, so a second run shows them as Completed; the
				// rest become Pending or None according to their check box.
				if (update.State != PackageUpdateState.Completed)
					update.State = item.Checked ? PackageUpdateState.Pending : PackageUpdateState.None;
				UpdateDownloadStatus(0,0);
			}

			if (cancelDownloadEvent == null)
				cancelDownloadEvent = new EventWaitHandle(false, EventResetMode.ManualReset);
			// Clears any earlier cancel, so the new thread does not stop on its first poll.
			cancelDownloadEvent.Reset();

			if (downloadThread != null)
				downloadThread = null;

			downloadThread = new Thread(DownloadUpdatesThread);
			downloadThread.Start();
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			this.CancelDownload();
			this.Close();
		}

		/// <summary>
		/// Returns false only when processes are running and the user answers anything but Yes;
		/// with no processes it returns true without asking.
		/// </summary>
		private static bool CloseRunningOblaLioApplications()
		{
			Process[] processes = Process.GetProcessesByName("OblaLio");
			if ((processes.Length > 0) && (DialogResult.Yes != MessageBox.Show(OblaLio.Properties.Resources.CloseOpenOblaLioApplications, "OblaLio",
			                                                                   MessageBoxButtons.YesNo, MessageBoxIcon.Question)))
				return false;

			foreach (Process process in processes)
			{
				// When CloseMainWindow cannot post a close request (for example, the process has
				// no main window), the process is killed; WaitForExit then blocks until each one
				// is gone.
				if (!process.CloseMainWindow())
					process.Kill();
				process.WaitForExit();
			}

			return true;
		}

		private void CancelDownload()
		{
			// Does nothing if no download was ever started.
			if ((downloadThread == null) || (cancelDownloadEvent == null))
				return;

			// Setting the cancel Event causes the download thread to stop downloading
			// at it's earliest convenience.
			cancelDownloadEvent.Set();
			downloadThread.Abort();
			// Reset after aborting, so the event's signalled state does not carry over into the
			// next download.
			cancelDownloadEvent.Reset();
			downloadThread = null;
		}

		/// <summary>
		/// Runs on the UI thread and recomputes the Status text of every row from its update's
		/// state. Rows in Downloading all share the same percentage.
		/// </summary>
		private void UpdateDownloadStatus(long BytesRead, long TotalBytes)
		{
			int percentDone = 0;
			// A TotalBytes of zero or less, such as an unknown length of -1, leaves 0%; otherwise,
			// e.g. 3,000 of 12,000 bytes gives 300,000 / 12,000 = 25.
			if (TotalBytes > 0)
				percentDone = Convert.ToInt32((BytesRead * 100) / TotalBytes);

			this.progressBar.Value = percentDone;

			foreach (ListViewItem item1 in this.listViewEx1.Items)
			{
				Update update = (Update)item1.Tag;
				string snew = string.Empty;
				switch (update.State)
				{
					case PackageUpdateState.Pending:
						snew = Resources.Pending;
						break;
					case PackageUpdateState.ContactingServer:
						snew = Resources.ContactingServer;
						break;
					case PackageUpdateState.Downloading:
						snew = string.Format(Resources.ProgressPercentDone, percentDone);
						break;
					case PackageUpdateState.ValidatingDownload:
						snew = Resources.ValidatingDownload;
						break;
					case PackageUpdateState.DownloadCompleted:
						snew = Resources.DownloadCompleted;
						break;
					case PackageUpdateState.Installing:
						snew = Resources.Installing;
						break;
					case PackageUpdateState.Completed:
						snew = Resources.Completed;
						break;
					case PackageUpdateState.Error:
						snew = update.ErrorText;
						break;
					case PackageUpdateState.None:						
						break;
					default:
						Debug.Assert(false);
						snew = "Unknown update state";
						break;
				}
				
				// Writes and refreshes only when the text differs, which keeps frequent progress
				// calls from repainting the list each time.
				if (item1.SubItems[(int)SubItems.Status].Text != snew)
				{
					item1.SubItems[(int)SubItems.Status].Text = snew;					
					this.listViewEx1.Refresh();
				}
			}
		}

		private void CreateTempDirectory()
		{
			// Builds a folder for each assembly version under common application
			// data\OblaLio\DownloadedUpdates\. Sibling folders named for any other version are
			// deleted with their contents. Only an IOException is reported to the user.
			string appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
			string productFolder = appDataFolder + @"\" + "OblaLio" + @"\";
			string downloadFolder = productFolder + @"DownloadedUpdates" + @"\";
			string str = Assembly.GetExecutingAssembly().GetName().Version.ToString();
			this.updateTempFolder = downloadFolder + str + @"\";
			try
			{
				if (!System.IO.Directory.Exists(updateTempFolder))
					System.IO.Directory.CreateDirectory(updateTempFolder);
				DirectoryInfo directoryInfo = new DirectoryInfo(downloadFolder);
				DirectoryInfo[] arrayInfos = directoryInfo.GetDirectories();
				foreach (DirectoryInfo curDirInfo in arrayInfos)
				{
					if (Path.GetFileName(curDirInfo.Name) != str)
						System.IO.Directory.Delete(curDirInfo.FullName, true);
				}
			}
			catch (IOException ex)
			{
				MessageBox.Show(ex.Message, Resources.Error);
			}
		}
		/// <summary>
		/// Order of precedence: a sockets override (environment variable or a TransportMechanism of
		/// "socket", case-insensitive) beats a web-request override, which beats the
		/// internal-web-server flag; with none of these it uses sockets. Setting both environment
		/// variables therefore gives Sockets.
		/// </summary>
		private DownloadMechanisms DecideDownloadMechanism()
		{
			if ((Environment.GetEnvironmentVariable("UPDATER_USE_SOCKETS") != null) || (UpdateManager.TransportMechanism.ToLower() == "socket"))
				return DownloadMechanisms.Sockets;
			if ((Environment.GetEnvironmentVariable("UPDATER_USE_WEBREQUEST") != null) || (UpdateManager.TransportMechanism.ToLower() == "webrequest"))
				return DownloadMechanisms.WebRequest;
			if (UpdateManager.UseInternalWebServer)
				return DownloadMechanisms.WebRequest;

			return DownloadMechanisms.Sockets;
		}

		/// <summary>
		/// Cancellation is checked only before each download in the first pass; once downloading
		/// ends, the install and verify passes run to completion. An update that failed validation
		/// is in Error, so IsUpdateValid excludes it from both later passes.
		/// </summary>
		private void DownloadUpdatesThread()
		{
			DateTime startTime = DateTime.Now;
			foreach (Update update in UpdateManager.Updates)
			{
				if (cancelDownloadEvent.WaitOne(0, false))
					return;
				if (!IsUpdateValid(update))
					continue;
				DownloadMechanisms downloadMechanism = DecideDownloadMechanism();
				// Test mode downloads the first valid update from UpdateManager.TestUrl, shows the
				// elapsed time, and returns without validating or installing anything.
				if (!string.IsNullOrEmpty(UpdateManager.TestUrl))
				{
					update.DownloadUrl = UpdateManager.TestUrl;
					// Resetting here makes the time shown cover only this download.
					startTime = DateTime.Now;
				}

				if (downloadMechanism == DownloadMechanisms.Sockets)
					this.DownloadUpdateUsingSockets(update, updateTempFolder);
				else
					this.DownloadUpdateUsingWebRequest(update, updateTempFolder);

				if (!string.IsNullOrEmpty(UpdateManager.TestUrl))
				{
					TimeSpan span = DateTime.Now - startTime;
					MessageBox.Show("Elapsed time was " + span.TotalSeconds + " seconds, using " + downloadMechanism.ToString() + ".");
					MainThreadUpdateDownloadStatus(0L, 0L);
					return;
				}

				this.ValidateUpdateDownload(update);
			}
			foreach (Update update in UpdateManager.Updates)
			{
				if (!IsUpdateValid(update))
					continue;
				this.Install(update);
			}
			foreach (Update update in UpdateManager.Updates)
			{
				if (!IsUpdateValid(update))
					continue;
				// An install counts as failed when the installed file is not found in its new
				// location, even if Update.Install threw nothing.
				if (!update.IsInstalledInNewLocation)
				{
					update.State = PackageUpdateState.Error;
					update.ErrorText = Resources.UpdateFailedToInstall;
				}
				this.MainThreadUpdateDownloadStatus(0L, 0L);
			}
			this.MainThreadUpdateDownloadStatus(0L, 0L);

		}

		/// <summary>
		/// An update is processed only if it is checked, visible to the user and not already in
		/// Error.
		/// </summary>
		private static bool IsUpdateValid(Update update)
		{
			return ((update.Enabled)
				&& (update.State != PackageUpdateState.Error)
				&& update.IsUpdateVisibleToUser);
		}

		/// <summary>
		/// A failure is only shown in a message box and does not change the state; the third pass
		/// of DownloadUpdatesThread then marks the update as failed.
		/// </summary>
		private void Install(Update update)
		{
			try
			{
				update.State = PackageUpdateState.Installing;
				this.MainThreadUpdateDownloadStatus(0, 0);

				update.Install();

				this.MainThreadUpdateDownloadStatus(0, 0);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Resources.Error);
			}
		}

		/// <summary>
		/// BeginInvoke queues the call on the UI thread and returns at once, so the worker thread
		/// never waits on the UI, and calls run in the order they were posted.
		/// </summary>
		private void MainThreadUpdateDownloadStatus(long BytesRead , long TotalBytes)
		{
			BeginInvoke(new MethodInvoker(delegate
			{
				UpdateDownloadStatus(BytesRead, TotalBytes);
				return;
			}));
		}


		/// <summary>
		/// Receives the Downloader as its argument but only sleeps for 100 ms on its own thread.
		/// </summary>
		private void OnDownloaderStart(object o)
		{
			try 
			{

				// this gives the downloader time to start without slowing the
				// operation at all
				System.Threading.Thread.Sleep(100);
			}
			catch
			{ 
			}
		}

		public void DownloadUpdateUsingSockets(Update update, string downloadFolder)		
		{
			lock (m_sync)
			{
				downloadFinished = false;
				// A downloader left over from an earlier update is disposed before a new one is
				// built.
				if (m_downloader != null)
				{
					m_downloader.Dispose();					
				}

				update.State = PackageUpdateState.ContactingServer;
				MainThreadUpdateDownloadStatus(0, 0);
				string downloadFilename;

				try
				{
					// The local file takes the last segment of the URL as its name, inside the
					// versioned temp folder; ShowDetails later reads LocalFileName.
					downloadFilename = downloadFolder + Path.GetFileName(update.DownloadUrl);
					update.LocalFileName = downloadFilename;
				}
				catch (Exception ex)
				{
					MessageBox.Show(string.Format(Resources.BadURL, update.DownloadUrl, ex.Message));
					return;
				}

				m_downloader = null;

				Downloader.DownloadParams param = new Downloader.DownloadParams(
					m_DownloadParams);
				param.m_URL = update.DownloadUrl;
				param.m_SavePath = downloadFolder;

				Downloader d = new Downloader(this, param, null);

				// Completion is signalled only through this flag, which the wait loop below polls.
				d.DownloadComplete += (Downloader d1, string fn) =>
				{
					downloadFinished = true;
				};


				d.DownloadStart += (Downloader d1) =>
				{
					new Thread(this.OnDownloaderStart).Start(d1);
				};

				Downloader downloader = d;

				if (downloader.Start())
				{
					update.State = PackageUpdateState.Downloading;
					MainThreadUpdateDownloadStatus(0, 0);

					// m_downloader is set only when Start succeeds; until then the loop below
					// reports no progress.
					m_downloader = downloader;					
				}
				
				while (!downloadFinished)
				{
					if (m_downloader != null)
					{
						Downloader.IDownloadInfo info = m_downloader.Info;
						if (info != null)
						{
							if (info.FileSizeInfo != null)
							{
								Downloader.FileSizeInfo fileSizeInfo = info.FileSizeInfo;
								int current = fileSizeInfo.CurrentSize;
								// Reports the downloader's current and total size, which
								// UpdateDownloadStatus turns into a percentage.
								MainThreadUpdateDownloadStatus(current, fileSizeInfo.TotalSize);													
							}
						}
					}
					Thread.Sleep(50);
				}
				if (update.State != PackageUpdateState.Error)
					update.State = PackageUpdateState.DownloadCompleted;
				MainThreadUpdateDownloadStatus(0L, 0L);
			}
		}

		/// <summary>
		/// An empty URL returns with the state unchanged. A file already present that passes
		/// ValidateDownload is not downloaded again.
		/// </summary>
		private void DownloadUpdateUsingWebRequest(Update update, string downloadFolder)
		{
			string downloadUrl = update.DownloadUrl;
			if (string.IsNullOrEmpty(downloadUrl))
				return;

			string downloadFilename;
			try
			{
				downloadFilename = downloadFolder + Path.GetFileName(update.DownloadUrl);
				update.LocalFileName = downloadFilename;
			}
			catch (Exception ex)
			{
				MessageBox.Show(string.Format(Resources.BadURL, update.DownloadUrl, ex.Message));
				return;
			}

			if (update.ValidateDownload())
			{
				if (update.State != PackageUpdateState.Error)
					update.State = PackageUpdateState.DownloadCompleted;
				MainThreadUpdateDownloadStatus(0, 0);
				return;
			}

			Stream responseStream = null;
			Stream destinationStream = null;

			update.State = PackageUpdateState.ContactingServer;
			MainThreadUpdateDownloadStatus(0, 0);

			using (WebClient MyWebClient = new WebClient())
			{
				try
				{
					// This first request is made only to read ContentLength, with a 10-second
					// timeout, and is closed at once. WebClient then opens a second request for
					// the body. ContentLength is -1 when the server sends no length, and progress
					// then shows 0%.
					HttpWebRequest req = (HttpWebRequest)WebRequest.Create(downloadUrl);
					req.Timeout = 10000;
					req.Credentials = CredentialCache.DefaultCredentials;
					long totalBytes;
					using (HttpWebResponse response = (HttpWebResponse)req.GetResponse())
					{
						totalBytes = response.ContentLength;
					}

					responseStream = MyWebClient.OpenRead(downloadUrl);
					destinationStream = new FileStream(downloadFilename, FileMode.Create, FileAccess.Write, FileShare.None);
					update.State = PackageUpdateState.Downloading;

					int size;
					byte[] buffer = new byte[16384];
					// Reads in 16 KB blocks and reports the file's growing length after each
					// write; a set cancel event stops the loop before the next write.
					while ((size = responseStream.Read(buffer, 0, buffer.Length)) > 0)
					{
						if (cancelDownloadEvent.WaitOne(0, false))
							break;

						destinationStream.Write(buffer, 0, size);
						long downloadedBytes = destinationStream.Length;
						MainThreadUpdateDownloadStatus(downloadedBytes, totalBytes);
					};
					if (update.State != PackageUpdateState.Error)
						update.State = PackageUpdateState.DownloadCompleted;
				}
				catch (WebException ex1)
				{
					MessageBox.Show(ex1.Message, Resources.Error);
					update.State = PackageUpdateState.Error;
					update.ErrorText = ex1.Message;
				}
				catch (Exception ex2)
				{
					MessageBox.Show(ex2.Message, Resources.Error);
					update.State = PackageUpdateState.Error;
					update.ErrorText = ex2.Message;
				}

				finally
				{
					// Streams are closed here because they are plain locals, not using blocks, and
					// must be released even after an exception.
					if (responseStream != null)
						responseStream.Close();
					if (destinationStream != null)
						destinationStream.Close();
				}
			}
			this.MainThreadUpdateDownloadStatus(0L, 0L);
		}

		/// <summary>
		/// A checksum mismatch sets Error, which removes the update from the install pass; a match
		/// sets DownloadCompleted.
		/// </summary>
		private void ValidateUpdateDownload(Update update)
		{
			update.State = PackageUpdateState.ValidatingDownload;
			this.MainThreadUpdateDownloadStatus(0L, 0L);

			if (!update.ValidateDownload())
			{
				update.State = PackageUpdateState.Error;
				update.ErrorText = Resources.DownloadFileInvalidChecksum;
			}
			else
			{
				update.State = PackageUpdateState.DownloadCompleted;
			}
			this.MainThreadUpdateDownloadStatus(0L, 0L);
		}

		/// <summary>
		/// For a description such as "OblaLio 2012 SP1", the first "20" is at index 8 and "SP" at
		/// index 13. The count is 13 − 8 − 1 = 4, which gives "2012", and the three characters at
		/// "SP" give "SP1". The URL becomes BaseURL + "2012_SP1_ReleaseNotes.pdf", with no
		/// separator added. If "SP" comes before "20", or there are fewer than three characters
		/// from "SP" on, Substring throws and the catch shows an error.
		/// </summary>
		private void ConstructUpdateURL(Update update)
		{
			try
			{
				string updDescr = update.Description ?? string.Empty;

				if (updDescr.StartsWith("OblaLio") && updDescr.Contains("20") && updDescr.Contains("SP"))
				{
					ReleaseNotesURL = BaseURL;

					int spIndex = updDescr.IndexOf("SP");
					int year = updDescr.IndexOf("20");
					int countToYear = spIndex - year - 1;
					ReleaseNotesURL = ReleaseNotesURL + updDescr.Substring(year, countToYear) + "_" + updDescr.Substring(spIndex, 3) + "_ReleaseNotes.pdf";
				}
			}
			catch
			{
				MessageBox.Show(Resources.ReleaseNotesError + ReleaseNotesURL);
			}
		}

		private void ReleaseNotesLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// Opens the URL with the shell's default handler; any failure, including a URL
				// that was never set, ends in the error message.
				System.Diagnostics.Process.Start(ReleaseNotesURL);
			}
			catch
			{
				MessageBox.Show(Resources.ReleaseNotesError + ReleaseNotesURL);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The handlers are unhooked before the components are disposed; Application.Idle is
			// static and would otherwise keep calling into the disposed form.
			if (disposing)
			{
			this.listViewEx1.MouseDoubleClick -= new System.Windows.Forms.MouseEventHandler(this.listViewEx1_MouseDoubleClick);
			this.listViewEx1.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.listViewEx1_KeyDown);
			Application.Idle -= new EventHandler(Application_Idle);
			if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdatesForm));
			this.cancelButton = new System.Windows.Forms.Button();
			this.listViewEx1 = new System.Windows.Forms.ListView();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.viewDetailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.downloadButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.progressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
			this.adminWarningLabel = new System.Windows.Forms.Label();
			this.ReleaseNotesLinkLabel = new System.Windows.Forms.LinkLabel();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// listViewEx1
			// 
			resources.ApplyResources(this.listViewEx1, "listViewEx1");
			this.listViewEx1.CheckBoxes = true;
			this.listViewEx1.ContextMenuStrip = this.contextMenuStrip1;
			this.listViewEx1.FullRowSelect = true;
			this.listViewEx1.Name = "listViewEx1";
			this.listViewEx1.UseCompatibleStateImageBehavior = false;
			this.listViewEx1.View = System.Windows.Forms.View.Details;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewDetailsToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
			// 
			// viewDetailsToolStripMenuItem
			// 
			this.viewDetailsToolStripMenuItem.Name = "viewDetailsToolStripMenuItem";
			resources.ApplyResources(this.viewDetailsToolStripMenuItem, "viewDetailsToolStripMenuItem");
			this.viewDetailsToolStripMenuItem.Click += new System.EventHandler(this.viewDetailsToolStripMenuItem_Click);
			// 
			// downloadButton
			// 
			resources.ApplyResources(this.downloadButton, "downloadButton");
			this.downloadButton.Name = "downloadButton";
			this.downloadButton.UseVisualStyleBackColor = true;
			this.downloadButton.Click += new System.EventHandler(this.downloadButton_Click);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// progressBar
			// 
			resources.ApplyResources(this.progressBar, "progressBar");
			this.progressBar.Name = "progressBar";
			// 
			// adminWarningLabel
			// 
			resources.ApplyResources(this.adminWarningLabel, "adminWarningLabel");
			this.adminWarningLabel.Name = "adminWarningLabel";
			// 
			// ReleaseNotesLinkLabel
			// 
			resources.ApplyResources(this.ReleaseNotesLinkLabel, "ReleaseNotesLinkLabel");
			this.ReleaseNotesLinkLabel.Name = "ReleaseNotesLinkLabel";
			this.ReleaseNotesLinkLabel.TabStop = true;
			this.ReleaseNotesLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ReleaseNotesLinkLabel_LinkClicked);
			// 
			// UpdatesForm
			// 
			this.AcceptButton = this.cancelButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.ReleaseNotesLinkLabel);
			this.Controls.Add(this.adminWarningLabel);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.listViewEx1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.downloadButton);
			this.Name = "UpdatesForm";
			this.ShowIcon = true;
			this.ShowInTaskbar = true;
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}

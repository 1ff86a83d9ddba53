/*
 * Builds a welcome window whose groups of buttons come from a welcome XML description, and keeps
 * that description and its images current. The XML is found in an OEM or custom folder, a per-user
 * cache or the install folder. A background check downloads a newer base or localized XML, plus
 * any missing images, into the user cache, then reloads the window on the UI thread. Clicking a
 * button opens a document inside the application, an external link or a help topic. Missing files
 * are fetched on a worker thread after the user agrees. Progress and results are posted back to
 * the UI thread with BeginInvoke, and cancellation is signalled through a shared manual-reset
 * event.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Components;
using OblaLio.Properties;
using OblaLio.Ribbon;
using OblaLio.UserInterface;
using OblaLio.Welcome;
using OblaLio.Win32;
using Path = System.IO.Path;

#endregion

namespace OblaLio
{
	/// <summary>
	/// Per-form state: data and localizedData are filled by LoadData and read by the update check
	/// and the title code. downloadThread and cancelDownloadEvent are shared between the UI thread
	/// and the download worker.
	/// </summary>
	internal class WelcomeForm : UIBaseForm
	{
		/// <summary>
		/// Search roots, set once by the static constructor. FindFile tries the OEM, user and
		/// install folders in that order. FindAndLoadWelcomeDataFile tries the OEM or custom folder
		/// first, then picks between the user and install copies by version.
		/// </summary>
		private static string welcomeDir;
		private static string userWelcomeDir;
		private static string customWelcomeDir;
		private static string oemConfigWelcomeDir;
        /// <summary>
        /// The test root replaces the normal root when the TestWelcome command-line switch is on.
        /// The version folder is appended by UrlRoot.
        /// </summary>
        private static readonly string urlRoot = "https://downloads.example/welcomedata";
        private static readonly string testUrlRoot = "https://downloads.example/welcomedata_test";

		public WelcomeForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Appends a "major.minor.servicepack" folder to the chosen root, with no zero padding. For
		/// example, file version 5.2 with service pack 1 gives root + "/5.2.1".
		/// </summary>
		private static string UrlRoot
		{
			get
			{
				var versionPath = string.Format("{0:D}.{1:D}.{2:D}", 
					Application.FileVersion.Major, 
					Application.FileVersion.Minor,
					ApplicationHelper.GetServicePackNumber(Application.FileVersion));

                return string.Format("{0}/{1}", CommandLine.Instance.TestWelcome ? testUrlRoot : urlRoot, versionPath);
			}
		}

		/// <summary>
		/// Only one user-requested download runs at a time; DownloadFiles returns early while this
		/// thread is alive.
		/// </summary>
		Thread downloadThread;
		/// <summary>
		/// Manual-reset event created lazily by DownloadFiles. The worker polls it between files
		/// and between buffer reads. It stays set until CancelDownload or the next DownloadFiles
		/// resets it.
		/// </summary>
		EventWaitHandle cancelDownloadEvent;

		private const string rootXmlFilename = "welcome";

		private IRibbonPresentation _ribbonPresentation;

		/// <summary>
		/// The user cache is "&lt;exe name&gt;\Welcome" (or "Welcome_Test" in test mode) under the
		/// roaming application data folder. The OEM folder stays null unless an OEM welcome screen
		/// path is configured; otherwise it is that path's directory.
		/// </summary>
		static WelcomeForm()
		{
			welcomeDir = Environment.ExpandEnvironmentVariables(@"%OBLALIOINSTALLDIR%\Library\Welcome");
			string subdirectory = CommandLine.Instance.TestWelcome ? "Welcome_Test" : "Welcome";
			var userSubDirectory = Path.Combine(ApplicationHelper.Instance.ExeNameWithoutExtension, subdirectory);

			userWelcomeDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), userSubDirectory);
			customWelcomeDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "OblaLio", "Welcome");
			oemConfigWelcomeDir = String.IsNullOrEmpty(OEMConfig.Instance.WelcomeScreen) ? null : Path.GetDirectoryName(OEMConfig.Instance.WelcomeScreen);
		}

		public enum LogType
		{
			Load,
			Update
		}

		/// <summary>
		/// Routes every message to Trace, with a prefix that tells loading apart from updating.
		/// </summary>
		private static void Log(LogType logType, string text)
		{
			switch (logType)
			{
				case LogType.Load:
					Trace.WriteLine("Loading welcome.xml: " + text);
					break;
				case LogType.Update:
					Trace.WriteLine("Updating welcome.xml: " + text);
					break;
			}
		}

		/// <summary>
		/// The OEM or custom file wins outright and has Update forced to false, so the update check
		/// leaves it alone. Otherwise both the user and install copies are parsed and the higher
		/// Version wins. On a tie the install copy is used: user 3 against install 3 returns
		/// install. A user copy alone is still returned but logged. The result is null when nothing
		/// exists or nothing parses.
		/// </summary>
		private static WelcomeData FindAndLoadWelcomeDataFile(string filename)
		{
			if (String.IsNullOrEmpty(filename)) { return null; }

			// Do not attempt to find files in the user directory
			{
				// The custom folder is consulted only when no OEM folder is configured. If
				// FromFile yields null here, the search falls through to the user and install
				// copies.
				var path = Path.Combine(!String.IsNullOrEmpty(oemConfigWelcomeDir) ? oemConfigWelcomeDir : customWelcomeDir, filename);
				// Relative names may use forward slashes, so they are normalised to Windows
				// separators before the existence check.
				path = path.Replace('/', '\\');
				if (File.Exists(path))
				{
					var data = WelcomeData.FromFile(path);
					if (data != null)
					{
						// Never update this file. (Plus there's no need to search for updates, since it is never downloaded)
						data.Update = false;
						return data;
					}
				}
			}

			var userPath = Path.Combine(userWelcomeDir, filename);
			userPath = userPath.Replace('/', '\\');
			WelcomeData userData = null;
			if (File.Exists(userPath))
			{
				userData = WelcomeData.FromFile(userPath);
			}

			var installPath = Path.Combine(welcomeDir, filename);
			installPath = installPath.Replace('/', '\\');
			WelcomeData installData = null;
			if (File.Exists(installPath))
			{
				installData = WelcomeData.FromFile(installPath);
			}

			if (userData != null && installData != null)
			{
				if (userData.Version > installData.Version)
				{
					Log(LogType.Load, string.Format("Loaded '{0}' (user area) as it has a newer version than the install area", userPath));
					return userData;
				}
				else
				{
					Log(LogType.Load, string.Format("Loaded '{0}' (install area) as it has a newer version than the user area", installPath));
					return installData;
				}
			}
			else if (userData == null && installData != null)
			{
				return installData;
			}
			else if (userData != null && installData == null)
			{
				Log(LogType.Load, string.Format("Should not have user data without install data: {0}", filename));
				return userData;
			}

			return null;
		}

		/// <summary>
		/// Returns the first existing path in the order OEM folder, user cache, install folder,
		/// with no version comparison. A cached user image therefore shadows the installed one. The
		/// custom folder is not searched here. Returns null when nothing is found.
		/// </summary>
		private static string FindFile(string filename)
		{
			if (String.IsNullOrEmpty(filename)) { return null; }

			if (!String.IsNullOrEmpty(oemConfigWelcomeDir))
			{
				var oemConfigWelcomeFolderFilename = Path.Combine(oemConfigWelcomeDir, filename);
				oemConfigWelcomeFolderFilename = oemConfigWelcomeFolderFilename.Replace('/', '\\');
				if (File.Exists(oemConfigWelcomeFolderFilename))
				{
					return oemConfigWelcomeFolderFilename;
				}
			}

			var userFilename = Path.Combine(userWelcomeDir, filename);
			userFilename = userFilename.Replace('/', '\\');
			if (File.Exists(userFilename))
			{
				return userFilename;
			}

			var installFilename = Path.Combine(welcomeDir, filename);
			installFilename = installFilename.Replace('/', '\\');
			if (File.Exists(installFilename))
			{
				return installFilename;
			}

			return null;
		}

		/// <summary>
		/// Runs on the UI thread. It returns silently if a download is already running or the batch
		/// is empty. A single file is named in the question; several files get a generic question.
		/// </summary>
		void DownloadFiles(DownloadInfo downloadInfo)
		{
			if (downloadThread != null && downloadThread.IsAlive) return;
			if (downloadInfo.FileOpeners.Count == 0) return;

			String questionText;
			if (downloadInfo.FileOpeners.Count == 1)
			{
				FileOpener file = CollectionHelper.GetFirstMember(downloadInfo.FileOpeners);
				questionText = String.Format(WelcomeResources.AskDownloadMissingFile, file.RelativeFilename);
			}
			else
			{
				questionText = WelcomeResources.AskDownloadMissingFiles;
			}

			if (UIMessageBox.Show(this, questionText, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No) return;

			if (cancelDownloadEvent == null)
			{
				cancelDownloadEvent = new EventWaitHandle(false, EventResetMode.ManualReset);
			}
			// Reset so that a cancel left over from an earlier batch does not stop the new one
			// immediately.
			cancelDownloadEvent.Reset();

			if (downloadThread != null)
			{
				downloadThread = null;
			}
			downloadThread = new Thread(DownloadThread);
			downloadThread.Start(downloadInfo);
		}

		/// <summary>
		/// Worker thread body. It downloads each file in turn, then validates and refreshes its
		/// status. All control changes go through BeginInvoke. On cancel it returns early without
		/// restoring the buttons, because CancelDownload calls SetupForDownload(false) itself.
		/// </summary>
		void DownloadThread(object obj)
		{
			DownloadInfo downloadInfo = (DownloadInfo) obj;
			BeginInvoke((MethodInvoker)delegate
			{
				SetupForDownload(true);
			});

			foreach (FileOpener file in downloadInfo.FileOpeners)
			{
				if (cancelDownloadEvent.WaitOne(0, false))
				{
					return;
				}
				DownloadFileAndOpen(file);
				// Marks the file as DownloadError if nothing ended up on disk, for example after a
				// cancelled or failed transfer.
				file.ValidateFile();
				MainThreadUpdateDownloadStatus(file, 0, 0);
			}

			BeginInvoke((MethodInvoker)delegate
			{
				SetupForDownload(false);
			});
		}

		/// <summary>
		/// Swaps the Close button for Cancel while downloading. Changing the progress bar's
		/// visibility triggers progressBar_VisibleChanged, which resizes the explorer bar.
		/// </summary>
		void SetupForDownload(bool download)
		{
			cancelButton.Visible = download;
			closeButton.Visible = !download;
			progressBar.Visible = download;
		}

		/// <summary>
		/// Runs on the worker thread. A successful file is opened on the UI thread via BeginInvoke,
		/// since opening can run commands or start processes. A failed or cancelled file has its
		/// partial local copy deleted, and any delete error is ignored.
		/// </summary>
		void DownloadFileAndOpen(FileOpener fileOpener)
		{
			MainThreadUpdateDownloadStatus(fileOpener, 0, 0);

			fileOpener.DownloadFile(cancelDownloadEvent, false);
			if (fileOpener.State == UpdateState.DownloadSuccessful)
			{
				BeginInvoke((MethodInvoker) delegate { fileOpener.OpenFile(); });
			}
			else
			{
				try
				{
					File.Delete(fileOpener.LocalFilename);
				}
				catch (Exception)
				{
					// do nothing
				}
			}

			// Calling with zero totals clears the progress bar's percentage and text.
			MainThreadUpdateDownloadStatus(fileOpener, 0, 0);
		}

		/// <summary>
		/// Signals the worker, then blocks the calling thread on Join until the worker returns at
		/// its next cancel check. It then resets the event and restores the buttons. It does
		/// nothing when no download was ever started.
		/// </summary>
		void CancelDownload()
		{
			if (downloadThread == null || cancelDownloadEvent == null) return;
			cancelDownloadEvent.Set();
			downloadThread.Join();
			cancelDownloadEvent.Reset();
			downloadThread = null;
			SetupForDownload(false);
		}

		/// <summary>
		/// Returns the response's ContentLength, which is -1 when the server sends no length.
		/// Network errors propagate to the caller; DownloadFile catches them.
		/// </summary>
		static long GetFileSize(string url)
		{
			var httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
			httpWebRequest.Timeout = 10000;
			httpWebRequest.Credentials = CredentialCache.DefaultCredentials;
			using (var httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
			{
				return httpWebResponse.ContentLength;
			}
		}

		/// <summary>
		/// Any failure, including a timeout after 10 seconds, returns false with lastModified set
		/// by TryGetHelper.Failed.
		/// </summary>
		static bool TryGetFileLastModified(string url, out DateTime lastModified)
		{
            try
            {
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                httpWebRequest.Timeout = 10000;
                httpWebRequest.Credentials = CredentialCache.DefaultCredentials;
                using (var httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    lastModified = httpWebResponse.LastModified;
                    return true;
                }
            }
            catch
            {
                return TryGetHelper.Failed(out lastModified);
            }
		}

		/// <summary>
		/// Queues the status update onto the UI thread, so the worker can call it without touching
		/// controls directly.
		/// </summary>
		void MainThreadUpdateDownloadStatus(FileOpener file, long BytesRead, long TotalBytes)
		{
			BeginInvoke((MethodInvoker) delegate { UpdateDownloadStatus(file, BytesRead, TotalBytes); });
		}

		/// <summary>
		/// Percent is bytesRead*100/totalBytes with integer division; 40000 of 160000 bytes gives
		/// 25. With a zero or negative total (reset calls, or an unknown length of -1), the bar
		/// shows 0 with empty text.
		/// </summary>
		void UpdateDownloadStatus(FileOpener file, long bytesRead, long totalBytes)
		{
			int percent = 0;
			string progress = String.Empty;
			if (totalBytes > 0)
			{
				percent = Convert.ToInt32((bytesRead*100)/totalBytes);
				progress = String.Format(WelcomeResources.DownloadingStatus, file.RelativeFilename); ;
			}
			progressBar.Value = percent;
			progressBar.Text = progress;
		}

		/// <summary>
		/// An item may carry a document path, opened inside the application, and a link, opened
		/// externally. Files already present open immediately. Missing ones form one download batch
		/// whose files open as each succeeds. The help topic is opened either way.
		/// </summary>
		void OpenItem(Item item)
		{
			List<FileOpener> fileOpenersToDownload = new List<FileOpener>();
			List<FileOpener> fileOpenersToOpen = new List<FileOpener>();

			var fileOpener = CreateFileOpener(item.DocumentPath, OpenType.OblaLioInternal);
			if (fileOpener != null)
			{
				if (fileOpener.State == UpdateState.NeedsDownload)
				{
					fileOpenersToDownload.Add(fileOpener);
				}
				else if (fileOpener.State == UpdateState.Exists)
				{
					fileOpenersToOpen.Add(fileOpener);
				}
			}

			fileOpener = CreateFileOpener(item.Link, OpenType.External);
			if (fileOpener != null)
			{
				if (fileOpener.State == UpdateState.NeedsDownload)
				{
					fileOpenersToDownload.Add(fileOpener);
				}
				else if (fileOpener.State == UpdateState.Exists)
				{
					fileOpenersToOpen.Add(fileOpener);
				}
			}

			if (fileOpenersToDownload.Count > 0)
			{
				DownloadInfo downloadInfo = new DownloadInfo();
				downloadInfo.FileOpeners = fileOpenersToDownload;
				DownloadFiles(downloadInfo);
			}

			foreach (FileOpener fileOpeneToOpen in fileOpenersToOpen)
			{
				fileOpeneToOpen.OpenFile();
			}
			OpenHelp(item.HelpId);
		}

		/// <summary>
		/// Image openers are always NeedsDownload and DoNotOpen. Backslashes become slashes in the
		/// URL, so "img\a.png" gives UrlRoot + "/img/a.png". The local path must resolve inside the
		/// user cache: a name such as "..\x" that climbs out returns null. The trailing separator
		/// stops a sibling folder such as "WelcomeX" from passing the prefix test.
		/// </summary>
		FileOpener CreateFileOpenerForImages(string relativeFilename)
		{
			if (String.IsNullOrEmpty(relativeFilename)) { return null; }

			FileOpener fileOpener = new FileOpener(this);
			fileOpener.OpenType = OpenType.DoNotOpen;
			fileOpener.State = UpdateState.NeedsDownload;
			fileOpener.RelativeFilename = relativeFilename;

			var serverUrl = UrlRoot + "/" + relativeFilename;
			serverUrl = serverUrl.Replace('\\', '/');
			fileOpener.ServerUrl = serverUrl;

			string localFilename = Path.Combine(userWelcomeDir, relativeFilename);
			if (!Path.GetFullPath(localFilename).StartsWith(Path.GetFullPath(userWelcomeDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
			{
				return null;
			}
			localFilename = localFilename.Replace('/', '\\');
			fileOpener.LocalFilename = localFilename;

			return fileOpener;
		}

		/// <summary>
		/// Four cases, tried in order. An http URL gets its placeholder replaced and is marked
		/// Exists, with the URL as LocalFilename so the shell opens it. A mailto URL is kept as is.
		/// A file found locally is marked Exists. Anything else becomes a download into the user
		/// cache, with the same containment check as for images.
		/// </summary>
		FileOpener CreateFileOpener(string relativeFilename, OpenType openType)
		{
			if (String.IsNullOrEmpty(relativeFilename)) { return null; }

			if (PathHelper.IsHttpUrl(relativeFilename))
			{
                FileOpener fileOpener = new FileOpener(this);
                fileOpener.OpenType = openType;
                fileOpener.State = UpdateState.Exists;
                relativeFilename = ReplaceVariables(relativeFilename);
                fileOpener.RelativeFilename = relativeFilename;
                fileOpener.LocalFilename = relativeFilename;
                return fileOpener;
            }
            
            else if(PathHelper.IsMailToUrl(relativeFilename))
            {
                var fileOpener = new FileOpener(this);
                fileOpener.OpenType = openType;
                fileOpener.State = UpdateState.Exists;
                fileOpener.RelativeFilename = relativeFilename;
                fileOpener.LocalFilename = relativeFilename;
                return fileOpener;
            }
            

			var localFilename = FindFile(relativeFilename);
			if (localFilename != null)
			{
                FileOpener fileOpener = new FileOpener(this);
                fileOpener.OpenType = openType;
                fileOpener.State = UpdateState.Exists;
                fileOpener.RelativeFilename = relativeFilename;
                fileOpener.LocalFilename = localFilename;
                return fileOpener;
            }
            
            else
			{
			    FileOpener fileOpener = new FileOpener(this);
			    fileOpener.OpenType = openType;
			    fileOpener.State = UpdateState.NeedsDownload;
			    fileOpener.RelativeFilename = relativeFilename;

			    var serverUrl = UrlRoot + "/" + relativeFilename;
			    serverUrl = serverUrl.Replace('\\', '/');
			    fileOpener.ServerUrl = serverUrl;

			    string  localFllename = Path.Combine(userWelcomeDir, relativeFilename);
			    if (!Path.GetFullPath(localFllename).StartsWith(Path.GetFullPath(userWelcomeDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
			    {
			        return null;
			    }
			    localFllename = localFllename.Replace('/', '\\');
			    fileOpener.LocalFilename = localFllename;

			    return fileOpener;
			}

        }

        /// <summary>
        /// Replaces the release placeholder with "v" plus the version string. Only http URLs pass
        /// through here.
        /// </summary>
        private string ReplaceVariables(string relativeFilename)
        {
            return relativeFilename.Replace("[%MELMEDEX_RELEASE%]", "v" + BuildVersion.Instance.MelmedexVersionString);
        }

		/// <summary>
		/// "toc" opens the help contents; any other non-empty id opens that topic.
		/// </summary>
		void OpenHelp(string helpId)
		{
			if (String.IsNullOrEmpty(helpId))
			{
				return;
			}

			if (helpId == "toc")
			{
				MainForm.ShowHelpToc();
			}
			else
			{
				MainForm.ShowHelp(helpId);
			}
		}

		/// <summary>
		/// The culture name is read on the UI thread before the background task starts. IsDisposed
		/// and the try/catch cover the form closing during the check. ReloadData is posted so that
		/// it runs on the UI thread.
		/// </summary>
		void StartUpdateThread()
		{
			string countryCode = Application.Instance.UICultureName;
			ThreadHelper.StartBackgroundThread(new Task(() =>
			{
				bool updated = CheckForWelcomeXmlUpdate(countryCode);
				if (IsDisposed)
				{
					return;
				}

				if (updated)
				{
					try
					{
						Log(LogType.Update, "Newer version found. Reloading window");
						BeginInvoke(new MethodInvoker(ReloadData));
					}
					catch (Exception)
					{
						// the window may have been closed meanwhile
					}
				}
				else
				{
					Log(LogType.Update, "No updated version found.");
				}
			}));
		}

		/// <summary>
		/// Returns false when no base data was loaded. The |= operator makes every step run even
		/// after an earlier one reports an update. For non-English cultures localizedData may be
		/// null, and the static overload then treats any parsed server file as newer.
		/// </summary>
		bool CheckForWelcomeXmlUpdate(string countryCode)
		{
			if (data == null) return false;

			bool updated = CheckForWelcomeXmlUpdate(data, WelcomeXmlFilename);
			if (!IsEnglishLocale(countryCode))
			{
				string localizedFilename = GetLocalizedWelcomeXmlFilename(countryCode);
				updated |= CheckForWelcomeXmlUpdate(localizedData, localizedFilename);
			}
			updated |= DownloadMissingImages(data);
			return updated;
		}

		/// <summary>
		/// Runs on the background thread in quiet mode, so there are no dialogs, no progress
		/// updates and no cancel polling. FindFile returning null makes File.Exists false, so a
		/// download is attempted. An empty image name or a path outside the cache makes the opener
		/// null, and that image is skipped. Returns true if at least one image arrived.
		/// </summary>
		bool DownloadMissingImages(WelcomeData data)
		{
			bool downloaded = false;
			foreach (Category category in data.Categories)
			{
				foreach (Item item in category.Items)
				{
					if (File.Exists(FindFile(item.Image))) continue;

					FileOpener fileOpener = CreateFileOpenerForImages(item.Image);
					if (fileOpener == null) continue;

					fileOpener.DownloadFile(cancelDownloadEvent, true);
					if (fileOpener.State == UpdateState.DownloadSuccessful)
					{
						downloaded = true;
					}
				}
			}
			return downloaded;
		}

		/// <summary>
		/// Data with Update set to false (the OEM or custom file) is never replaced. The server
		/// copy is parsed and written to the user cache only when its Version is strictly greater,
		/// or when there is no current data. Current 4 against server 5 is cached and returns true;
		/// 4 against 4 returns false. Any exception is logged and yields false.
		/// </summary>
		static bool CheckForWelcomeXmlUpdate(WelcomeData data, string welcomeXmlFilename)
		{
			try
			{
				if (data != null && !data.Update)
				{
					Log(LogType.Update, String.Format("Skipping update of '{0}' - the 'Update' XML attribute is set to false.", welcomeXmlFilename));
					return false;
				}

				Log(LogType.Update, "Checking for updated " + welcomeXmlFilename);
				string url = UrlRoot + "/" + welcomeXmlFilename;
				Log(LogType.Update, "Attempting to open url " + url);

				WebRequest webRequest = WebRequest.Create(url);
				if (webRequest == null)
				{
					Log(LogType.Update, "webRequest is null");
					return false;
				}
				// 15-second timeout for the whole request.
				webRequest.Timeout = 15000;

				WebResponse webResponse = webRequest.GetResponse();
				if (webResponse == null)
				{
					Log(LogType.Update, "webResponse is null");
					return false;
				}

				string xmlString;
				using (TextReader reader = new StreamReader(webResponse.GetResponseStream()))
				{
					xmlString = reader.ReadToEnd();
				}
				Log(LogType.Update, "xmlString length is " + (xmlString == null ? "null" : xmlString.Length.ToString()));

				WelcomeData newData = WelcomeData.FromString(xmlString);
				if (newData == null)
				{
					Log(LogType.Update, "newData is null");
					return false;
				}

				Log(LogType.Update, String.Format("Comparing versions. Downloaded file version is {0}. Current version is {1}", newData.Version, data == null ? "null" : data.Version.ToString()));
				if (data == null || newData.Version > data.Version)
				{
					Log(LogType.Update, "Downloaded file is newer. Saving to cache");
					// Written to the user cache, so on the next load it beats the install copy by
					// its higher version.
					string cachedFilename = Path.Combine(userWelcomeDir, welcomeXmlFilename);
					if (File.Exists(cachedFilename))
					{
						Log(LogType.Update, "Deleting cached file " + cachedFilename);
						File.Delete(cachedFilename);
					}
					if (!Directory.Exists(userWelcomeDir))
					{
						Log(LogType.Update, "Creating directory " + userWelcomeDir);
						Directory.CreateDirectory(userWelcomeDir);
					}

					Log(LogType.Update, "Writing downloaded file to cache. Local filename is " + cachedFilename);
					StreamWriter writer = new StreamWriter(cachedFilename, false);
					writer.Write(xmlString);
					writer.Close();
					Log(LogType.Update, "File written");
					return true;
				}

				Log(LogType.Update, "Current file is up-to-date");
			}
			catch (Exception ex)
			{
				Log(LogType.Update, "CheckForXmlUpdate failed: " + ex.Message);
			}
			return false;
		}

		/// <summary>
		/// DoNotOpen is used for images, which are fetched only to be displayed on buttons.
		/// </summary>
		private enum OpenType
		{
			DoNotOpen,
			OblaLioInternal,
			External
		}
		
		/// <summary>
		/// A file starts as Exists or NeedsDownload; a download ends in DownloadSuccessful or
		/// DownloadError.
		/// </summary>
		public enum UpdateState
		{
			Exists,
			NeedsDownload,
			DownloadSuccessful,
			DownloadError
		}

		public delegate void OpenAction(string filename);

		/// <summary>
		/// Wraps the batch so it can be passed as the single thread-start argument.
		/// </summary>
		class DownloadInfo
		{
			public ICollection<FileOpener> FileOpeners;
		}
		/// <summary>
		/// One file to open or fetch: its relative name, server URL, local path, how to open it and
		/// its state. It keeps the form so it can marshal progress and dialogs onto the UI thread.
		/// </summary>
		class FileOpener
		{
			private string relativeFilename;
			private string serverUrl;
			private string localFilename;
			private OpenType open;
			private UpdateState state;
			private string errorText;
			private readonly WelcomeForm form;

			public FileOpener (WelcomeForm form)
			{
				this.form = form;
			}

			public string RelativeFilename
			{
				get { return relativeFilename; }
				set { relativeFilename = value; }
			}
			public string ServerUrl
			{
				get { return serverUrl; }
				set { serverUrl = value; }
			}
			public string LocalFilename
			{
				get { return localFilename; }
				set { localFilename = value; }
			}
			public OpenType OpenType
			{
				get { return open; }
				set { open = value; }
			}
			public UpdateState State
			{
				get { return state; }
				set { state = value; }
			}
			public string ErrorText
			{
				get { return errorText; }
				set { errorText = value; }
			}

			/// <summary>
			/// Makes a separate request for the size first, so a server that cannot answer fails
			/// before any file is created. The body is copied in 16 KB chunks, and output.Length
			/// serves as the running byte count for progress. Cancel is honoured only when not
			/// quiet. Errors set DownloadError and the error text, then either show a dialog or
			/// log, depending on quiet. Streams are closed in finally; a partial file is left for
			/// the caller to delete.
			/// </summary>
			public void DownloadFile(EventWaitHandle cancelDownloadEvent, bool quiet)
			{
				using (WebClient client = new WebClient())
				{
					Stream input = null;
					Stream output = null;
					try
					{
						long totalBytes = WelcomeForm.GetFileSize(ServerUrl);

						input = client.OpenRead(ServerUrl);

						if (!quiet) { form.MainThreadUpdateDownloadStatus(this, 0, 0); }
						FileInfo localFileInfo = new FileInfo(LocalFilename);
						string localDir = localFileInfo.DirectoryName;
						if (!Directory.Exists(localDir))
						{
							Directory.CreateDirectory(localDir);
						}
						// FileMode.Create truncates any existing file at this path.
						output = new FileStream(LocalFilename, FileMode.Create, FileAccess.Write, FileShare.None);
						int count;
						Byte[] buffer = new Byte[16384];
						while ((count = input.Read(buffer, 0, buffer.Length)) > 0)
						{
							if (!quiet && cancelDownloadEvent.WaitOne(0, false))
							{
								State = UpdateState.DownloadError;
								ErrorText = WelcomeResources.DownloadCanceled;
								break;
							}
							output.Write(buffer, 0, count);
							long bytesRead = output.Length;
							if (!quiet) { form.MainThreadUpdateDownloadStatus(this, bytesRead, totalBytes); }
						}
						// A cancel inside the loop has already set DownloadError; any other
						// completed read marks success.
						if (State != UpdateState.DownloadError)
						{
							State = UpdateState.DownloadSuccessful;
						}
					}
					catch (WebException webEx)
					{
						State = UpdateState.DownloadError;
						ErrorText = String.Format(WelcomeResources.DownloadError, RelativeFilename);
						form.BeginInvoke((MethodInvoker)delegate
						{
							string taskDialogText = String.Format(WelcomeResources.DownloadError, RelativeFilename);

							if (!quiet)
							{
								UITaskDialog.MessageBox(null, Assembly.GetEntryAssembly().GetName().Name, taskDialogText, webEx.Message,
									TaskDialogButtons.OK,
									TaskDialogIcon.Information);
							}
							else
							{
								WelcomeForm.Log(LogType.Update, taskDialogText + " - " + webEx.Message);
							}
						});
					}
					catch (Exception ex)
					{
						State = UpdateState.DownloadError;
						ErrorText = String.Format(WelcomeResources.DownloadError, RelativeFilename);
						form.BeginInvoke((MethodInvoker)delegate
						{
							string taskDialogText = String.Format(WelcomeResources.DownloadError, RelativeFilename);

							if (!quiet)
							{
								UITaskDialog.MessageBox(null, Assembly.GetEntryAssembly().GetName().Name, taskDialogText, ex.Message,
									TaskDialogButtons.OK,
									TaskDialogIcon.Information);
							}
							else
							{
								WelcomeForm.Log(LogType.Update, taskDialogText + " - " + ex.Message);
							}
						});
					}
					finally
					{
						if (input != null) { input.Close(); }
						if (output != null) { output.Close(); }
					}
				}
			}

			/// <summary>
			/// Does nothing unless the file exists or was just downloaded. Internal files go
			/// through the open-document command. External targets (URLs, mailto links, local
			/// files) go to Process.Start. Under the IsTorbeFen license, the activation-code
			/// placeholder is filled in first.
			/// </summary>
			public void OpenFile()
			{
				if (State != UpdateState.Exists && State != UpdateState.DownloadSuccessful) { return; }
				switch (OpenType)
				{
					case OpenType.OblaLioInternal:
						ImportFilePersistenceData persistenceData = ImportFilePersistenceData.CreatePersistenceData("");
						Session.Current.ExecuteCommand(new OpenDocumentCommand(CollectionHelper.Create(LocalFilename), persistenceData, null));
						break;
					case OpenType.External:
						if (License.Instance.IsTorbeFen && LocalFilename.Contains("{_DSMActivationCode_}"))
						{
							Process.Start(LocalFilename.Replace("{_DSMActivationCode_}", License.Instance.RSActivationCode));
						}
						else
						{
							Process.Start(LocalFilename);
						}
						break;
					case OpenType.DoNotOpen:
						break;
				}
			}

			/// <summary>
			/// Refreshes the status before and after, so the UI reflects the state that was just
			/// settled.
			/// </summary>
			public void ValidateFile()
			{
				form.MainThreadUpdateDownloadStatus(this, 0, 0);
				if (!File.Exists(LocalFilename))
				{
					State = UpdateState.DownloadError;
					if (string.IsNullOrEmpty(ErrorText))
					{
						ErrorText = String.Format(WelcomeResources.DownloadError, RelativeFilename);
					}
				}
				form.MainThreadUpdateDownloadStatus(this, 0, 0);
			}

		}

		/// <summary>
		/// Shows the form modelessly, owned by the main form and centred on it. The startup
		/// checkbox is hidden under the IsTorbeFen license. The title and header go through both
		/// OEM renaming steps. SetWindowPos applies the computed location again without changing
		/// z-order or size.
		/// </summary>
		public static void ShowWelcomeForm(IWin32Window mainForm)
		{
		    var form = new WelcomeForm();
            form.StartPosition = FormStartPosition.Manual;
            var location = FormHelper.CenterFormOnParent(mainForm, form);
            form.Location = location;
            form.Show(mainForm);
            if (License.Instance.IsTorbeFen)
            {
                form.showAtStartupCheckBox.Visible = false;
            }

            form.Text = License.Instance.RenameForOEM(form.Text);
            form.panelEx2.Text = License.Instance.RenameForOEM(form.panelEx2.Text);
            form.Text = OEMConfig.Instance.AdjustProductName(form.Text, true, false);
            form.panelEx2.Text = OEMConfig.Instance.AdjustProductName(form.panelEx2.Text, true, false);

            form.SetExplorerBarHeight();

            UnsafeNativeMethods.SetWindowPos(form.Handle, IntPtr.Zero, location.X, location.Y, 0, 0, 
                                             UnsafeNativeMethods.SetWindowPosFlags.NoZOrder |
                                             UnsafeNativeMethods.SetWindowPosFlags.NoSize);
		}

		/// <summary>
		/// For the black and silver ribbon styles, the header uses the ribbon tab background colour
		/// for both gradient stops, giving a flat colour.
		/// </summary>
		void SetHeaderColor()
		{
			RibbonStyle style = _ribbonPresentation.Style;
			if (style == RibbonStyle.Office2007Black || style == RibbonStyle.Office2007Silver)
			{
				var office2007Renderer = (Office2007Renderer)GlobalManager.Renderer;
				Color color = office2007Renderer.ColorTable.RibbonControl.TabsBackground.Start;
				panelEx2.Style.BackColor1.Color = color;
				panelEx2.Style.BackColor2.Color = color;
			}
		}

		/// <summary>
		/// Fits the explorer bar between its top and the Close button, keeping a margin. With
		/// Height 600, Close at 560 and the bar at Y 60: extraSpace = 600-560+12 = 52, so the
		/// height is 600-60-52 = 488.
		/// </summary>
		void SetExplorerBarHeight()
		{
			var bottomMargin = 12;
			var explorerBarYPosition = explorerBar1.Location.Y;
            var extraSpace = Height - closeButton.Top + bottomMargin;
            explorerBar1.Height = Height - explorerBarYPosition - extraSpace;
		}

		/// <summary>
		/// A non-empty localized value wins; otherwise the base value is used; if both are empty
		/// the designer text stays. Requires data to be non-null.
		/// </summary>
		void SetWindowTitles()
		{
			string title = localizedData != null && !String.IsNullOrEmpty(localizedData.WindowTitle) ? localizedData.WindowTitle : data.WindowTitle;
			if (!String.IsNullOrEmpty(title))
			{
				Text = title;
			}
			string windowHeader = localizedData != null && !String.IsNullOrEmpty(localizedData.WindowHeader) ? localizedData.WindowHeader : data.WindowHeader;
			if (!String.IsNullOrEmpty(windowHeader))
			{
				panelEx2.Text = windowHeader;
			}
			if (CommandLine.Instance.TestWelcome)
			{
				panelEx2.Text = panelEx2.Text + " (Test Mode)";
			}
		}

		void SetupExplorerBar()
		{
			explorerBar1.StockStyle = eExplorerBarStockStyle.Office2007 | eExplorerBarStockStyle.BoldText;
			explorerBar1.ThemeAware = false;
			explorerBar1.AllowUserCustomize = false;
			explorerBar1.GroupSpacing = 10;
		}

		/// <summary>
		/// The first matching license flag wins, in the order shown. The discovery suffix applies
		/// only to the English UI. No match gives an empty suffix, so the file is "welcome.xml".
		/// </summary>
		static string OemSuffix
		{
			get
			{
				bool isEnglish = IsEnglishLocale(Application.Instance.UICultureName);
				if (License.Instance.Discovery && isEnglish) { return "_discovery"; }
				if (License.Instance.IsMelmedex) { return "_melmedex"; }
				if (License.Instance.IsJDI) { return "_firestorm"; }
				if (License.Instance.IsGALVONIX) { return "_GALVONIX"; }
				if (License.Instance.IsVallalia) { return "_Vallalia"; }
				if (License.Instance.IsELMEVIK) { return "_ELMEVIK"; }
				return String.Empty;
			}
		}

		/// <summary>
		/// For example, the melmedex flag gives "welcome_melmedex.xml", which is then passed
		/// through the OEM welcome-screen adjustment.
		/// </summary>
		static string WelcomeXmlFilename
		{
			get { return OEMConfig.Instance.AdjustWelcomeScreen(String.Format("{0}{1}.xml", rootXmlFilename, OemSuffix)); }
		}

		/// <summary>
		/// With no OEM screen, root "welcome", no suffix and "de" give "welcome.de.xml". With an
		/// OEM screen, its file name without extension replaces the root.
		/// </summary>
		static string GetLocalizedWelcomeXmlFilename(string langId)
		{
			string root = String.IsNullOrEmpty(OEMConfig.Instance.WelcomeScreen) ? rootXmlFilename : Path.GetFileNameWithoutExtension(OEMConfig.Instance.WelcomeScreen);
			return String.Format("{0}{1}.{2}.xml", root, OemSuffix, langId);
		}

		/// <summary>
		/// Groups are cleared first because LoadData only appends. If no base data is found, the
		/// bar stays empty.
		/// </summary>
		void ReloadData()
		{
			explorerBar1.Groups.Clear();
			LoadData();
			RibbonManager.Instance.ChangeExplorerBarColorScheme(explorerBar1);
			SetWindowTitles();
			explorerBar1.RecalcLayout();
		}

		WelcomeData data;
		WelcomeData localizedData;

		/// <summary>
		/// Returns early when no base file is found, leaving localizedData as it was. Localized
		/// data is looked up only for non-English cultures. Window size prefers the localized
		/// appearance and falls back to the base one.
		/// </summary>
		void LoadData()
		{
			data = FindAndLoadWelcomeDataFile(WelcomeXmlFilename);
			if (data == null) return;

			localizedData = null;
			string langId = Application.Instance.UICultureName;
			if (!IsEnglishLocale(langId))
			{
				string localizedFilename = GetLocalizedWelcomeXmlFilename(langId);
				localizedData = FindAndLoadWelcomeDataFile(localizedFilename);
			}

			// Don't catch exceptions - we want to crash if we have bad data. 
			PopulateExplorerBar(data, localizedData);
			if (!TryResizeWindow(localizedData))
			{
				TryResizeWindow(data);
			}
		}

		/// <summary>
		/// Only the exact code "en" counts; "en-US" is treated as non-English.
		/// </summary>
		static bool IsEnglishLocale(string code)
		{
			return (code == "en");
		}

		/// <summary>
		/// Scales the XML size by the DPI factor, so 800x600 at 1.25 becomes 1000x750. Returns
		/// false when either dimension is missing or not positive, so the caller can fall back.
		/// </summary>
		bool TryResizeWindow(WelcomeData data)
		{
			if (data == null)
			{
				return false;
			}
			if (data.Appearance != null && data.Appearance.Width > 0 && data.Appearance.Height > 0)
			{
				var scale = ApplicationHelper.Instance.DpiScale;
				this.Size = new Size((int)Math.Round(data.Appearance.Width * scale), (int)Math.Round(data.Appearance.Height * scale));
				return true;
			}
			return false;
		}

		/// <summary>
		/// Creates one expanded, non-collapsible group per category and one button per item whose
		/// languages match the current culture. Localized labels and tooltips are matched by
		/// category and item name, and override the base values only when non-empty.
		/// </summary>
		void PopulateExplorerBar(WelcomeData data, WelcomeData localizedData)
		{
			// Important - this method must always attempt to populate the welcome screen, or crash if there is a problem.
			// It MUST NOT fall back on an alternate data set if something is wrong with the current one.
			foreach (Category category in data.Categories)
			{
				Category localizedCategory = localizedData != null ? localizedData.FindCategory(category.Name) : null;
				string label = localizedCategory != null && !String.IsNullOrEmpty(localizedCategory.Label) ? localizedCategory.Label : category.Label;

				ExplorerBarGroupItem explorerBarGroupItem1 = new DevComponents.DotNetBar.ExplorerBarGroupItem();
				explorerBarGroupItem1.BackStyle.BackColor = Color.FromArgb(214, 223, 247);
				explorerBarGroupItem1.BackStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
				explorerBarGroupItem1.BackStyle.BorderBottomWidth = 1;
				explorerBarGroupItem1.BackStyle.BorderColor = Color.White;
				explorerBarGroupItem1.BackStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
				explorerBarGroupItem1.BackStyle.BorderLeftWidth = 1;
				explorerBarGroupItem1.BackStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
				explorerBarGroupItem1.BackStyle.BorderRightWidth = 1;
				explorerBarGroupItem1.Cursor = Cursors.Default;
				explorerBarGroupItem1.Expanded = true;
				explorerBarGroupItem1.Name = "explorerBarGroupItem1";
				explorerBarGroupItem1.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.Office2007 | DevComponents.DotNetBar.eExplorerBarStockStyle.OverflowText | DevComponents.DotNetBar.eExplorerBarStockStyle.BoldText | DevComponents.DotNetBar.eExplorerBarStockStyle.TransparentBack;
				explorerBarGroupItem1.Text = label;
				explorerBarGroupItem1.AutoCollapseOnClick = false;
				explorerBarGroupItem1.AutoExpand = false;
				explorerBarGroupItem1.ExpandButtonVisible = false;
				explorerBarGroupItem1.HeaderExpands = false;


				explorerBar1.Groups.Add(explorerBarGroupItem1);

				ItemContainer itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
				itemContainer1.MinimumSize = new Size(0, 0);
				itemContainer1.Name = "container";
				itemContainer1.ItemSpacing = 10;
				explorerBarGroupItem1.SubItems.Add(itemContainer1);

				foreach (Item item in category.Items)
				{
					var currentLang = Application.Instance.UICultureName;
					if (!IsLanguageSupported(item, currentLang))
					{
						Log(LogType.Load, String.Format("Skipping item {0}. The current language ({1}) is not in the item's list of supported languages ({2})", item.Name, currentLang, item.Languages));
						continue;
					}

					// A missing or empty image name gives null, which fails File.Exists and falls
					// back to the logo.
					string localFileName = FindFile(item.Image);
					Item localizedItem = localizedData != null ? localizedData.FindItem(category.Name, item.Name) : null;

					ButtonItem btnItem = new DevComponents.DotNetBar.ButtonItem();
					btnItem.Text = localizedItem != null && !String.IsNullOrEmpty(localizedItem.Label) ? localizedItem.Label : item.Label;
					btnItem.Tooltip = localizedItem != null && !String.IsNullOrEmpty(localizedItem.Tooltip) ? localizedItem.Tooltip : item.Tooltip;
					if (File.Exists(localFileName))
					{
						// Don't lock file
						using (FileStream stream = new FileStream(localFileName, FileMode.Open, FileAccess.Read))
						using (Image streamImage = Image.FromStream(stream))
						{
							// Copying into a new Bitmap detaches the image from the stream, so
							// both can be disposed here while the button keeps a valid image.
							btnItem.Image = new Bitmap(streamImage);
						}
					}
					else
					{
						btnItem.Image = ImageResources.SCLogo;
					}

					// The Item travels in Tag so ButtonClick can recover it.
					btnItem.Tag = item;
					btnItem.Visible = true;
					btnItem.ReleaseFocus();
					btnItem.ImagePaddingHorizontal = 8;

					btnItem.ImagePosition = eImagePosition.Top;
					btnItem.Name = item.Name;
					btnItem.Click += ButtonClick;

					itemContainer1.SubItems.Add(btnItem);
				}
			}
		}

		/// <summary>
		/// Each comma-separated entry is tried as a wildcard pattern against the culture name, and
		/// the first match wins. An empty list hides the item.
		/// </summary>
		static bool IsLanguageSupported(Item item, string countryCode)
		{
			if (String.IsNullOrEmpty(item.Languages)) return false;

			foreach (string lang in item.Languages.Split(new char[] { ',' }))
			{
				WildcardMatch wildcardMatch = new WildcardMatch(lang);
				if (wildcardMatch.IsMatch(countryCode)) { return true; }
			}
			return false;
		}


		void ButtonClick(object sender, EventArgs e)
		{
			Item item = (sender as ButtonItem).Tag as Item;
			OpenItem(item);
		}

		/// <summary>
		/// Stops any running download before closing, so the worker does not post to a closed form.
		/// </summary>
		private void closeButton_Click(object sender, EventArgs e)
		{
			CancelDownload();
			Close();
		}

		/// <summary>
		/// Also saves the startup preference from the checkbox.
		/// </summary>
		private void WelcomeForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			CancelDownload();
			UserSettings.Default.ShowWelcomeScreen = this.showAtStartupCheckBox.Checked;
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			CancelDownload();
		}

		/// <summary>
		/// Showing the bar shrinks the explorer bar by the bar's height plus 7 pixels; hiding it
		/// recomputes the full height.
		/// </summary>
		private void progressBar_VisibleChanged(object sender, EventArgs e)
		{
			if (progressBar.Visible)
			{
				explorerBar1.Height -= progressBar.Height + 7;
			}
			else
			{
				SetExplorerBarHeight();
			}
		}

		private IContainer components = null;
		private DevComponents.DotNetBar.PanelEx panelEx2;
		private DevComponents.DotNetBar.Controls.CheckBoxX showAtStartupCheckBox;
		private DevComponents.DotNetBar.ButtonX closeButton;
		private DevComponents.DotNetBar.Controls.ProgressBarX progressBar;
		private DevComponents.DotNetBar.ButtonX cancelButton;
		private DevComponents.DotNetBar.ExplorerBar explorerBar1;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(WelcomeForm));

			this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
			this.showAtStartupCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.closeButton = new DevComponents.DotNetBar.ButtonX();
			this.progressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
			this.cancelButton = new DevComponents.DotNetBar.ButtonX();
			this.explorerBar1 = new DevComponents.DotNetBar.ExplorerBar();
			((System.ComponentModel.ISupportInitialize)(this.explorerBar1)).BeginInit();
			this.SuspendLayout();
			// 
			// panelEx2
			// 
			this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.panelEx2, "panelEx2");
			this.panelEx2.Name = "panelEx2";
			this.panelEx2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(136)))), ((int)(((byte)(215)))));
			this.panelEx2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(108)))), ((int)(((byte)(191)))));
			this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarCaptionText;
			this.panelEx2.Style.GradientAngle = 90;
			this.panelEx2.Style.MarginLeft = 8;
			// 
			// showAtStartupCheckBox
			// 
			resources.ApplyResources(this.showAtStartupCheckBox, "showAtStartupCheckBox");
			// 
			// 
			// 
			this.showAtStartupCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.showAtStartupCheckBox.Name = "showAtStartupCheckBox";
			// 
			// closeButton
			// 
			this.closeButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.closeButton, "closeButton");
			this.closeButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.closeButton.Name = "closeButton";
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// progressBar
			// 
			resources.ApplyResources(this.progressBar, "progressBar");
			// 
			// 
			// 
			this.progressBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.progressBar.Name = "progressBar";
			this.progressBar.TextVisible = true;
			this.progressBar.VisibleChanged += new System.EventHandler(this.progressBar_VisibleChanged);
			// 
			// cancelButton
			// 
			this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// explorerBar1
			// 
			this.explorerBar1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
			resources.ApplyResources(this.explorerBar1, "explorerBar1");
			this.explorerBar1.BackColor = System.Drawing.SystemColors.Control;
			// 
			// 
			// 
			this.explorerBar1.BackStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ExplorerBarBackground2;
			this.explorerBar1.BackStyle.BackColorGradientAngle = 90;
			this.explorerBar1.BackStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ExplorerBarBackground;
			this.explorerBar1.BackStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.explorerBar1.GroupImages = null;
			this.explorerBar1.Images = null;
			this.explorerBar1.Name = "explorerBar1";
			this.explorerBar1.StockStyle = ((DevComponents.DotNetBar.eExplorerBarStockStyle)((((DevComponents.DotNetBar.eExplorerBarStockStyle.Office2007 | DevComponents.DotNetBar.eExplorerBarStockStyle.OverflowText) | DevComponents.DotNetBar.eExplorerBarStockStyle.BoldText) 
            | DevComponents.DotNetBar.eExplorerBarStockStyle.TransparentBack)));
			this.explorerBar1.ThemeAware = true;
			// 
			// WelcomeForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.closeButton;
			this.Controls.Add(this.explorerBar1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.showAtStartupCheckBox);
			this.Controls.Add(this.panelEx2);
			this.DoubleBuffered = true;
			this.Name = "WelcomeForm";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.WelcomeForm_FormClosed);
			((System.ComponentModel.ISupportInitialize)(this.explorerBar1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	}
}

/*
 * Keeps a local copy of the help file in step with a remote copy for the running version.
 * GetUpdatedHelpFile starts a background task, which skips the update while a lock file sits
 * beside the help file. It then checks that the remote file exists, reads the remote .key checksum
 * and compares it with the local file's checksum. When they differ, it downloads to a .tmp file in
 * the per-version local help directory and checks the download against the same checksum. It then
 * moves the file into place and, on the main thread, reports status and refreshes the main form's
 * help file name.
 */
using OblaLio.UserInterface;
using System;
using System.IO;
using System.Net;
using System.Diagnostics;
using OblaLio.Updater;

namespace OblaLio
{
    /// <summary>
    /// Checks for an update to the help documentation, and copies it to the 
    /// right location for use by the help.
    /// </summary>
    internal class HelpUpdater
    {
        /// <summary>
        /// Prefers the downloaded copy in the per-version local help directory over the one beside
        /// the executable. When neither exists, location and the result come from
        /// TryGetHelper.Failed.
        /// </summary>
        public static bool TryGetHelpFileLocation(string rootName, out string location)
        {
            location = Path.Combine(LocalHelpDirectory, rootName);
            if (File.Exists(location))
            {
                return true;
            }
            location = Path.Combine(Application.ExecutableFolder, rootName);
            if (File.Exists(location))
            {
                return true;
            }
            return TryGetHelper.Failed<string>(out location);
        }
        public static void GetUpdatedHelpFile(MainForm mainForm, string localHelpFileLocation)
	    {
		    // download in a background thread
		    ThreadHelper.StartBackgroundThread(new System.Threading.Tasks.Task(() => 
                {
                    // Any exception on the background task is logged here instead of escaping the
                    // task.
                    try
                    {
                        Log("Starting update thread...");
                        DoGetUpdatedHelpFile(mainForm, localHelpFileLocation);
                        Log("End update thread");
                    }
                    catch (Exception exc)
                    {
                        Log("An error occurred while updating the help file: {0}", exc.Message);
                    }
                })
            );
	    }

        private static void DoGetUpdatedHelpFile(MainForm mainForm, string localHelpFileLocation)
	    {
		    // Only the file name is kept; it names the remote file, its .key companion and the
		    // target in the local help directory, whichever folder the local copy came from.
		    string localHelpFileName = Path.GetFileName(localHelpFileLocation);
		    Log("Looking for an update...");
		    Log("  Local help file: {0}", localHelpFileLocation);
		    Log("  Remote update location: {0}", UrlRoot);

		    // The lock file is used to indicate that Help is being viewed - so the 
		    // update should not be performed so it will not attempt to overwrite the help file
		    if (File.Exists(localHelpFileLocation + ".lock"))
		    {
			    Log("Skipping help update - lock file exists");
			    return;
		    }

		    string remoteHelpFileUrl = String.Format("{0}/{1}", UrlRoot, localHelpFileName);
		
		    // Check if the file exists (not if it is newer, since we need to do checksums)
		    if (!DoesFileExist(remoteHelpFileUrl))
		    {
			    Log("No update available");
			    return;
		    }
		    else
		    {
			    Log("A potential update is available at '{0}'.", remoteHelpFileUrl);
		    }

		    // Check if the file has changed - a new file may be copied there
		    // without being compiled for this version
		    Log("Checking file versions...");

		    // The .key file holds the expected checksum, which is compared with the current local
		    // file and later with the download, so a remote file copied there without a matching
		    // key is not installed.
		    string remoteCompareFileUrl = String.Format("{0}/{1}.key", UrlRoot, localHelpFileName);
		    string remoteKeyChecksum;
		    if (!TryGetFileContents(remoteCompareFileUrl, out remoteKeyChecksum))
		    {
			    Log("Unable to read the .key file.");
			    return;
		    }
		    // Trimming removes surrounding whitespace or a trailing newline before the length
		    // check and the comparisons.
		    remoteKeyChecksum = remoteKeyChecksum.Trim();

		    // sanity check
		    if (remoteKeyChecksum.Length != 32)
		    {
			    Log("There is a formatting error in the .key file");
			    return;
		    }

		    // The third argument makes the comparison ignore case, so upper- and lower-case
		    // checksum text still match.
		    if (String.Compare(Updater.Update.GetChecksum(localHelpFileLocation), remoteKeyChecksum, true) == 0)
		    {
			    Log("Current help file is up-to-date. No files will be downloaded");
			    return;
		    }
		    else
		    {
			    Log("The current help file will be updated");
		    }

		    // download remote file
		    Log("Downloading file '{0}'", remoteHelpFileUrl);
            // The new file always goes to the local help directory, even when
            // localHelpFileLocation pointed at the executable folder, so the copy there is left
            // alone.
            string newLocalHelpFileName = Path.Combine(LocalHelpDirectory, localHelpFileName);
		    
		    string tempFileName;
		    try
		    {
                tempFileName = newLocalHelpFileName + ".tmp";
			    // A leftover .tmp file from an earlier run is removed first; if it cannot be
			    // deleted, the update is abandoned.
			    if (File.Exists(tempFileName))
			    {
				    File.Delete(tempFileName);
			    }
		    }
		    catch (Exception exc)
		    {
			    Log("An error occurred while deleting the temp file: {0}", exc.Message);
			    return;
		    }

		    // Start time for the elapsed seconds logged when the download completes.
		    double start = SwissClock.SecondsTick;

		    // This handler runs when the Downloader reports completion, and it uses the captured
		    // checksum and file names to verify and install the file.
		    FastDownloadFile(mainForm, remoteHelpFileUrl, Path.GetDirectoryName(tempFileName), Path.GetFileName(tempFileName), delegate(Downloader sender, string filename)
		    {
			    Log(System.String.Format("Downloaded help file in {0:F2} seconds", SwissClock.SecondsTick - start));

			    if (!File.Exists(tempFileName))
			    {
				    Log("Downloaded file does not exist in expected location: {0}", tempFileName);
				    return;
			    }
			
			    // make sure it isn't corrupted. Update the local file only
			    // when our checksum matches the checksum of the file we downloaded 
			    if (String.Compare(Updater.Update.GetChecksum(tempFileName), remoteKeyChecksum, true) != 0)
			    {
				    Log("Checksum of downloaded file doesn't match remote file. Help not updated.");
				    try
				    {
					    // Failure to delete is ignored, because the mismatch is already logged and
					    // the help file stays unchanged.
					    File.Delete(tempFileName);
				    }
				    catch {}
				    return;
			    }
			
			    // copy the file to the right location
			    try
			    {
				    // Delete comes first because File.Move fails when the destination already
				    // exists.
				    if (File.Exists(newLocalHelpFileName))
				    {
					    File.Delete(newLocalHelpFileName);
				    }
				    File.Move(tempFileName, newLocalHelpFileName);
			    }
			    catch (Exception exc)
			    {
				    Log("An error occurred while copying to '{0}': {1}", newLocalHelpFileName, exc.Message);
				    return;
			    }
			    // The status report and the main form call are passed to the main thread, because
			    // this code is reached from the background task.
			    InvokeHelper.ExecuteOnMainThread(new OblaLio.Task(() =>
			    {
					Session.Current.StatusQueue.ReportStatus(Properties.Resources.HelpUpdaterFinishedStatusMessage, StatusMessageType.Information);
                    mainForm.InvalidateHelpFileName();
				}));
		    });
	    }

        /// <summary>
        /// Creates the target folder if needed, then blocks on dl.Wait(true) so the calling task
        /// waits until the download ends, while the completion or error handler reports the
        /// outcome. If the folder cannot be created, nothing is downloaded and completedHandler
        /// never runs.
        /// </summary>
        static void FastDownloadFile(MainForm mainForm, string url, string localPath, string localFilename, Downloader.DownloadCompleteEventHandle completedHandler)
	    {
		    try
		    {
			    if (!Directory.Exists(localPath))
			    {
				    Directory.CreateDirectory(localPath);
			    }
		    }
		    catch (Exception exc)
		    {
			    Log("Unable to create directory '{0}' : {1}", localPath, exc.Message);
			    return;
		    }
		    var parameters = new Downloader.DownloadParams();
		    parameters.m_URL = url;
		    parameters.m_SavePath = localPath;
		    parameters.m_SaveFilename = localFilename;
		    var dl = new Downloader(mainForm, parameters, null);
		    dl.DownloadComplete += completedHandler;
		    dl.DownloadError += downloader_DownloadError;
		    dl.Start();
		    dl.Wait(true);
	    }

        static void downloader_DownloadError(Downloader sender, Exception err)
	    {
		    Log("An error occurred while downloading: {0}", err.Message);
	    }

        /// <summary>
        /// Copies the URL's stream to localFilename in 16 KB blocks, creating the folder first. It
        /// returns true once the stream is fully written and false after logging an exception; both
        /// streams are closed in finally either way.
        /// </summary>
        static bool DownloadFile(string url, string localFilename)
        {
            byte[] buffer;
            int dataRead;
            System.IO.Stream inStream = null;
            System.IO.Stream outStream = null;

            using (WebClient client = new WebClient())
            {
                try
                {
                    inStream = client.OpenRead(url);

                    var fi = new FileInfo(localFilename);
                    var directory = fi.DirectoryName;

                    if (!Directory.Exists(directory))
                    {
                        Directory.CreateDirectory(directory);
                    }
                    outStream = new FileStream(localFilename, FileMode.Create, FileAccess.Write, FileShare.None);

                    buffer = new byte[1024 * 16];

                    while ((dataRead = inStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        outStream.Write(buffer, 0, dataRead);
                    }
                }
                catch (WebException exc)
                {
                    Log("An error occurred while downloading: {0}", exc.Message);
                    return false;
                }
                catch (Exception exc)
                {
                    Log("An error occurred while downloading: {0}", exc.Message);
                    return false;
                }
                finally
                {
                    if (inStream != null)
                    {
                        inStream.Close();
                    }
                    if (outStream != null)
                    {
                        outStream.Close();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false both when the request throws and when the body is empty, so an empty key
        /// file counts as unreadable.
        /// </summary>
        private static bool TryGetFileContents(string url, out string contents)
        {
            contents = string.Empty;
            using (WebClient client = new WebClient())
            {
                try
                {
                    client.Proxy = null;
                    contents = client.DownloadString(url);
                }
                catch (Exception exc)
                {
                    Log("An error occurred while reading '{0}': {1}", url, exc.Message);
                    return false;
                }
            }
            return !string.IsNullOrEmpty(contents);
        }

        static readonly string urlRoot = "http://updates.example/updater/help";
        static readonly string testUrlRoot = "http://updates.example/updater_test/help";

        /// <summary>
        /// The version is appended to the root. With the TestHelpUpdate switch the test root is
        /// used, and a non-empty suffix adds an underscore plus the suffix; for example, version
        /// 5.1.2 with suffix abc ends in 5.1.2_abc.
        /// </summary>
        private static string UrlRoot
        {
            get
            {
                if (CommandLine.Instance.TestHelpUpdate)
                {
                    string url = string.Format("{0}/{1}", testUrlRoot, OblaLioVersion);
                    if (!string.IsNullOrEmpty(CommandLine.Instance.TestHelpUpdateSuffix))
                    {
                        url += "_" + CommandLine.Instance.TestHelpUpdateSuffix;
                    }
                    return url;
                }
                return string.Format("{0}/{1}", urlRoot, OblaLioVersion);
            }
        }

        /// <summary>
        /// One folder per version under the common application data folder keeps help for different
        /// versions apart.
        /// </summary>
        static string LocalHelpDirectory
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "OblaLio", "Help", "Updater", OblaLioVersion);
            }
        }

        /// <summary>
        /// Major, minor and the service pack number from ApplicationHelper are joined with dots,
        /// for example 5.1.2.
        /// </summary>
        private static string OblaLioVersion
        {
            get
            {
                return string.Format(
                    "{0:D}.{1:D}.{2:D}", 
                    Application.FileVersion.Major, 
                    Application.FileVersion.Minor, 
                    ApplicationHelper.GetServicePackNumber(Application.FileVersion));
            }
        }

        /// <summary>
        /// Any exception, including the one GetResponse throws for an HTTP error status, counts as
        /// the file not existing; a successful response is closed unread.
        /// </summary>
        private static bool DoesFileExist(string url)
        {
            try
            {
                WebRequest request = WebRequest.Create(url);
                request.Proxy = null;
                request.GetResponse().Close();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Arguments are strings only, so callers pass exception messages, and each line is
        /// prefixed before going to Trace.
        /// </summary>
        static void Log(string format, params string[] args)
        {
            string message = string.Format(format, args);
            Trace.WriteLine("Help Updater: "+message);
        }
    }
}

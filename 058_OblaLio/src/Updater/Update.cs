/*
 * Models one update package listed by the server and decides whether it is installed, whether its
 * download is valid, and how to run its installer. Installation is judged by comparing a key file
 * under the application directory against an expected size and optional MD5. That directory comes
 * from a "Path" value under an HKCR key, with a fallback to the executing assembly's folder.
 * Install launches the downloaded file and waits for it and its child processes through a Windows
 * job object, then sets State from the exit code. Log appends diagnostic lines to a file under the
 * user's application data folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.Reflection;
using System.Runtime.InteropServices;
using OblaLio.Win32;
using OblaLio.Properties;

namespace OblaLio.Updater
{
	public class Update
	{
		private static string applicationPath;
		private static string newApplicationPath;

		/// <summary>
		/// The result is cached after the first resolution: first the registry value "Path", then
		/// the executing assembly's folder. A non-empty value assigned through the setter skips
		/// both lookups.
		/// </summary>
		public static string ApplicationPath
		{
			get
			{
				if (String.IsNullOrEmpty(applicationPath))
				{
					if (String.IsNullOrEmpty(applicationPath))
					{
						// The ApplicationPath is taken from the registry.
						try
						{
							RegistryKey key = Registry.ClassesRoot;
							key = key.OpenSubKey("OblaLio.Location", false);
							if (key != null)
							{
								applicationPath = (string)key.GetValue("Path");
								key.Close();
							}
						}
						catch (Exception e)
						{
							Trace.WriteLine(e);
						}
					}
					// The ApplicationPath is taken from the current process executable.
					if (String.IsNullOrEmpty(applicationPath))
					{	
						applicationPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
					}
				}
				return applicationPath;
			}
			set { applicationPath = value; }
		}

		/// <summary>
		/// Unlike ApplicationPath, this re-reads the registry on every get, so a path changed by an
		/// installer is picked up. If the key is missing, the previously stored value is kept, and
		/// the assembly folder is used only when that value is empty.
		/// </summary>
		public static string NewApplicationPath
		{
			get
			{
				try
				{
					RegistryKey key = Registry.ClassesRoot;
					key = key.OpenSubKey("OblaLio.Location", false);
					if (key != null)
					{
						newApplicationPath = (string)key.GetValue("Path");
						key.Close();
					}
				}
				catch (Exception e)
				{
					Trace.WriteLine(e);
				}
				// The ApplicationPath is taken from the current process executable.
				if (string.IsNullOrEmpty(newApplicationPath))
				{
					newApplicationPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
				}

				return newApplicationPath;
			}
			set { newApplicationPath = value; }
		}

		/// <summary>
		/// Milliseconds between job-object polls in WaitForProcessTreeExit.
		/// </summary>
		private const int pollingInterval = 1000;

		private string id;

		private string name;

		private string description;

		private string downloadUrl;

		private string downloadUrlMD5;

		private string downloadSize;

		private string infoUrl;

		private string downloadType;

		private UpdateTypes type;
				
		private DateTime publishedDate;

		private string installedFileKey;

		private string installedFileMD5;

		private int installedFileSize;

		private string localFileName;

		private bool enabled = true;

		private PackageUpdateState state;

		private string errorText;

		public string Id
		{
			get { return id; }
			set { id = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		public string DownloadUrl
		{
			get { return downloadUrl; }
			set { downloadUrl = value; }
		}

		public string DownloadUrlMD5
		{
			get { return downloadUrlMD5; }
			set { downloadUrlMD5 = value; }
		}

		public string DownloadSize
		{
			get { return downloadSize; }
			set { downloadSize = value; }
		}

		public string InfoUrl
		{
			get { return infoUrl; }
			set { infoUrl = value; }
		}

		public string DownloadType
		{
			get { return downloadType; }
			set { downloadType = value; }
		}

		public UpdateTypes Type
		{
			get { return type; }
			set { type = value; }
		}

		public DateTime PublishedDate
		{
			get { return publishedDate; }
			set { publishedDate = value; }
		}

		public string InstalledFileKey
		{
			get { return installedFileKey; }
			set { installedFileKey = value; }
		}

		public string InstalledFileMD5
		{
			get { return installedFileMD5; }
			set { installedFileMD5 = value; }
		}

		public int InstalledFileSize
		{
			get { return installedFileSize; }
			set { installedFileSize = value; }
		}

		public string LocalFileName
		{
			get { return localFileName; }
			set { localFileName = value; }
		}

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}

		public PackageUpdateState State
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
		/// Checks only that the key file exists, not its size or checksum. With an empty
		/// InstalledFileKey the path is the directory plus a separator, for which File.Exists
		/// returns false.
		/// </summary>
		public bool KeyFileExits
		{
			get
			{
				// Return whether or not the install file key exists
				if (!File.Exists(ApplicationPath + Path.DirectorySeparatorChar + InstalledFileKey))
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// An update without a key file counts as installed. Otherwise the file must exist, its
		/// length must equal InstalledFileSize exactly, and when an MD5 is given the digest must
		/// match regardless of case. For example, a 1024-byte file with InstalledFileSize 1000
		/// counts as not installed.
		/// </summary>
		public bool IsInstalled
		{
			get
			{
				if (string.IsNullOrEmpty(InstalledFileKey))
				{
					return true;
				}
				string fileName = ApplicationPath + Path.DirectorySeparatorChar + InstalledFileKey;

				// Return whether or not the install file key is installed
				if (!File.Exists(fileName))
				{
					return false;
				}

				FileInfo fileInfo = new FileInfo(fileName);
				if (fileInfo.Length != InstalledFileSize)
				{
					return false;
				}

				if (!string.IsNullOrEmpty(InstalledFileMD5))
				{
					string md5Checksum = GetChecksum(fileName);
					if (string.Compare(md5Checksum, InstalledFileMD5, true) != 0)
					{
						return false;
					}
				}
				return true;
			}
		}
		//
		// Check if the file referenced by installedFileKey exists in the new location
		//
		public bool IsInstalledInNewLocation
		{
			get
			{
				if (string.IsNullOrEmpty(InstalledFileKey))
				{
					return true;
				}
				// Runs the same three checks as IsInstalled, but against NewApplicationPath.
				string fileName = NewApplicationPath + Path.DirectorySeparatorChar + InstalledFileKey;
				
				// Check the existence of the file
				if (!File.Exists(fileName))
				{
					return false;
				}
				// check the length of the file
				FileInfo fileInfo = new FileInfo(fileName);
				if (fileInfo.Length != InstalledFileSize)
				{
					return false;
				}
				// check the MD5 value
				if (!string.IsNullOrEmpty(InstalledFileMD5))
				{
					string md5Checksum = GetChecksum(fileName);
					if (string.Compare(md5Checksum, InstalledFileMD5, true) != 0)
					{
						return false;
					}
				}
				return true;
			}
		}

		/// <summary>
		/// An update is visible only when it is not installed. A non-New update also needs its key
		/// file to exist already, so one whose key file is absent stays hidden even though
		/// IsInstalled is false.
		/// </summary>
		public bool IsUpdateVisibleToUser
		{
			get
			{
				if (Type != UpdateTypes.New && !KeyFileExits)
				{
					return false;
				}
				if (IsInstalled)
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// A download is valid only if LocalFileName names an existing file and the server supplied
		/// an MD5 that matches it regardless of case. When no MD5 was supplied, the result is
		/// false.
		/// </summary>
		public bool ValidateDownload()
		{
			if (string.IsNullOrEmpty(LocalFileName))
			{
				return false;
			}
		   
			if (!File.Exists(LocalFileName))
			{
				return false;
			}

			if (!string.IsNullOrEmpty(DownloadUrlMD5)) 
			{
				string md5Checksum = GetChecksum(LocalFileName);
				if (string.Compare( md5Checksum, DownloadUrlMD5, true) == 0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns 0 when the length cannot be read, for example for a missing file, so 0 does not
		/// tell an empty file apart from an error.
		/// </summary>
		public static long GetFileSize(string fileName)
		{
			try
			{
				FileInfo fileInfo = new FileInfo(fileName);
				return fileInfo.Length;
			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.Write(e);
			}
			return 0;
		}


		/// <summary>
		/// Returns the MD5 as uppercase hex with no separators: bytes 0x0A 0xFF give "0A-FF" from
		/// BitConverter and "0AFF" after the dashes are removed. Any failure to open or read the
		/// file yields an empty string, which fails the comparisons that callers make only against
		/// non-empty expected values.
		/// </summary>
		public static string GetChecksum(string fileName)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				return string.Empty;
			}
			try
			{
				using (FileStream fileStream = File.OpenRead(fileName))
				{
					return BitConverter
						.ToString(MD5.Create().ComputeHash(fileStream))
						.Replace("-", string.Empty);
				}
			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.Write(e);
			}
			return string.Empty;
		}

		public void Install()
		{
			// With no downloaded file, the update is marked Completed without running anything.
			if (string.IsNullOrEmpty(localFileName))
			{
				State = PackageUpdateState.Completed;
				return;
			}
			Process process;
			// Self-extracting 7-Zip archives get -y to answer every prompt and -o with the quoted
			// ApplicationPath, so they extract into the application directory.
			if (string.Compare(DownloadType, "SFX7Zip", true) == 0)
			{
				process = Process.Start(LocalFileName, " -y -o\"" + ApplicationPath + "\"");
			}
			else
			{
				process = Process.Start(LocalFileName);
			}

			// Unless UPDATER_WAIT is set, the whole process tree is awaited through a job object,
			// so an installer that starts a child and exits early is still waited for. If the job
			// approach returns false, only the started process is awaited, which is also the
			// behaviour when UPDATER_WAIT is set.
			if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("UPDATER_WAIT")))
			{
				if (!WaitForProcessTreeExit(process, 0))
				{
					process.WaitForExit();
				}
			}
			else
			{
				process.WaitForExit();
			}
			
			// This is the exit code of the started process only. Any non-zero code is reported as
			// a cancelled installation.
			if (process.ExitCode == 0)
			{
				State = PackageUpdateState.Completed;
				return;
			}
			else
			{
				State = PackageUpdateState.Error;
				ErrorText = Resources.Updates_InstallationCanceled;
			}
		}

		/// <summary>
		/// Puts the process in a new job object and polls the job's accounting information every
		/// pollingInterval until no process in it is active. Returns false if the job cannot be
		/// created or assigned, if it reports zero total processes, or on any exception. Timeout is
		/// in seconds, and 0 waits indefinitely. The job handle is always closed in finally.
		/// </summary>
		public bool WaitForProcessTreeExit(Process process, int Timeout)
		{
			IntPtr pJob = IntPtr.Zero;
			try
			{
				DateTime startWait = DateTime.Now;
				IntPtr hProcess = process.Handle;
				pJob = UnsafeNativeMethods.CreateJobObject(IntPtr.Zero, IntPtr.Zero);
				int LastError = UnsafeNativeMethods.GetLastError();
				Log("hJob is " + ((int)pJob).ToString() +", LastError is " + LastError.ToString() + ", hProcess is " +((int)hProcess).ToString());
				uint r = UnsafeNativeMethods.AssignProcessToJobObject(pJob, hProcess);
				Log("r is " + r.ToString() +", LastError is " + LastError.ToString());
				if ((r == 0) || (pJob == IntPtr.Zero))
				{
					return false;
				}
				while (true)
				{
					System.Threading.Thread.Sleep(pollingInterval);
					IntPtr retLength;
					UnsafeNativeMethods.JOBOBJECT_BASIC_ACCOUNTING_INFORMATION jobInfo;
					bool result = UnsafeNativeMethods.QueryInformationJobObject(pJob, UnsafeNativeMethods.JobObjectInfoClass.JobObjectBasicAccountingInformation, out jobInfo, Marshal.SizeOf(typeof(UnsafeNativeMethods.JOBOBJECT_BASIC_ACCOUNTING_INFORMATION)), out retLength);
					Log("Result is " + result.ToString() + ", LastError is " + LastError.ToString());
					Log("Job data, Total processses: " + jobInfo.TotalProcesses + ", active processes: " + jobInfo.ActiveProcesses);
					// Zero total processes is treated as a failure, which makes Install fall back
					// to WaitForExit.
					if (jobInfo.TotalProcesses == 0)
					{
						return false;
					}
					if (jobInfo.ActiveProcesses == 0)
					{
						break;
					}
					// Example: with Timeout 30, the loop ends on the first poll after more than 30
					// seconds since startWait, and the method still returns true.
					if (Timeout > 0)
					{
						double runTime = (DateTime.Now - startWait).TotalSeconds;
						if (runTime > Timeout)
						{
							break;
						}
					}
				}
				Log("Process tree complete");
			}
			catch (Exception e)
			{
				Trace.WriteLine(e);
				return false;
			}
			finally
			{
				if (pJob != IntPtr.Zero)
				{
					UnsafeNativeMethods.CloseHandle(pJob);
				}
			}
			return true;
		}

		/// <summary>
		/// Writing the state in to the log file
		/// </summary>
		/// <param name="outString">Text to write</param>
		public static void Log(string outString)
		{
			// Every exception is swallowed, so logging cannot interrupt an update. Each line goes
			// to up.out in an Updater folder under the roaming application data folder, followed
			// by the local time. FileShare.Read lets other programs read the log while it is being
			// written.
			try
			{
				// Obtaining the path to the user folder
				string directoryString = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
				// Appending the subfolder
				directoryString = directoryString + Path.DirectorySeparatorChar + "Updater";
				// Creating the folder if not exists
				if (!Directory.Exists(directoryString))
				{
					Directory.CreateDirectory(directoryString);
				}
				// Opening the stream
				using (var writer =
					new StreamWriter(
						new FileStream(directoryString + Path.DirectorySeparatorChar + "up.out",
									   FileMode.Append, FileAccess.Write, FileShare.Read)))
				{
					// Saving string to the log-file
					writer.WriteLine(outString + " at " + DateTime.Now);
					writer.Flush();
					writer.Close();
				}
			}
			catch
			{
			}
		}
	}
}

/*
 * Fetches the update list from a server and keeps it in static state shared across the updater.
 * Settings such as the internal-server flag, test URL and serial number are set before
 * GetUpdateInfo builds a query URL, downloads the XML and parses each child of the root's first
 * child into an Update. Only updates that have a name are kept. The raw XML and the last URL stay
 * available through Xml and Url. The result reports whether any listed update is not installed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using OblaLio.Properties;
using System.Diagnostics;
using System.Security;

namespace OblaLio.Updater
{
	// ReSharper disable InconsistentNaming
	public class UpdateManager
	{
		private static Version version;

		private static readonly List<Update> updates = new List<Update>();

		private static bool  isCriticalUpdateAvailable { get; set; }

		private static bool isLicenseValid
		{
			get { return _isLicenseValid; }
			set { _isLicenseValid = value; }
		}

		private static bool _isLicenseValid = true;

		private static bool useInternalWebServer;

		private static string testURL = String.Empty;
		private static string transportMechanism = String.Empty;
		private static string serialNumber;

		private UpdateManager()
		{
		}

		/// <summary>
		/// Falls back to the executing assembly's version when none was given through Initialize or
		/// the setter.
		/// </summary>
		public static Version Version
		{
			get
			{
				if (version == null)
				{
					version = Assembly.GetExecutingAssembly().GetName().Version;
				}
				return version;
			}
			set { version = value; }
		}
	
		public static List<Update> Updates
		{
			get { return updates; }
		}

		public static bool UseInternalWebServer
		{
			get { return useInternalWebServer; }
			set { useInternalWebServer = value; }
		}

		private static string url;
		public static string Url
		{
			get { return url;}
		}

		public static string TestUrl
		{
			get { return testURL; }
			set { testURL = value; }
		}

		public static string TransportMechanism
		{
			get { return transportMechanism; }
			set { transportMechanism = value; }
		}

		public static string SerialNumber
		{
			get {return serialNumber;}
			set { serialNumber = value; }
		}

		private static string xml;
		public static string Xml
		{
			get { return xml; }
		}

		public static void Initialize(Version versionParam)
		{
			version = versionParam;
		}

		public static bool Is64Bit
		{
			// This reflects the pointer size of the current process, so a 32-bit process on 64-bit
			// Windows reports false and requests the win32 platform.
			get { return (System.IntPtr.Size == 8); }
		}

		/// <summary>
		/// The previous list and critical flag are cleared first, so a fetch that fails before
		/// parsing leaves the list empty and returns false. Errors other than timeouts are shown in
		/// a message box, while timeouts are only traced. The langId value fills the lang query
		/// parameter.
		/// </summary>
		public static bool GetUpdateInfo(string langId)
		{
			updates.Clear();
			isCriticalUpdateAvailable = false;

			string urlFormat;

			WebResponse response = null;

			Stream stream = null;

			//
			// Select the URL from where to get install information.
			// It could be from the external webserver or our internal webserver
			//
			if (useInternalWebServer)
			{
				// Placeholders are filled in order: major and minor version, build, language,
				// platform, OS version, serial number, a constant, user name and machine name. An
				// empty testURL falls back to the built-in intranet address.
				urlFormat = (string.IsNullOrEmpty(testURL) ? "http://intranet-host.example/updates/update.htm" : testURL) + "?v={0}.{1}&sv={2}&lang={3}&platform={4}&osversion={5}&ln={6}&fp={7}&un={8}&cn={9}";
			}
			else
			{
				urlFormat = "https://downloads.example/updates.xml?v={0}.{1}&sv={2}&lang={3}&platform={4}&osversion={5}&ln={6}&fp={7}&un={8}&cn={9}";
			}
			if (Version == null)
			{
				return false;
			}

			string platform = Is64Bit ? "win64" : "win32";

			try
			{
				// Example: version 2.5.310 produces "v=2.5&sv=310" in the query.
				url = string.Format(urlFormat, Version.Major, Version.Minor, Version.Build, langId, platform, Environment.OSVersion.Version, SerialNumber, "12345", System.Environment.UserName, Environment.MachineName);

				System.Diagnostics.Trace.WriteLine("URL is "  + url);

				WebRequest wreq = WebRequest.Create(url);
				if (wreq == null)
				{
					return false;
				}
				// The timeout is in milliseconds, here 15 seconds.
				wreq.Timeout = 15000;

				response = wreq.GetResponse();
				if (response == null)
				{
					return false;
				}

				stream = response.GetResponseStream();

				using (TextReader textReader = new StreamReader(stream))
				{
					xml = textReader.ReadToEnd();
				}

				// Parsing document
				var xmlDoc = new XmlDocument();
				xmlDoc.LoadXml(xml);

				// Each child node of the root's first child becomes one Update. Nodes that
				// ReadUpdate returns as null because they have no name are dropped in AddUpdate.
				foreach (XmlNode node in xmlDoc.DocumentElement.FirstChild.ChildNodes)
				{
					AddUpdate(ReadUpdate(node));
				}


			}
			catch (WebException e)
			{
				if (e.Status != WebExceptionStatus.Timeout)
				{
					MessageBox.Show(e.Message, Resources.Updates_CouldNotConnectToServer);
				}
				Trace.WriteLine(e);
			}
			catch (SecurityException e)
			{
				MessageBox.Show(e.Message, Resources.Updates_CouldNotConnectToServer);
				Trace.WriteLine(e);
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, Resources.Updates_CouldNotConnectToServer);
				Trace.WriteLine(e);
			}
			finally
			{
				if (stream != null)
				{
					stream.Close();
				}
				if (response != null)
				{
					response.Close();
				}
			}
			// found becomes true at the first uninstalled update of any type. The scan stops at
			// the first uninstalled Critical update, which also sets the critical flag.
			bool found = false;
			foreach (Update update in Updates)
			{
				if (!update.IsInstalled)
				{
					found = true;
					if (update.Type == UpdateTypes.Critical)
					{
						isCriticalUpdateAvailable = true;
						break;
					}
				}
			}
			return found;
		}

		/// <summary>
		/// Unknown child elements are ignored. Each child is parsed in its own try block, so a bad
		/// type, date or size shows a message box and skips only that field. Dates use en-US rules,
		/// so the month comes before the day. Returns null when no name was read.
		/// </summary>
		private static Update ReadUpdate(XmlNode node)
		{
			var update = new Update();

			update.Id = ReadAttribute(node, "id");

			foreach (XmlNode child in node.ChildNodes)
			{
				try
				{
					switch (child.Name)
					{
						case "name":
							update.Name = child.InnerText;
							break;

						case "description":
							update.Description = child.InnerText;
							break;

						case "download_url":
							update.DownloadUrl = child.InnerText;
							update.DownloadUrlMD5 = ReadAttribute(child, "md5");
							break;

						case "download_size":
							update.DownloadSize = child.InnerText;
							break;

						case "info_url":
							update.InfoUrl = child.InnerText;
							break;

						case "download_type":
							update.DownloadType = child.InnerText;
							break;

						case "type":
							update.Type = (UpdateTypes)Enum.Parse(typeof(UpdateTypes), child.InnerText, true);
							break;

						case "published_date":
							CultureInfo format = new CultureInfo("en-US");
							update.PublishedDate = Convert.ToDateTime(child.InnerText, format);
							break;

						case "installed_file_key":
							update.InstalledFileKey = child.InnerText;
							// A missing size attribute gives string.Empty, and Convert.ToInt32
							// throws FormatException on it. In that case the key file name is
							// kept, but the size stays unset and the MD5 is never read.
							update.InstalledFileSize = Convert.ToInt32(ReadAttribute(child, "size"));
							update.InstalledFileMD5 = ReadAttribute(child, "md5");
							break;
					}
				}
				catch (Exception e)
				{
					MessageBox.Show(e.Message, Resources.Updates_ErrorInXmlFile);
					Trace.WriteLine(e);
				}
			}

			return string.IsNullOrEmpty(update.Name) ? null : update;
		}

		/// <summary>
		/// Returns an empty string, never null, when the node, its attributes or the named
		/// attribute is missing.
		/// </summary>
		private static string ReadAttribute(XmlNode node, string attributeName)
		{
			if ((node == null) || (node.Attributes == null) || (node.Attributes.Count == 0))
			{
				return string.Empty;
			}

			return node.Attributes[attributeName] == null ? string.Empty : node.Attributes[attributeName].Value;
		}

		private static void AddUpdate(Update update)
		{
			if (update == null) return;
			updates.Add(update);
		}



	}
}

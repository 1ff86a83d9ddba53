/*
 * Declares string constants for download types and for the element and attribute names of an
 * update description. It also declares PackageUpdateState, the stages UpdatesForm moves each
 * package through until it reaches Completed or Error.
 */
using System;
using System.Windows.Forms;

namespace OblaLio.Updater
{
	internal static class DownloadTypes
	{
		public const string SevenZip = "SFX7Zip";
		public const string Install = "Install";
	}

	public enum PackageUpdateState
	{
		/// <summary>
		/// UpdatesForm gives this state to an unchecked package that has not completed, and shows
		/// an empty status cell for it.
		/// </summary>
		None,
		Pending,
		ContactingServer,
		Downloading,
		DownloadCompleted,
		ValidatingDownload,
		Installing,
		Completed,
		Error,
	}

	internal static class UpdateAttributeName
	{
		public const string Size = "size";
		public const string Md5 = "md5";
		public const string Id = "id";
	}

	internal static class UpdateElementName
	{
		public const string Name = "name";
		public const string Description = "description";
		public const string DownloadUrl = "download_url";
		public const string DownloadSize = "download_size";
		public const string DownloadType = "download_type";
		public const string InfoUrl = "info_url";
		public const string Type = "type";
		public const string PublishedDate = "published_date";
		public const string InstalledFileKey = "installed_file_key";
		public const string Message = "message";
		public const string MessageLink = "messagelink";
		public const string MessageAction = "messageaction";
	}
}

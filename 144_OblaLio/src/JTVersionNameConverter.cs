using System;

namespace OblaLio
{
	/// <summary>
	/// Converts JTVersionEnum values in to readable, string names.
	/// </summary>
	class JTVersionNameConverter : MappedEnumConverter
	{
		// Converts a version name to its enum value and stores it as the export version in the user settings
		public bool SetJTExportVersionFromString(string versionString)
		{
			// A null or empty name returns false and leaves the settings unchanged.
			if (String.IsNullOrEmpty(versionString))
			{
				return false;
			}
			// Any conversion failure also returns false and keeps the current ExportVersion.
			try
			{
				JTVersionEnum exportVersion = (JTVersionEnum)this.ConvertFromString(versionString);

				UserSettings.Default.FileSettings.JT.ExportVersion = exportVersion;
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		private static readonly string V = "V";
		private static readonly string Period = ".";
	}
}

using System;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>A licence file: the licences read from it, each of which knows the file it came from.</summary>
	[Serializable]
	internal sealed class LicenseFile
	{
		private SecureLicenseCollection _licenses;

		private LicenseResourceCollection _resources;

		/// <summary>The resources (images, texts) the licence file carries for all its licences.</summary>
		public LicenseResourceCollection Resources
		{
			get
			{
				if (_resources == null) _resources = new LicenseResourceCollection();
				return _resources;
			}
		}

		/// <summary>
		/// Whether the file is where its licences were issued for (Unaltered), was moved (Altered), or was not
		/// checked (Unknown, which counts as moved).
		/// </summary>
		public v3.LocationState LocationState { get; internal set; }

		/// <summary>The theme the file's licences show their forms and web pages in, or null for the default one.</summary>
		public SuperFormTheme SuperFormTheme { get; set; }

		public SecureLicenseCollection Licenses
		{
			get
			{
				if (_licenses == null) _licenses = new SecureLicenseCollection(this);
				return _licenses;
			}
		}
	}
}

using System;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>A licence file: the licences read from it, each of which knows the file it came from.</summary>
	[Serializable]
	internal sealed class LicenseFile
	{
		private SecureLicenseCollection _licenses;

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

using System;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>A licence: its id and the limits that decide whether it holds.</summary>
	[Serializable]
	internal sealed class SecureLicense
	{
		private string _licenseId;
		private LimitCollection _limits;
		/// <summary>Set when the licence is added to a licence file's collection.</summary>
		internal LicenseFile _licenseFile;

		public string LicenseId
		{
			get { return _licenseId; }
			set { _licenseId = value; }
		}

		/// <summary>The file the licence was read from, or null.</summary>
		public LicenseFile LicenseFile
		{
			get { return _licenseFile; }
		}

		public LimitCollection Limits
		{
			get
			{
				if (_limits == null)
				{
					_limits = new LimitCollection();
					_limits.License = this;
				}
				return _limits;
			}
		}
	}
}

using System;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>A licence: its id and the limits that decide whether it holds.</summary>
	[Serializable]
	internal sealed class SecureLicense
	{
		private string _licenseId;
		private LimitCollection _limits;

		public string LicenseId
		{
			get { return _licenseId; }
			set { _licenseId = value; }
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

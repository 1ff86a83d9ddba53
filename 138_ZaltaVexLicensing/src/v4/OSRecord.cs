using System;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>An operating system a licence names or a machine runs: its product (OSProduct).</summary>
	[Serializable]
	internal sealed class OSRecord
	{
		private static OSRecord _thisMachine;
		private readonly OSProduct _product;

		public OSRecord(OSProduct product)
		{
			_product = product;
		}

		public OSProduct Product
		{
			get { return _product; }
		}

		/// <summary>The system this machine runs.</summary>
		public static OSRecord ThisMachine
		{
			get
			{
				if (_thisMachine == null) _thisMachine = new OSRecord(ProductOf(Environment.OSVersion));
				return _thisMachine;
			}
		}

		/// <summary>
		/// The product of a system version. OSProduct numbers the Windows NT releases by version, major in the high
		/// nibble and minor in the low one (5.0 is Windows2000, 0x50; 5.1 XP; 5.2 2003; 6.0 Vista); a version that
		/// is none of them, or a system that is not Windows, is Unknown.
		/// </summary>
		private static OSProduct ProductOf(OperatingSystem system)
		{
			switch (system.Platform)
			{
				case PlatformID.Win32S:
					return OSProduct.Windows32s;
				case PlatformID.Win32Windows:
					return OSProduct.Windows9x;
				case PlatformID.WinCE:
					return OSProduct.WindowsCE;
				case PlatformID.Win32NT:
					if (system.Version.Major < 5) return OSProduct.WindowsNT;
					OSProduct product = (OSProduct)((system.Version.Major << 4) | system.Version.Minor);
					return Enum.IsDefined(typeof(OSProduct), product) ? product : OSProduct.Unknown;
				default:
					return OSProduct.Unknown;
			}
		}
	}
}

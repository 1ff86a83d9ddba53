using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Web;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>Helpers the limits share.</summary>
	internal static class Toolbox
	{
		/// <summary>True while the code runs for a web request (an ASP.NET request context is current).</summary>
		public static bool IsWebRequest
		{
			get { return HttpContext.Current != null; }
		}

		/// <summary>The integer the licence's XML writes (XmlConvert form: invariant, optional sign).</summary>
		public static int FastParseInt32(string value)
		{
			return int.Parse(value, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// An AES cipher (128-bit blocks). With <paramref name="useManagedTransform"/> it is the library's
		/// FipsRijndael, which builds the managed Rijndael transform itself; else the platform's AES.
		/// </summary>
		public static SymmetricAlgorithm GetAes(bool useManagedTransform)
		{
			if (useManagedTransform)
			{
				SymmetricAlgorithm rijndael = new FipsRijndael();
				rijndael.BlockSize = 128;
				return rijndael;
			}
			return Aes.Create();
		}
	}
}

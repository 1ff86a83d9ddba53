using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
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
		/// The image at <paramref name="address"/> (a file, http, https or ftp address), or null when there is none or
		/// it cannot be read. Addresses of the licence's own resources (asmres://, licres://) are read through their
		/// protocols, which this does not reach: they give null here.
		/// </summary>
		public static Image GetImage(string address, SecureLicenseContext context)
		{
			Uri uri;
			if (address == null || !Uri.TryCreate(address, UriKind.Absolute, out uri)) return null;
			if (Array.IndexOf(UriCollection.UrlSchemes, uri.Scheme.ToLowerInvariant()) < 0) return null;
			try
			{
				WebRequest request = WebRequest.Create(uri);
				using (WebResponse response = request.GetResponse())
				using (Stream stream = response.GetResponseStream())
				using (MemoryStream copy = new MemoryStream())
				{
					stream.CopyTo(copy);
					copy.Position = 0;
					// A bitmap keeps reading the stream it was made from: the copy made here stands alone.
					using (Image image = Image.FromStream(copy))
						return new Bitmap(image);
				}
			}
			catch (WebException)
			{
				return null;
			}
			catch (IOException)
			{
				return null;
			}
			catch (ArgumentException)
			{
				return null;
			}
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

using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Threading;
using System.Web;
using System.Windows.Forms;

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

		/// <summary>A date as the licence's XML writes it: the sortable form (yyyy-MM-ddTHH:mm:ss), invariant.</summary>
		public static string FormatSortableDate(DateTime value)
		{
			return value.ToString("s", CultureInfo.InvariantCulture);
		}

		/// <summary>The date FormatSortableDate wrote.</summary>
		public static DateTime FastParseSortableDate(string value)
		{
			return DateTime.ParseExact(value, "s", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The image at <paramref name="address"/> (a file, http, https or ftp address), or null when there is none or
		/// it cannot be read. Addresses of the licence's own resources (asmres://, licres://) are read through their
		/// protocols, which this does not reach: they give null here.
		/// </summary>
		/// <summary>The image at <paramref name="address"/>, resolved in the validation running on this thread.</summary>
		public static Image GetImage(string address)
		{
			return GetImage(address, SecureLicenseContext.ResolveContext);
		}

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

		/// <summary>A text with the XML special characters (&amp; &lt; &gt; &quot; &apos;) written as entities.</summary>
		public static string XmlEncode(string value)
		{
			return value == null ? null : SecurityElement.Escape(value);
		}

		/// <summary>The text XmlEncode wrote, its entities read back (&amp;amp; last, so that no entity is read twice).</summary>
		public static string XmlDecode(string value)
		{
			if (value == null) return null;
			return value.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'").Replace("&amp;", "&");
		}

		/// <summary>
		/// <paramref name="url"/> as an absolute address: as it is when absolute, else relative to the web request the
		/// context runs in, else to the application's folder. Null for no address.
		/// </summary>
		public static Uri ResolveUrl(string url, SecureLicenseContext context)
		{
			if (url == null || url.Length == 0) return null;
			Uri uri;
			if (Uri.TryCreate(url, UriKind.Absolute, out uri)) return uri;
			HttpContext httpc = context == null ? null : context.GetHttpContext();
			if (httpc != null) return new Uri(httpc.Request.Url, url.TrimStart('~'));
			return new Uri(new Uri(AppDomain.CurrentDomain.BaseDirectory), url.TrimStart('~', '/', '\\'));
		}

		/// <summary>True in a remote desktop session, where the forms' fade effects are not drawn.</summary>
		public static bool IsTerminalServices
		{
			get { return SystemInformation.TerminalServerSession; }
		}

		/// <summary>Runs the current thread at <paramref name="priority"/> until the answer is disposed, which restores the priority it had.</summary>
		public static IDisposable ThreadBoost(ThreadPriority priority)
		{
			return new PriorityRestorer(priority);
		}

		private sealed class PriorityRestorer : IDisposable
		{
			private readonly Thread _thread = Thread.CurrentThread;
			private readonly ThreadPriority _priority;

			public PriorityRestorer(ThreadPriority priority)
			{
				_priority = _thread.Priority;
				_thread.Priority = priority;
			}

			public void Dispose()
			{
				_thread.Priority = _priority;
			}
		}

		/// <summary>A picture of <paramref name="control"/> as it is drawn now, at its size.</summary>
		public static Bitmap GetControlAsBitmap(Control control)
		{
			Bitmap bitmap = new Bitmap(Math.Max(1, control.Width), Math.Max(1, control.Height));
			control.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
			return bitmap;
		}

		/// <summary>The report a user copies for support: <paramref name="header"/>, the product, then each validation record.</summary>
		public static string MakeDiagnosticReportString(string header, ValidationRecordCollection records, SecureLicenseContext context)
		{
			System.Text.StringBuilder text = new System.Text.StringBuilder();
			if (header != null && header.Length > 0) text.AppendLine(header);
			if (context != null && context.SupportInfo.Product != null) text.AppendLine(context.SupportInfo.Product);
			if (records != null) text.Append(records.ToString());
			return text.ToString();
		}
	}
}

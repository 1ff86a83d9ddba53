using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>Helpers the licensing forms and collections share: addresses, the clipboard, opening a link.</summary>
	internal static class SharedToolbox
	{
		/// <summary>
		/// Throws an ArgumentException unless <paramref name="url"/> is an absolute address of a scheme the
		/// library reads (<see cref="UriCollection.ResourceSchemes"/>). A null or empty address is accepted when
		/// <paramref name="allowEmpty"/> is set (an unset address), else refused.
		/// </summary>
		public static void ValidateUrl(string url, bool allowEmpty)
		{
			if (url == null || url.Length == 0)
			{
				if (allowEmpty) return;
				throw new ArgumentException("An address is required.", "url");
			}

			Uri uri;
			if (!Uri.TryCreate(url, UriKind.Absolute, out uri)
				|| Array.IndexOf(UriCollection.ResourceSchemes, uri.Scheme.ToLowerInvariant()) < 0)
				throw new ArgumentException(string.Format("'{0}' is not a valid address.", url), "url");
		}

		/// <summary>Puts <paramref name="data"/> on the clipboard in <paramref name="format"/>; null empties it.</summary>
		public static void SetClipboard(string format, object data)
		{
			if (data == null)
				Clipboard.Clear();
			else
				Clipboard.SetData(format, data);
		}

		/// <summary>The clipboard's data in <paramref name="format"/>, or null.</summary>
		public static object GetClipboard(string format)
		{
			return Clipboard.ContainsData(format) ? Clipboard.GetData(format) : null;
		}

		/// <summary>
		/// Opens <paramref name="url"/> in the user's browser. A failure to start it is shown to the user when
		/// <paramref name="showErrors"/> is set, else ignored.
		/// </summary>
		public static void OpenUrl(string url, bool showErrors)
		{
			if (url == null || url.Length == 0) return;
			try
			{
				Process.Start(url);
			}
			catch (Exception ex)
			{
				if (showErrors) MessageBoxEx.ShowException(ex);
			}
		}
	}
}

using System;
using System.Diagnostics;
using System.Text;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>Opens a new e-mail message in the user's mail program, filled in, for the user to send.</summary>
	internal static class Mapi
	{
		/// <summary>
		/// Opens a message to <paramref name="to"/> (copy to <paramref name="cc"/>) with <paramref name="subject"/> and
		/// <paramref name="body"/> in the user's mail program (a mailto: address). A mailto: address cannot carry a file,
		/// so <paramref name="attachmentPath"/> is only named in the body. False when no mail program opens.
		/// </summary>
		public static bool SendMail(string to, string cc, string subject, string body, string attachmentPath, string attachmentName)
		{
			StringBuilder address = new StringBuilder("mailto:");
			if (to != null) address.Append(Uri.EscapeDataString(to));
			char separator = '?';
			if (cc != null)
			{
				address.Append(separator).Append("cc=").Append(Uri.EscapeDataString(cc));
				separator = '&';
			}
			if (subject != null)
			{
				address.Append(separator).Append("subject=").Append(Uri.EscapeDataString(subject));
				separator = '&';
			}
			if (attachmentPath != null)
				body = (body ?? String.Empty) + Environment.NewLine + (attachmentName ?? attachmentPath) + ": " + attachmentPath;
			if (body != null)
				address.Append(separator).Append("body=").Append(Uri.EscapeDataString(body));

			try
			{
				Process.Start(address.ToString());
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}

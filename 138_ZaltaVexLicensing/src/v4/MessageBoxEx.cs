using System;
using System.Windows.Forms;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>The library's message boxes.</summary>
	internal static class MessageBoxEx
	{
		/// <summary>Tells the user of an exception: its message (a SecureLicenseException gives its looked-up text).</summary>
		public static void ShowException(Exception ex)
		{
			if (ex == null) return;
			MessageBox.Show(ex.Message, ex.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}

using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace OblaLio
{
	/// <summary>
	/// Disposing releases the wrapped cursor; a null cursor is skipped.
	/// </summary>
	public class ColorCursor : System.IDisposable
	{
		private readonly Cursor cursor;

		/// <summary>
		/// Loads the cursor from the named manifest resource of the assembly; a resource that is
		/// not there leaves the cursor null.
		/// </summary>
		public ColorCursor(Assembly assembly, string resourceName)
		{
			using (Stream stream = assembly.GetManifestResourceStream(resourceName))
			{
				if (stream != null)
				{
					cursor = new Cursor(stream);
				}
			}
		}

		public Cursor Cursor => cursor;

		public void Dispose()
		{
			if (cursor != null)
			{
				cursor.Dispose();
			}
		}
	}
}

using System.Windows.Forms;

namespace OblaLio
{
	/// <summary>
	/// Disposing releases the wrapped cursor; a null cursor is skipped.
	/// </summary>
	public class ColorCursor : System.IDisposable
	{
		private readonly Cursor cursor;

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

/*
 * A shared static count rises with each new instance and falls when it is disposed. DoIgnoreReplay
 * is true while any instance is still undisposed.
 */
namespace OblaLio.Scripting
{
	public class IgnoreReplay : Disposable
	{
		static int _count = 0;
		public IgnoreReplay()
		{
			_count += 1;
		}
		public static bool DoIgnoreReplay
		{
			get { return _count > 0; }
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_count -= 1;
			}
			base.Dispose(disposing);
		}
	}
}

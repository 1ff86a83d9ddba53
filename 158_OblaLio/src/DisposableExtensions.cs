using System.Collections;

namespace OblaLio
{
	/// <summary>
	/// The extension forms of Disposable.DisposeIfPossible, as callers write them on the object or
	/// collection: a collection disposes its disposable items, any other object itself if it is disposable.
	/// </summary>
	public static class DisposableExtensions
	{
		public static void DisposeIfPossible(this object obj)
		{
			Disposable.DisposeIfPossible(obj);
		}

		public static void DisposeIfPossible(this IEnumerable inputs)
		{
			Disposable.DisposeIfPossible(inputs);
		}
	}
}

/*
 * Caches one shared zero-length array per element type T.
 */
namespace BrasaLia {
	public static class EmptyArray<T> {
		public static readonly T[] Default = new T[0];
	}
}

/*
 * Two delegate shapes for producing a value, with or without a key.
 */
namespace OblaLio {
	public delegate T GetValue<T>();
	public delegate TValue GetValue<TKey, TValue>(TKey key);
}

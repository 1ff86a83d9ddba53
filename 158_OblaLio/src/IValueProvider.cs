/*
 * Value providers, one a keyed lookup and the other a single value.
 */
namespace OblaLio {
	public interface IValueProvider<TKey, TValue> {
		TValue GetValue( TKey key );
	}
	public interface IValueProvider<TValue> {
		TValue Value { get; }
	}
}

/*
 * Delegates that build a value from one argument, untyped or typed.
 */
namespace OblaLio {
	public delegate object OneArgumentConstructor<TArg>(TArg arg);
	public delegate TValue OneArgumentGenericConstructor<TValue, TArg> (TArg arg);
}

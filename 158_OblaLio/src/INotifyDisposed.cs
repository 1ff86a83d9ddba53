/*
 * A disposable that raises Disposed and reports IsDisposed for observers.
 */
namespace OblaLio{
	public interface INotifyDisposed : System.IDisposable {
		event System.EventHandler Disposed;
		bool IsDisposed { get; }
	}
}

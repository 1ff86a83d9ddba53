using OblaLio.Collections;
using Task = OblaLio.Task;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Remoting;
using System.Windows.Forms;

namespace OblaLio.Api.V13
{
	/// <summary>
	/// A reusable class that helps cml API implement events remotely.
	/// This class binds to the subject's event only when it has
	/// at least one listener.  When the event fires, it propagates
	/// it to each listening wrapper directly, or, when raised on the
	/// main thread for a listener in another process, later in a
	/// background thread.
	/// </summary>
	internal abstract class EventForwarder<TSubject, TEventArgs>
		where TSubject : class
		where TEventArgs : EventArgs
	{
		/// <summary>
		/// The listeners for this subject; the event handler stays bound only while this list is
		/// non-empty.
		/// </summary>
		List<EventHandlerShim<TEventArgs>> shims = new List<EventHandlerShim<TEventArgs>>();

		public TSubject Subject { get; set; }

		protected abstract void AddHandler();
		protected abstract void RemoveHandler();

		public void AddShim(EventHandlerShim<TEventArgs> shim)
		{
			lock (shims)
			{
				// The handler is bound only when the first listener arrives.
				if (shims.Count == 0) AddHandler();
				shims.Add(shim);
			}
		}

		public void RemoveShim(EventHandlerShim<TEventArgs> shim)
		{
			// Removing a shim that is not in the list does nothing, so a second removal cannot
			// unbind the handler.
			lock (shims)
			{
				if (!shims.Remove(shim)) return;
				if (shims.Count == 0) RemoveHandler();
			}
		}

		public bool IsEmpty { get { return shims.Count == 0; } }

		protected void ForwardEvent(object sender, TEventArgs args)
		{
			ForwardEvent(sender, args, null, null);
		}

		protected void ForwardEvent(object sender, TEventArgs args, Task onStartThread, Task onEndThread)
		{
			LazyList<EventHandlerShim<TEventArgs>> remoteHandlers = new LazyList<EventHandlerShim<TEventArgs>>();
			// Only calls made on the main thread defer listeners in other processes to a
			// background thread, so the main thread does not wait on cross-process calls.
			bool isMainThread = !InvokeHelper.InvokeRequired;
			// note: toArray makes a copy so it is safe to iterate while listeners are added
			EventHandlerShim<TEventArgs>[] snapshot;
			lock (shims)
				snapshot = shims.ToArray();
			foreach (EventHandlerShim<TEventArgs> shim in snapshot)
			{
				if (isMainThread && !IsFromThisProcess(shim))
				{
					remoteHandlers.Add(shim);
					continue;
				}

				ForwardEvent(shim, sender, args);
			}
			if (remoteHandlers.Count > 0)
			{
				// onStartThread runs before the thread starts, and onEndThread runs after all
				// remote listeners have been called, so callers can bracket the deferred work.
				if (onStartThread != null) onStartThread();
				ThreadHelper.StartBackgroundThread(delegate ()
				{
					foreach (EventHandlerShim<TEventArgs> shim in remoteHandlers)
					{
						ForwardEvent(shim, sender, args);
					}
					if (onEndThread != null) onEndThread();
				});
			}
		}


		private static bool IsFromThisProcess(MarshalByRefObject obj)
		{
			// A local object is not a transparent proxy; a proxy counts as local only if its
			// ObjRef reports this process.
			return !RemotingServices.IsTransparentProxy(obj) || RemotingServices.GetObjRefForProxy(obj).IsFromThisProcess();
		}

		private void ForwardEvent(EventHandlerShim<TEventArgs> shim, object sender, TEventArgs args)
		{
			try
			{

				CommandStatic.ExecuteClientCode(delegate ()
				{
					shim.ForwardEvent(new EventHandlerArgs<TEventArgs>(sender, args));
				});

			}
			catch (RemotingException)
			{
				// A RemotingException is taken to mean the listener is gone, so it is dropped. The
				// last removal unbinds the handler.
				RemoveShim(shim);
			}
			catch (Exception ex)
			{
				// Other exceptions from one listener are traced and swallowed, so the remaining
				// listeners still receive the event.
				Trace.WriteLine(ex.Message);
				Trace.WriteLine(ex.StackTrace);
			}
		}
	}
}

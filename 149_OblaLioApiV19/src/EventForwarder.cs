using System.Collections.Generic;
using System.Runtime.Remoting;
using System;
using OblaLio.Collections;
using System.Diagnostics;

namespace OblaLio.Api.V19
{
  /// <summary>
  /// Keeps one underlying subscription per subject and fans each event out to any number of client
  /// handler shims, subscribing lazily on the first shim and unsubscribing after the last.
  /// </summary>
  abstract class EventForwarder<TSubject, TShimArgs> where TSubject : class
  {
    private readonly List<HandlerShim<TShimArgs>> shims = new List<HandlerShim<TShimArgs>>();
    public TSubject Subject { get; set; }

    protected abstract void AddHandler();
    protected abstract void RemoveHandler();

    public void AddShim(HandlerShim<TShimArgs> shim)
    {
      lock (shims)
      {
        // The underlying handler is attached only on the transition from zero shims, so adding
        // several shims never subscribes twice.
        if (shims.Count == 0)
          AddHandler();
        shims.Add(shim);
      }
    }

    public void RemoveShim(HandlerShim<TShimArgs> shim)
    {
      lock (shims)
      {
        // Removing a shim that is not registered is a no-op, so a shim dropped after a disconnect
        // can be removed again without detaching the handler.
        if (!shims.Remove(shim))
          return;
        if (shims.Count == 0)
          RemoveHandler();
      }
    }

    public bool IsEmpty
    {
      get { return shims.Count == 0; }
    }

    protected void ForwardEvent(TShimArgs shimArgs)
    {
      ForwardEvent(shimArgs, null, null);
    }

	/// <summary>
	/// Forwards an event to the registered handler shims.
	/// </summary>
	/// <param name="shimArgs">Generic arguments for the shim to pass back to client.</param>
	/// <param name="onStartThread">Task to be run on the current thread before the background thread for remote handlers is started.</param>
	/// <param name="onEndThread">Task to be run on the background thread after the remote handlers have been called.</param>
	/// <remarks>A background thread is only started for handlers from other processes when called on the main thread.</remarks>
	protected void ForwardEvent(TShimArgs shimArgs, Task onStartThread, Task onEndThread)
    {
      LazyList<HandlerShim<TShimArgs>> remoteHandlers = new LazyList<HandlerShim<TShimArgs>>();
      // Handlers in other processes are deferred to a background thread only when the event is
      // raised on the UI thread; off the main thread every handler is called inline.
      bool mainThread = !ApplicationHelper.Instance.MainForm.InvokeRequired;
      // Iterates over a copy because a failing shim removes itself from the list while forwarding.
      HandlerShim<TShimArgs>[] snapshot;
      lock (shims)
        snapshot = shims.ToArray();
      foreach (HandlerShim<TShimArgs> handler in snapshot)
      {
        if (mainThread && !IsFromThisProcess(handler))
          remoteHandlers.Add(handler);
        else
          ForwardEvent(handler, shimArgs);
      }
      if (remoteHandlers.Count > 0)
      {
        if (onStartThread != null)
        {
          // Immediately run the client code, which is intended to be run on this (the current) thread, not the background event thread.
          onStartThread();
        }

        ThreadHelper.StartBackgroundThread(delegate
        {
          foreach (HandlerShim<TShimArgs> handler in remoteHandlers)
            ForwardEvent(handler, shimArgs);
          if (onEndThread != null)
          {
            onEndThread();
          }
        });
      }
    }

    /// <summary>
    /// A real object, or a proxy whose reference resolves to this process, counts as local and is
    /// called inline.
    /// </summary>
    private static bool IsFromThisProcess(MarshalByRefObject obj)
    {
      return !RemotingServices.IsTransparentProxy(obj) || RemotingServices.GetObjRefForProxy(obj).IsFromThisProcess();
    }

    private void ForwardEvent(HandlerShim<TShimArgs> shim, TShimArgs shimArgs)
    {
      try
      {
        WriteBlockStatic.ExecuteClientCode(delegate { shim.ForwardEvent(shimArgs); });
      }
      catch (RemotingException) // Client disconnected
      {
        RemoveShim(shim);
      }
      catch (Exception ex) // Client end exception, not server end exception
      {
        // We assume this is a client error that the server can't do anything about
        Trace.WriteLine(ex.Message);
        Trace.WriteLine(ex.StackTrace);
      }
    }
  }
}

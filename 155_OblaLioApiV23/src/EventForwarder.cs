using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Remoting;
using OblaLio.Collections;
using Task = OblaLio.Task;

namespace OblaLio.Api.V23
{
  /// <summary>
  /// Attaches to the subject's event only while at least one shim is listening, and detaches when
  /// the last one leaves.
  /// </summary>
  internal abstract class EventForwarder<TSubject, TShimArgs> where TSubject : class
  {
    private readonly List<HandlerShim<TShimArgs>> shims = new List<HandlerShim<TShimArgs>>();

    protected abstract void AddHandler();

    protected abstract void RemoveHandler();


    public TSubject Subject { get; set; }

    public void AddShim(HandlerShim<TShimArgs> shim)
    {
      lock (shims)
      {
        // The real handler is hooked on the first shim only, so the subject holds at most one
        // handler per forwarder.
        if (shims.Count == 0)
          AddHandler();
        shims.Add(shim);
      }
    }

    public void RemoveShim(HandlerShim<TShimArgs> shim)
    {
      lock (shims)
      {
        // Removing a shim that is not registered is ignored. It must not unhook a handler that
        // other shims still use.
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

    protected void ForwardEvent(TShimArgs shimArgs, Task onStartThread, Task onEndThread)
    {
      // Calling methods on a transparent proxy from the main thread can be dangerous -
      // so in this case we split out remote (proxy) handlers and invoke them separately
      LazyList<HandlerShim<TShimArgs>> remoteHandlers = new LazyList<HandlerShim<TShimArgs>>();
      // Off the main thread every shim is called inline, so the split only applies to main-thread
      // events.
      bool isMainThread = !ApplicationHelper.Instance.MainForm.InvokeRequired;
      // The loop runs over a copy, because a failing remote shim removes itself while the loop is
      // running.
      HandlerShim<TShimArgs>[] snapshot;
      lock (shims)
        snapshot = shims.ToArray();
      foreach (HandlerShim<TShimArgs> shim in snapshot)
      {
        if (!isMainThread || IsFromThisProcess(shim))
          ForwardEvent(shim, shimArgs);
        else
        {
          remoteHandlers.Add(shim);
        }
      }
      if (remoteHandlers.Count <= 0)
        return;
      // onStartThread runs only when a background pass will actually start, so it is always paired
      // with onEndThread.
      if (onStartThread != null)
        onStartThread();
      ThreadHelper.StartBackgroundThread
      (
        delegate
        {
          foreach (HandlerShim<TShimArgs> handler in remoteHandlers)
            ForwardEvent(handler, shimArgs);
          if (onEndThread != null)
            onEndThread();
        }
      );
    }

    private static bool IsFromThisProcess(MarshalByRefObject obj)
    {
      if (!RemotingServices.IsTransparentProxy(obj))
        return true; // local object
      // A proxy whose ObjRef comes from this process is treated as local and is called inline.
      return RemotingServices.GetObjRefForProxy(obj).IsFromThisProcess();
    }

    private void ForwardEvent(HandlerShim<TShimArgs> shim, TShimArgs shimArgs)
    {
      try
      {
        WriteBlockStatic.ExecuteClientCode(delegate { shim.ForwardEvent(shimArgs); });
      }
      catch (RemotingException)
      {
        // this is the only way to tell that the remote host has gone away
        RemoveShim(shim);
      }
      catch (Exception ex) // don't let an exception blow up the helper thread
      {
        // the client cannot do anything really with an (asynchronous) exception
        // so just dump it to a log
        Trace.WriteLine(ex.Message);
        Trace.WriteLine(ex.StackTrace);
      }
    }
  }
}

/*
 * Keeps one forwarder per subject. A forwarder is created with its parameterless constructor when
 * its subject gets its first shim, and it is removed once its last shim is gone. The dictionary is
 * set back to null when it becomes empty.
 */
using System.Collections.Generic;

namespace OblaLio.Api.V19
{
  class EventForwarderTable<TSubject, TShimArgs, TEventForwarder>
    where TSubject : class
    where TEventForwarder : EventForwarder<TSubject, TShimArgs>, new()
  {
    private Dictionary<TSubject, TEventForwarder> subjectToForwarder;

    public void AddShim(TSubject subject, HandlerShim<TShimArgs> shim)
    {
      if (subjectToForwarder == null)
        subjectToForwarder = new Dictionary<TSubject, TEventForwarder>();
      TEventForwarder forwarder;
      if (!subjectToForwarder.TryGetValue(subject, out forwarder))
      {
        subjectToForwarder[subject] = forwarder = new TEventForwarder();
        // Set before AddShim so the subject is in place when the first shim triggers the
        // forwarder's AddHandler.
        forwarder.Subject = subject;
      }
      forwarder.AddShim(shim);
    }

    public void RemoveShim(TSubject subject, HandlerShim<TShimArgs> shim)
    {
      TEventForwarder forwarder;
      if (subjectToForwarder != null && subjectToForwarder.TryGetValue(subject, out forwarder))
      {
        forwarder.RemoveShim(shim);
        // Only an empty forwarder is dropped, so its handler is already removed by then.
        if (forwarder.IsEmpty)
        {
          subjectToForwarder.Remove(subject);
          if (subjectToForwarder.Count == 0)
            subjectToForwarder = null;
        }
      }
    }
  }
}

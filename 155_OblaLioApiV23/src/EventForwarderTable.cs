/*
 * Keeps one event forwarder per subject. The forwarder is created on the first shim added for that
 * subject and dropped when its last shim is removed. The table has no lock of its own.
 */
using System.Collections.Generic;

namespace OblaLio.Api.V23
{
  internal class EventForwarderTable<TSubject, TShimArgs, TEventForwarder>
    where TSubject : class where TEventForwarder : EventForwarder<TSubject, TShimArgs>, new()
  {
    private Dictionary<TSubject, TEventForwarder> subjectToForwarder;

    public void AddShim(TSubject subject, HandlerShim<TShimArgs> shim)
    {
      // Created lazily and set back to null once emptied, so an idle table holds no dictionary.
      if (subjectToForwarder == null)
        subjectToForwarder = new Dictionary<TSubject, TEventForwarder>();
      TEventForwarder forwarder;
      if (!subjectToForwarder.TryGetValue(subject, out forwarder))
      {
        subjectToForwarder[subject] = forwarder = new TEventForwarder();
        forwarder.Subject = subject;
      }
      forwarder.AddShim(shim);
    }

    public void RemoveShim(TSubject subject, HandlerShim<TShimArgs> shim)
    {
      TEventForwarder forwarder;
      if (subjectToForwarder == null || !subjectToForwarder.TryGetValue(subject, out forwarder))
        return;
      forwarder.RemoveShim(shim);
      // Only a forwarder left with no shims is removed. An unknown subject returns early with no
      // effect.
      if (!forwarder.IsEmpty)
        return;
      subjectToForwarder.Remove(subject);
      if (subjectToForwarder.Count != 0)
        return;
      subjectToForwarder = null;
    }
  }
}

/*
 * Holds an EventHandler as its base subject and invokes it from ForwardEvent, which subclasses
 * override to add work around the call.
 */
using System;

namespace OblaLio.Api.V9
{
internal class EventHandlerShim<TEventArgs> : Base, IEquatable<EventHandlerShim<TEventArgs>>
  where TEventArgs : EventArgs
 {
  public EventHandlerShim(EventHandler<TEventArgs> handler) : base(handler)
  {
  }

  private EventHandler<TEventArgs> Handler
  {
   get { return (EventHandler<TEventArgs>)RawSubject; }
  }

  public virtual void ForwardEvent(object sender, TEventArgs args)
  {
   Handler(sender, args);
  }

  /// <summary>
  /// Returning null gives the remoted shim an unlimited lifetime lease, so remote calls to it do
  /// not expire.
  /// </summary>
  public override object InitializeLifetimeService()
  {
   return null;
  }

  #region IEquatable<EventHandlerShim<TEventArgs>> Members

  public bool Equals(EventHandlerShim<TEventArgs> other)
  {
   return this == other;
  }
  #endregion
 }
}

/*
 * Wraps an Action<T> in a KeepAliveObject so that Execute can invoke it with an argument.
 */
using System;

namespace OblaLio.Api.V19
{
  internal class RemoteAction<T> : KeepAliveObject
  {
    private readonly Action<T> action;

    public RemoteAction(Action<T> action)
    {
      this.action = action;
    }

    public void Execute(T arg)
    {
      action(arg);
    }
  }
}

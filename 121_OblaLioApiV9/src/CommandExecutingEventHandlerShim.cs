/*
 * Forwards a command-executing event to the wrapped handler, bracketed by StartCommand and
 * EndCommand calls on the sending Command.
 */
using System;

namespace OblaLio.Api.V9
{
internal class CommandExecutingEventHandlerShim : EventHandlerShim<CommandExecutingEventArgs>
 {
  public CommandExecutingEventHandlerShim(EventHandler<CommandExecutingEventArgs> handler) : base(handler)
  {
  }

  public override void ForwardEvent(object sender, CommandExecutingEventArgs args)
  {
   var command = (Command)sender;

   Api.KeepAlive(command, true);

   Command.Static.StartCommand(command, command.Text);
   // EndCommand sits in finally, so it runs even when the handler throws.
   try
   {
    base.ForwardEvent(sender, args);
   }
   finally
   {
    Command.Static.EndCommand(command, false);
   }
  }
 }
}

using System;

namespace OblaLio.Api.V13
{
internal class CommandExecutingEventHandlerShim : EventHandlerShim<CommandExecutingEventArgs>
 {
  public CommandExecutingEventHandlerShim(EventHandler<CommandExecutingEventArgs> handler) : base(handler)
  {
  }

  public override void ForwardEvent(EventHandlerArgs<CommandExecutingEventArgs> shimArgs)
  {
   var command = (Command)shimArgs.Sender;

   // The command is kept alive so the server object stays reachable while the client handler runs.
   Api.KeepAlive(command, true);

   Command.Static.StartCommand(command, command.Text);
   // EndCommand runs in finally, so a throwing add-in handler still closes the command it started.
   try
   {
    base.ForwardEvent(shimArgs);
   }
   finally
   {
    Command.Static.EndCommand(command, false);
   }
  }
 }
}

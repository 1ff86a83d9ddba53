using System;

namespace OblaLio.Commands
{
    /// <summary>
    /// Names the command whose recorded script steps the initializer it marks replays.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CommandHandlerAttribute : Attribute
    {
        public CommandHandlerAttribute(string commandName)
        {
            CommandName = commandName;
        }

        public string CommandName { get; private set; }
    }
}

using System;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// Marks an API method as one an add-in offers as a user-interface button: the interaction mode
    /// the window must be in to start it and the mode it leaves, the button's description and its
    /// group, the hints for how the command is laid out (<see cref="CommandHintDefines"/>) and the
    /// button's place in its group (Btn_Index).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class UserInterfaceAddInMethodAttribute : Attribute
    {
        public UserInterfaceAddInMethodAttribute(InteractionMode startMode, InteractionMode endMode, string description, string group,
            params CommandHintDefines[] hints)
        {
            StartMode = startMode;
            EndMode = endMode;
            Description = description;
            Group = group;
            Hints = hints;
        }

        public InteractionMode StartMode { get; }

        public InteractionMode EndMode { get; }

        public string Description { get; }

        public string Group { get; }

        public CommandHintDefines[] Hints { get; }

        public int Btn_Index { get; set; }
    }
}

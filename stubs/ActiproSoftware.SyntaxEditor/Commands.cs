// Stand-in for the Windows Forms syntax editor's command model: commands known by name, bound to keys through
// command links that an editor keeps and can reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ActiproSoftware.WinUICore.Input;

namespace ActiproSoftware.WinUICore.Input
{
    [Flags]
    public enum ModifierKeys
    {
        None = 0,
        Alt = 1,
        Control = 2,
        Shift = 4
    }

    public class KeyBinding
    {
        public KeyBinding(ModifierKeys modifiers, Keys key)
        {
            Modifiers = modifiers;
            Key = key;
        }

        public ModifierKeys Modifiers { get; }
        public Keys Key { get; }

        internal bool Matches(Keys keyData)
        {
            var modifiers = ((keyData & Keys.Control) != 0 ? ModifierKeys.Control : 0) | ((keyData & Keys.Shift) != 0 ? ModifierKeys.Shift : 0) |
                            ((keyData & Keys.Alt) != 0 ? ModifierKeys.Alt : 0);
            return (keyData & Keys.KeyCode) == Key && modifiers == Modifiers;
        }
    }
}

namespace ActiproSoftware.WinUICore.Commands
{
    public abstract class Command
    {
        protected Command(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public abstract void Execute(object target);
    }

    public class CommandLink
    {
        public CommandLink(Command command, KeyBinding keyBinding)
        {
            Command = command;
            KeyBinding = keyBinding;
        }

        public Command Command { get; }
        public KeyBinding KeyBinding { get; set; }
        public bool Enabled { get; set; } = true;
    }

    public class CommandLinkCollection : IEnumerable
    {
        private readonly List<CommandLink> _links = new List<CommandLink>();

        public int Count => _links.Count;
        public void Add(CommandLink link) => _links.Add(link);
        public void Clear() => _links.Clear();
        public IEnumerator GetEnumerator() => _links.ToArray().GetEnumerator();
    }
}

namespace ActiproSoftware.SyntaxEditor.Commands
{
    using ActiproSoftware.WinUICore.Commands;

    /// <summary>An edit carried out on the editor it is raised in.</summary>
    public class EditCommand : Command
    {
        private readonly Action<SyntaxEditor> _action;

        public EditCommand(string name, Action<SyntaxEditor> action) : base(name)
        {
            _action = action;
        }

        public override void Execute(object target)
        {
            if (target is SyntaxEditor editor) _action(editor);
        }
    }
}

/*
 * Indexes a sequence of Actipro edit-action commands by name. Names are captured once at
 * construction, skipping null entries, while command lookup searches the sequence lazily on first
 * request for a name and caches the result, hits and misses alike, in a dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using ScriptEditorContracts.ViewModels;
using actipro = ActiproSoftware.Windows.Controls.SyntaxEditor;

namespace ScriptEditorControls.ActiproExtensions
{
    public class EditorCommandCollection : IEditorCommandCollection
    {
        private readonly IEnumerable<actipro.Implementation.EditActionCommand> _commands;

        private readonly Dictionary<string, ICommand> _usedCommands;

        public EditorCommandCollection(IEnumerable<actipro.Implementation.EditActionCommand> commands)
        {
            _commands = commands ?? new List<actipro.Implementation.EditActionCommand>();
            // CommandNames is a snapshot taken here; duplicate names are kept, and later changes
            // to a mutable source list do not show up in it.
            CommandNames = new List<string>(_commands.Where(c => c != null).Select(c => c.Name));
            _usedCommands = new Dictionary<string, ICommand>();
        }

        public IEnumerable<string> CommandNames { get; }

        public bool TryGetCommand(string name, out ICommand command)
        {
            command = null;

            // A null name is rejected before the dictionary, whose lookup and indexer throw on a
            // null key.
            if (name == null) {
                return false;
            }

            // Lookups are cached per name, including misses. A cached null returns false with a
            // null command.
            if (_usedCommands.TryGetValue(name, out command)) {
                return command != null;
            }

            // FirstOrDefault means that with duplicate names the first matching command wins; each
            // miss enumerates the source sequence again.
            _usedCommands[name] = command = _commands?.FirstOrDefault(c => c?.Name == name);

            return command != null;
        }
    }
}

/*
 * Stores a script under a name in the context object's stored selection table. It reuses a group
 * that already has that name, or else creates a new group holding the script. Prepare, Complete
 * and Finally are empty, so all of the work happens in Apply.
 */
using System;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    public class StoreScriptGroupCommand : WindowCommand, ICommand
    {
        private readonly IInteractionContext context;
        private readonly string name;
        private readonly string script;

        public StoreScriptGroupCommand(IInteractionWindow window, IInteractionContext context, string name, string script)
            : base(window)
        {
            this.context = context;
            this.name = name;
            this.script = script;
        }

        public string Name => Properties.Resources.StoreScriptGroupCommandName;

        public void Prepare()
        {
        }

        public void Apply()
        {
            var table = StoredSelectionHelper.DemandStoredSelectionTable(context.Object);
            foreach (var group in table.GetChildren<INamedScriptGroup>())
            {
                // A group with a matching name but no script proxy is passed over. If no other
                // group matches, a new group with the same name is created after the loop.
                if (group.Name != name || group.ScriptProxy == null) continue;
                group.ScriptProxy.Script = script;
                return;
            }
            var newGroup = NamedScriptGroup.Create(table, context.BucketSelections, name, false);
            // A null group from Create aborts the command with an exception, so no proxy is
            // created.
            if (newGroup == null) throw CommandException.Create(Properties.Resources.StoreScriptGroupCommandFailed);
            ScriptExecutionProxy.Create(newGroup, script);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}

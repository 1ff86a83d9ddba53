using System.Collections.Generic;
using OblaLio.UICommands;

namespace OblaLio.Commands
{
    /// <summary>
    /// Gives one name to each of the objects (parts, bodies, components...), through their
    /// captions. oldName is the name shown before the edit.
    /// </summary>
    public class RenameCommand : ICommand, ICommandReplayable
    {
        private readonly ICollection<IEvaluation> evals;
        private readonly string oldName;
        private readonly string newName;
        public RenameCommandInitializer Initializer;

        public RenameCommand(IEvaluation eval, string oldName, string newName)
            : this(new List<IEvaluation> { eval }, oldName, newName)
        {
        }

        public RenameCommand(ICollection<IEvaluation> evals, string oldName, string newName)
        {
            this.evals = evals;
            this.oldName = oldName;
            this.newName = newName;
            Name = UICommandManager.Instance.GetUICommand("RenameNode")?.Text ?? "Rename";
        }

        public string Name { get; }

        public void Prepare()
        {
        }

        public void Apply()
        {
            // A cancelled label edit gives no new name: nothing is renamed.
            if (newName == null)
                return;
            foreach (IEvaluation eval in evals)
            {
                if (eval != null && !eval.IsDeleted)
                    NominalHelper.SetName(eval, oldName, newName);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted => false;

        public IHasExecutableCommand StartExecutableCommand()
        {
            return Initializer = new RenameCommandInitializer(evals, oldName, newName);
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return Initializer;
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Deletes named selection groups (the groups, not the objects they name).
    /// </summary>
    public sealed class DeleteNamedSelectionGroupCommand : WindowCommand, ICommand, ICommandReplayable
    {
        private readonly ICollection<INamedSelection> namedSelections;
        private DeleteNamedSelectionGroupCommandInitializer initializer;

        public DeleteNamedSelectionGroupCommand(IInteractionWindow window, ICollection<INamedSelection> namedSelections)
            : base(window)
        {
            Argument.IsNotNull("namedSelections", namedSelections);
            this.namedSelections = namedSelections;
        }

        public string Name
        {
            get { return "Delete Named Selection"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<INamedSelection> alive = this.namedSelections.Where(n => n != null && !n.IsDeleted).ToList();
            if (alive.Count == 0)
                throw CommandException.Create(Name);
            foreach (INamedSelection namedSelection in alive)
                namedSelection.Delete();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public IHasExecutableCommand StartExecutableCommand()
        {
            this.initializer = new DeleteNamedSelectionGroupCommandInitializer(Window, this.namedSelections.ToList());
            return this.initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return this.initializer;
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Deletes coaxial face groups (the groups, not their faces).
    /// </summary>
    public sealed class DeleteCoaxialFaceGroupCommand : WindowCommand, ICommand
    {
        private readonly ICollection<ICoaxialFaceGroup> groups;

        public DeleteCoaxialFaceGroupCommand(IInteractionWindow window, ICollection<ICoaxialFaceGroup> groups)
            : base(window)
        {
            Argument.IsNotNull("groups", groups);
            this.groups = groups;
        }

        /// <summary>The coaxial face groups selected (their masters). False when there are none.</summary>
        public static bool TryGetArguments(ICollection<IEvaluation> selection, out ICollection<ICoaxialFaceGroup> groups)
        {
            groups = null;
            if (selection == null)
                return false;
            List<ICoaxialFaceGroup> found = selection.OfType<ICoaxialFaceGroup>().Select(g => Occurrence.GetMaster(g)).Where(g => !g.IsDeleted).Distinct().ToList();
            if (found.Count == 0)
                return false;
            groups = found;
            return true;
        }

        public string Name
        {
            get { return "Remove Coaxial Group"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<ICoaxialFaceGroup> alive = this.groups.Where(g => g != null && !g.IsDeleted).ToList();
            if (alive.Count == 0)
                throw CommandException.Create(Name);
            foreach (ICoaxialFaceGroup group in alive)
                group.Delete();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}

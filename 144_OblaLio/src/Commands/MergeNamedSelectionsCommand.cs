using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Commands
{
    /// <summary>
    /// Merges named selections (groups) into a target group: the target takes the primary and
    /// secondary objects of every other group as well as its own; the other groups stay as they
    /// are. Without a target the first group is the target.
    /// </summary>
    public sealed class MergeNamedSelectionsCommand : ICommand
    {
        private readonly INamedSelection target;
        private readonly ICollection<INamedSelection> mergingNamedSelections;

        public MergeNamedSelectionsCommand(INamedSelection target, ICollection<INamedSelection> mergingNamedSelections)
        {
            this.target = target;
            this.mergingNamedSelections = mergingNamedSelections ?? new List<INamedSelection>();
        }

        public string Name
        {
            get { return "Merge Named Selections"; }
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<INamedSelection> alive = mergingNamedSelections.Where(n => n != null && !n.IsDeleted).ToList();
            INamedSelection into = target != null && !target.IsDeleted ? target : alive.FirstOrDefault();
            if (into == null)
                throw CommandException.Create(Name);
            List<IStoredSelection> others = alive.Where(n => n != into).Cast<IStoredSelection>().ToList();
            if (others.Count == 0)
                return;
            if (!into.MergeSelections(others))
                throw CommandException.Create(Name, into);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}

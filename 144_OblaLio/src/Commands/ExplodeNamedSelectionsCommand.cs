using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Commands
{
    /// <summary>
    /// Explodes named selections (groups): each object of a group's primary selection becomes a
    /// group of its own in the same stored selection table, named after the group with a unique
    /// number, and the exploded group is removed. A group of one object stays as it is.
    /// </summary>
    public sealed class ExplodeNamedSelectionsCommand : ICommand
    {
        private readonly ICollection<INamedSelection> namedSelections;

        public ExplodeNamedSelectionsCommand(ICollection<INamedSelection> namedSelections)
        {
            this.namedSelections = namedSelections ?? new List<INamedSelection>();
        }

        /// <summary>The groups made, once the command has run.</summary>
        public ICollection<INamedSelection> CreatedNamedSelections { get; private set; }

        public string Name
        {
            get { return "Explode Named Selections"; }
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
            List<INamedSelection> alive = namedSelections.Where(n => n != null && !n.IsDeleted).Distinct().ToList();
            if (alive.Count == 0)
                throw CommandException.Create(Name);
            var created = new List<INamedSelection>();
            foreach (INamedSelection group in alive)
            {
                List<IEvaluation> items = group.PrimarySelection.Where(e => e != null && !e.IsDeleted).ToList();
                if (items.Count < 2)
                    continue;
                IStoredSelectionTable table = group.Parent;
                foreach (IEvaluation item in items)
                {
                    string name = CaptionHelper.GetUniqueName(table.GetChildren<INamedSelection>(), group.Name);
                    INamedSelection single = NamedSelection.Create(table, new List<IEvaluation> { item }, name);
                    if (single == null)
                        throw CommandException.Create(Name, group);
                    created.Add(single);
                }
                group.Delete();
            }
            CreatedNamedSelections = created;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}

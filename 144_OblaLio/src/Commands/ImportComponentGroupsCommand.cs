using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Imports the groups of components: every named selection of a component's source part is
    /// copied into the part that holds the component (its stored selection table), the objects
    /// taken to their occurrences under the component (NamedSelection.CreateCopyInPart). A group
    /// none of whose objects reaches the component (a fillet group, one of stored objects) is not
    /// copied.
    /// </summary>
    public sealed class ImportComponentGroupsCommand : ContextCommand, ICommand
    {
        private readonly ICollection<IComponent> components;

        public ImportComponentGroupsCommand(IRootContext context, ICollection<IComponent> components)
            : base(context)
        {
            Argument.IsNotNull("components", components);
            this.components = components;
        }

        /// <summary>The groups made, once the command has run.</summary>
        public ICollection<INamedSelection> CreatedNamedSelections { get; private set; }

        public string Name
        {
            get { return "Import Component Groups"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var created = new List<INamedSelection>();
            foreach (IComponent component in components.Where(c => c != null && !c.IsDeleted).Select(c => Occurrence.GetMaster(c)).Distinct().ToList())
            {
                IPart parent = component.GetParent<IPart>();
                IPart source = component.Source;
                if (parent == null || source == null || component.SourceOccurrence == null)
                    continue;
                IStoredSelectionTable sourceTable = StoredSelectionHelper.GetStoredSelectionTable(source);
                if (sourceTable == null)
                    continue;
                OccurrenceTransform transform = OccurrenceTransform.GetTransformFromMaster(component.SourceOccurrence);
                if (transform == null)
                    continue;
                IStoredSelectionTable table = StoredSelectionHelper.DemandStoredSelectionTable(parent);
                foreach (INamedSelection group in sourceTable.GetChildren<INamedSelection>().Where(g => !g.IsDeleted).ToList())
                {
                    INamedSelection copy = NamedSelection.CreateCopyInPart(table, transform, group);
                    if (copy != null)
                        created.Add(copy);
                }
            }
            CreatedNamedSelections = created;
            if (created.Count == 0)
                throw CommandException.Create(Name);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}

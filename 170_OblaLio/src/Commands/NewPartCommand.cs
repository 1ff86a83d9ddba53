using System.Linq;
using OblaLio.Properties;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a new empty part, places it as a component under the given part (in the part's
    /// master, so every occurrence of it gets the component) and makes the new component's part
    /// the current part. The new part is named "Component" numbered past its siblings' names.
    /// </summary>
    public class NewPartCommand : ContextCommand, ICommand
    {
        private readonly IPart parentPart;

        public NewPartCommand(IRootContext context, IPart parentPart)
            : base(context)
        {
            this.parentPart = parentPart;
            Name = UICommandManager.Instance.GetUICommand("NewComponentNode")?.Text ?? "New Component";
        }

        public string Name { get; }

        /// <summary>
        /// The component made by the last Apply, in the context of the parent part given.
        /// </summary>
        public IComponent Component { get; private set; }

        public void Prepare()
        {
            if (parentPart == null)
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            IPart master = Occurrence.GetMaster(parentPart);
            string name = Names.GetUniqueName(master.Components.Select(component => Part.GetPartName(component.Source)), NameResources.Component);
            IPart newPart = Part.Create(master.Parent, name);
            Component = Occurrence.GetEquivalentOccurrence(parentPart, OblaLio.Component.Create(master, newPart));

            IDesignContext designContext = Context.GetActiveContext<IDesignContext>();
            if (designContext != null)
                designContext.CurrentPart = Component.SourceOccurrence;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}

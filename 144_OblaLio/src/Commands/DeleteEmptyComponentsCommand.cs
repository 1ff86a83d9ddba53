using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Deletes the components under a root (a part, or a component's part) whose parts hold
    /// nothing; a component whose part holds only empty components is empty once those are gone.
    /// </summary>
    public sealed class DeleteEmptyComponentsCommand : WindowCommand, ICommand
    {
        private readonly IEvaluation root;

        public DeleteEmptyComponentsCommand(IInteractionWindow window, IEvaluation root)
            : base(window)
        {
            Argument.IsNotNull("root", root);
            this.root = root;
        }

        /// <summary>
        /// The root of the deletion: the root part of the window's design. False when there is no
        /// design or no empty component under its root part.
        /// </summary>
        public static bool TryGetArguments(IRootContext rootContext, out IEvaluation root)
        {
            root = null;
            if (rootContext == null)
                return false;
            var designContext = rootContext.GetActiveContext<IDesignContext>();
            if (designContext == null || designContext.RootPart == null)
                return false;
            root = designContext.RootPart;
            return HasEmptyComponents(designContext.RootPart, new HashSet<IPart>());
        }

        /// <summary>The components deleted, once the command has run.</summary>
        public ICollection<IComponent> DeletedComponents { get; private set; }

        public string Name
        {
            get { return "Delete Empty Components"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            DeletedComponents = new List<IComponent>();
            IPart part = GetPart(this.root);
            if (part != null)
                DeleteEmpty(part, new HashSet<IPart>());
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        private static IPart GetPart(IEvaluation eval)
        {
            var component = eval as IComponent;
            if (component != null)
                return Occurrence.GetMaster(component).Source;
            return Occurrence.GetMaster(eval) as IPart;
        }

        /// <summary>Deletes the empty components of the part, deepest first, each part once.</summary>
        private void DeleteEmpty(IPart part, HashSet<IPart> visited)
        {
            if (!visited.Add(part))
                return;
            foreach (IComponent component in part.Components.ToList())
            {
                if (component.IsDeleted || component.Source == null)
                    continue;
                DeleteEmpty(component.Source, visited);
                if (component.Source.IsEmpty())
                {
                    component.Delete();
                    DeletedComponents.Add(component);
                }
            }
        }

        private static bool HasEmptyComponents(IPart part, HashSet<IPart> visited)
        {
            if (!visited.Add(part))
                return false;
            foreach (IComponent component in part.Components)
            {
                if (component.IsDeleted || component.Source == null)
                    continue;
                if (component.Source.IsEmpty() || HasEmptyComponents(component.Source, visited))
                    return true;
            }
            return false;
        }
    }
}

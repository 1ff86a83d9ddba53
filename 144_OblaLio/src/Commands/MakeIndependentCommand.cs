using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes components independent of the other components that share their part: each gets a
    /// part of its own, in the design that holds the component, with copies of the objects and
    /// components of the part it had (SeparatePartHelper.CopyContents). The components are
    /// selected afterwards.
    /// </summary>
    public sealed class MakeIndependentCommand : ICommand
    {
        private readonly IRootContext context;
        private readonly ICollection<IComponent> components;

        public MakeIndependentCommand(IRootContext context, ICollection<IComponent> components)
        {
            Argument.IsNotNull("context", context);
            Argument.IsNotNull("components", components);
            this.context = context;
            this.components = components;
        }

        /// <summary>Runs the command for the components.</summary>
        public static bool Execute(IRootContext context, ICollection<IComponent> components)
        {
            return Session.Current.ExecuteCommand(new MakeIndependentCommand(context, components));
        }

        /// <summary>The components selected in the window's active context that have a part.</summary>
        public static IEnumerable<IComponent> TryGetMakeIndependentData(IInteractionWindow window)
        {
            if (window == null)
                return Enumerable.Empty<IComponent>();
            IInteractionContext activeContext = window.GetActiveContext<IInteractionContext>() ?? window.RootContext;
            if (activeContext == null)
                return Enumerable.Empty<IComponent>();
            return activeContext.Selection.OfType<IComponent>().Where(c => !c.IsDeleted && c.Source != null).Distinct().ToList();
        }

        public string Name
        {
            get { return "Make Independent"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var independent = new List<IEvaluation>();
            foreach (IComponent component in components.Where(c => c != null && !c.IsDeleted))
            {
                IComponent master = Occurrence.GetMaster(component);
                IPart source = master.Source;
                if (source == null)
                    continue;
                IPart sourceMaster = Occurrence.GetMaster(source);
                IPart part = Part.Create(Design.GetDesign(((IEvaluation)master).Context), Part.GetPartName(sourceMaster));
                SeparatePartHelper.CopyContents(sourceMaster, part, true);
                master.Source = part;
                independent.Add(component);
            }
            if (independent.Count > 0)
                context.Selection = independent;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}

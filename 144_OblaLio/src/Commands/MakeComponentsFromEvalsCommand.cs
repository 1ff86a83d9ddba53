using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Moves objects of a part (bodies, curves, components...) into new components of that part:
    /// all of them into one new component, or each into a component of its own named after it.
    /// </summary>
    public sealed class MakeComponentsFromEvalsCommand : ICommand
    {
        private readonly ICollection<IEvaluation> evals;
        private readonly bool inOneComponent;
        private readonly bool separateComponents;
        private List<IPart> createdParts;

        /// <summary>
        /// The evals as the context selected them. inOneComponent puts them all in one new
        /// component; separateComponents gives each its own (named after it); with neither, each
        /// is still given its own component.
        /// </summary>
        public MakeComponentsFromEvalsCommand(IInteractionContext context, ICollection<IEvaluation> evals, bool inOneComponent, bool separateComponents)
        {
            Argument.IsNotNull("context", context);
            Argument.IsNotNull("evals", evals);
            this.evals = evals;
            this.inOneComponent = inOneComponent;
            this.separateComponents = separateComponents;
        }

        /// <summary>
        /// The objects of the context's selection that can be moved into a new component: true when
        /// there is at least one and they all lie in one part.
        /// </summary>
        public static bool TryGetArguments(IInteractionContext context, out ICollection<IEvaluation> evals)
        {
            evals = null;
            if (context == null)
                return false;
            var selected = context.Selection.Where(e => e != null && !e.IsDeleted).Distinct().ToList();
            if (selected.Count == 0)
                return false;
            IPart parent = null;
            foreach (IEvaluation eval in selected)
            {
                IEvaluation master = Occurrence.GetMaster(eval);
                if (master is IComponent component)
                {
                    if (component.Source == null)
                        return false;
                }
                else if (!(master is ICopyToNewParent<IPart>))
                    return false;
                IPart masterParent = master.Parent as IPart;
                if (masterParent == null || (parent != null && masterParent != parent))
                    return false;
                parent = masterParent;
            }
            evals = selected;
            return true;
        }

        /// <summary>The parts of the components made, once the command has run.</summary>
        public bool TryGetCreatedParts(out ICollection<IPart> parts)
        {
            parts = createdParts;
            return parts != null && parts.Count > 0;
        }

        public string Name
        {
            get { return "Make Components"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ICollection<IEvaluation> masters = Occurrence.GetMasters(evals);
            createdParts = new List<IPart>();
            if (masters.Count == 0)
                return;
            IPart parent = (IPart)masters.First().Parent;
            if (inOneComponent && !separateComponents)
            {
                IPart part = Part.Create(parent.Parent);
                Component.Create(parent, part);
                part.AdoptChildren(masters);
                createdParts.Add(part);
                return;
            }

            foreach (IEvaluation master in masters)
            {
                string name = NominalHelper.GetName(master);
                IPart part = Part.Create(parent.Parent, string.IsNullOrEmpty(name) ? null : name);
                Component.Create(parent, part);
                part.AdoptChildren(new List<IEvaluation> { master });
                createdParts.Add(part);
            }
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

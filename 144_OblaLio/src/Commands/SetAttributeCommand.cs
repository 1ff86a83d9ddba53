using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets an attribute (a colour attribute...) on objects in the attribute table of the
    /// presentation each object is shown in; an attribute of the same type already there is
    /// replaced (an empty colour clears the colour).
    /// </summary>
    public sealed class SetAttributeCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> evals;
        private readonly IAttribute attribute;

        public SetAttributeCommand(IInteractionWindow window, ICollection<IEvaluation> evals, IAttribute attribute)
            : base(window)
        {
            Argument.IsNotNull("evals", evals);
            Argument.IsNotNull("attribute", attribute);
            this.evals = evals;
            this.attribute = attribute;
        }

        public static bool Execute(IInteractionWindow window, ICollection<IEvaluation> evals, IAttribute attribute)
        {
            if (window == null || evals == null || attribute == null)
                return false;
            return Session.Current.ExecuteCommand(new SetAttributeCommand(window, evals, attribute));
        }

        public string Name
        {
            get { return "Set Attribute"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IEvaluation> alive = evals.Where(e => e != null && !e.IsDeleted).ToList();
            if (alive.Count == 0)
                throw CommandException.Create(Name);
            foreach (IEvaluation eval in alive)
                AppearanceHelper.GetPresentation(eval.Context).DemandAttributeTable().SetAttribute(eval, attribute);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}

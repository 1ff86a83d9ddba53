using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Debug command: reverses the bodies of the given objects (a face or edge stands for its
    /// body): each master body's modeler body is turned inside out. reversedBodies, when given,
    /// receives the bodies reversed.
    /// </summary>
    public sealed class DebugReverseBodiesCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> evals;
        private readonly ICollection<INominalBody> reversedBodies;

        public DebugReverseBodiesCommand(IInteractionWindow window, ICollection<IEvaluation> evals, ICollection<INominalBody> reversedBodies)
            : base(window)
        {
            Argument.IsNotNull("evals", evals);
            this.evals = evals;
            this.reversedBodies = reversedBodies;
        }

        public static bool Execute(IInteractionWindow window, ICollection<IEvaluation> evals, ICollection<INominalBody> reversedBodies)
        {
            if (window == null || evals == null)
                return false;
            return Session.Current.ExecuteCommand(new DebugReverseBodiesCommand(window, evals, reversedBodies));
        }

        public string Name
        {
            get { return "Reverse Bodies"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<INominalBody> masters = evals.Where(e => e != null && !e.IsDeleted).Select(e => e.GetParentOrSelf<INominalBody>())
                .Where(b => b != null).Select(b => Occurrence.GetMaster(b)).Distinct().ToList();
            if (masters.Count == 0)
                throw CommandException.Create(Name);
            foreach (INominalBody master in masters)
            {
                master.Form.Body.Reverse(new BodyTracker(master));
                if (reversedBodies != null)
                    reversedBodies.Add(master);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}

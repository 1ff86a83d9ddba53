using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Repairs the modeler bodies of the picks (a picked face or edge stands for its body): each
    /// body is checked fully and the problems found are repaired by the modeler with the default
    /// repair options, the body's changes tracked. A body with no problems is left as it is.
    /// </summary>
    public sealed class RepairModelerBodyCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalBody> bodies;

        public RepairModelerBodyCommand(IInteractionWindow window, ICollection<IEvaluation> selection)
            : base(window)
        {
            bodies = BodyCombineHelper.GetNominalBodies(selection ?? new List<IEvaluation>())
                .Select(b => Occurrence.GetMaster(b)).Distinct().ToList();
        }

        /// <summary>Runs the repair of the picks' bodies as one command.</summary>
        public static bool Execute(IInteractionWindow window, ICollection<IEvaluation> selection)
        {
            return Session.Current.ExecuteCommand(new RepairModelerBodyCommand(window, selection));
        }

        public string Name
        {
            get { return "Repair Modeler Body"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            RepairBodies(bodies);
        }

        /// <summary>
        /// Checks each (master) body fully and has the modeler repair the problems found, the
        /// body's changes tracked.
        /// </summary>
        internal static void RepairBodies(IEnumerable<INominalBody> bodies)
        {
            var options = new RepairOptions();
            foreach (INominalBody body in bodies)
            {
                if (body.IsDeleted || body.Form.Body == null)
                    continue;
                var issues = new List<CheckMessage>();
                body.Form.Body.Check(ModelerCheckLevel.Full, false, issues);
                if (issues.Count == 0)
                    continue;
                var tracker = new BodyTracker(body);
                using (new BufferedTrackerBlock(tracker))
                    DefaultModeler.Modeler.RepairBody(issues, options, tracker);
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

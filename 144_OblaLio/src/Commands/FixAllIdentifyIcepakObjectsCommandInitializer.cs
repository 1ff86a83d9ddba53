using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the identification of all bodies of the active window's part as Icepak
    /// objects: the bodies of the excluded problem areas are left out; the object type and
    /// whether the bodies identified are hidden.
    /// </summary>
    public class FixAllIdentifyIcepakObjectsCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public FixAllIdentifyIcepakObjectsCommandInitializer(IInteractionWindow window, ICollection<ICollection<SelectionPoint>> excludedAreas, IcepakObjectType objectType,
            bool hideIcepakBodies, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            ExcludedAreas = excludedAreas ?? new List<ICollection<SelectionPoint>>();
            ObjectType = objectType;
            HideIcepakBodies = hideIcepakBodies;
        }

        /// <summary>The selection points of each excluded problem area.</summary>
        public ICollection<ICollection<SelectionPoint>> ExcludedAreas { get; private set; }

        /// <summary>The object type the bodies are identified as.</summary>
        public IcepakObjectType ObjectType { get; private set; }

        /// <summary>Whether the bodies identified are hidden.</summary>
        public bool HideIcepakBodies { get; private set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow activeWindow = window ?? InteractionWindow.ActiveWindow;
            var excluded = new HashSet<IEvaluation>(ExcludedAreas.SelectMany(a => SelectionPoint.Evaluations(a)));
            List<INominalBody> bodies = CurrentPartHelper.GetRootPart(activeWindow).Bodies.Where(b => !excluded.Contains(b)).ToList();
            return new FixIdentifyIcepakObjectsCommand(activeWindow, bodies, ObjectType, HideIcepakBodies);
        }
    }
}

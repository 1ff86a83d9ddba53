using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the identification of bodies as Icepak objects
    /// (<see cref="FixIdentifyIcepakObjectsCommand"/>): the bodies as picked, the object type and
    /// whether the bodies identified are hidden.
    /// </summary>
    public class FixIdentifyIcepakObjectsCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public FixIdentifyIcepakObjectsCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> nomBodies, IcepakObjectType objectType, bool hideIcepakBodies,
            ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            NomBodies = nomBodies ?? new List<SelectionPoint>();
            ObjectType = objectType;
            HideIcepakBodies = hideIcepakBodies;
        }

        /// <summary>The bodies, as picked.</summary>
        public ICollection<SelectionPoint> NomBodies { get; private set; }

        /// <summary>The object type the bodies are identified as.</summary>
        public IcepakObjectType ObjectType { get; private set; }

        /// <summary>Whether the bodies identified are hidden.</summary>
        public bool HideIcepakBodies { get; private set; }

        public override ICommand GetCommand()
        {
            List<INominalBody> bodies = SelectionPoint.Evaluations(NomBodies).OfType<INominalBody>().ToList();
            return new FixIdentifyIcepakObjectsCommand(window ?? InteractionWindow.ActiveWindow, bodies, ObjectType, HideIcepakBodies);
        }
    }
}

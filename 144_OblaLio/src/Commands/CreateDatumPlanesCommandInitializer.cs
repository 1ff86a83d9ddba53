using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the creation of datum planes in the active window: one
    /// CreateDatumPlanesCommand a plane, in the part, made from the references when given, and
    /// whether the new planes are selected. A plane made from the active sketch plane
    /// (FromActivePlane) goes into the pre-script of a recorded sketch.
    /// </summary>
    public class CreateDatumPlanesCommandInitializer : EvalTrackerCommandInitializer, ISketchCommandInitializer
    {
        private List<CreateDatumPlanesCommand> commands;

        public CreateDatumPlanesCommandInitializer(IPart part, ICollection<IPlane> planes, ICollection<IEvaluation> references, bool select,
            ICommandInfo info = null, bool fromActivePlane = false)
            : base(true, info)
        {
            Part = part;
            Planes = planes;
            References = references;
            Select = select;
            FromActivePlane = fromActivePlane;
        }

        /// <summary>The part the datum planes go in.</summary>
        public IPart Part { get; private set; }

        /// <summary>The planes made into datum planes.</summary>
        public ICollection<IPlane> Planes { get; private set; }

        /// <summary>The objects the planes were made from; null when made from bare planes.</summary>
        public ICollection<IEvaluation> References { get; private set; }

        /// <summary>Whether the new datum planes become the selection.</summary>
        public bool Select { get; private set; }

        /// <summary>Whether the plane is the active sketch plane, made a datum for sketching.</summary>
        public bool FromActivePlane { get; private set; }

        public bool AddToPreScript
        {
            get { return FromActivePlane; }
        }

        /// <summary>The datum planes made, once the command has run; null before.</summary>
        public ICollection<IDatum> CreatedPlane
        {
            get
            {
                if (commands == null)
                    return null;
                return commands.Select(c => c.Result).Where(d => d != null).ToList();
            }
        }

        public override ICommand GetCommand()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            commands = (Planes ?? new List<IPlane>()).Select(p => new CreateDatumPlanesCommand(window, Part, p, References, default(DatumType), Select)).ToList();
            return commands.Count == 1 ? (ICommand)commands[0] : new PlanesCommand(commands);
        }

        /// <summary>Runs the commands of several planes as one.</summary>
        private sealed class PlanesCommand : ICommand
        {
            private readonly ICollection<CreateDatumPlanesCommand> planeCommands;

            public PlanesCommand(ICollection<CreateDatumPlanesCommand> planeCommands)
            {
                this.planeCommands = planeCommands;
            }

            public string Name
            {
                get { return "Create Datum Planes"; }
            }

            public void Prepare()
            {
                foreach (CreateDatumPlanesCommand command in planeCommands)
                    command.Prepare();
            }

            public void Apply()
            {
                foreach (CreateDatumPlanesCommand command in planeCommands)
                    command.Apply();
            }

            public void Complete()
            {
                foreach (CreateDatumPlanesCommand command in planeCommands)
                    command.Complete();
            }

            public void Finally(bool succeeded)
            {
                foreach (CreateDatumPlanesCommand command in planeCommands)
                    command.Finally(succeeded);
            }

            public bool IsAborted
            {
                get { return planeCommands.Any(c => c.IsAborted); }
            }
        }
    }
}

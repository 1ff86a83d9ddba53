using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the mirroring of components about planes.
    /// </summary>
    public class MirrorComponentsCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly CommandResults results;

        public MirrorComponentsCommandInitializer(IInteractionWindow window, ICollection<IComponent> components, ICollection<IPlane> mirrorPlanes,
            IEvaluation mirrorPlaneEval, CommandResults results, ICommandInfo info = null)
            : base(true, info)
        {
            Argument.IsNotNull("components", components);
            this.window = window;
            this.results = results ?? new CommandResults();
            Components = components;
            MirrorPlanes = mirrorPlanes ?? new List<IPlane>();
            MirrorPlaneEval = mirrorPlaneEval;
            Name = "Mirror";
        }

        public ICollection<IComponent> Components { get; private set; }

        public ICollection<IPlane> MirrorPlanes { get; private set; }

        /// <summary>The object the mirror plane was taken from.</summary>
        public IEvaluation MirrorPlaneEval { get; private set; }

        public override ICommand GetCommand()
        {
            return new MirrorComponentsCommand(InteractionWindow.ActiveWindow ?? window, Components, MirrorPlanes, MirrorPlaneEval, false, results);
        }
    }
}

using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a BackToCADCommand (auto skin) in the window: the meshes skinned and
    /// the supplemental bodies whose edges the skin meets (null for none). stopOnError makes a mesh
    /// that can't be skinned fail the command.
    /// </summary>
    public class BackToCADCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly bool stopOnError;

        public BackToCADCommandInitializer(IInteractionWindow window, ICollection<IMesh> meshes, ICollection<INominalBody> nominalBodies, bool stopOnError,
            ICommandInfo info = null)
            : base(info != null, info)
        {
            Argument.IsNotNull("window", window);
            this.window = window;
            this.stopOnError = stopOnError;
            Meshes = meshes ?? new List<IMesh>();
            NominalBodies = nominalBodies;
        }

        /// <summary>The meshes skinned.</summary>
        public ICollection<IMesh> Meshes { get; private set; }

        /// <summary>The supplemental bodies; null when none were given.</summary>
        public ICollection<INominalBody> NominalBodies { get; private set; }

        public override ICommand GetCommand()
        {
            return new BackToCADCommand(window, Meshes, NominalBodies) { StopOnError = stopOnError };
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SweepBlockFacesCommand: the block faces, the edge path and the target (as script
    /// selections made before the command runs), the start point, distance, direction and projection choice.
    /// </summary>
    public class SweepBlockFacesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IBlockFace> faces;
        private readonly ICollection<INominalEdge> path;
        private readonly IEvaluation upTo;

        public SweepBlockFacesCommandInitializer(IInteractionWindow window, ICollection<IBlockFace> faces, Point3D start, ICollection<INominalEdge> path, double distance, Direction direction, IEvaluation upTo, bool doProjection, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.faces = faces ?? new List<IBlockFace>();
            this.path = path ?? new List<INominalEdge>();
            this.upTo = upTo;
            StartPoint = start;
            Distance = distance;
            Direction = direction;
            DoProjection = doProjection;
            var generator = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger;
            BlockFaceSelection = generator.GenerateSelection(this.faces.Cast<IEvaluation>().ToList());
            EdgePath = generator.GenerateSelection(this.path.Cast<IEvaluation>().ToList());
            UpToSelection = generator.GenerateSelection(upTo != null ? new List<IEvaluation> { upTo } : new List<IEvaluation>());
        }

        /// <summary>The block faces, as the script selects them.</summary>
        public IScriptSelectionObject BlockFaceSelection { get; private set; }

        /// <summary>The path edges, as the script selects them.</summary>
        public IScriptSelectionObject EdgePath { get; private set; }

        /// <summary>The target, as the script selects it.</summary>
        public IScriptSelectionObject UpToSelection { get; private set; }

        public Point3D StartPoint { get; private set; }

        public double Distance { get; private set; }

        public Direction Direction { get; private set; }

        public bool DoProjection { get; private set; }

        public override ICommand GetCommand()
        {
            return new SweepBlockFacesCommand(window ?? InteractionWindow.ActiveWindow, faces, StartPoint, path, Distance, Direction, upTo, DoProjection);
        }
    }
}

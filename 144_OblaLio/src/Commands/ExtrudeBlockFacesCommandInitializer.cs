using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an ExtrudeBlockFacesCommand: the block faces and the target (as script selections), the
    /// distance, the direction and whether the faces are projected.
    /// </summary>
    public class ExtrudeBlockFacesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IEvaluation> faces;
        private readonly IEvaluation upTo;

        public ExtrudeBlockFacesCommandInitializer(IInteractionWindow window, ICollection<IEvaluation> faces, double distance, Direction direction, IEvaluation upTo, bool doProjection, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.faces = faces ?? new List<IEvaluation>();
            this.upTo = upTo;
            Distance = distance;
            Direction = direction;
            DoProjection = doProjection;
            Selection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.faces.ToList());
            UpToSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(upTo != null ? new List<IEvaluation> { upTo } : new List<IEvaluation>());
        }

        /// <summary>The block faces, as the script selects them.</summary>
        public IScriptSelectionObject Selection { get; private set; }

        /// <summary>The target, as the script selects it (empty when none).</summary>
        public IScriptSelectionObject UpToSelection { get; private set; }

        public double Distance { get; private set; }

        public Direction Direction { get; private set; }

        public bool DoProjection { get; private set; }

        public override ICommand GetCommand()
        {
            return new ExtrudeBlockFacesCommand(window ?? InteractionWindow.ActiveWindow, faces.OfType<IBlockFace>().ToList(), Distance, Direction, upTo, DoProjection);
        }
    }
}

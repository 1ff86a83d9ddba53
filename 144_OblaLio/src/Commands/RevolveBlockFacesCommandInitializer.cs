using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a RevolveBlockFacesCommand: the block faces and the target (as script selections), the
    /// angle in radians, the axis and whether the faces are projected.
    /// </summary>
    public class RevolveBlockFacesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IBlockFace> faces;
        private readonly IEvaluation upTo;

        public RevolveBlockFacesCommandInitializer(IInteractionWindow window, ICollection<IBlockFace> faces, double spinAngle, ILine axis, IEvaluation upTo, bool doProjection, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.faces = faces ?? new List<IBlockFace>();
            this.upTo = upTo;
            SpinAngle = spinAngle;
            Axis = axis;
            DoProjection = doProjection;
            Selection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.faces.Cast<IEvaluation>().ToList());
            UpToSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(upTo != null ? new List<IEvaluation> { upTo } : new List<IEvaluation>());
        }

        /// <summary>The block faces, as the script selects them.</summary>
        public IScriptSelectionObject Selection { get; private set; }

        /// <summary>The target, as the script selects it (empty when none).</summary>
        public IScriptSelectionObject UpToSelection { get; private set; }

        /// <summary>The angle, in radians.</summary>
        public double SpinAngle { get; private set; }

        public ILine Axis { get; private set; }

        public bool DoProjection { get; private set; }

        public override ICommand GetCommand()
        {
            return new RevolveBlockFacesCommand(window ?? InteractionWindow.ActiveWindow, faces, SpinAngle, Axis, DoProjection, upTo);
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an AmiSetBodyMeshTypeCommand: the bodies and the sweep faces (as script
    /// selections; no sweep face selection when none were given), the blocking decomposition and
    /// the element shape.
    /// </summary>
    public class AmiSetBodyMeshTypeCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<INominalBody> bodies;
        private readonly ICollection<IEvaluation> sweepFaces;

        public AmiSetBodyMeshTypeCommandInitializer(IInteractionWindow window, ICollection<INominalBody> bodies, BlockingDecompositionType? blockingType,
            ElementShapeType? elementShape, ICollection<IEvaluation> sweepFaces, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.bodies = bodies ?? new List<INominalBody>();
            this.sweepFaces = sweepFaces;
            BlockingType = blockingType;
            ElementShape = elementShape;
            var generator = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger;
            BodySelection = generator.GenerateSelection(this.bodies.Cast<IEvaluation>().ToList());
            if (sweepFaces != null)
                SweepFaceSelection = generator.GenerateSelection(sweepFaces.ToList());
        }

        /// <summary>The bodies, as the script selects them.</summary>
        public IScriptSelectionObject BodySelection { get; private set; }

        /// <summary>The sweep faces, as the script selects them; null when none were given.</summary>
        public IScriptSelectionObject SweepFaceSelection { get; private set; }

        /// <summary>The blocking decomposition; null leaves it as it is.</summary>
        public BlockingDecompositionType? BlockingType { get; private set; }

        /// <summary>The solid element shape; null leaves it as it is.</summary>
        public ElementShapeType? ElementShape { get; private set; }

        public override ICommand GetCommand()
        {
            return new AmiSetBodyMeshTypeCommand(window ?? InteractionWindow.ActiveWindow, bodies, BlockingType, ElementShape, sweepFaces);
        }
    }
}

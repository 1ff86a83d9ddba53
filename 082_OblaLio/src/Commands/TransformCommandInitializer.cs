using System.Collections.Generic;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a TransformCommand: the objects moved, the transform, the options, and
    /// what the move tool tells of how the move was made (the handle, its frame and axis, the
    /// anchor, the trajectory or radial axis, the value dragged), which the script generators
    /// read to write the move as the tool made it.
    /// </summary>
    public class TransformCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private TransformCommand command;

        public ICollection<IEvaluation> objects;
        public Matrix transform;
        public ICollection<IEvaluation> newSelection;
        public TransformCommandOptions options;
        public IEvaluation mirrorPlaneEval;

        public TransformCommandMethodId MethodId = TransformCommandMethodId.Translate;
        public MoveType moveType = MoveType.TranslateX;
        public double distanceOrAngle;
        public bool maintainOrientation;
        public Frame frame;
        public HandleAxis handleAxis;
        public bool useHandleAxis;
        public bool useObjects = true;
        public bool useAnchor;
        public IEvaluation anchorEval;
        public bool useAltAnchor;
        public ICurvePoint pointAnchor;
        public bool userSetDirection;
        public ICollection<IEvaluation> UserSetDirectionEvals = new List<IEvaluation>();
        public bool directionMatch;
        public ICollection<IEvaluation> secondarySelection = new List<IEvaluation>();
        public double alongParam;
        public ILine revolveAxisLine;

        public bool radialMove;
        public RadialMoveHelper.RadialMoveInformation RadialMoveInformation;
        public Point3D radialMovePoint;
        public Direction radialMoveDirection;

        /// <summary>Whether the move was driven by a ruler dimension from a reference.</summary>
        public bool DimensionDriven;
        public IScriptSelectionObject Reference;
        public IEvaluation ReferenceEval;
        public double Dimension;

        public TransformCommandInitializer(IInteractionWindow window, ICollection<IEvaluation> objects, Matrix transform,
            ICollection<IEvaluation> newSelection, TransformCommandOptions options, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Update(objects, transform, options);
            this.newSelection = newSelection ?? new List<IEvaluation>();
            Name = "Move";
        }

        /// <summary>
        /// Takes the objects, transform and options the command has now.
        /// </summary>
        public void Update(ICollection<IEvaluation> objects, Matrix transform, TransformCommandOptions options)
        {
            this.objects = objects == null ? new List<IEvaluation>() : new List<IEvaluation>(objects);
            this.transform = transform ?? Matrix.Identity;
            this.options = options;
            mirrorPlaneEval = options == null ? null : options.MirrorPlaneEval;
        }

        public override ICommand GetCommand()
        {
            IInteractionWindow target = InteractionWindow.ActiveWindow ?? window;
            IRootContext context = target.RootContext;
            command = new TransformCommand(context, target);
            if (radialMove)
                command.UpdateRadialMoveInformation(RadialMoveInformation, radialMovePoint, radialMoveDirection);
            command.Update(context, objects, transform, newSelection, options);
            return command;
        }
    }
}

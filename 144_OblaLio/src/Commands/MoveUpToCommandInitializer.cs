using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a move up to something: the objects, the transform, the copy, pattern
    /// and beam options, and what the move was up to (the method, the target, the anchor, the
    /// point, the handle frame and axis, the trajectory or radial axis, the radial move) for the
    /// script generator.
    /// </summary>
    public class MoveUpToCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public ICollection<IEvaluation> objects;
        public Matrix transform;
        public IPlane mirrorPlane;
        public IEvaluation mirrorPlaneEval;
        public bool createPatterns;
        public bool copy;
        public bool reverseMoveBeamGeometry;
        public ICollection<IEvaluation> newSelection;

        public MoveUptoMethodId MethodID = MoveUptoMethodId.Historical;
        public IEvaluation uptoEval;
        public IEvaluation anchor;
        public Point3D point;
        public Frame frame;
        public int handleInt = -1;
        public ICollection<IEvaluation> secondarySelection = new List<IEvaluation>();
        public TransformCommandOptions options;
        public bool maintainOrientation;

        public RadialMoveHelper.RadialMoveInformation RadialMoveInformation;
        public Point3D radialMovePoint;
        public Direction radialMoveDirection;

        public MoveUpToCommandInitializer(IInteractionWindow window, ICollection<IEvaluation> objects, Matrix transform, IPlane mirrorPlane, IEvaluation mirrorPlaneEval,
            bool createPatterns, bool copy, bool reverseMoveBeamGeometry, ICollection<IEvaluation> newSelection, ICommandInfo info = null)
            : base(true, info)
        {
            Argument.IsNotNull("objects", objects);
            this.window = window;
            this.objects = objects.ToList();
            this.transform = transform ?? Matrix.Identity;
            this.mirrorPlane = mirrorPlane;
            this.mirrorPlaneEval = mirrorPlaneEval;
            this.createPatterns = createPatterns;
            this.copy = copy;
            this.reverseMoveBeamGeometry = reverseMoveBeamGeometry;
            this.newSelection = newSelection ?? new List<IEvaluation>();
            Name = "Move";
        }

        public override ICommand GetCommand()
        {
            var command = new MoveUpToCommand(InteractionWindow.ActiveWindow ?? window, objects, transform, mirrorPlane, mirrorPlaneEval, createPatterns, copy,
                reverseMoveBeamGeometry, newSelection);
            if (RadialMoveInformation != null)
                command.UpdateRadialMoveInformation(RadialMoveInformation, radialMovePoint, radialMoveDirection);
            command.ApplyIsFinal = true;
            return command;
        }
    }
}

using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// A move of objects up to something (a point, a face, along a trajectory, about a radial
    /// axis...): the move itself is the transform command's, with the copy, pattern and beam
    /// options of the move tool; what the move was up to (the target, the anchor, the method, the
    /// handle frame and axis) is kept for the record, so the script of the move says it.
    /// </summary>
    public class MoveUpToCommand : TransformCommand, ICommand, ICommandReplayable
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IEvaluation> upToObjects;
        private readonly Matrix upToTransform;
        private readonly IPlane mirrorPlane;
        private readonly IEvaluation mirrorPlaneEval;
        private readonly bool createPatterns;
        private readonly bool copy;
        private readonly bool reverseMoveBeamGeometry;
        private readonly ICollection<IEvaluation> upToNewSelection;
        private RadialMoveHelper.RadialMoveInformation radialInformation;
        private Point3D? radialPoint;
        private Direction radialDirection;
        private MoveUpToCommandInitializer record;

        /// <summary>
        /// Moves the objects by the transform (a copy of them with copy, as a pattern with
        /// createPatterns); mirrorPlane, when given, mirrors the objects as they move.
        /// reverseMoveBeamGeometry moves beams' profiles rather than keeping them fixed.
        /// newSelection receives the objects moved or made.
        /// </summary>
        public MoveUpToCommand(IInteractionWindow window, ICollection<IEvaluation> objects, Matrix transform, IPlane mirrorPlane, IEvaluation mirrorPlaneEval,
            bool createPatterns, bool copy, bool reverseMoveBeamGeometry, ICollection<IEvaluation> newSelection)
            : base(window, window.RootContext, objects, transform, newSelection,
                CreateOptions(window, mirrorPlane, mirrorPlaneEval, createPatterns, copy, reverseMoveBeamGeometry))
        {
            this.window = window;
            upToObjects = objects;
            upToTransform = transform;
            this.mirrorPlane = mirrorPlane;
            this.mirrorPlaneEval = mirrorPlaneEval;
            this.createPatterns = createPatterns;
            this.copy = copy;
            this.reverseMoveBeamGeometry = reverseMoveBeamGeometry;
            upToNewSelection = newSelection;
        }

        /// <summary>Whether every apply is the final one of the move (no drag follows).</summary>
        public bool ApplyIsFinal { get; set; }

        public IEvaluation UpToEval { get; private set; }

        public IEvaluation AnchorEval { get; private set; }

        public Point3D UpToPoint { get; private set; }

        public MoveUptoMethodId MethodId { get; private set; }

        public Frame HandleFrame { get; private set; }

        public int HandleInt { get; private set; }

        public ICollection<IEvaluation> SecondarySelection { get; private set; }

        public bool MaintainOrientation { get; private set; }

        /// <summary>
        /// Sets the radial axis of a radial move (null for a plain move), the point on the handle
        /// and the handle's direction.
        /// </summary>
        public new void UpdateRadialMoveInformation(RadialMoveHelper.RadialMoveInformation information, Point3D? location, Direction direction)
        {
            radialInformation = information;
            radialPoint = location;
            radialDirection = direction;
            base.UpdateRadialMoveInformation(information, location, direction);
            if (record != null)
                SetRadial(record);
        }

        /// <summary>What the move was up to, for the record.</summary>
        public void UpdateUpToParams(IEvaluation upToEval, IEvaluation anchorEval, Point3D point, MoveUptoMethodId methodId, Frame handleFrame, int handleInt,
            ICollection<IEvaluation> secondarySelection, TransformCommandOptions options, bool maintainOrientation)
        {
            UpToEval = upToEval;
            AnchorEval = anchorEval;
            UpToPoint = point;
            MethodId = methodId;
            HandleFrame = handleFrame;
            HandleInt = handleInt;
            SecondarySelection = secondarySelection;
            MaintainOrientation = maintainOrientation;
            if (options != null)
                Options = options;
            if (record != null)
                SetUpTo(record);
        }

        void ICommand.Apply()
        {
            if (!ApplyIsFinal)
            {
                Apply();
                return;
            }
            using (FinalApplyBlock())
                Apply();
        }

        public new IHasExecutableCommand StartExecutableCommand()
        {
            record = new MoveUpToCommandInitializer(window, upToObjects, upToTransform, mirrorPlane, mirrorPlaneEval, createPatterns, copy,
                reverseMoveBeamGeometry, upToNewSelection);
            SetRadial(record);
            SetUpTo(record);
            return record;
        }

        public new IHasExecutableCommand GetExecutableCommand()
        {
            return record;
        }

        private void SetRadial(MoveUpToCommandInitializer initializer)
        {
            initializer.RadialMoveInformation = radialInformation;
            initializer.radialMovePoint = radialPoint ?? Point3D.Origin;
            initializer.radialMoveDirection = radialDirection;
        }

        private void SetUpTo(MoveUpToCommandInitializer initializer)
        {
            initializer.MethodID = MethodId;
            initializer.uptoEval = UpToEval;
            initializer.anchor = AnchorEval;
            initializer.point = UpToPoint;
            initializer.frame = HandleFrame;
            initializer.handleInt = HandleInt;
            initializer.secondarySelection = SecondarySelection ?? new List<IEvaluation>();
            initializer.options = Options;
            initializer.maintainOrientation = MaintainOrientation;
        }

        /// <summary>The move tool's options for the move: the context's relationships kept, copy and pattern as asked.</summary>
        private static TransformCommandOptions CreateOptions(IInteractionWindow window, IPlane mirrorPlane, IEvaluation mirrorPlaneEval, bool createPatterns,
            bool copy, bool reverseMoveBeamGeometry)
        {
            var context = window.RootContext as IInteractionContext;
            ModificationOptions modification = context != null ? context.ModificationOptions : new ModificationOptions(true, true, true, true);
            var options = new TransformCommandOptions(copy, false, false, modification, mirrorPlane, mirrorPlaneEval);
            options.PatternOptions.CopyAsPattern = createPatterns;
            options.ReverseMoveBeamGeometry = reverseMoveBeamGeometry;
            return options;
        }
    }
}

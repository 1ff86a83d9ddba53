using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Moves, rotates or copies objects by a transform.
    /// </summary>
    /// <remarks>
    /// The move tool keeps one command for a drag: each step gives it the transform from the drag's
    /// start (Update) and applies it again, the session replacing what the last apply made. Faces
    /// are moved on their bodies (their relationships kept as the options say); bodies, curves,
    /// datums and other objects are moved whole, or copied with a copy. With a symmetric move the
    /// objects on the other side of the symmetric plane than the dragged handle move by the
    /// mirror image of the transform; with a radial move each object moves along its own radius
    /// from the radial axis. What the tool records for the journal goes into the command's
    /// initializer.
    /// </remarks>
    public partial class TransformCommand : ITransformCommand, ICommand, ICommandReplayable
    {
        private IInteractionWindow window;
        private ICollection<IEvaluation> objects = new List<IEvaluation>();
        private ICollection<IEvaluation> newSelection = new List<IEvaluation>();
        private Matrix transform = Matrix.Identity;
        private readonly Flag finalApply = new Flag(false);
        private bool aborted;

        private RadialMoveHelper.RadialMoveInformation radialMoveInformation;
        private Point3D? radialMovePoint;
        private Direction radialMoveDirection = Direction.Zero;

        private TransformCommandInitializer initializer;
        private Point3D? firstPointAlongTrajectory;
        private Point3D? pointAlongTrajectory;

        /// <summary>
        /// An empty command: Update gives it its window's context, objects and transform.
        /// </summary>
        public TransformCommand()
        {
        }

        /// <summary>
        /// An empty command in the context of a window: Update gives it its objects and transform.
        /// </summary>
        public TransformCommand(IRootContext context, IInteractionWindow window)
        {
            Argument.IsNotNull("context", context);
            Context = context;
            this.window = window;
        }

        /// <summary>
        /// Moves the objects by the transform. newSelection receives the objects moved or made.
        /// </summary>
        public TransformCommand(IInteractionWindow window, IRootContext context, ICollection<IEvaluation> objects, Matrix transform,
            ICollection<IEvaluation> newSelection, TransformCommandOptions options)
            : this(context, window)
        {
            Update(context, objects, transform, newSelection, options);
        }

        /// <summary>
        /// The move, copy and mirror settings the command runs with; a handler may change them while it runs.
        /// </summary>
        public TransformCommandOptions Options { get; set; }

        /// <summary>The context the objects are moved in.</summary>
        public IRootContext Context { get; private set; }

        /// <summary>The objects moved.</summary>
        public ICollection<IEvaluation> Objects
        {
            get { return objects; }
        }

        /// <summary>The transform from where the objects stood before the command.</summary>
        public Matrix Transform
        {
            get { return transform; }
        }

        /// <summary>True once the command has been given objects to move.</summary>
        public bool Initialized { get; private set; }

        /// <summary>The plane of a symmetric move, or null.</summary>
        public IPlane SymmetricPlane { get; private set; }

        /// <summary>The side of the symmetric plane the dragged handle is on.</summary>
        public SymmetricMoveHelper.SymmetricSide HandleSide { get; private set; }

        /// <summary>The handle the symmetric move was set up for.</summary>
        public object InteractionHandle { get; private set; }

        /// <summary>Whether objects across the symmetric plane move by the mirrored transform.</summary>
        public bool EnableSymmetricMove { get; set; }

        /// <summary>Set by the tool while a sheet metal rotation goes past half a turn.</summary>
        public bool IsRotationGreaterThanPI { get; set; }

        /// <summary>True when the last apply moved objects of a sheet metal part.</summary>
        public bool IsSheetMetalTransform { get; private set; }

        /// <summary>True when the objects are moved along their radii from a radial axis.</summary>
        public bool MoveFacesRadially
        {
            get { return radialMoveInformation != null; }
        }

        /// <summary>
        /// Takes the objects, the transform and the options the next apply moves by.
        /// </summary>
        public void Update(IRootContext context, ICollection<IEvaluation> objects, Matrix transform, ICollection<IEvaluation> newSelection,
            TransformCommandOptions options)
        {
            Argument.IsNotNull("context", context);
            Context = context;
            this.objects = objects ?? new List<IEvaluation>();
            this.newSelection = newSelection ?? new List<IEvaluation>();
            this.transform = transform ?? Matrix.Identity;
            Options = options;
            Initialized = true;
            if (initializer != null)
                initializer.Update(this.objects, this.transform, options);
        }

        /// <summary>
        /// Takes a new transform for the same objects; with updateOptions the options too.
        /// </summary>
        public void Update(Matrix transform, TransformCommandOptions options, bool updateOptions)
        {
            this.transform = transform ?? Matrix.Identity;
            if (updateOptions)
                Options = options;
            if (initializer != null)
                initializer.Update(objects, this.transform, Options);
        }

        /// <summary>
        /// Sets the plane and side of a symmetric move and the handle they were taken from.
        /// </summary>
        public void UpdateHandleSide(IPlane symmetricPlane, SymmetricMoveHelper.SymmetricSide handleSide, object interactionHandle)
        {
            SymmetricPlane = symmetricPlane;
            HandleSide = handleSide;
            InteractionHandle = interactionHandle;
        }

        /// <summary>
        /// Sets the radial axis of a radial move (null for a plain move), the point on the handle
        /// and the handle's direction that the transform is measured at.
        /// </summary>
        public void UpdateRadialMoveInformation(RadialMoveHelper.RadialMoveInformation information, Point3D? location, Direction direction)
        {
            radialMoveInformation = information;
            radialMovePoint = location;
            radialMoveDirection = direction;
            if (initializer != null)
            {
                initializer.radialMove = information != null;
                initializer.RadialMoveInformation = information;
                initializer.radialMovePoint = location ?? Point3D.Origin;
                initializer.radialMoveDirection = direction;
            }
        }

        /// <summary>
        /// Forgets the transform and the objects of the last drag: the next drag starts anew.
        /// </summary>
        public void Reset()
        {
            transform = Matrix.Identity;
            objects = new List<IEvaluation>();
            newSelection = new List<IEvaluation>();
            Initialized = false;
            IsRotationGreaterThanPI = false;
            IsSheetMetalTransform = false;
            firstPointAlongTrajectory = null;
            pointAlongTrajectory = null;
            initializer = null;
        }

        /// <summary>
        /// Records the drag: its value, the handle axis (0-2 translations, 3-5 rotations), whether it
        /// runs along a trajectory, radially or in a plane.
        /// </summary>
        public void UpdateParamsForRecord(double value, bool maintainOrientation, int handleAxis, bool noTrajectory, bool moveFacesRadially, bool isPlaneDrive)
        {
            TransformCommandInitializer record = GetRecord();
            record.distanceOrAngle = value;
            record.maintainOrientation = maintainOrientation;
            int axis = handleAxis % 3;
            bool rotate = handleAxis >= 3;
            record.handleAxis = (HandleAxis)axis;
            record.useHandleAxis = true;
            if (isPlaneDrive)
                record.moveType = axis == 0 ? MoveType.TranslateYZ : axis == 1 ? MoveType.TranslateXZ : MoveType.TranslateXY;
            else
                record.moveType = (MoveType)(rotate ? 3 + axis : axis);

            if (moveFacesRadially)
                record.MethodId = rotate ? TransformCommandMethodId.RotateRadiallyAboutAxis : TransformCommandMethodId.RadialMove;
            else if (noTrajectory)
                record.MethodId = TransformCommandMethodId.MoveAlongTrajectory;
            else if (isPlaneDrive)
                record.MethodId = TransformCommandMethodId.Translate2D;
            else
                record.MethodId = rotate ? TransformCommandMethodId.Rotate : TransformCommandMethodId.Translate;
            record.Name = rotate ? "Rotate" : "Move";
        }

        /// <summary>
        /// Records a rotation about an axis, as a revolve of faces makes it.
        /// </summary>
        public void UpdateParamsForRevolveRecord(double angle, ILine axis)
        {
            TransformCommandInitializer record = GetRecord();
            record.distanceOrAngle = angle;
            record.revolveAxisLine = axis;
            record.MethodId = TransformCommandMethodId.Rotate;
            record.Name = "Rotate";
        }

        /// <summary>Records whether the user set the move's direction, and from what.</summary>
        public void UpdateUserSetDirectionInfoForRecord(bool userSetDirection, ICollection<IEvaluation> userSetDirectionEvals)
        {
            TransformCommandInitializer record = GetRecord();
            record.userSetDirection = userSetDirection;
            record.UserSetDirectionEvals = userSetDirectionEvals ?? new List<IEvaluation>();
        }

        /// <summary>Records the secondary selection (a trajectory, a direction, a radial axis).</summary>
        public void UpdateSecondarySelectionForRecord(ICollection<IEvaluation> secondarySelection)
        {
            TransformCommandInitializer record = GetRecord();
            record.secondarySelection = secondarySelection == null ? new List<IEvaluation>() : new List<IEvaluation>(secondarySelection);
            record.directionMatch = record.secondarySelection.Count > 0;
            UpdateAlongParam();
        }

        /// <summary>Records the object the move handle was anchored to, or null.</summary>
        public void UpdateAnchorEvalForRecord(IEvaluation anchorEval)
        {
            TransformCommandInitializer record = GetRecord();
            record.anchorEval = anchorEval;
            record.useAnchor = anchorEval != null;
            record.useObjects = anchorEval == null;
        }

        /// <summary>Records the frame of the move handle.</summary>
        public void UpdateFrameForRecord(Frame frame)
        {
            GetRecord().frame = frame;
        }

        /// <summary>The point a move along a trajectory started at.</summary>
        public void UpdateFirstPointForAlongTrajectory(Point3D point)
        {
            firstPointAlongTrajectory = point;
        }

        /// <summary>The point a move along a trajectory has got to.</summary>
        public void UpdatePointForAlongTrajectory(Point3D point)
        {
            pointAlongTrajectory = point;
            UpdateAlongParam();
        }

        /// <summary>
        /// Applies made within the block are the final one of a drag (the move tool's driven
        /// drags).
        /// </summary>
        public IDisposable FinalApplyBlock()
        {
            return new SetFlag(finalApply, true);
        }

        /// <summary>
        /// Ends a drag: what the last apply made is the result, and the record takes the final
        /// transform.
        /// </summary>
        public void FinalApply()
        {
            using (FinalApplyBlock())
            {
                if (initializer != null)
                    initializer.Update(objects, transform, Options);
            }
        }

        /// <summary>
        /// True when the faces look like one feature of a body that a pattern could repeat: all
        /// on one body, not all of its faces.
        /// </summary>
        public static bool IsSelectionPatternableHeuristic(ICollection<INominalFace> faces)
        {
            if (faces == null || faces.Count == 0)
                return false;
            INominalBody body = faces.First().Parent;
            if (body == null || faces.Any(f => f.IsDeleted || f.Parent != body))
                return false;
            return faces.Count < body.Faces.Count;
        }

        #region ICommand Members

        public string Name
        {
            get { return initializer != null && initializer.MethodId == TransformCommandMethodId.Rotate ? "Rotate" : "Move"; }
        }

        public bool IsAborted
        {
            get { return aborted; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            newSelection.Clear();
            IsSheetMetalTransform = false;
            if (!Initialized || objects.Count == 0)
                return;

            TransformCommandOptions options = Options ?? new TransformCommandOptions();
            bool copy = options.MakeCopy;
            var faceTransforms = new Dictionary<INominalBody, ICollection<KeyValuePair<INominalFace, Matrix>>>();

            foreach (IEvaluation eval in objects)
            {
                if (eval == null || eval.IsDeleted)
                    continue;
                Matrix world = GetTransformFor(eval);
                IEvaluation master = Occurrence.GetMaster(eval);
                Matrix masterTransform = ToMaster(eval, world);

                var face = master as INominalFace;
                if (face != null)
                {
                    ICollection<KeyValuePair<INominalFace, Matrix>> list;
                    if (!faceTransforms.TryGetValue(face.Parent, out list))
                        faceTransforms.Add(face.Parent, list = new List<KeyValuePair<INominalFace, Matrix>>());
                    list.Add(new KeyValuePair<INominalFace, Matrix>(face, masterTransform));
                    continue;
                }

                var body = master as INominalBody;
                if (body != null && copy)
                {
                    ISolidBody copied = body.Form.Body.Copy();
                    copied.Transform(masterTransform);
                    newSelection.Add(NominalBody.Create(body.Parent, copied));
                    continue;
                }

                if (copy)
                    continue;
                var transformable = master as ITransformable;
                if (transformable == null)
                    throw CommandException.Create(Name, eval);
                transformable.Transform(masterTransform);
                newSelection.Add(eval);
                NoteSheetMetal(master);
            }

            foreach (KeyValuePair<INominalBody, ICollection<KeyValuePair<INominalFace, Matrix>>> pair in faceTransforms)
            {
                ICollection<INominalBody> additionalBodies;
                ModificationResult result = FaceRelationship.TransformFaces(pair.Key, options, pair.Value, out additionalBodies);
                if (!result.Success)
                    throw CommandException.Create(Name, pair.Key);
                foreach (KeyValuePair<INominalFace, Matrix> moved in pair.Value)
                {
                    if (!moved.Key.IsDeleted)
                        newSelection.Add(moved.Key);
                }
                foreach (INominalBody additional in additionalBodies)
                    newSelection.Add(additional);
                NoteSheetMetal(pair.Key);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
            if (!succeeded)
                aborted = true;
        }

        #endregion

        #region ICommandReplayable Members

        public IHasExecutableCommand StartExecutableCommand()
        {
            initializer = new TransformCommandInitializer(window, objects, transform, newSelection, Options);
            initializer.RadialMoveInformation = radialMoveInformation;
            initializer.radialMove = radialMoveInformation != null;
            initializer.radialMovePoint = radialMovePoint ?? Point3D.Origin;
            initializer.radialMoveDirection = radialMoveDirection;
            return initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return initializer;
        }

        #endregion

        /// <summary>
        /// The record of the command, made when first needed.
        /// </summary>
        private TransformCommandInitializer GetRecord()
        {
            if (initializer == null)
                StartExecutableCommand();
            return initializer;
        }

        /// <summary>
        /// The world transform one object moves by: the mirror image of the transform for an
        /// object across the symmetric plane from the handle, a move along the object's own radius
        /// for a radial move, else the transform.
        /// </summary>
        private Matrix GetTransformFor(IEvaluation eval)
        {
            if (radialMoveInformation != null && radialMovePoint.HasValue && radialMoveDirection != Direction.Zero)
            {
                Point3D center = GetCenter(eval);
                Direction? radius = radialMoveInformation.GetRadialDirection(center);
                if (radius.HasValue)
                {
                    double distance = Vector.Dot(transform * radialMovePoint.Value - radialMovePoint.Value, radialMoveDirection.UnitVector);
                    return Matrix.CreateTranslation(distance * radius.Value.UnitVector);
                }
            }

            if (EnableSymmetricMove && SymmetricPlane != null && HandleSide != SymmetricMoveHelper.SymmetricSide.None)
            {
                SymmetricMoveHelper.SymmetricSide side = SymmetricMoveHelper.GetSymmetricSideOfPoint(GetCenter(eval), SymmetricPlane);
                if (side != SymmetricMoveHelper.SymmetricSide.None && side != HandleSide)
                {
                    Matrix mirror = Matrix.CreateMirror(SymmetricPlane);
                    return mirror * transform * mirror;
                }
            }
            return transform;
        }

        /// <summary>A world transform as its master sees it.</summary>
        private static Matrix ToMaster(IEvaluation eval, Matrix world)
        {
            Matrix fromMaster = TransformOcc.GetTransformFromMaster(eval);
            if (fromMaster == Matrix.Identity)
                return world;
            return fromMaster.Inverse * world * fromMaster;
        }

        private static Point3D GetCenter(IEvaluation eval)
        {
            var bounded = eval as IBounded;
            Box box = bounded == null ? Box.Empty : bounded.GetBoundingBox(Matrix.Identity);
            return box.IsEmpty ? Point3D.Origin : box.Center;
        }

        private void NoteSheetMetal(IEvaluation master)
        {
            IPart part = master.GetParent<IPart>();
            if (part != null && SheetMetalBehavior.GetBehavior(part) != null)
                IsSheetMetalTransform = true;
        }

        /// <summary>
        /// The recorded proportion of the trajectory the move has gone along: from the trajectory's
        /// start to the point reached, over its length.
        /// </summary>
        private void UpdateAlongParam()
        {
            if (initializer == null || !pointAlongTrajectory.HasValue || initializer.secondarySelection == null)
                return;
            IList<ITrimmedCurve> curves = PullHelper.GetCurvesFromSelection(initializer.secondarySelection.OfType<ISegment>());
            double total = curves.Sum(c => c.Length);
            if (curves.Count == 0 || total <= 0)
                return;

            double before = 0;
            double best = double.MaxValue;
            double along = 0;
            foreach (ITrimmedCurve curve in curves)
            {
                ICurveEvaluation projection = curve.ProjectPointToCurve(pointAlongTrajectory.Value);
                double distance = (projection.Point - pointAlongTrajectory.Value).Magnitude;
                if (distance < best)
                {
                    best = distance;
                    Interval interval = curve.Interval;
                    double proportion = interval.Span > 0 ? (projection.Param - interval.Start) / interval.Span : 0;
                    along = before + proportion * curve.Length;
                }
                before += curve.Length;
            }
            initializer.alongParam = along / total;
        }

        /// <summary>
        /// A pattern generator over a given list of member transforms, in no regular arrangement:
        /// member i is placed by transform i (the template's own, usually the identity, first).
        /// </summary>
        public class JumbledPatternGenerator : IPatternGenerator
        {
            private readonly IList<Matrix> transforms;

            public JumbledPatternGenerator(IList<Matrix> transforms)
            {
                Argument.IsNotNull("transforms", transforms);
                this.transforms = transforms;
            }

            public IList<Matrix> Transforms
            {
                get { return transforms; }
            }
        }
    }
}

/*
 * Builds and drives the single callout dimension for editing a rotating-wall boundary condition's
 * rotational velocity vector and rotation origin. Update takes the geometry the condition applies
 * to, from an evaluation, a stored selection, a component or the condition's own evaluations. From
 * it, Update finds a body, face or mesh point and derives a default vector, magnitude, origin and
 * start point. A value already stored on a live condition then replaces the derived vector and
 * magnitude, and Update creates the dimension. SetValue applies edits from the dimension's fields
 * to the shared vector and origin state. On Enter or Return, if either one changed, it raises
 * ValueChanged with the old and new pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevComponents.DotNetBar;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SpecialResultsFoundation.Commands;
using OblaLio.UserInterface;
using IPart = OblaLio.IPart;

namespace OblaLio.UserInterface
{
    class SpecialResultsRotatingWallDimensioningScheme : SrMultiFieldDimensioningScheme
    {
        /// <summary>
        /// An origin chosen by the user. It counts as custom only when it both has a value and is
        /// set, and it then replaces every derived origin.
        /// </summary>
        private Point3D? selectedOrigin;

        /// <summary>
        /// Raised only by SetValue, with the previous and new (vector, origin) pairs.
        /// </summary>
        public EventHandler<ValueChangedEventArgs<Tuple<Vector, Point3D?>>> ValueChanged;

        public SpecialResultsRotatingWallDimensioningScheme(RootUIObject rootObject, Point3D? startPoint, Point3D? selectedOrigin, Vector? currentVector, double? magnitudeIn, Vector lastNoneZeroVector)
            : base(rootObject, BoundaryConditionType.RotatingWall, startPoint, currentVector, magnitudeIn, lastNoneZeroVector)
        {
            this.selectedOrigin = selectedOrigin;
        }

        public bool HasCustomOrigin => selectedOrigin.HasValue && selectedOrigin.Value.IsSet;

        public Vector RotationalVelocity => vector;

        private IRotatingWallCondition Bc => (IRotatingWallCondition)bc;

        public override bool Update(bool expand)
        {
            // Re-runs with the current condition and distance but no evaluation, so the geometry
            // is taken from the condition's first evaluation.
            return Update(null, Bc, distance, expand);
        }

        public override bool Update(IEvaluation evalIn, INominalBoundaryCondition bcIn, double distanceIn, bool expand)
        {
            eval = evalIn;
            bc = bcIn;
            distance = distanceIn;
            expanded = expand;

            // With no evaluation given, a live condition's first evaluation supplies the geometry.
            if (eval == null && NominalHelper.IsAlive(bc) && bc.Evals.Any())
                eval = bc.Evals.FirstOrDefault();

            var face = eval as INominalFace;
            var meshPoint = eval as IMeshPoint;
            var body = eval as INominalBody;
            var mesh = eval as IMesh;
            var comp = eval as IComponent;

            var storedSelection = eval as IStoredSelection;

            var currentPart = CurrentPartHelper.GetCurrentPart(InteractionWindow.ActiveWindow);
            var currentSolution = MainForm.Instance.SpecialResults.SolutionManager.CurrentSolution;

            // Without an explicit magnitude, the last non-zero vector's magnitude is used as the
            // default length.
            magnitude = magnitudeIn ?? lastNoneZeroVector.Magnitude;


            bool Predicate(IEvaluation e) => e is INominalBody;
            bool Predicate2(IEvaluation e) => e is IMesh;
            bool Predicate3(IEvaluation e) => e is INominalFace;
            bool Predicate4(IEvaluation e) => e is IMeshPoint;

            //filter by type of selected item
            if (storedSelection != null)
            {
                // Only one variable is replaced from the stored selection, in priority order:
                // body, then mesh, then face, then mesh point.
                var evalArray = storedSelection.GetSelection(SelectionBucket.Primary);
                if (evalArray.Any(Predicate))
                    body = evalArray.OfType<INominalBody>().FirstOrDefault();
                else if (evalArray.Any(Predicate2))
                    mesh = evalArray.OfType<IMesh>().FirstOrDefault();
                else if (evalArray.Any(Predicate3))
                    face = evalArray.OfType<INominalFace>().FirstOrDefault();
                else if (evalArray.Any(Predicate4))
                    meshPoint = evalArray.OfType<IMeshPoint>().FirstOrDefault();
            }

            //if part is selected -> apply on all solid surface faces of part
            if (comp != null)
            {
                //if part has solid bodies
                body = comp.SourceOccurrence.GetChildren<INominalBody>().FirstOrDefault();
                // A component replaces all four variables with the first child of each type. The
                // later branches still prefer a body over a face over a mesh point.
                mesh = comp.SourceOccurrence.GetChildren<IMesh>().FirstOrDefault();
                //if part is surface shell
                face = comp.SourceOccurrence.GetChildren<INominalFace>().FirstOrDefault();
                meshPoint = comp.SourceOccurrence.GetChildren<IMeshPoint>().FirstOrDefault();
            }

            //if complete mesh is selected apply on complete mesh by creating meshpoint from mesh
            if (mesh != null && meshPoint == null)
            {
                // A whole mesh becomes a mesh point covering every face index; a mesh of 3 faces
                // gives indices 0, 1, 2.
                var connectedMesh = ((BodyDisplay)GraphicsSceneContext.GetMeshDisplay(mesh)).ConnectedMesh;
                var array = new int[connectedMesh.Faces.Count];
                for (var i = 0; i < connectedMesh.Faces.Count; i++)
                    array[i] = i;
                meshPoint = MeshPoint.Create(mesh, array);
            }
            ICollection<IEvaluation> evals;
            IInteractionWindow w;

            if (body != null)
            {
                // For a body, the default vector is the negated normal of its first face, scaled
                // by magnitude. The origin defaults to the body's bounding-box centre.
                var modelerFace = body.Faces.First().ModelerFace;

                if (currentVector.HasValue)
                    vector = currentVector.Value;
                else
                    vector = -FaceGeometry.Normal(modelerFace).UnitVector * magnitude;

                // A zero vector has no direction, so the last non-zero vector is kept as the
                // fallback that a later magnitude edit can scale.
                defaultVector = vector.Direction.IsZero ? lastNoneZeroVector : vector;

                magnitude = vector.Magnitude;

                origin = HasCustomOrigin ? selectedOrigin.Value : body.GetBoundingBox(OblaLio.Geometry.Matrix.Identity).Center;

                if (!startPoint.HasValue)
                    startPoint = origin;
            }
            else if (face != null)
            {

                // The bounding box collects every item selected in the active window. With no
                // window, the selection is empty and the box stays empty.
                var boxFaces = Box.Empty;
                evals = Collections.EmptyCollection<IEvaluation>.Default;

                w = InteractionWindow.ActiveWindow;
                if (w != null)
                {
                    evals = w.RootContext.Selection;
                    foreach (var item in evals)
                    {
                        boxFaces += MeasureHelper.GetBoundingBoxFromEvaluation(item, OblaLio.Geometry.Matrix.Identity);
                    }
                }


                var modelerFace = face.ModelerFace;

                ILine axisOfRevolution = null;
                // For a face of revolution, such as a cylinder, the default vector runs along its
                // axis; other faces use the negated face normal.
                var isCyl = FaceGeometry.TryGetAxisOfRevolution(modelerFace, out axisOfRevolution);

                if (currentVector.HasValue)
                    vector = currentVector.Value;
                else if (isCyl)
                    vector = axisOfRevolution.Direction * magnitude;
                else
                    vector = -FaceGeometry.Normal(modelerFace).UnitVector * magnitude;

                defaultVector = vector.Direction.IsZero ? lastNoneZeroVector : vector;

                magnitude = vector.Magnitude;

				// With several selected items the origin is the centre of their joint box,
				// otherwise the face midpoint. A single revolved face instead projects its box
				// centre onto the axis, and a custom origin overrides both.
				origin = evals.Count > 1 ? boxFaces.Center : FaceGeometry.MidPoint(modelerFace);
                if (HasCustomOrigin)
                    origin = selectedOrigin.Value;
                else if (isCyl && evals.Count == 1)
                    origin = axisOfRevolution.ProjectPoint(face.GetBoundingBox(OblaLio.Geometry.Matrix.Identity).Center).Point;

                if (!startPoint.HasValue)
                    startPoint = origin;
            }

            else if (meshPoint != null)
            {
                // The mesh-point normal is negated for the default direction. A given current
                // vector keeps its own direction, but its length is replaced by the current
                // magnitude.
                var normalVector = ModifyBoundaryConditionVectorValueCommand.GetMeshPointNormal(meshPoint, out var box);
                var vectorDirection = -normalVector.Direction;

                if (currentVector.HasValue)
                {
                    normalVector = currentVector.Value;
                    vectorDirection = normalVector.Direction;
                }
                // A zero direction falls back to the last non-zero vector's unit direction.
                defaultVector = vector = (vectorDirection.IsZero ? lastNoneZeroVector.Direction.UnitVector : vectorDirection.UnitVector) * magnitude;

                magnitude = vector.Magnitude;

                origin = HasCustomOrigin ? selectedOrigin.Value : box.Center;

                if (!startPoint.HasValue)
                    startPoint = origin;
            }

            if (NominalHelper.IsAlive(bc))
            {
                // A NaN X component marks the stored vector as unset. Otherwise the stored
                // magnitude always wins, and the stored vector is used unless a current vector was
                // passed in.
                if (!double.IsNaN(bc.VectorValue.X))
                {
                    magnitude = bc.VectorValue.Magnitude;
                    vector = currentVector ?? bc.VectorValue;
                    if (!vector.Direction.IsZero)
                        defaultVector = vector;
                }
            }

            // Old dimensions are removed before the start-point check, so a failed update leaves
            // none behind.
            RemoveAllDimensions();

            // No start point means no geometry was resolved and none was passed in, so no
            // dimension is made and the method returns false.
            if (!startPoint.HasValue)
                return false;

            dimension = SpecialResultsRotatingWallDimension.Create(this, rootObject, new ShortestDistanceUIDimensionGeometry(startPoint.Value), expand);
            dimension.IsInformational = false;
            var directionZAxis = InteractionWindow.ActiveWindow.ActiveView.ScreenDirZ;
            var directionPerpendicular = directionZAxis.ArbitraryPerpendicular;
            // The callout is placed 45 pixels from the start point, along a direction
            // perpendicular to the screen's Z axis, so it lies beside the point in the screen
            // plane. At a pixel size of 0.1, that offset is 4.5 units.
            dimension.TargetPoint = startPoint.Value + InteractionWindow.ActiveWindow.ActiveView.PixelSize * 45 * directionPerpendicular;
            dimension.DrawRuler = false;
            dimension.IsCalloutDimension = true;

            AddDimension(dimension);

            return true;
        }

        /// <summary>
        /// When the dimension shows the vector, fields 0 to 2 edit the vector's X, Y and Z and
        /// fields 3 to 5 edit the origin's coordinates. Otherwise only field 0, the magnitude, is
        /// editable.
        /// </summary>
        protected override void SetValue(object sender, UIDimension.DimensionChangedEventArgs e)
        {
            if (!(sender is SpecialResultsRotatingWallDimension dim))
                return;

            // The values before the edit are kept to detect whether anything changed and to serve
            // as the old value in the event.
            var currentVector = vector;
            var currentOrigin = origin;
            var newMagnitude = magnitude;
            var x = vector.X;
            var y = vector.Y;
            var z = vector.Z;
            var xCoord = origin.X;
            var yCoord = origin.Y;
            var zCoord = origin.Z;
            if (dim.ShowVector)
            {
                if (e.FieldIndex == 0)
                {
                    x = e.NewValue;
                    vector = new Vector(x, currentVector.Y, currentVector.Z);
                }

                else if (e.FieldIndex == 1)
                {
                    y = e.NewValue;
                    vector = new Vector(currentVector.X, y, currentVector.Z);
                }

                else if (e.FieldIndex == 2)
                {
                    z = e.NewValue;
                    vector = new Vector(currentVector.X, currentVector.Y, z);
                }

                else if (e.FieldIndex == 3)
                {
                    xCoord = e.NewValue;
                    origin = new Point3D(xCoord, currentOrigin.Y, currentOrigin.Z);
                }

                else if (e.FieldIndex == 4)
                {
                    yCoord = e.NewValue;
                    origin = new Point3D(currentOrigin.X, yCoord, currentOrigin.Z);
                }

                else if (e.FieldIndex == 5)
                {
                    zCoord = e.NewValue;
                    origin = new Point3D(currentOrigin.X, currentOrigin.Y, zCoord);
                }
            }

            else
            {
                if (e.FieldIndex == 0)
                {
                    newMagnitude = e.NewValue;
                    // A zero vector has no direction to scale. The live condition's stored
                    // direction is used when present, else the default vector's direction. For
                    // example, a magnitude of 5 with a stored direction of (0,0,1) gives (0,0,5).
                    if (vector.Direction.IsZero)
                    {
                        if (NominalHelper.IsAlive(bc) && bc.VectorDirection != null)
                            vector = newMagnitude * bc.VectorDirection.Value;
                        else
                            vector = newMagnitude * defaultVector.Direction;
                    }
                    else
                        vector = newMagnitude * currentVector.Direction;
                }
            }

            // The vector and origin fields are already updated at this point, so a result other
            // than Enter or Return keeps the edited value without raising the event.
            EditResult = e.Result;

            if (e.Result != SnapEditFormResult.Enter && e.Result != SnapEditFormResult.Return)
                return;
            if (vector == currentVector)
            {
                // Two unset origins count as equal, so the event is raised only when the vector or
                // the origin actually differs.
                if ((!origin.IsSet && !currentOrigin.IsSet) || (origin.IsSet && currentOrigin.IsSet && origin.Equals(currentOrigin)))
                    return;
            }
            // The edited field index is recorded together with the committed change.
            valueChangedIndex = e.FieldIndex;
            ValueChangedEventArgs<Tuple<Vector, Point3D?>> args =
                new ValueChangedEventArgs<Tuple<Vector, Point3D?>>(new Tuple<Vector, Point3D?>(currentVector, currentOrigin), new Tuple<Vector, Point3D?>(vector, origin));

            if (ValueChanged != null)
                ValueChanged(this, args);
        }
    }
}

/*
 * Builds the on-screen callout dimension used to edit a boundary condition's vector value. Update
 * first settles which geometry the condition refers to: the given evaluation, the condition's
 * first evaluation, or the contents of a stored selection or a component. It then derives the
 * vector, default vector, magnitude and origin from that geometry, with a live stored vector on
 * the condition taking precedence. Finally it replaces earlier dimensions with one anchored at the
 * start point. SetValue takes edits made in the dimension's fields, either per component or as a
 * magnitude only, and raises ValueChanged when an accepted edit changes the vector.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio;
using OblaLio.UserInterface;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UICommands;
using System.Windows;
using Vector = OblaLio.Geometry.Vector;

namespace OblaLio.UserInterface
{
    internal class SpecialResultsVectorDimensioningScheme : SrMultiFieldDimensioningScheme
    {
        /// <summary>
        /// Raised by SetValue with the old and new vectors after an accepted edit that changed the
        /// value.
        /// </summary>
        public EventHandler<ValueChangedEventArgs<Vector>> ValueChanged;
        public SpecialResultsVectorDimensioningScheme(RootUIObject rootObject, BoundaryConditionType dimensionSchemeType, Point3D? startPoint, Vector? currentVector, double? magnitudeIn, Vector lastNoneZeroVector)
            : base(rootObject, dimensionSchemeType, startPoint, currentVector, magnitudeIn, lastNoneZeroVector)
        {
        }

        /// <summary>
        /// Rebuilds the dimension from the evaluation, condition and distance stored by the last
        /// full Update.
        /// </summary>
        public override bool Update(bool expand)
        {
            return Update(eval, bc, distance, expand);
        }

        public override bool Update(IEvaluation evalIn, INominalBoundaryCondition editBc, double distanceIn, bool expand)
        {
            // These are stored first so that the parameterless overload can repeat the call later.
            eval = evalIn;
            bc = editBc;
            distance = distanceIn;
            expanded = expand;
            if (eval == null && NominalHelper.IsAlive(bc) && bc.Evals.Any())
            {
                eval = bc.Evals.FirstOrDefault();
            }
            INominalFace face = eval as INominalFace;
            IMeshPoint point = eval as IMeshPoint;
            INominalBody body = eval as INominalBody;
            IMesh mesh = eval as IMesh;
            IComponent comp = eval as IComponent;
            IStoredSelection storedSelection = eval as IStoredSelection;
            CurrentPartHelper.GetCurrentPart((IHostWindow)InteractionWindow.ActiveWindow);
            _ = MainForm.Instance.SpecialResults.SolutionManager.CurrentSolution;
            // Falls back to the last non-zero vector's length. For example, with no magnitude
            // given and a last vector of (3,4,0), the magnitude is 5.
            magnitude = magnitudeIn.HasValue ? magnitudeIn.GetValueOrDefault() : lastNoneZeroVector.Magnitude;
            // Only the first matching kind is taken, in the order body, mesh, face, then point,
            // and only the first element of that kind.
            if (storedSelection != null)
            {
                ICollection<IEvaluation> storedSelection2 = storedSelection.GetSelection(SelectionBucket.Primary);
                if (storedSelection2.Any((IEvaluation e) => e is INominalBody))
                {
                    body = storedSelection2.OfType<INominalBody>().FirstOrDefault();
                }
                else if (storedSelection2.Any((IEvaluation e) => e is IMesh))
                {
                    mesh = storedSelection2.OfType<IMesh>().FirstOrDefault();
                }
                else if (storedSelection2.Any((IEvaluation e) => e is INominalFace))
                {
                    face = storedSelection2.OfType<INominalFace>().FirstOrDefault();
                }
                else if (storedSelection2.Any((IEvaluation e) => e is IMeshPoint))
                {
                    point = storedSelection2.OfType<IMeshPoint>().FirstOrDefault();
                }
            }
            // A component overwrites all four candidates with the first child of each kind from
            // its occurrence, and any of them may be null.
            if (comp != null)
            {
                body = comp.SourceOccurrence.GetChildren<INominalBody>().FirstOrDefault();
                mesh = comp.SourceOccurrence.GetChildren<IMesh>().FirstOrDefault();
                face = comp.SourceOccurrence.GetChildren<INominalFace>().FirstOrDefault();
                point = comp.SourceOccurrence.GetChildren<IMeshPoint>().FirstOrDefault();
            }
            // A mesh with no point becomes a mesh point covering every face index, so it is
            // handled by the point branch below. For example, three faces give [0,1,2]. A body
            // still takes precedence.
            if (mesh != null && point == null)
            {
                ConnectedMesh connectedMesh = ((BodyDisplay)GraphicsSceneContext.GetMeshDisplay(mesh)).ConnectedMesh;
                int[] array = new int[connectedMesh.Faces.Count];
                for (int i = 0; i < connectedMesh.Faces.Count; i++)
                {
                    array[i] = i;
                }
                point = MeshPoint.Create(mesh, array);
            }
            // Precedence is body, then face, then point, and only one branch runs. Of a body, only
            // its first face supplies the normal.
            if (body != null)
            {
                IFace modelerFace2 = ((IDesignFace)body.Faces.First()).ModelerFace;
                if (currentVector.HasValue)
                {
                    vector = currentVector.Value;
                }
                else if (dimensionSchemeType == BoundaryConditionType.PressureSetBc && !magnitudeIn.HasValue)
                {
                    vector = Vector.Zero;
                }
                else
                {
                    // Points against the face normal. For example, a normal of (0,0,1) with
                    // magnitude 2 gives (0,0,-2).
                    vector = -FaceGeometry.Normal(modelerFace2).UnitVector * magnitude;
                }
                // A zero vector leaves the default on the last non-zero vector, so that
                // magnitude-only edits still have a direction to scale.
                defaultVector = (vector.Direction.IsZero ? lastNoneZeroVector : vector);
                magnitude = vector.Magnitude;
                origin = body.GetBoundingBox(Matrix.Identity).Center;
                if (!startPoint.HasValue)
                {
                    startPoint = origin;
                }
            }
            else if (face != null)
            {
                // The combined box covers everything selected in the active window. It is used for
                // the origin when a rotating wall spans several items.
                Box box = Box.Empty;
                ICollection<IEvaluation> collection = OblaLio.Collections.EmptyCollection<IEvaluation>.Default;
                IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
                if (activeWindow != null)
                {
                    collection = activeWindow.RootContext.Selection;
                    foreach (IEvaluation item in collection)
                    {
                        box += MeasureHelper.GetBoundingBoxFromEvaluation(item, Matrix.Identity);
                    }
                }
                IFace modelerFace = ((IDesignFace)face).ModelerFace;
                ILine line = null;
                // Only a rotating wall on a face with an axis of revolution uses the axis
                // direction instead of the normal.
                bool rotatingWallAxis = dimensionSchemeType == BoundaryConditionType.RotatingWallBc && FaceGeometry.TryGetAxisOfRevolution(modelerFace, out line);
                if (currentVector.HasValue)
                {
                    vector = currentVector.Value;
                }
                else if (dimensionSchemeType == BoundaryConditionType.PressureSetBc && !magnitudeIn.HasValue)
                {
                    vector = Vector.Zero;
                }
                else if (rotatingWallAxis)
                {
                    vector = line.Direction * magnitude;
                }
                else
                {
                    vector = -FaceGeometry.Normal(modelerFace).UnitVector * magnitude;
                }
                defaultVector = (vector.Direction.IsZero ? lastNoneZeroVector : vector);
                magnitude = vector.Magnitude;
                origin = (((dimensionSchemeType == BoundaryConditionType.RotatingWallBc && collection.Count > 1) ? box.Center : FaceGeometry.MidPoint(modelerFace)));
                // Because rotatingWallAxis already implies a rotating wall, the origin is
                // projected onto the axis only when exactly one item is selected.
                if (rotatingWallAxis && (dimensionSchemeType != BoundaryConditionType.RotatingWallBc || collection.Count == 1))
                {
                    origin = line.ProjectPoint(origin).Point;
                }
                if (!startPoint.HasValue)
                {
                    startPoint = origin;
                }
            }
            else if (point != null)
            {
                Box boundingBoxFromMeshPoint;
                Vector meshPointNormal = OblaLio.SpecialResultsFoundation.Commands.ModifyBoundaryConditionVectorValueCommand.GetMeshPointNormal(point, out boundingBoxFromMeshPoint);
                Direction direction = -meshPointNormal.Direction;
                if (currentVector.HasValue)
                {
                    meshPointNormal = currentVector.Value;
                    direction = meshPointNormal.Direction;
                }
                // Only the direction comes from the normal or from currentVector; the length is
                // the magnitude. For example, a currentVector of (0,0,4) with magnitude 2 gives
                // (0,0,2).
                defaultVector = (vector = (direction.IsZero ? lastNoneZeroVector.Direction.UnitVector : direction.UnitVector) * magnitude);
                magnitude = vector.Magnitude;
                origin = boundingBoxFromMeshPoint.Center;
                if (!startPoint.HasValue)
                {
                    startPoint = origin;
                }
                // For a pressure set with no magnitude given, only the default becomes zero, and
                // the computed vector is kept.
                if (dimensionSchemeType == BoundaryConditionType.PressureSetBc && !magnitudeIn.HasValue)
                {
                    defaultVector = Vector.Zero;
                }
            }
            // A NaN X component is treated as meaning the condition has no stored vector.
            // Otherwise the stored vector, or currentVector when given, replaces what the geometry
            // produced.
            if (NominalHelper.IsAlive(bc) && !double.IsNaN(bc.VectorValue.X))
            {
                // A stored value on a non-vector condition type ends the update with false, before
                // any dimension is built.
                if (!NominalBoundaryCondition.IsVectorBCType(dimensionSchemeType))
                {
                    return false;
                }
                magnitude = (currentVector.HasValue ? currentVector.Value.Magnitude : bc.VectorValue.Magnitude);
                vector = (currentVector.HasValue ? currentVector.GetValueOrDefault() : bc.VectorValue);
                if (!vector.Direction.IsZero)
                {
                    defaultVector = vector;
                }
            }
            // Old dimensions are removed before the start point check, so a false return here
            // leaves no dimension shown.
            RemoveAllDimensions();
            // The start point is still empty when no body, face or point could be resolved.
            if (!startPoint.HasValue)
            {
                return false;
            }
            dimension = SpecialResultsVectorDimension.Create(this, rootObject, new ShortestDistanceUIDimensionGeometry(startPoint.Value), expand);
            dimension.IsInformational = false;
            // The target point lies 45 pixels from the start, along a direction perpendicular to
            // the screen's Z axis. It therefore sits in the screen plane at a fixed on-screen
            // distance at any zoom.
            Direction direction2 = ((IHostWindow)InteractionWindow.ActiveWindow).ActiveView.ScreenDirZ;
            Direction direction3 = direction2.ArbitraryPerpendicular;
            dimension.TargetPoint = startPoint.Value + ((IHostWindow)InteractionWindow.ActiveWindow).ActiveView.PixelSize * 45.0 * direction3;
            dimension.DrawRuler = false;
            dimension.IsCalloutDimension = true;
            AddDimension(dimension);
            return true;
        }

        /// <summary>
        /// In vector mode, fields 0 to 2 replace x, y or z, and any other index leaves the vector
        /// unchanged. In magnitude mode, only field 0 changes the length.
        /// </summary>
        protected override void SetValue(object sender, UIDimension.DimensionChangedEventArgs e)
        {
            SpecialResultsVectorDimension specialResultsVectorDimension = sender as SpecialResultsVectorDimension;
            if (specialResultsVectorDimension == null)
            {
                return;
            }
            Vector oldValue = vector;
            double newMagnitude = magnitude;
            double x = vector.X;
            double y = vector.Y;
            double z = vector.Z;
            if (specialResultsVectorDimension.ShowVector)
            {
                switch (e.FieldIndex)
                {
                    case 0:
                        x = e.NewValue;
                        vector = new Vector(x, oldValue.Y, oldValue.Z);
                        break;
                    case 1:
                        y = e.NewValue;
                        vector = new Vector(oldValue.X, y, oldValue.Z);
                        break;
                    case 2:
                        z = e.NewValue;
                        vector = new Vector(oldValue.X, oldValue.Y, z);
                        break;
                }
            }
            else
            {
                if (e.FieldIndex == 0)
                {
                    newMagnitude = e.NewValue;
                }
                // The direction comes first from the current vector, then from the condition's own
                // direction, then from the default or last non-zero vector. For example, a vector
                // of (0,0,-2) with a new magnitude of 5 gives (0,0,-5).
                if (!vector.Direction.IsZero)
                {
                    vector = newMagnitude * oldValue.Direction;
                }
                else if (NominalHelper.IsAlive(bc) && bc.VectorDirection.HasValue)
                {
                    vector = newMagnitude * bc.VectorDirection.Value;
                }
                else
                {
                    vector = newMagnitude * (defaultVector.Direction.IsZero ? lastNoneZeroVector.Direction : defaultVector.Direction);
                }
            }
            // The edit result is recorded even when no event follows.
            EditResult = e.Result;
            // Only Default and CreateMultiple results notify listeners, and only when the vector
            // actually differs from its previous value.
            if ((e.Result == SnapEditFormResult.Default || e.Result == SnapEditFormResult.CreateMultiple) && (!(vector == oldValue)))
            {
                // The handler is copied to a local before invoking, and the edited field index is
                // stored for listeners to read.
                EventHandler<ValueChangedEventArgs<Vector>> eventHandler = ValueChanged;
                ValueChangedEventArgs<Vector> e2 = new ValueChangedEventArgs<Vector>(oldValue, vector);
                valueChangedIndex = e.FieldIndex;
                eventHandler?.Invoke(this, e2);
            }
        }
    }
}

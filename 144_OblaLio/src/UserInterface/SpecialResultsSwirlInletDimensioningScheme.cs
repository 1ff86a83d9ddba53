/*
 * Shows a callout dimension for a swirl velocity inlet that carries a vector, a velocity and an
 * origin, and reports edits made to it. Update resolves the selected entity (face, body, mesh,
 * mesh point, stored selection or component) into a vector, magnitude, origin and start point. It
 * lets a live boundary condition override the vector, then recreates one
 * SpecialResultsSwirlInletDimension placed beside the start point. SetValue receives field edits
 * from that dimension, updates the matching part of the state, and raises ValueChanged with old
 * and new (vector, velocity, origin) tuples. SetValue relies on the state that Update sets.
 */
using System.Linq;
using System;

using OblaLio;
using OblaLio.UserInterface;
using OblaLio.Geometry;
using OblaLio.Modeler;

using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    // Displays a SpecialResultsSwirlInletDimension and handles edits to it.

    [System.Runtime.InteropServices.ComVisible(false)]
    internal class SpecialResultsSwirlInletDimensioningScheme : SrMultiFieldDimensioningScheme
    {
        


        /// <summary>
        /// The velocity is not derived from geometry. It is set at construction and changed only by
        /// the velocity field in SetValue.
        /// </summary>
        private double velocity;
        /// <summary>
        /// When this holds a set point, it replaces the origin that Update would otherwise compute
        /// from the geometry.
        /// </summary>
        private Point3D? selectedOrigin;

        /// <summary>
        /// Subscribers receive tuples in the order vector, velocity, origin.
        /// </summary>
        public EventHandler<ValueChangedEventArgs<
            Tuple<Vector, double, Point3D?>>> ValueChanged;

        

        /// <summary>
        /// The base scheme is always created with the VelocityInlet type, whatever condition is
        /// being edited.
        /// </summary>
        public SpecialResultsSwirlInletDimensioningScheme(
            RootUIObject rootObject,
            Point3D? startPoint,
            Point3D? selectedOrigin,
            Vector? vector,
            double? magnitudeIn,
            double velocity,
            Vector lastNoneZeroVector
            ) :
            base(
                rootObject,
                BoundaryConditionType.VelocityInlet,
                startPoint, 
                vector,
                magnitudeIn,
                lastNoneZeroVector)
        {
            this.velocity = velocity;
            this.selectedOrigin = selectedOrigin;

        }

        /// <summary>
        /// An origin that is present but has unset coordinates counts as no custom origin, so the
        /// geometric origin is used instead.
        /// </summary>
        public bool HasCustomOrigin
        {
            get
            {
                if(this.selectedOrigin.HasValue)
                {
                    return this.selectedOrigin.Value.IsSet;
                }
                else
                {
                    return false;
                }
            }

        }

        public double Velocity 
        {

            get
            {


                return velocity;
            }
        
        }

        #region SrMultiFieldDimensioningScheme Members
        /// <summary>
        /// Re-runs the full update with the stored evaluation, condition and distance, changing
        /// only whether the dimension is expanded.
        /// </summary>
        public override bool Update(
            bool expand)
        {
            return this.Update(this.eval, this.bc, this.distance, expand);
        }

        public override bool Update(
            IEvaluation evalIn,
            INominalBoundaryCondition bcIn,
            double distanceIn,
            bool expand)
        {

            eval = evalIn;
            bc = bcIn;
            distance = distanceIn;
            expanded = expand;

            // With no evaluation given, the first evaluation of a live condition is used, so an
            // existing condition can be shown without a current selection.
            if (this.eval == null && NominalHelper.IsAlive(this.bc) &&
                this.bc.Evals.Any())
            {
                this.eval = this.bc.Evals.FirstOrDefault();
            }

            var face = this.eval as INominalFace;
            var meshPoint = this.eval as IMeshPoint;
            var body = this.eval as INominalBody;
            var mesh = this.eval as IMesh;
            var component = this.eval as IComponent;
            var storedSelection = this.eval as IStoredSelection;

            var part = CurrentPartHelper.GetCurrentPart(InteractionWindow.ActiveWindow);

            var currentSolution = MainForm.Instance.SpecialResults.SolutionManager.CurrentSolution;

            // The magnitude falls back to the last non-zero vector. For example, with magnitudeIn
            // null and a last vector of (0,0,2), the magnitude is 2.
            this.magnitude = magnitudeIn ?? this.lastNoneZeroVector.Magnitude;

            // Within a stored selection, a body wins over a mesh, which wins over a face, which
            // wins over a mesh point. Only the first matching category is assigned.
            if (storedSelection != null)
            {
                var selection = storedSelection.GetSelection(SelectionBucket.Primary);

                if (selection.Any(e => e is INominalBody))
                {
                    body = selection.OfType<INominalBody>().FirstOrDefault();

                }
                else if (selection.Any(e => e is IMesh))
                {
                    mesh = selection.OfType<IMesh>().FirstOrDefault();

                }
                else if (selection.Any(e => e is INominalFace))
                {
                    face = selection.OfType<INominalFace>().FirstOrDefault();
                }
                else if (selection.Any(e => e is IMeshPoint))
                {
                    meshPoint = selection.OfType<IMeshPoint>().FirstOrDefault();
                }
            }

            // A component replaces all four candidates with the first child of each type, so
            // several can be non-null. The branch order below, body then face then mesh point,
            // decides which one is used.
            if (component != null)
            {
                body = component.SourceOccurrence.GetChildren<INominalBody>().FirstOrDefault();
                mesh = component.SourceOccurrence.GetChildren<IMesh>().FirstOrDefault();
                face = component.SourceOccurrence.GetChildren<INominalFace>().FirstOrDefault();
                meshPoint = component.SourceOccurrence.GetChildren<IMeshPoint>().FirstOrDefault();
            }

            // A mesh alone has no branch below. This builds a mesh point over every face index of
            // the connected mesh so that the mesh-point branch can compute a normal; for example,
            // 3 faces give indices 0, 1 and 2.
            if (mesh != null && meshPoint == null) // mesh visible, but no meshpoint might be the case with > 20 profile points
            {
                var cm = GraphicsSceneContext.GetMeshDisplay(mesh).ConnectedMesh;

                var indices = new int[cm.Faces.Count];
                for (var i = 0; i < cm.Faces.Count; i++)
                {
                    indices[i] = i;
                }

                meshPoint = MeshPoint.Create(mesh, indices);
            }

            // For a body, the default vector points against the normal of its first face, scaled
            // by the magnitude, and the origin is the center of the body's bounding box.
            if (body != null)
            {
                var faceM = body.Faces.First().ModelerFace;
                if (this.currentVector.HasValue)
                {
                    this.vector = this.currentVector.Value;
                }
                else
                {
                    this.vector = -FaceGeometry.Normal(faceM).UnitVector * this.magnitude;
                }

                // When the computed vector has no direction (for example, a magnitude of 0), the
                // default falls back to the last non-zero vector so that a later magnitude edit
                // still has a direction.
                this.defaultVector = this.vector.Direction == Direction.Zero ? this.lastNoneZeroVector : this.vector;
                this.magnitude = this.vector.Magnitude;

                this.origin = !HasCustomOrigin ? body.GetBoundingBox(Matrix.Identity).Center : this.selectedOrigin.Value;
                if (!this.startPoint.HasValue)
                {
                    this.startPoint = this.origin;
                }
            }
            else if (face != null)
            {
                // A face works like a body, except that the origin is the face midpoint.
                var faceM = face.ModelerFace;
                if (this.currentVector.HasValue)
                {
                    this.vector = this.currentVector.Value;
                }
                else
                {
                    this.vector = -FaceGeometry.Normal(faceM).UnitVector * this.magnitude;
                }

              
                    this.defaultVector =  this.vector.Direction == Direction.Zero ? this.lastNoneZeroVector : this.vector;
                    this.magnitude = this.vector.Magnitude;

                    this.origin = !HasCustomOrigin ? FaceGeometry.MidPoint(
                        faceM) : this.selectedOrigin.Value;

                    if (!this.startPoint.HasValue)
                    {
                        this.startPoint = this.origin;
                    }
                
            }
            else if (meshPoint != null)
            {
                Box box;
                // The helper returns both the normal and the bounding box of the mesh point; the
                // box center becomes the default origin.
                var normal = OblaLio.SpecialResultsFoundation.Commands.ModifyBoundaryConditionVectorValueCommand.GetMeshPointNormal(meshPoint, out box);

                var direction1 = -normal.Direction;        //If the BC is defined, this is a fallback dir
                if (this.currentVector.HasValue)                            //To account for last created (and matching) BCs
                {                                                           //(otherwise its OPPOSITE)
                    normal = this.currentVector.Value;
                    direction1 = normal.Direction;
                }

                    // With a magnitude of 3 and a normal of (0,0,1) and no current vector,
                    // direction1 is -Z and the vector is (0,0,-3). A zero direction uses the last
                    // non-zero vector's unit direction instead.
                    this.defaultVector = this.vector = ( direction1.IsZero? this.lastNoneZeroVector.Direction.UnitVector :  direction1.UnitVector) * this.magnitude;


                    this.magnitude = this.vector.Magnitude;
                    this.origin = !HasCustomOrigin ? box.Center : this.selectedOrigin.Value;
                    if (!this.startPoint.HasValue)
                    {
                        this.startPoint = this.origin;
                    }

            }

            // A live condition with a non-NaN X value sets the magnitude from its stored vector.
            // The vector still prefers the current value, and the default is replaced only when
            // the direction is non-zero.
            if (NominalHelper.IsAlive(this.bc))
            {
                if(!double.IsNaN(this.bc.VectorValue.X))
                {
                    this.magnitude = this.bc.VectorValue.Magnitude;


                    this.vector = this.currentVector.HasValue
                    ? this.currentVector.Value
                   : this.bc.VectorValue;
                    if (this.vector.Direction != Direction.Zero)
                    {
                        this.defaultVector = this.vector;
                    }
                }
            }

            // Old dimensions are removed before the early return, so a scheme without a start
            // point shows nothing and reports false.
            this.RemoveAllDimensions();

            if (!this.startPoint.HasValue)
            {
                return false;
            }

            this.dimension =
                SpecialResultsSwirlInletDimension.Create(this, rootObject, new ShortestDistanceUIDimensionGeometry(this.startPoint.Value), expand);
            this.dimension.IsInformational = false;
            var dir = InteractionWindow.ActiveWindow.ActiveView.ScreenDirZ;
            var perpDir = dir.ArbitraryPerpendicular;
            // The target is offset 45 pixels in world units along a direction perpendicular to the
            // screen normal, so the callout sits in the view plane beside the start point at any
            // zoom.
            this.dimension.TargetPoint =
                this.startPoint.Value + InteractionWindow.ActiveWindow.ActiveView.PixelSize * 45 * perpDir;
            this.dimension.DrawRuler = false;
            this.dimension.IsCalloutDimension = true;
            this.AddDimension(this.dimension);

            return true;
        }

        /// <summary>
        /// What a field index means depends on ShowVector. When it is shown, 0–2 are the vector
        /// components, 3 is velocity and 4–6 are the origin coordinates. When it is hidden, 0 is
        /// the magnitude and 1 is velocity. Any other index changes nothing.
        /// </summary>
        protected override void SetValue(
            object sender,
            UIDimension.DimensionChangedEventArgs e)
        {
            var dim = sender as SpecialResultsSwirlInletDimension;
            if (dim == null)
            {
                return;
            }

            // These snapshots build the old tuple and drive the no-change check further down.
            var oldMagnitude = this.magnitude;
            var oldVector = this.vector;
            var oldVelocity = this.velocity;
            var oldOrigin = this.origin;

            var newMagnitude = this.magnitude;
            var newVectorX = this.vector.X;
            var newVectorY = this.vector.Y;
            var newVectorZ = this.vector.Z;

            var newOriginX = this.origin.X;
            var newOriginY = this.origin.Y;
            var newOriginZ = this.origin.Z;

            if (dim.ShowVector)
            {
                if (e.FieldIndex == 0) // Vector x
                {
                    newVectorX = e.NewValue;
                    this.vector = new Vector(newVectorX, oldVector.Y, oldVector.Z);
                }
                else if (e.FieldIndex == 1) // Vector y
                {
                    newVectorY = e.NewValue;
                    this.vector = new Vector(oldVector.X, newVectorY, oldVector.Z);

                }
                else if (e.FieldIndex == 2) // Vector z
                {
                    newVectorZ = e.NewValue;
                    this.vector = new Vector(oldVector.X, oldVector.Y, newVectorZ);
                }
                else if (e.FieldIndex == 3) // Velocity
                {
                    this.velocity = e.NewValue;
                }
                else if (e.FieldIndex == 4) // Origin x
                {
                    newOriginX = e.NewValue;
                    this.origin = new Point3D(newOriginX, oldOrigin.Y, oldOrigin.Z);
                }
                else if (e.FieldIndex == 5) // Origin y
                {
                    newOriginY = e.NewValue;
                    this.origin = new Point3D(oldOrigin.X, newOriginY, oldOrigin.Z);

                }
                else if (e.FieldIndex == 6) // Origin z
                {
                    newOriginZ = e.NewValue;
                    this.origin = new Point3D(oldOrigin.X, oldOrigin.Y, newOriginZ);
                }

            }
            else
            {
                if (e.FieldIndex == 0) // magnitude
                {
                    newMagnitude = e.NewValue;
                    // A magnitude typed onto a zero vector takes its direction from a live
                    // condition's VectorDirection when there is one, and otherwise from
                    // defaultVector. For example, a magnitude of 5 with a default direction of -Z
                    // gives 5 times -Z.
                    if (this.vector.Direction.IsZero)
                    {
                        if (NominalHelper.IsAlive(this.bc))
                        {
                            if (this.bc.VectorDirection.HasValue)
                            {
                                this.vector = newMagnitude * this.bc.VectorDirection.Value;
                            }
                            else
                            {
                                this.vector = newMagnitude * this.defaultVector.Direction;
                            }
                        }
                        else
                        {
                            this.vector = newMagnitude * this.defaultVector.Direction;
                        }
                    }
                    else
                    {
                        this.vector = newMagnitude * oldVector.Direction;
                    }
                }
                else if (e.FieldIndex == 1)
                {
                    this.velocity = e.NewValue;
                }
            }





            // The state above has already been updated, but only a Cancel or NormalUpdate result
            // goes on to raise the event; other results return here.
            this.EditResult = e.Result;
            if (e.Result != SnapEditFormResult.Cancel &&
                e.Result != SnapEditFormResult.NormalUpdate)
            {
                return;
            }

            // No event is raised when the vector and velocity are unchanged and both origins are
            // either unset or set and equal.
            if (this.vector == oldVector && this.velocity == oldVelocity)
            {

                if ((!origin.IsSet && !oldOrigin.IsSet
                    || origin.IsSet && oldOrigin.IsSet 
                    && origin.Equals(oldOrigin)))
                    return;
            }

            // The index of the edited field is recorded before subscribers run, so they can tell
            // which field changed.
            valueChangedIndex = e.FieldIndex;
            var oldValue = new Tuple<Vector, double, Point3D?>(oldVector, oldVelocity, oldOrigin);
            var newValue = new Tuple<Vector, double, Point3D?>(this.vector, this.velocity, this.origin);
            var args = new ValueChangedEventArgs<Tuple<Vector, double, Point3D?>>(
                oldValue, newValue);

            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, args);
            }
        }
        #endregion


    }
}

using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Drapes a single-face surface body over a target body: the face's boundary is projected
    /// onto the target along the pull direction (the shadow curves), the target faces the shadow
    /// lands on are copied into a new surface body, and that body is offset by the pull distance
    /// off the target (the projected curves show where its boundary lies). The drape puller keeps
    /// one command for the whole drag and drives it with Reset and Update; while Preview is on,
    /// Apply only works out the curves and the model is left as it is.
    /// </summary>
    public sealed class DrapeSurfaceCommand : ICommand
    {
        private IRootContext context;
        private INominalFace face;
        private INominalBody target;
        private Direction direction;
        private double distance;
        private double draftAngle;
        private Point3D pullPosition;
        private ICollection<INominalFace> coveredFaces = new List<INominalFace>();

        public DrapeSurfaceCommand(IRootContext context)
        {
            this.context = context;
            Reset();
        }

        /// <summary>While on, Apply works out the curves only and changes nothing.</summary>
        public bool Preview { get; set; }

        /// <summary>The face's boundary projected onto the target, in world space.</summary>
        public ICollection<ITrimmedCurve> ShadowCurves { get; private set; }

        /// <summary>The shadow curves moved off the target by the pull distance, in world space.</summary>
        public ICollection<ITrimmedCurve> ProjectedCurves { get; private set; }

        /// <summary>The draped body made, once the command has run without preview.</summary>
        public INominalBody CreatedBody { get; private set; }

        /// <summary>The draft angle of the last update.</summary>
        public double DraftAngle
        {
            get { return draftAngle; }
        }

        /// <summary>Where the handle was at the last update.</summary>
        public Point3D PullPosition
        {
            get { return pullPosition; }
        }

        /// <summary>Forgets the last drag: no face, no target, no curves.</summary>
        public void Reset()
        {
            face = null;
            target = null;
            distance = 0;
            draftAngle = 0;
            coveredFaces = new List<INominalFace>();
            ShadowCurves = new List<ITrimmedCurve>();
            ProjectedCurves = new List<ITrimmedCurve>();
            CreatedBody = null;
        }

        /// <summary>Sets the drape of the next apply and works out its curves.</summary>
        public void Update(IRootContext context, INominalFace face, INominalBody target, Direction direction, double distance, double draftAngle,
            Point3D pullPosition, bool preview)
        {
            this.context = context;
            this.face = face;
            this.target = target;
            this.direction = direction;
            this.distance = distance;
            this.draftAngle = draftAngle;
            this.pullPosition = pullPosition;
            Preview = preview;
            ComputeCurves();
        }

        public string Name
        {
            get { return "Drape Surface"; }
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            CreatedBody = null;
            if (face == null || target == null || face.IsDeleted || target.IsDeleted)
                return;
            if (ShadowCurves.Count == 0)
                ComputeCurves();
            if (Preview)
                return;
            if (coveredFaces.Count == 0)
                throw CommandException.Create(Name, face);

            // The covered target faces are copied in the target's master space, taken to world
            // space and then into the space of the draped face's part.
            INominalBody targetMaster = Occurrence.GetMaster(target);
            ICollection<INominalFace> masterFaces = coveredFaces.Select(f => Occurrence.GetMaster(f)).Distinct().ToList();
            ISolidBody drape = DetachFacesHelper.CopyFaces(targetMaster, masterFaces, new CopyTracker(TrackerOptions.None));
            if (drape == null)
                throw CommandException.Create(Name, target);

            INominalFace faceMaster = Occurrence.GetMaster(face);
            drape.Transform(face.GetTransformFromMaster().Inverse * target.GetTransformFromMaster());
            INominalBody nomBody = NominalBody.Create(faceMaster.Parent.Parent, drape);

            // The drape stands off the target by the pull distance, on the side the face came from.
            if (!Accuracy.LengthIsZero(distance))
            {
                ICollection<INominalBody> additionalBodies;
                var offsets = nomBody.Faces.Select(f => new KeyValuePair<INominalFace, double>(f, OffsetSign(f) * distance)).ToList();
                if (!FaceRelationship.OffsetFaces(nomBody, OffsetMode.IgnoreRelationships, false, false, offsets, out additionalBodies).Success)
                {
                    nomBody.Delete();
                    throw CommandException.Create(Name, face);
                }
            }

            // The draped body takes the place of the surface it was made from.
            faceMaster.Parent.Delete();
            CreatedBody = nomBody;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>The pull direction turned to point from the face toward the target.</summary>
        private Direction TowardTarget()
        {
            Box box = target.GetBoundingBox(Matrix.Identity);
            Vector toTarget = box.Center - pullPosition;
            return Vector.Dot(toTarget, direction.UnitVector) < 0 ? -direction : direction;
        }

        /// <summary>
        /// +1 when the face's normal points away from the target (so a positive offset lifts it
        /// off), else -1.
        /// </summary>
        private double OffsetSign(INominalFace drapeFace)
        {
            Direction normal = FaceGeometry.Normal(drapeFace.ModelerFace);
            return Vector.Dot(normal.UnitVector, TowardTarget().UnitVector) > 0 ? -1.0 : 1.0;
        }

        private void ComputeCurves()
        {
            ShadowCurves = new List<ITrimmedCurve>();
            ProjectedCurves = new List<ITrimmedCurve>();
            coveredFaces = new List<INominalFace>();
            if (face == null || target == null || face.IsDeleted || target.IsDeleted)
                return;

            Matrix faceTrans = face.GetTransformFromMaster();
            ICollection<ITrimmedCurve> boundary = Occurrence.GetMaster(face).Edges
                .Select(e => (ITrimmedCurve)TrimmedCurve.Create(e.ModelerEdge, faceTrans)).ToList();

            Direction toward = TowardTarget();
            var curvesToFaces = new MultiValueDictionary<ITrimmedCurve, INominalFace>();
            ProjectToSolidHelper.ProjectToSolid(boundary, toward, target, new ImprintOptionsStruct(false, false, false, false, false, 0.0), curvesToFaces);

            var covered = new Set<INominalFace>();
            foreach (var pair in curvesToFaces)
            {
                ShadowCurves.Add(pair.Key);
                foreach (INominalFace targetFace in pair.Value)
                    covered.Add(targetFace);
            }
            coveredFaces = covered.ToList();

            Matrix lift = Matrix.CreateTranslation(-distance * toward.UnitVector);
            foreach (ITrimmedCurve shadow in ShadowCurves)
                ProjectedCurves.Add(TrimmedCurve.Create(shadow, lift));
        }
    }
}

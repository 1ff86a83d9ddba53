using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Drafts faces by an angle about a parting plane (the plane the pull tool's draft handle
    /// lies in, or the one the reference faces give): each body's faces are tapered about the
    /// plane by the angle, the other way for the other side, and as shadow faces along the
    /// plane's normal for a shadow draft.
    /// </summary>
    public sealed class DraftFacesCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalFace> facesToDraft;
        private readonly ICollection<INominalFace> referenceFaces;
        private readonly IPlane partingPlane;
        private readonly double draftAngle;
        private readonly ModificationOptions options;
        private readonly DraftSide draftSide;
        private readonly ExtrudeType extrudeType;

        /// <summary>
        /// partingPlane null takes the plane of the reference faces (CommandHelper.GetDraftReference).
        /// </summary>
        public DraftFacesCommand(IInteractionWindow window, ICollection<INominalFace> facesToDraft, ICollection<INominalFace> referenceFaces, IPlane partingPlane,
            double draftAngle, ModificationOptions options, DraftSide draftSide, ExtrudeType extrudeType)
            : base(window)
        {
            Argument.IsNotNull("facesToDraft", facesToDraft);
            this.facesToDraft = facesToDraft;
            this.referenceFaces = referenceFaces ?? new List<INominalFace>();
            this.partingPlane = partingPlane;
            this.draftAngle = draftAngle;
            this.options = options;
            this.draftSide = draftSide;
            this.extrudeType = extrudeType;
        }

        public double DraftAngle
        {
            get { return draftAngle; }
        }

        public DraftSide Side
        {
            get { return draftSide; }
        }

        public ExtrudeType ExtrudeType
        {
            get { return extrudeType; }
        }

        public ModificationOptions Options
        {
            get { return options; }
        }

        public string Name
        {
            get { return "Draft"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IPlane plane = partingPlane;
            if (plane == null)
            {
                Direction direction;
                ISurface surface;
                if (!CommandHelper.GetDraftReference(facesToDraft, referenceFaces.Cast<IEvaluation>().ToList(), out direction, out surface, out plane) || plane == null)
                    throw CommandException.Create(Name);
            }

            foreach (IGrouping<INominalBody, INominalFace> group in facesToDraft.Where(f => !f.IsDeleted).GroupBy(f => Occurrence.GetMaster(f).Parent))
            {
                INominalBody master = group.Key;
                Matrix toMaster = TransformOcc.GetTransformFromMaster(group.First()).Inverse;
                IPlane masterPlane = toMaster.IsIdentity ? plane : plane.CreateTransformedCopy(toMaster);
                ICollection<IFace> faces = group.Select(f => Occurrence.GetMaster(f).ModelerFace).ToList();
                var tracker = new BodyTracker(master);
                var body = (IBodyWithFacesInternal)master.Form.Body;
                bool done;
                if (draftSide == DraftSide.Shadow)
                    done = body.ShadowTaperFaces(faces, masterPlane.Frame.DirZ, draftAngle, tracker);
                else
                    done = body.TaperFaces(faces, masterPlane, draftSide == DraftSide.Other ? -draftAngle : draftAngle, tracker);
                if (!done)
                    throw CommandException.Create(Name, master);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// The draft the face has already: the signed angle, about pY, from the direction the
        /// face's normal would have with no draft (square to refDir) to its normal at origin.
        /// False when the face has no normal there or the normal lies along refDir.
        /// </summary>
        public static bool TryGetInitialDraftAngle(IFace face, Point3D origin, Direction pY, Direction refDir, out double angle)
        {
            angle = 0;
            if (face == null || pY.IsZero || refDir.IsZero)
                return false;
            Direction normal = FaceGeometry.Normal(face, origin);
            if (normal.IsZero)
                return false;
            Vector square = normal.UnitVector - Vector.Dot(normal, refDir) * refDir.UnitVector;
            if (square.Magnitude <= Accuracy.LengthAccuracy)
                return false;
            Direction noDraft = square.Direction;
            angle = Math.Atan2(Vector.Dot(Vector.Cross(noDraft, normal), pY), Vector.Dot(noDraft, normal));
            return true;
        }

        /// <summary>
        /// Whether the face can be drafted on that side about the curve where it meets the parting
        /// surface: it reaches to the plus side of the surface (This), the minus side (Other),
        /// both (Both, Embedded, Split); any other draft suits any face meeting the surface.
        /// </summary>
        public static bool IsDraftFaceCompatible(INominalFace face, ITrimmedCurve referenceCurve, ISurface partingSurface, DraftSide draftSide)
        {
            if (face == null || face.IsDeleted || referenceCurve == null)
                return false;
            if (partingSurface == null)
                return true;
            IList<double> sides = GetSides(Occurrence.GetMaster(face).ModelerFace, partingSurface);
            bool plus = sides.Any(d => d > Accuracy.LengthAccuracy);
            bool minus = sides.Any(d => d < -Accuracy.LengthAccuracy);
            switch (draftSide)
            {
                case DraftSide.This:
                    return plus;
                case DraftSide.Other:
                    return minus;
                case DraftSide.Both:
                case DraftSide.Embedded:
                case DraftSide.Split:
                    return plus && minus;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Whether the face lies wholly on the plus side of the parting surface, resting on it at
        /// an edge (anchorEdge: the face's edge nearest the reference curve on the surface).
        /// </summary>
        public static bool IsDraftFaceAboveAnchorSurface(INominalFace face, ITrimmedCurve referenceCurve, ISurface partingSurface, out INominalEdge anchorEdge)
        {
            anchorEdge = null;
            if (face == null || face.IsDeleted || referenceCurve == null || partingSurface == null)
                return false;
            INominalFace master = Occurrence.GetMaster(face);
            IList<double> sides = GetSides(master.ModelerFace, partingSurface);
            if (sides.Any(d => d < -Accuracy.LengthAccuracy) || !sides.Any(d => d > Accuracy.LengthAccuracy))
                return false;
            Point3D mid = referenceCurve.MidPoint;
            INominalEdge nearest = master.Edges
                .Where(e => !e.IsDeleted && Math.Abs(SignedDistance(e.ModelerEdge.MidPoint, partingSurface)) <= Accuracy.LengthAccuracy)
                .OrderBy(e => (e.ModelerEdge.MidPoint - mid).Magnitude)
                .FirstOrDefault();
            if (nearest == null)
                return false;
            anchorEdge = face is INominalFaceOcc ? face.Edges.FirstOrDefault(e => Occurrence.GetMaster(e) == nearest) ?? nearest : nearest;
            return true;
        }

        /// <summary>The signed distances from the parting surface of the points of the face's edges.</summary>
        private static IList<double> GetSides(IFace face, ISurface partingSurface)
        {
            return face.Edges.SelectMany(e => e.GetPolyline()).Select(p => SignedDistance(p, partingSurface)).ToList();
        }

        private static double SignedDistance(Point3D point, ISurface surface)
        {
            ISurfaceEvaluation eval = surface.ProjectPoint(point);
            return Vector.Dot(point - eval.Point, eval.Normal);
        }
    }
}

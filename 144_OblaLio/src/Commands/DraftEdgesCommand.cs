using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Drafts faces about edges by an angle, the draft reference direction being the pull
    /// direction: each face turns about its driver edge (an edge of it among the driver edges), or,
    /// for a spline split draft, about where it meets the parting surface or parting faces (its
    /// reference curves): about the parting plane itself when the parting surface is a plane, else
    /// about the plane square to the reference direction through the middle of its reference
    /// curves. The other side drafts the other way.
    /// </summary>
    public sealed class DraftEdgesCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalFace> facesToDraft;
        private readonly ICollection<INominalEdge> driverEdges;
        private readonly INominalEdge handlePositionEdge;
        private readonly MultiValueDictionary<INominalFace, ITrimmedCurve> masterFaceToRefCurve;
        private readonly Direction draftReferenceDirection;
        private readonly ISurface partingSurface;
        private readonly ICollection<INominalFace> partingFaces;
        private readonly double draftAngle;
        private readonly DraftSide draftSide;

        /// <summary>A draft of the faces about their driver edges; the handle sits on handlePositionEdge.</summary>
        public DraftEdgesCommand(IInteractionWindow window, ICollection<INominalFace> facesToDraft, ICollection<INominalEdge> driverEdges,
            INominalEdge handlePositionEdge, Direction draftReferenceDirection, ISurface partingSurface, double draftAngle)
            : base(window)
        {
            Argument.IsNotNull("facesToDraft", facesToDraft);
            this.facesToDraft = facesToDraft.ToList();
            this.driverEdges = driverEdges == null ? new List<INominalEdge>() : driverEdges.ToList();
            this.handlePositionEdge = handlePositionEdge;
            this.draftReferenceDirection = draftReferenceDirection;
            this.partingSurface = partingSurface;
            this.draftAngle = draftAngle;
            this.draftSide = DraftSide.This;
        }

        /// <summary>A spline split draft of the faces about their reference curves on the parting surface or faces.</summary>
        public DraftEdgesCommand(IInteractionWindow window, ICollection<INominalFace> facesToDraft, MultiValueDictionary<INominalFace, ITrimmedCurve> masterFaceToRefCurve,
            Direction draftReferenceDirection, ISurface partingSurface, ICollection<INominalFace> partingFaces, double draftAngle, DraftSide draftSide)
            : base(window)
        {
            Argument.IsNotNull("facesToDraft", facesToDraft);
            this.facesToDraft = facesToDraft.ToList();
            this.masterFaceToRefCurve = masterFaceToRefCurve ?? new MultiValueDictionary<INominalFace, ITrimmedCurve>();
            this.draftReferenceDirection = draftReferenceDirection;
            this.partingSurface = partingSurface;
            this.partingFaces = partingFaces ?? new List<INominalFace>();
            this.draftAngle = draftAngle;
            this.draftSide = draftSide;
        }

        /// <summary>The edge the draft handle sits on.</summary>
        public INominalEdge HandlePositionEdge
        {
            get { return handlePositionEdge; }
        }

        public string Name
        {
            get { return "Draft"; }
        }

        /// <summary>
        /// Where each face to draft meets the parting surface: the curves of the face's surface
        /// and the parting surface that lie on the face, by master face.
        /// </summary>
        public static void ComputeIntersectionCurvesWithPartingSurface(ICollection<INominalFace> facesToDraft, ISurface partingSurface,
            MultiValueDictionary<INominalFace, ITrimmedCurve> masterFaceToRefCurve)
        {
            if (facesToDraft == null || partingSurface == null || masterFaceToRefCurve == null)
                return;
            foreach (INominalFace face in facesToDraft.Where(f => !f.IsDeleted).Select(f => Occurrence.GetMaster(f)).Distinct())
            {
                foreach (ITrimmedCurve curve in IntersectFace(face.ModelerFace, partingSurface))
                    masterFaceToRefCurve.Add(face, curve);
            }
        }

        /// <summary>
        /// Where each face to draft meets the parting faces: the curves that lie on both, by master
        /// face, and by parting face in facePairHistory. The parting surface is the first parting
        /// face's surface.
        /// </summary>
        public static void ComputeIntersectionCurvesWithPartingFaces(ICollection<INominalFace> facesToDraft, ICollection<INominalFace> partingFaces,
            out ISurface partingSurface, MultiValueDictionary<INominalFace, ITrimmedCurve> masterFaceToRefCurve,
            MultiValueDictionary<INominalFace, ITrimmedCurve> facePairHistory)
        {
            partingSurface = null;
            if (facesToDraft == null || partingFaces == null || partingFaces.Count == 0)
                return;
            INominalFace firstParting = partingFaces.FirstOrDefault(f => !f.IsDeleted);
            if (firstParting != null)
                partingSurface = Occurrence.GetMaster(firstParting).ModelerFace.GetSurface<ISurface>();

            foreach (INominalFace partingFace in partingFaces.Where(f => !f.IsDeleted))
            {
                IFace partingModelerFace = Occurrence.GetMaster(partingFace).ModelerFace;
                ISurface surface = partingModelerFace.GetSurface<ISurface>();
                if (surface == null)
                    continue;
                foreach (INominalFace face in facesToDraft.Where(f => !f.IsDeleted).Select(f => Occurrence.GetMaster(f)).Distinct())
                {
                    foreach (ITrimmedCurve curve in IntersectFace(face.ModelerFace, surface).Where(c => partingModelerFace.ContainsCurve(c, true)))
                    {
                        if (masterFaceToRefCurve != null)
                            masterFaceToRefCurve.Add(face, curve);
                        if (facePairHistory != null)
                            facePairHistory.Add(partingFace, curve);
                    }
                }
            }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (Accuracy.AngleIsZero(draftAngle) || draftReferenceDirection.IsZero)
                return;
            double angle = draftSide == DraftSide.Other ? -draftAngle : draftAngle;
            List<INominalFace> faces = facesToDraft.Where(f => !f.IsDeleted).ToList();
            if (faces.Count == 0)
                throw CommandException.Create(Name);

            if (masterFaceToRefCurve == null)
                DraftAboutEdges(faces, angle);
            else
                DraftAboutCurves(faces, angle);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        private void DraftAboutEdges(IList<INominalFace> faces, double angle)
        {
            List<INominalEdge> drivers = driverEdges.Where(e => !e.IsDeleted).Select(e => Occurrence.GetMaster(e)).ToList();
            foreach (IGrouping<INominalBody, INominalFace> group in faces.Select(f => Occurrence.GetMaster(f)).Distinct().GroupBy(f => f.Parent))
            {
                var faceEdges = new List<KeyValuePair<IFace, IEdge>>();
                foreach (INominalFace face in group)
                {
                    INominalEdge driver = face.Edges.FirstOrDefault(e => drivers.Contains(e));
                    if (driver != null)
                        faceEdges.Add(new KeyValuePair<IFace, IEdge>(face.ModelerFace, driver.ModelerEdge));
                }
                if (faceEdges.Count == 0)
                    throw CommandException.Create(Name, group.Key);
                Direction direction = TransformOcc.GetTransformFromMaster(faces.First(f => Occurrence.GetMaster(f).Parent == group.Key)).Inverse * draftReferenceDirection;
                var body = (IBodyWithFacesInternal)group.Key.Form.Body;
                if (!body.EdgeTaperFaces(faceEdges, direction, angle, new BodyTracker(group.Key)))
                    throw CommandException.Create(Name, group.Key);
            }
        }

        private void DraftAboutCurves(IList<INominalFace> faces, double angle)
        {
            if (masterFaceToRefCurve.KeyCount == 0)
            {
                if (partingSurface != null)
                    ComputeIntersectionCurvesWithPartingSurface(faces, partingSurface, masterFaceToRefCurve);
                else
                {
                    ISurface surface;
                    ComputeIntersectionCurvesWithPartingFaces(faces, partingFaces, out surface, masterFaceToRefCurve, null);
                }
            }
            var partingPlane = partingSurface as IPlane;
            foreach (INominalFace occurrence in faces)
            {
                INominalFace face = Occurrence.GetMaster(occurrence);
                Matrix toMaster = TransformOcc.GetTransformFromMaster(occurrence).Inverse;
                IPlane plane;
                if (partingPlane != null)
                    plane = partingPlane.CreateTransformedCopy(toMaster);
                else
                {
                    ICollection<ITrimmedCurve> curves = masterFaceToRefCurve.ContainsKey(face) ? masterFaceToRefCurve.GetValues(face) : null;
                    if (curves == null || curves.Count == 0)
                        throw CommandException.Create(Name, occurrence);
                    Point3D middle = curves.First().EvalProportion(0.5).Point;
                    plane = new Plane(middle, toMaster * draftReferenceDirection);
                }
                var body = (IBodyWithFacesInternal)face.Parent.Form.Body;
                if (!body.TaperFaces(new List<IFace> { face.ModelerFace }, plane, angle, new BodyTracker(face.Parent)))
                    throw CommandException.Create(Name, occurrence);
            }
        }

        /// <summary>The curves where the face's surface meets the surface that lie on the face.</summary>
        private static IEnumerable<ITrimmedCurve> IntersectFace(IFace face, ISurface surface)
        {
            ISurface faceSurface = face.GetSurface<ISurface>();
            if (faceSurface == null)
                return new List<ITrimmedCurve>();
            return FaceHelper.IntersectSurfaces(faceSurface, surface).Where(c => face.ContainsCurve(c, true)).ToList();
        }
    }
}

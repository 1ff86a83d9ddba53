using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Pulls faces along a direction, as the pull tool does: a face of a solid body pulled along its
    /// normal is offset in place (keeping the relationships the offset option says); any other pull
    /// (a surface face, a copy, a slanted direction, a symmetric or forced extrude) sweeps the faces
    /// along the direction and combines the sweep with the bodies as the extrude type says. The
    /// split edges bound the faces swept; the passengers (and datums picked with the faces) move
    /// with the pull. The pull tool keeps one command, Resets it when a pull starts and Updates it at
    /// each drag step.
    /// </summary>
    public class ExtrudeFacesCommand : ICommand
    {
        private IRootContext context;
        private ICollection<SelectionPoint> facePoints = new List<SelectionPoint>();
        private ICollection<SelectionPoint> edgePoints = new List<SelectionPoint>();
        private ICollection<SelectionPoint> passengerPoints = new List<SelectionPoint>();
        private OffsetMode? offsetMode;
        private Direction direction;
        private double distance;
        private ISurface snapSurface;
        private ExtrudeType extrudeType;
        private GeometryCommandOptions options;
        private bool copyFaces;
        private bool symmetric;
        private PullResults pullResults;
        private bool aborted;

        /// <summary>
        /// The offset the faces of solid bodies pulled along their normals get: its mode, mirror and
        /// composite face keeping, whether body intersections are repaired and whether the pull
        /// applies on mouse up (the pull tool's last apply).
        /// </summary>
        public OffsetFaceOption offsetOption;

        /// <summary>An empty command; Update gives it its pull.</summary>
        public ExtrudeFacesCommand()
        {
            Reset();
        }

        public ExtrudeFacesCommand(IRootContext context, ICollection<SelectionPoint> facePoints, ICollection<SelectionPoint> edgePoints,
            ICollection<SelectionPoint> passengerPoints, OffsetMode? offsetMode, Direction direction, double distance, ISurface snapSurface,
            ExtrudeType extrudeType, GeometryCommandOptions options, bool copyFaces, bool symmetric, PullResults pullResults)
            : this()
        {
            Update(context, facePoints, edgePoints, passengerPoints, offsetMode, direction, distance, snapSurface, extrudeType, options,
                copyFaces, symmetric, pullResults);
        }

        /// <summary>Whether the faces are swept even where they would be offset.</summary>
        public bool ForceDoAsExtrude { get; set; }

        /// <summary>The bodies and faces the pull made or changed, once it has run.</summary>
        public PullResults Results
        {
            get { return pullResults; }
        }

        /// <summary>The bodies the pull made or changed, once it has run (empty before).</summary>
        public ICollection<INominalBody> CreatedBodies
        {
            get { return pullResults == null ? new List<INominalBody>() : pullResults.NominalBodies.ToList(); }
        }

        /// <summary>
        /// Forgets the pull: no faces, the offset option back to its defaults (intersections
        /// repaired unless the pull leaves that to its last apply), not forced to extrude.
        /// </summary>
        public void Reset()
        {
            facePoints = new List<SelectionPoint>();
            edgePoints = new List<SelectionPoint>();
            passengerPoints = new List<SelectionPoint>();
            pullResults = null;
            aborted = false;
            ForceDoAsExtrude = false;
            offsetOption = new OffsetFaceOption(OffsetMode.IgnoreRelationships, FilletSearchHelper.DefaultAll, true);
            offsetOption.RepairBodyIntersections = !IncubatorOptions.PullWithoutRBI;
        }

        /// <summary>
        /// Sets the pull of the next apply. offsetMode null offsets without relationships;
        /// symmetric pulls both ways.
        /// </summary>
        public void Update(IRootContext context, ICollection<SelectionPoint> facePoints, ICollection<SelectionPoint> edgePoints,
            ICollection<SelectionPoint> passengerPoints, OffsetMode? offsetMode, Direction direction, double distance, ISurface snapSurface,
            ExtrudeType extrudeType, GeometryCommandOptions options, bool copyFaces, bool symmetric, PullResults pullResults)
        {
            this.context = context;
            this.facePoints = facePoints == null ? new List<SelectionPoint>() : facePoints.ToList();
            this.edgePoints = edgePoints == null ? new List<SelectionPoint>() : edgePoints.ToList();
            this.passengerPoints = passengerPoints == null ? new List<SelectionPoint>() : passengerPoints.ToList();
            this.offsetMode = offsetMode;
            this.direction = direction;
            this.distance = distance;
            this.snapSurface = snapSurface;
            this.extrudeType = extrudeType;
            this.options = options;
            this.copyFaces = copyFaces;
            this.symmetric = symmetric;
            this.pullResults = pullResults;
            aborted = false;

            offsetOption.OffsetMode = offsetMode ?? OffsetMode.IgnoreRelationships;
            if (options != null)
            {
                offsetOption.KeepMirror = options.KeepMirror;
                offsetOption.KeepCompositeFace = options.KeepCompositeFaceRelationships;
            }
        }

        /// <summary>The results the next apply fills (the pull tool's fresh results for its last apply).</summary>
        public void UpdateResults(PullResults results)
        {
            pullResults = results;
        }

        public string Name
        {
            get { return "Extrude Faces"; }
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
            if (pullResults == null)
                pullResults = new PullResults();
            if (context == null || Accuracy.LengthIsZero(distance))
                return;

            List<INominalFace> faces = facePoints.Select(p => p.Target).OfType<INominalFace>().Where(f => !f.IsDeleted).ToList();
            List<INominalEdge> edges = edgePoints.Select(p => p.Target).OfType<INominalEdge>().Where(e => !e.IsDeleted).ToList();
            if (faces.Count == 0)
                return;

            var facesToOffset = new List<INominalFace>();
            var facesToExtrude = new List<INominalFace>();
            foreach (INominalFace face in faces)
            {
                if (IsOffset(face))
                    facesToOffset.Add(face);
                else
                    facesToExtrude.Add(face);
            }

            if (facesToOffset.Count > 0)
                OffsetFaces(facesToOffset);

            if (facesToExtrude.Count > 0)
            {
                IDesignContext designContext = context.GetActiveContext<IDesignContext>();
                bool snapped;
                if (!Extrude(designContext, facesToExtrude, edges, direction, distance, snapSurface, extrudeType, copyFaces, symmetric, pullResults, out snapped))
                    throw CommandException.Create(Name);
            }

            List<IEvaluation> passengers = passengerPoints.Select(p => p.Target).Where(e => e != null).ToList();
            if (passengers.Count > 0)
                PullHelper.UpdatePassengersPosition(passengers, Matrix.CreateTranslation(direction * distance));

            SelectResults(context, options, pullResults);
        }

        /// <summary>With the options' Select, the faces the pull made or moved become the context's selection.</summary>
        internal static void SelectResults(IRootContext context, GeometryCommandOptions options, PullResults pullResults)
        {
            if (options != null && options.Select && context is IHasSelection)
            {
                var selection = pullResults.NominalFaces.Where(f => !f.IsDeleted).Cast<IEvaluation>().ToList();
                if (selection.Count > 0)
                    ((IHasSelection)context).Selection = selection;
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// Whether the face is offset in place: a face of a solid body, pulled along its normal, with
        /// no copy, no symmetric pull, no forced extrude and an extrude type that is not forced.
        /// </summary>
        private bool IsOffset(INominalFace face)
        {
            if (copyFaces || symmetric || ForceDoAsExtrude || PullHelper.IsForceExtrude(extrudeType) || extrudeType == ExtrudeType.ForceNewSurface)
                return false;
            if (Occurrence.GetMaster(face).Parent.Type != DesignBodyType.Solid)
                return false;
            Direction normal = FaceGeometry.Normal(face.ModelerFace);
            return Math.Abs(Vector.Dot(direction, normal)) >= Math.Cos(Accuracy.AngleAccuracy);
        }

        /// <summary>
        /// Offsets the faces on their bodies, each by the distance on the side of its normal the
        /// pull goes.
        /// </summary>
        private void OffsetFaces(ICollection<INominalFace> faces)
        {
            foreach (IGrouping<INominalBody, INominalFace> group in faces.Select(f => Occurrence.GetMaster(f)).GroupBy(f => f.Parent))
            {
                var offsets = group.Select(f => new KeyValuePair<INominalFace, double>(f,
                    Vector.Dot(direction, FaceGeometry.Normal(f.ModelerFace)) < 0 ? -distance : distance)).ToList();
                ICollection<INominalBody> additionalBodies;
                bool facesMerged;
                ModificationResult result = FaceRelationship.OffsetFaces(group.Key, offsets, offsetOption, out additionalBodies, out facesMerged);
                Session.Current.StatusQueue.ReportStatus(result);
                if (!result.Success)
                    throw CommandException.Create(Name, group.Key);
                foreach (INominalFace face in group.Where(f => !f.IsDeleted))
                    pullResults.AddFace(group.Key, face.ModelerFace);
                foreach (INominalBody body in additionalBodies)
                    pullResults.AddBody(body);
            }
        }

        /// <summary>
        /// Sweeps the faces along the direction by the distance (a negative distance sweeps the
        /// other way) and combines each sweep with the bodies as the extrude type says (an unforced
        /// type adds when the sweep leaves the face's body and cuts when it goes into it); a copy
        /// keeps the sweeps as new bodies. The split edges bound the faces swept. With a snap surface
        /// the swept faces must end on it (a sweep that does not is dropped): snapped tells whether
        /// one did. False when nothing was swept.
        /// </summary>
        public static bool Extrude(IDesignContext context, ICollection<INominalFace> nomFaces, ICollection<INominalEdge> nomSplitEdges, Direction direction,
            double distance, ISurface snapSurface, ExtrudeType extrudeType, bool copyFaces, PullResults results, out bool snapped)
        {
            return Extrude(context, nomFaces, nomSplitEdges, direction, distance, snapSurface, extrudeType, copyFaces, false, results, out snapped);
        }

        /// <summary>As the other form; symmetric sweeps the distance to both sides of the faces.</summary>
        public static bool Extrude(IDesignContext context, ICollection<INominalFace> nomFaces, ICollection<INominalEdge> nomSplitEdges, Direction direction,
            double distance, ISurface snapSurface, ExtrudeType extrudeType, bool copyFaces, bool symmetric, PullResults results, out bool snapped)
        {
            snapped = false;
            ICollection<INominalFace> masterNomFaces = Occurrence.GetMasters<INominalFace>(NominalHelper.GetAliveObjects<INominalFace>(nomFaces));
            ICollection<INominalEdge> masterNomEdges = Occurrence.GetMasters<INominalEdge>(NominalHelper.GetAliveObjects<INominalEdge>(nomSplitEdges ?? new List<INominalEdge>()));
            if (Accuracy.LengthIsZero(distance) || CollectionHelper.IsEmpty(masterNomFaces))
                return false;
            if (results == null)
                results = new PullResults();

            Direction sweepDirection = distance > 0 ? direction : -direction;
            IModel model = DefaultModeler.Modeler.CreateModel();
            IList<ExtrudeInfo> bodiesToSweep = PullHelper.BodiesToSweep(context, masterNomFaces, masterNomEdges, null, extrudeType, results, true);

            bool sweptSomething = false;
            foreach (ExtrudeInfo extrudeInfo in bodiesToSweep)
            {
                IFace face = CollectionHelper.GetFirstMember(extrudeInfo.Body.Faces);
                ExtrudeType op = extrudeType;
                if (!PullHelper.IsForceExtrude(op) && op != ExtrudeType.ForceNewSurface && extrudeInfo.SourceBody.Type == DesignBodyType.Solid)
                    op = PullHelper.IsExtrude(FaceGeometry.Normal(face), sweepDirection) ? ExtrudeType.Add : ExtrudeType.Cut;
                results.ExtrudeType = op;

                Point3D point = FaceGeometry.MidPoint(face);
                double length = Math.Abs(distance);
                ITrimmedCurve profile = new TrimmedCurve(new Line(point, sweepDirection), new Interval(symmetric ? -length : 0, length));
                extrudeInfo.Extrusion = model.ExtrudeSketch(CollectionHelper.Create(profile), extrudeInfo.Body, extrudeInfo.Tracker, true, 1e-8, true, null);
                extrudeInfo.Height = distance;
                extrudeInfo.RetireBody();
                if (extrudeInfo.Extrusion == null || extrudeInfo.Extrusion.IsDeleted)
                    continue;

                IPart sourcePart = extrudeInfo.SourceFace.GetParent<IPart>();
                if (PullHelper.ProcessExtrudeResults(context, sourcePart, extrudeInfo, op, face, snapSurface, null, results, snapSurface != null, true, false, copyFaces, true))
                {
                    sweptSomething = true;
                    if (snapSurface != null)
                        snapped = true;
                }
            }
            return sweptSomething;
        }
    }
}

using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Section
{
    /// <summary>
    /// The section of a master body by a plane: the curves in which the plane cuts the body's
    /// faces (the cuts) and meets its edges (the edge cuts). The results are worked out on first
    /// use and again whenever the body's change state moves on; each computation gets a new
    /// PlanarSectionUpdateState. The section plane's normal points to the side the section takes
    /// away (towards the viewer of the section); the cut body keeps the material behind the plane.
    /// </summary>
    public class PlanarSection
    {
        /// <summary>
        /// Sheets and clip volumes are made larger than the box they cover by this share of the
        /// box's diameter, so that their faces never coincide with the faces of the body they cut.
        /// </summary>
        private const double MarginFactor = 0.1;

        private readonly INominalBodyMaster masterBody;
        private readonly IPlane sectionPlane;
        private readonly object sync = new object();

        private bool computed;
        private ChangeState computedChangeState;
        private PlanarSectionUpdateState updateState;
        private ICollection<SectionCut> cuts;
        private Dictionary<ObjectId, IList<SectionCut>> faceCuts;
        private Dictionary<ObjectId<INominalEdgeDef>, EdgeCut> edgeCuts;

        private bool cutBodyComputed;
        private ChangeState cutBodyChangeState;
        private bool cutBodySucceeded;
        private bool cutBodyOwned;
        private ISolidBody cutBody;

        internal PlanarSection(INominalBodyMaster masterBody, IPlane sectionPlane)
        {
            this.masterBody = masterBody;
            this.sectionPlane = sectionPlane;
        }

        public IPlane SectionPlane
        {
            get { return sectionPlane; }
        }

        public INominalBodyMaster MasterBody
        {
            get { return masterBody; }
        }

        /// <summary>
        /// Every face cut of the body, face by face.
        /// </summary>
        public ICollection<SectionCut> Cuts
        {
            get
            {
                lock (sync)
                {
                    Update();
                    return cuts;
                }
            }
        }

        /// <summary>
        /// The cuts together with the stamp of the computation that made them.
        /// </summary>
        public ICollection<SectionCut> GetCuts(out PlanarSectionUpdateState state)
        {
            lock (sync)
            {
                Update();
                state = updateState;
                return cuts;
            }
        }

        /// <summary>
        /// The cuts of one face of the master body, by track and then fragment; empty when the plane
        /// misses the face.
        /// </summary>
        public IList<SectionCut> GetCuts(INominalFace face)
        {
            if (face == null)
                return new SectionCut[0];
            lock (sync)
            {
                Update();
                IList<SectionCut> result;
                return faceCuts.TryGetValue(face.Id, out result) ? result : new SectionCut[0];
            }
        }

        /// <summary>
        /// True when the plane cuts no face of the body.
        /// </summary>
        public bool IsEmpty
        {
            get { return Cuts.Count == 0; }
        }

        /// <summary>
        /// Whether this is the section of the body's master by the plane, the plane compared as
        /// SectionManager compares it.
        /// </summary>
        public bool Matches(INominalBody body, IPlane plane, bool exactPlane)
        {
            if (body == null || plane == null)
                return false;
            Matrix transFromMaster;
            if (body.GetMaster(out transFromMaster) != masterBody)
                return false;
            IPlane masterPlane = transFromMaster.IsIdentity ? plane : plane.CreateTransformedCopy(transFromMaster.Inverse);
            return MatchesPlane(masterPlane, exactPlane);
        }

        internal bool MatchesPlane(IPlane plane, bool exactPlane)
        {
            // The normal's sense matters in both cases: it says which side the cut body keeps.
            if (!Plane.Equivalent(sectionPlane, plane))
                return false;
            return !exactPlane || Plane.EqualForms(sectionPlane, plane);
        }

        /// <summary>
        /// Where the plane meets the edge; null when it does not.
        /// </summary>
        public EdgeCut GetEdgeCuts(INominalEdge edge)
        {
            if (edge == null)
                return null;
            lock (sync)
            {
                Update();
                EdgeCut edgeCut;
                return edgeCuts.TryGetValue(new ObjectId<INominalEdgeDef>(edge.Id), out edgeCut) ? edgeCut : null;
            }
        }

        public IEnumerable<KeyValuePair<ObjectId<INominalEdgeDef>, EdgeCut>> WalkEdgeCuts()
        {
            Dictionary<ObjectId<INominalEdgeDef>, EdgeCut> current;
            lock (sync)
            {
                Update();
                current = edgeCuts;
            }
            // A later update builds a new table, so walking this one is safe.
            foreach (KeyValuePair<ObjectId<INominalEdgeDef>, EdgeCut> pair in current)
                yield return pair;
        }

        /// <summary>
        /// The master body cut by the section plane (see the static form). The result belongs to
        /// the section, which keeps it until the body changes: callers do not dispose it.
        /// </summary>
        public bool TryComputeCutBody(out ISolidBody cutBody)
        {
            lock (sync)
            {
                ChangeState state = CurrentChangeState;
                if (!cutBodyComputed || !ReferenceEquals(state, cutBodyChangeState))
                {
                    // Only a body the cut made is the section's to dispose, never the master's own.
                    if (cutBodyOwned && !this.cutBody.IsDeleted)
                        this.cutBody.Dispose();
                    this.cutBody = null;
                    ISolidBody masterSolid = MasterSolid;
                    cutBodySucceeded = masterSolid != null && TryComputeCutBody(masterSolid, sectionPlane, out this.cutBody);
                    cutBodyOwned = this.cutBody != null && this.cutBody != masterSolid;
                    cutBodyChangeState = state;
                    cutBodyComputed = true;
                }
                cutBody = this.cutBody;
                return cutBodySucceeded;
            }
        }

        #region Static helpers

        /// <summary>
        /// Options for the booleans that clip bodies by section volumes. An open (sheet) target is
        /// accepted as open, and intersected as open with a closed tool; a subtraction that the
        /// tool does not reach leaves the target as it is. AllowDisjoint is left for the caller.
        /// </summary>
        public static BooleanOptions GetSectionBooleanOptions(ISolidBody body, bool allowNonManifold, BooleanOperation operation)
        {
            BooleanOptions options = new BooleanOptions();
            options.AllowNonManifold = allowNonManifold;
            if (body != null && !body.IsClosedBody)
            {
                options.AcceptOpenBody = true;
                options.OpenBody = true;
                options.NeedsClosedBody = false;
                options.IntersectOpenClosed = operation == BooleanOperation.Intersect;
            }
            options.DoBooleanOnlyIfIntersect = operation == BooleanOperation.Subtract;
            return options;
        }

        /// <summary>
        /// The volume that a section by the plane keeps of the box: a block over the box's extent
        /// in the plane, from the plane back (against its normal) beyond the far side of the box.
        /// Null when the box is empty or lies wholly on the side the section takes away. The block
        /// is made in the caller's partition.
        /// </summary>
        public static ISolidBody CreateSectionClipBody(IPlane plane, Box box)
        {
            if (plane == null || box.IsEmpty)
                return null;

            // Depth of the box behind the plane.
            double depth = 0;
            foreach (Point3D corner in box.Corners)
                depth = Math.Max(depth, -SignedDistance(plane, corner));
            if (!Accuracy.LengthIsPositive(depth))
                return null;

            double margin = MarginFactor * box.Diameter;
            IModel model = DefaultModeler.Modeler.CreateModel();
            BoxUV extent = BoxUV.GetExtentFromBoundingBoxProjectedOntoAPlane(box, plane, margin);
            using (ModelerEvents.TemporaryBodyWrapper sheetWrapper = new ModelerEvents.TemporaryBodyWrapper(model.CreateSheet(plane, extent)))
            {
                ISolidBody sheetBody = sheetWrapper.Body;
                if (sheetBody == null)
                    return null;

                ITrimmedCurve trajectory = new LineSegment(plane.Origin, plane.Origin - (depth + margin) * plane.DirZ);
                ISolidBody clipBody = model.ExtrudeSketch(new List<ITrimmedCurve> { trajectory }, sheetBody, null, true, 1e-08, true, null);
                if (clipBody == null || clipBody.IsDeleted)
                    return null;
                return clipBody;
            }
        }

        /// <summary>
        /// True when the box cannot meet the plane: it is empty or lies wholly on one side.
        /// </summary>
        public static bool QuickRejectArea(Box box, IPlane plane)
        {
            if (box.IsEmpty)
                return true;
            bool anyAbove = false, anyBelow = false;
            foreach (Point3D corner in box.Corners)
            {
                double distance = SignedDistance(plane, corner);
                if (distance >= -Accuracy.LengthAccuracy)
                    anyAbove = true;
                if (distance <= Accuracy.LengthAccuracy)
                    anyBelow = true;
            }
            return !(anyAbove && anyBelow);
        }

        /// <summary>
        /// True when the box cannot meet what the section keeps: it is empty or lies wholly on the
        /// side the plane's normal points to.
        /// </summary>
        public static bool QuickRejectVolume(Box box, IPlane plane)
        {
            if (box.IsEmpty)
                return true;
            foreach (Point3D corner in box.Corners)
            {
                if (SignedDistance(plane, corner) <= Accuracy.LengthAccuracy)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Cuts the body by the plane, keeping what lies behind it. A body wholly behind the plane
        /// is returned itself; a body wholly in front gives null (and true). Otherwise the result
        /// is a new body, which the caller owns. False when the modeler cannot make the cut.
        /// </summary>
        public static bool TryComputeCutBody(ISolidBody body, IPlane plane, out ISolidBody cutBody)
        {
            cutBody = null;
            if (body == null || plane == null)
                return false;

            Box box = body.GetBoundingBox(Matrix.Identity);
            if (QuickRejectVolume(box, plane))
                return true;

            double front = double.MinValue;
            foreach (Point3D corner in box.Corners)
                front = Math.Max(front, SignedDistance(plane, corner));
            if (front <= Accuracy.LengthAccuracy)
            {
                cutBody = body;
                return true;
            }

            ISolidBody clipBody = CreateSectionClipBody(plane, box);
            if (clipBody == null)
                return false;

            ISolidBody copy = body.Copy(null);
            BooleanOptions options = GetSectionBooleanOptions(copy, true, BooleanOperation.Intersect);
            // A planar cut of a body that is not convex can leave several lumps; all are kept.
            options.AllowDisjoint = true;
            if (!copy.Boolean(clipBody, BooleanOperation.Intersect, options, null, null))
            {
                if (!clipBody.IsDeleted)
                    clipBody.Dispose();
                copy.Dispose();
                return false;
            }

            if (copy.IsDeleted)
                return true;
            if (copy.IsEmpty)
            {
                copy.Dispose();
                return true;
            }
            cutBody = copy;
            return true;
        }

        private static double SignedDistance(IPlane plane, Point3D point)
        {
            return Vector.Dot(point - plane.Origin, plane.DirZ);
        }

        #endregion

        #region Computation

        private ISolidBody MasterSolid
        {
            get
            {
                if (((IDeleteStateProvider)masterBody).IsDeleted)
                    return null;
                INominalForm form = masterBody.Form;
                return form == null ? null : ((IBodyForm)form).Body;
            }
        }

        private ChangeState CurrentChangeState
        {
            get
            {
                if (((IDeleteStateProvider)masterBody).IsDeleted)
                    return null;
                INominalBodyDef definition = masterBody.Definition;
                return definition == null ? null : definition.ChangeState;
            }
        }

        /// <summary>
        /// Called under the lock. Recomputes when nothing is computed yet or the body changed.
        /// </summary>
        private void Update()
        {
            ChangeState state = CurrentChangeState;
            if (computed && ReferenceEquals(state, computedChangeState))
                return;

            List<SectionCut> newCuts = new List<SectionCut>();
            Dictionary<ObjectId, IList<SectionCut>> newFaceCuts = new Dictionary<ObjectId, IList<SectionCut>>();
            Dictionary<ObjectId<INominalEdgeDef>, EdgeCut> newEdgeCuts = new Dictionary<ObjectId<INominalEdgeDef>, EdgeCut>();

            ISolidBody solid = MasterSolid;
            if (solid != null)
            {
                ComputeFaceCuts(solid, newCuts, newFaceCuts);
                ComputeEdgeCuts(newEdgeCuts);
            }

            cuts = newCuts.AsReadOnly();
            faceCuts = newFaceCuts;
            edgeCuts = newEdgeCuts;
            computedChangeState = state;
            computed = true;
            updateState = PlanarSectionUpdateState.CreatePlanarSectionUpdateState();
        }

        /// <summary>
        /// Intersects the body with a planar sheet over its extent; each curve that a face of the
        /// body contributes is a cut of that face.
        /// </summary>
        private void ComputeFaceCuts(ISolidBody solid, List<SectionCut> newCuts, Dictionary<ObjectId, IList<SectionCut>> newFaceCuts)
        {
            Box box = solid.GetBoundingBox(Matrix.Identity);
            if (QuickRejectArea(box, sectionPlane))
                return;

            ICollection<IBodyIntersectionResult> results = null;
            using (new SetPartition(Partition.WorkingPartition))
            {
                IModel model = DefaultModeler.Modeler.CreateModel();
                BoxUV extent = BoxUV.GetExtentFromBoundingBoxProjectedOntoAPlane(box, sectionPlane, MarginFactor * box.Diameter);
                using (ModelerEvents.TemporaryBodyWrapper sheetWrapper = new ModelerEvents.TemporaryBodyWrapper(model.CreateSheet(sectionPlane, extent)))
                {
                    // The results are copied while the sheet they were found with still exists.
                    if (sheetWrapper.Body != null)
                    {
                        ICollection<IBodyIntersectionResult> found = solid.GetIntersections(Matrix.Identity, null, sheetWrapper.Body, Matrix.Identity, null);
                        if (found != null)
                            results = new List<IBodyIntersectionResult>(found);
                    }
                }
            }
            if (results == null)
                return;

            INominalForm form = masterBody.Form;
            List<INominalFace> faces = new List<INominalFace>();
            Dictionary<INominalFace, List<ITrimmedCurve>> piecesByFace = new Dictionary<INominalFace, List<ITrimmedCurve>>();
            foreach (IBodyIntersectionResult result in results)
            {
                IFace modelerFace = result.TargetContributor as IFace;
                if (modelerFace == null || result.Intersection == null)
                    continue;
                INominalFace face = form.GetDesignFace(modelerFace);
                if (face == null)
                    continue;
                List<ITrimmedCurve> pieces;
                if (!piecesByFace.TryGetValue(face, out pieces))
                {
                    pieces = new List<ITrimmedCurve>();
                    piecesByFace.Add(face, pieces);
                    faces.Add(face);
                }
                pieces.Add(result.Intersection);
            }

            foreach (INominalFace face in faces)
            {
                IList<SectionCut> faceList = CreateFaceCuts(face, piecesByFace[face]);
                newFaceCuts[face.Id] = faceList;
                newCuts.AddRange(faceList);
            }
        }

        /// <summary>
        /// Pieces on one curve form a track, numbered in the order the tracks are met; the pieces
        /// of a track are put on the track's curve and numbered along it.
        /// </summary>
        private static IList<SectionCut> CreateFaceCuts(INominalFace face, List<ITrimmedCurve> pieces)
        {
            List<ICurve> trackCurves = new List<ICurve>();
            List<List<ITrimmedCurve>> trackPieces = new List<List<ITrimmedCurve>>();
            foreach (ITrimmedCurve piece in pieces)
            {
                int track = trackCurves.FindIndex(curve => ReferenceEquals(curve, piece.Curve) || curve.CompareTo(piece.Curve).CoincidentForms());
                if (track < 0)
                {
                    trackCurves.Add(piece.Curve);
                    trackPieces.Add(new List<ITrimmedCurve>());
                    track = trackCurves.Count - 1;
                }
                trackPieces[track].Add(PutOnCurve(trackCurves[track], piece));
            }

            ObjectId<INominalFaceDef> faceId = new ObjectId<INominalFaceDef>(face.Id);
            List<SectionCut> faceCuts = new List<SectionCut>();
            for (int track = 0; track < trackPieces.Count; track++)
            {
                List<ITrimmedCurve> onTrack = trackPieces[track];
                onTrack.Sort((first, second) => first.Interval.Start.CompareTo(second.Interval.Start));
                for (int fragment = 0; fragment < onTrack.Count; fragment++)
                    faceCuts.Add(new SectionCut(onTrack[fragment], faceId, track, fragment));
            }
            return faceCuts.AsReadOnly();
        }

        /// <summary>
        /// The piece trimmed on the given curve, so that the pieces of a track share one
        /// parameterization; the piece itself when that does not give the same piece back.
        /// </summary>
        private static ITrimmedCurve PutOnCurve(ICurve curve, ITrimmedCurve piece)
        {
            if (ReferenceEquals(curve, piece.Curve))
                return piece;
            double start = curve.ProjectPoint(piece.StartPoint).Param;
            double end = curve.ProjectPoint(piece.EndPoint).Param;
            if (end < start)
            {
                double swap = start;
                start = end;
                end = swap;
            }
            if (!(end > start))
                return piece;
            ITrimmedCurve moved = TrimmedCurve.Create(curve, new Interval(start, end));
            return moved.MidPoint == piece.MidPoint ? moved : piece;
        }

        /// <summary>
        /// An edge in the plane is cut along its whole curve; any other edge at the points where
        /// it crosses the plane.
        /// </summary>
        private void ComputeEdgeCuts(Dictionary<ObjectId<INominalEdgeDef>, EdgeCut> newEdgeCuts)
        {
            INominalBody body = masterBody;
            foreach (INominalEdge edge in body.Edges)
            {
                ITrimmedCurve edgeCurve = edge.TrimmedCurve;
                if (edgeCurve == null || QuickRejectArea(edgeCurve.GetBoundingBox(Matrix.Identity), sectionPlane))
                    continue;

                List<ITrimmedCurve> curves = new List<ITrimmedCurve>();
                if (sectionPlane.ContainsCurve(edgeCurve))
                {
                    curves.Add(edgeCurve);
                }
                else
                {
                    ICollection<ISurfaceCurveIntPoint> points = DefaultModeler.Modeler.Intersect(sectionPlane, edgeCurve);
                    if (points != null)
                    {
                        foreach (ISurfaceCurveIntPoint point in points)
                            curves.Add(TrimmedCurve.Create(new PointGeometryCurve(point.Point)));
                    }
                }
                if (curves.Count == 0)
                    continue;

                bool hasOutOfPlaneFaces = false;
                foreach (INominalFace face in edge.Faces)
                {
                    IPlane facePlane = face.ModelerFace.Surface as IPlane;
                    if (facePlane == null || !Plane.Coincident(facePlane, sectionPlane))
                    {
                        hasOutOfPlaneFaces = true;
                        break;
                    }
                }
                newEdgeCuts[new ObjectId<INominalEdgeDef>(edge.Id)] = new EdgeCut(curves.AsReadOnly(), hasOutOfPlaneFaces);
            }
        }

        #endregion
    }
}

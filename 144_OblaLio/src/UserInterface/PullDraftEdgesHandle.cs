/*
 * Builds the draft handle in one of two modes: about anchor edges, placed at the midpoint of the
 * longest usable edge, or about parting faces, placed on the longest compatible curve where the
 * faces to draft meet the parting geometry. Each constructor runs its search once into
 * HandleRefCircle, and CreateHandle returns the handle only if the base then reports it
 * initialized. Both searches end the same way: pick the angle-reference face, orient the curve
 * tangent from its normal and the draft direction, derive the initial draft angle, and build the
 * circle about the draft direction. Curves found in parting mode are kept for drawing and for
 * MasterFaceToRefCurve.
 */
namespace OblaLio.UserInterface
{
    using System;
    using System.Collections.Generic;
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Geometry;
    using OblaLio.Modeler;

    internal partial class PullDraftEdgesHandle : PullDraftHandleBase
    {
        /// <summary>
        /// Set only by the anchor-edge constructor; the parting-face constructor leaves it null, so
        /// its search takes the parting-face branch.
        /// </summary>
        private readonly ISurface partingSurface;

        /// <summary>
        /// Set only by the parting-face constructor and null in anchor-edge mode.
        /// </summary>
        private readonly ICollection<INominalFace> partingFaces;

        /// <summary>
        /// Edge that carries the handle in anchor-edge mode; cleared to null when the handle is
        /// placed on an intersection curve instead.
        /// </summary>
        private INominalEdge longNomEdge;

        /// <summary>
        /// Intersection curves keyed by the face to draft they came from; filled only in
        /// parting-face mode, so in anchor-edge mode it stays empty and nothing is drawn.
        /// </summary>
        private readonly MultiValueDictionary<INominalFace, ITrimmedCurve> masterFaceToRefCurve;

        /// <summary>
        /// Curve that carries the handle in parting-face mode; anchor-edge placement resets it to
        /// null, which is what SplineSplitDraft reports.
        /// </summary>
        private ITrimmedCurve longTrimmedCurve;

        /// <summary>
        /// Drafting about anchor edges: the handle is placed on the longest of them.
        /// </summary>
        private PullDraftEdgesHandle(IInteractionWindow window, ISurface partingSurface, Direction draftRefDir, ICollection<INominalFace> facesToDraft, ICollection<INominalEdge> anchorEdges)
            : base(window, CollectionHelper.GetFirstMember(facesToDraft))
        {
            this.partingSurface = partingSurface;
            this.masterFaceToRefCurve = new MultiValueDictionary<INominalFace, ITrimmedCurve>();
            HandleRefCircle = ComputeHandlePosition(draftRefDir, facesToDraft, anchorEdges);
        }

        /// <summary>
        /// Drafting about parting faces: the handle is placed on the longest curve where the faces
        /// to draft meet them.
        /// </summary>
        private PullDraftEdgesHandle(IInteractionWindow window, ICollection<INominalFace> partingFaces, Direction draftRefDir, ICollection<INominalFace> facesToDraft)
            : base(window, CollectionHelper.GetFirstMember(facesToDraft))
        {
            this.partingFaces = partingFaces;
            this.masterFaceToRefCurve = new MultiValueDictionary<INominalFace, ITrimmedCurve>();
            HandleRefCircle = ComputeHandlePositionWhenDraftWithPartings(draftRefDir, facesToDraft);
        }

        /// <summary>
        /// Returns the handle circle for anchor-edge drafting, or null when no edge yields one. It
        /// sets Location, longNomEdge, angleRefNomFace and InitialDraftAngle from the edge that
        /// succeeds.
        /// </summary>
        private PullDraftHandleReference ComputeHandlePosition(Direction draftRefDir, ICollection<INominalFace> facesToDraft, ICollection<INominalEdge> anchorEdges)
        {
            // Keeps the edges whose design edge and modeler edge are both alive and remembers the
            // first strictly longest one; because the start value is 0.0, an edge of zero length
            // never becomes the longest.
            double longestLength = 0.0;
            this.longNomEdge = null;
            List<INominalEdge> nominalEdgeList = new List<INominalEdge>();
            foreach (INominalEdge nomEdge in anchorEdges)
            {
                if (!nomEdge.IsDeleted)
                {
                    IEdge edge = ((IDesignEdge)nomEdge).ModelerEdge;
                    if (edge != null && !((ITopology)edge).IsDeleted)
                    {
                        nominalEdgeList.Add(nomEdge);
                        double length = ((ITrimmedCurve)edge).Length;
                        if (length > longestLength)
                        {
                            longestLength = length;
                            this.longNomEdge = nomEdge;
                        }
                    }
                }
            }
            if (CollectionHelper.IsEmpty<INominalEdge>(nominalEdgeList))
            {
                return null;
            }
            // Sorts longest first so that, if the longest edge gives no usable circle, shorter
            // edges are tried in descending order.
            nominalEdgeList.Sort((edge1, edge2) => (((ITrimmedCurve)((IDesignEdge)edge2).ModelerEdge).Length.CompareTo(((ITrimmedCurve)((IDesignEdge)edge1).ModelerEdge).Length)));
            // The sort is not stable, so another edge of equal length may land first; this swap
            // puts the longest edge met first in input order back at the front.
            for (int index = 0; index < nominalEdgeList.Count; ++index)
            {
                if (nominalEdgeList[index] == this.longNomEdge)
                {
                    if (index != 0)
                    {
                        INominalEdge nominalEdge = nominalEdgeList[0];
                        nominalEdgeList[0] = nominalEdgeList[index];
                        nominalEdgeList[index] = nominalEdge;
                    }
                    break;
                }
            }
            // Tries each edge in turn. Every attempt overwrites Location and longNomEdge, so after
            // a failed attempt they hold the last edge tried.
            for (int index = 0; index < nominalEdgeList.Count; ++index)
            {
                this.longNomEdge = nominalEdgeList[index];
                IEdge modelerEdge = ((IDesignEdge)this.longNomEdge).ModelerEdge;
                // Anchor-edge placement never sets a trimmed curve, which keeps SplineSplitDraft
                // false.
                this.longTrimmedCurve = null;
                ICurveEvaluation curveEvaluation = ((ITrimmedCurve)modelerEdge).EvalProportion(0.5);
                this.Location = curveEvaluation.Point;
                Direction point1 = curveEvaluation.Tangent;
                // Prefers a face to draft that borders the edge and falls back to the first face
                // to draft when none does.
                INominalFace nomFace = null;
                foreach (INominalFace nominalFace in facesToDraft)
                {
                    if (this.longNomEdge.Faces.Contains(nominalFace))
                    {
                        nomFace = nominalFace;
                        break;
                    }
                }
                if (nomFace == null)
                {
                    nomFace = CollectionHelper.GetFirstMember<INominalFace>(facesToDraft);
                }
                if (!nomFace.IsDeleted)
                {
                    this.angleRefNomFace = nomFace;
                    Direction direction = draftRefDir;
                    // A zero draft direction gives no angle or circle, so the loop moves on to the
                    // next edge.
                    if (!direction.IsZero)
                    {
                        // Flips the tangent to agree with normal × draft direction, so the
                        // circle's sense depends on the face side and not on the edge's own
                        // parameter direction.
                        Direction point3 = FaceGeometry.Normal(((IDesignFace)nomFace).ModelerFace, this.Location);
                        Direction direction2 = Vector.Cross(point3, direction).Direction;
                        if (Vector.Dot(point1, direction2) < 0.0)
                        {
                            point1 = -point1;
                        }
                        // The draft angle is 90° minus the angle between the face normal and the
                        // draft direction: a normal perpendicular to the direction gives 0, and a
                        // normal at 60° gives 30°.
                        this.InitialDraftAngle = Math.PI / 2.0 - AngleHelper.GetAngle(point3, direction);
                        Direction direction3 = direction;
                        // The circle's second direction is tangent × draft direction. It is zero
                        // when the edge runs along the draft direction, and then the next edge is
                        // tried.
                        Direction vector = Vector.Cross(point1, direction3).Direction;
                        if (!vector.IsZero)
                        {
                            // The location, the draft direction and that second direction define
                            // the circle; its radius is taken from the pixel size of the active
                            // view at the origin.
                            return new PullDraftHandleReference(this.Location, direction3, vector, PullToolHelper.CalcRadius(this.CurrentContext.ActiveGraphics, this.CurrentContext.ActiveGraphics.GetPixelSize(Point3D.Origin)));
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the handle circle for parting drafting, or null when there is no face to draft,
        /// no intersection curve or no compatible curve.
        /// </summary>
        private PullDraftHandleReference ComputeHandlePositionWhenDraftWithPartings(Direction draftRefDir, ICollection<INominalFace> facesToDraft)
        {
            if (facesToDraft.Count == 0)
            {
                return null;
            }
            ISurface partingSurface = this.partingSurface;
            ICollection<ITrimmedCurve> sourceCurves = null;
            // With a parting surface, the curves come from intersecting that surface. Otherwise
            // they come from the parting faces, and the command also returns the parting surface
            // to use through the out argument.
            if (partingSurface != null)
            {
                DraftEdgesCommand.ComputeIntersectionCurvesWithPartingSurface(facesToDraft, partingSurface, this.masterFaceToRefCurve);
            }
            else
            {
                if (this.partingFaces != null && this.partingFaces.Count > 0)
                {
                    MultiValueDictionary<INominalFace, ITrimmedCurve> facePairHistory = new MultiValueDictionary<INominalFace, ITrimmedCurve>();
                    DraftEdgesCommand.ComputeIntersectionCurvesWithPartingFaces(facesToDraft, this.partingFaces, out partingSurface, this.masterFaceToRefCurve, facePairHistory);
                    // Only curves recorded for the first parting face are candidates for the
                    // handle; when that face has no entry, sourceCurves stays null and every curve
                    // qualifies.
                    INominalFace firstMember = CollectionHelper.GetFirstMember<INominalFace>(this.partingFaces);
                    if (facePairHistory.ContainsKey(firstMember))
                    {
                        sourceCurves = facePairHistory.GetValues(firstMember);
                    }
                }
            }
            if (this.masterFaceToRefCurve.KeyCount == 0)
            {
                return null;
            }
            // Keeps the longest curve that is compatible with its face for the current draft side,
            // with Shadow checked as Embedded.
            double longestLength = 0.0;
            this.longTrimmedCurve = null;
            INominalFace nomFace = CollectionHelper.GetFirstMember<INominalFace>(facesToDraft);
            foreach (INominalFace key in this.masterFaceToRefCurve.Keys)
            {
                foreach (ITrimmedCurve value in this.masterFaceToRefCurve.GetValues(key))
                {
                    if (sourceCurves == null || sourceCurves.Contains(value))
                    {
                        if (DraftFacesCommand.IsDraftFaceCompatible(key, value, partingSurface, this.DraftSide == DraftSide.Shadow ? DraftSide.Embedded : this.DraftSide))
                        {
                            double length = value.Length;
                            if (length > longestLength)
                            {
                                longestLength = length;
                                this.longTrimmedCurve = value;
                                // When the first face to draft is an occurrence, the angle face
                                // becomes its occurrence equivalent to the key; otherwise the key
                                // itself is used.
                                if (nomFace is INominalFaceOcc nominalFaceOcc)
                                {
                                    nomFace = nominalFaceOcc.GetEquivalentOccurrence(key);
                                }
                                else
                                {
                                    nomFace = key;
                                }
                            }
                        }
                    }
                }
            }
            // No compatible curve, or a deleted angle face, gives no handle; without a chosen
            // curve, nomFace is still the first face to draft.
            if (this.longTrimmedCurve == null || nomFace.IsDeleted)
            {
                return null;
            }
            // Clearing the edge makes HandlePositionEdge report null in this mode.
            this.longNomEdge = null;
            ICurveEvaluation curveEvaluation = this.longTrimmedCurve.EvalProportion(0.5);
            this.Location = curveEvaluation.Point;
            Direction point1 = curveEvaluation.Tangent;
            // For two-sided drafts, when the face lies above the anchor surface, the face across
            // the anchor edge becomes the angle reference, if one exists.
            if (this.DraftSide == DraftSide.Both && DraftFacesCommand.IsDraftFaceAboveAnchorSurface(nomFace, this.longTrimmedCurve, partingSurface, out INominalEdge anchorEdge))
            {
                INominalFace adjacentFace = NominalFaceHelper.GetAdjacentFace(nomFace, anchorEdge);
                if (adjacentFace != null)
                {
                    nomFace = adjacentFace;
                }
            }
            this.angleRefNomFace = nomFace;
            // Uses the same orientation, angle and circle steps as the anchor-edge search, but
            // with no fallback: a zero draft direction, or a tangent along it, returns null.
            Direction vector1 = draftRefDir;
            if (!vector1.IsZero)
            {
                Direction vector2 = FaceGeometry.Normal(((IDesignFace)nomFace).ModelerFace, this.Location);
                Direction direction = Vector.Cross(vector2, vector1).Direction;
                if (Vector.Dot(point1, direction) < 0.0)
                {
                    point1 = -point1;
                }
                this.InitialDraftAngle = Math.PI / 2.0 - AngleHelper.GetAngle(vector2, vector1);
                Direction direction2 = vector1;
                Direction vector3 = Vector.Cross(point1, direction2).Direction;
                if (!vector3.IsZero)
                {
                    return new PullDraftHandleReference(this.Location, direction2, vector3, PullToolHelper.CalcRadius(this.CurrentContext.ActiveGraphics, this.CurrentContext.ActiveGraphics.GetPixelSize(Point3D.Origin)));
                }
            }
            return null;
        }

        /// <summary>
        /// Anchor-edge mode: returns null for an empty face set or when the built handle is not
        /// initialized.
        /// </summary>
        public static PullDraftEdgesHandle CreateHandle(IInteractionWindow window, ICollection<INominalFace> facesToDraft, ICollection<INominalEdge> anchorEdges, Direction draftRefDir, ISurface partingSurface)
        {
            if (facesToDraft.Count == 0)
            {
                return null;
            }
            var handle = new PullDraftEdgesHandle(window, partingSurface, draftRefDir, facesToDraft, anchorEdges);
            return handle.IsInitialized ? handle : null;
        }

        /// <summary>
        /// Parting-face mode, with the same null rules as the anchor-edge overload.
        /// </summary>
        public static PullDraftEdgesHandle CreateHandle(IInteractionWindow window, ICollection<INominalFace> facesToDraft, Direction draftRefDir, ICollection<INominalFace> partingFaces)
        {
            if (facesToDraft.Count == 0)
            {
                return null;
            }
            var handle = new PullDraftEdgesHandle(window, partingFaces, draftRefDir, facesToDraft);
            return handle.IsInitialized ? handle : null;
        }

        /// <summary>
        /// Draws every stored intersection curve as a preview line; in anchor-edge mode the map is
        /// empty, so nothing is drawn.
        /// </summary>
        protected override void DrawDraftReferences(IGraphics graphics)
        {
            foreach (var trimmedCurve in this.masterFaceToRefCurve.Values)
            {
                var items = trimmedCurve.GetPolyline((PolylineAccuracy)GraphicsSceneContext.TessellationQuality);
                graphics.DrawLine(items, LineAppearance.ProjectedCurvePreview);
            }
        }

        public ISurface PartingSurface
        {
            get
            {
                return this.partingSurface;
            }
        }

        public ICollection<INominalFace> PartingFaces
        {
            get
            {
                return this.partingFaces;
            }
        }

        public INominalEdge HandlePositionEdge
        {
            get
            {
                return this.longNomEdge;
            }
        }

        public ITrimmedCurve HandlePositionTrimmedCurve
        {
            get
            {
                return this.longTrimmedCurve;
            }
        }

        public MultiValueDictionary<INominalFace, ITrimmedCurve> MasterFaceToRefCurve
        {
            get
            {
                return this.masterFaceToRefCurve;
            }
        }

        /// <summary>
        /// True only after a parting placement that found a curve, since anchor-edge placement
        /// leaves longTrimmedCurve null.
        /// </summary>
        public bool SplineSplitDraft
        {
            get
            {
                return this.longTrimmedCurve != null;
            }
        }

        /// <summary>
        /// Read from the active Pull tool's options on each call; Embedded when the active tool is
        /// not a PullTool.
        /// </summary>
        private DraftSide DraftSide
        {
            get
            {
                PullTool pullTool = ((IHostWindow)(this.Window)).ActiveTool as PullTool;
                return pullTool == null ? DraftSide.Embedded : pullTool.Options.DraftSide;
            }
        }
    }
}

/*
 * Models a chamfer blend chain that has a left and a right setback distance, and carries it
 * through deletion, reapplication and cloning. DeleteInternal caches the chamfer's reference
 * points and deletes the faces. It then sets swapDiatance when the resulting edge's orientation
 * differs from reverseToReference. UpdateOnApply later combines that flag with the orientation of
 * a surviving edge to decide whether the two distances trade places in the BlendDetails it emits.
 * CloneAsFilletChain either copies the chain or turns it into a fillet chain with a single radius,
 * and repeats this for chamfer children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Seam.Geometry;

namespace OblaLio
{
    public sealed class NominalChamferChain : NominalEdgeBlends
    {
        /// <summary>
        /// The orientation the result edge is expected to have relative to the cached reference
        /// points. DeleteInternal compares against it, and TryResetOffsetSetbacks uses it to order
        /// the two distances.
        /// </summary>
        private bool reverseToReference;
        /// <summary>
        /// Set by DeleteInternal when the result edge's orientation differs from
        /// reverseToReference, and read by UpdateOnApply to decide whether the left and right
        /// distances trade places.
        /// </summary>
        private bool swapDiatance;
        private double rightDistance;
        /// <summary>
        /// Holds the left and right reference points for each chamfer face; it is filled only
        /// through TryGetReferences.
        /// </summary>
        private Dictionary<INominalFace, Pair<Point3D, Point3D>> refPoints =
            new Dictionary<INominalFace, Pair<Point3D, Point3D>>();
        /// <summary>
        /// Holds, for each chamfer face, the other faces on its left and right edges.
        /// </summary>
        private MultiValueDictionary<INominalFace, INominalFace> supportFaces =
            new MultiValueDictionary<INominalFace, INominalFace>();
        /// <summary>
        /// Chamfer stops keyed by edge; the whole map is handed to the BlendDetails built in
        /// UpdateOnApply.
        /// </summary>
        private MultiValueDictionary<IEdge, IChamferStop> edgeToChamferStops =
            new MultiValueDictionary<IEdge, IChamferStop>();

        #region ctors

        public NominalChamferChain()
        { }

        /// <summary>
        /// Builds through the two-distance constructor, then stores the parent; with a null parent
        /// no AddChild call is made.
        /// </summary>
        public NominalChamferChain(
            NominalChamferChain parent, ICollection<INominalEdge> edges,
            double distance1, double distance2)
            : 
            this(edges, distance1, distance2)
        {
            this.parent = parent;
            parent?.AddChild(this);
        }
        /// <summary>
        /// The base receives only distance1; both setbacks are set here, so LeftDistance holds
        /// distance1 and RightDistance holds distance2.
        /// </summary>
        public NominalChamferChain(
            ICollection<INominalEdge> edges,
            double distance1,
            double distance2)
            : 
            base(edges, distance1)
        {
            LeftDistance = distance1;
            RightDistance = distance2;
        }
        /// <summary>
        /// A right distance of 0.00 makes IsD1xD2 false, so the chain acts as a single-distance
        /// chamfer.
        /// </summary>
        public NominalChamferChain(
            ICollection<INominalEdge> edges,
            double distance)
            : 
            this(edges, distance, 0.00)
        {
        }

        /// <summary>
        /// Rebuilds a chain from an existing chamfer face. Setbacks come from the face's chamfer
        /// info when there is any; otherwise both distances keep their defaults and isConstant is
        /// not set. The face's reference points are cached before the chain registers with its
        /// parent.
        /// </summary>
        public NominalChamferChain(INominalBlends parent, INominalFace nomFace)
        {
            IsRemoved = false;
            this.parent = parent;
            IChamferInfo chamferInfo = Chamfer3DHelper.GetChamferInfo(nomFace);
            if (chamferInfo != null)
            {
                this.signedRadOrDist = chamferInfo.EffectiveLeftSetback;
                this.rightDistance = chamferInfo.EffectiveRightSetback;
                isConstant = true;
            }
            AddFace(nomFace);
            CacheReferences(nomFace);
            parent?.AddChild(this);
        }
        #endregion ctors

        #region Props

        /// <summary>
        /// Falls back to a shared empty collection when the stop map is null, so callers can
        /// enumerate without a null check.
        /// </summary>
        public ICollection<IChamferStop> ChamferStops
        {
            get
            {
                if (edgeToChamferStops != null)
                    return edgeToChamferStops.Values;
                else
                    return EmptyCollection<IChamferStop>.Default;
            }
        }

        public double RightDistance
        {
            get => rightDistance;
            set => rightDistance = value;
        }

        /// <summary>
        /// Reads through the base SignedRadOrDist property but writes the signedRadOrDist field
        /// directly.
        /// </summary>
        public double LeftDistance
        {
            get => SignedRadOrDist;
            set => signedRadOrDist = value;
        }

        #endregion Props

        #region Overrides

        public override BlendType BlendType => BlendType.Chamfer;

        #endregion Overrides

        public bool ReverseToReference
        {
            get => reverseToReference;
            set => reverseToReference = value;
        }

        /// <summary>
        /// Combines the argument with the current value by exclusive-or: passing true flips the
        /// flag and passing false leaves it unchanged. Example: current true and reverse true give
        /// false; current false and reverse true give true.
        /// </summary>
        public void UpdateReverseToReference(bool reverse)
        {
            if (reverseToReference != reverse)
                reverseToReference = true;
            else
                reverseToReference = false;
        }

        public bool SwapDiatance
        {
            get => swapDiatance;
            set => swapDiatance = value;
        }

        /// <summary>
        /// Fills the caller's maps for one chamfer face and returns whether reference points exist.
        /// If refPoints already has an entry for the face, it returns true at once and does not
        /// extend supportFaces again. Otherwise it stores the helper's left and right points. It
        /// then records as support faces the other faces on the left and right edges, skipping
        /// edges that are null or deleted. It returns false and leaves both maps untouched when the
        /// helper finds no reference points.
        /// </summary>
        public static bool TryGetReferences(
            INominalFace chamfer, Dictionary<INominalFace,
            Pair<Point3D, Point3D>> refPoints,
            MultiValueDictionary<INominalFace, INominalFace> supportFaces, Chamfer3DHelper.CheckChamferOption op = Chamfer3DHelper.CheckChamferOption.ComfirmNormal)
        {
            if (refPoints.ContainsKey(chamfer))
                return true;

            IChamferInfo chamferInfo;
            Chamfer3DHelper.ChamferInformation chamferInformation;
            bool exists =
                Chamfer3DHelper.TryGetRefPoints(
                    chamfer, out chamferInfo, out chamferInformation, op);
            if (exists)
            {
                refPoints[chamfer] = new Pair<Point3D, Point3D>(
                    chamferInformation.LeftPnt, chamferInformation.RightPnt);
                foreach (INominalEdge edge in
                    Walk.Over(chamferInformation.LeftEdge, chamferInformation.RightEdge))
                {
                    if (edge != null && !edge.IsDeleted)
                    {
                        foreach (INominalFace face in edge.Faces)
                        {
                            if (face != chamfer)
                                supportFaces.Add(chamfer, face);
                        }
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the default ComfirmNormal option and this chain's own maps.
        /// </summary>
        public bool CacheReferences(INominalFace chamfer)
        {
            return TryGetReferences(chamfer, refPoints, supportFaces);
        }

        /// <summary>
        /// Only reads the cache and computes nothing; on a miss both points are Point3D.UnDefined
        /// and the result is false.
        /// </summary>
        public bool GetCachedRefPoint(
            INominalFace chamfer,
            out Point3D leftPnt, out Point3D rightPnt)
        {
            leftPnt = Point3D.UnDefined;
            rightPnt = Point3D.UnDefined;
            Pair<Point3D, Point3D> pntPair;
            if (refPoints.TryGetValue(chamfer, out pntPair))
            {
                leftPnt = pntPair.First;
                rightPnt = pntPair.Second;
                return true;
            }
            return false;
        }

        public void AddStop(IEdge edge, IChamferStop stop)
        {
            edgeToChamferStops.Add(edge, stop);
        }

        /// <summary>
        /// Produces at most one BlendDetails, and nothing unless the chain is marked removed. The
        /// edges come from the edgesToFaces keys when that map exists, and from the edges field
        /// otherwise. The first key is the reference edge whose orientation decides reversal.
        /// </summary>
        protected override IList<IBlendDetails> UpdateOnApply(
            INominalForm form, IReusableLabelTracker reusableLabelTracker)
        {
            List<IBlendDetails> clones = new List<IBlendDetails>();
            if (!removed)
                return clones;
            INominalEdge curIntegerEdge = null;
            ICollection<INominalEdge> edges = null;
            if (edgesToFaces != null)
            {
                edges = edgesToFaces.Keys;
                if (edges.Count > 0)
                    curIntegerEdge = edges.GetFirstMember();
            }
            if (edges == null)
                edges = this.edges;

            // Stays null unless the reference edge has a stored location and a non-smooth
            // survivor; only the first such survivor is checked.
            bool? reversed = null;
            Set<IEdge> survivors = new Set<IEdge>();
            if (edges != null)
            {
                foreach (INominalEdge edge in edges)
                {
                    ICollection<IEdge> results =
                        FindSurvivors(form, edge, edgesToLocation,
                            reusableLabelTracker);
                    foreach (IEdge result in results)
                    {
                        // Smooth survivors are dropped from both the survivor set and the
                        // orientation check.
                        if (result.IsSmooth)
                            continue;
                        survivors.Add(result);

                        if (!reversed.HasValue)
                        {
                            if (edge == curIntegerEdge)
                            {
                                if (edgesToLocation.ContainsKey(curIntegerEdge))
                                {
                                    reversed = false;
                                    EdgeLocation oLoc = edgesToLocation[curIntegerEdge];
                                    EdgeLocation newLoc =
                                        EdgeLocation.Create(
                                            form.GetDesignEdge(result), false);
                                    // A null result from IsReversedFrom counts as not reversed.
                                    if ((oLoc.IsReversedFrom(newLoc) as bool?).GetValueOrDefault())
                                        reversed = true;
                                }
                            }
                        }
                    }
                }   
            }

            // Takes the exclusive-or of reversal and swapDiatance: a reversed survivor cancels a
            // pending swap, or requests one when none is pending. Example: reversed true and
            // swapDiatance true give swap false.
            bool swap = reversed.HasValue && reversed.Value ? !swapDiatance : swapDiatance;
            if (survivors.Count != 0)
            {
                double dist1 = LeftDistance;
                double dist2 = RightDistance;
                // Only chamfers with two non-zero distances are swapped; if either distance is
                // zero, the values pass through as stored.
                if (IsD1xD2 && swap)
                {
                    dist2 = LeftDistance;
                    dist1 = RightDistance;
                }
                BlendDetails clone = new BlendDetails(survivors, dist1, dist2, edgeToChamferStops);
                clones.Add(clone);
            }

            return clones;
        }

        /// <summary>
        /// swapDiatance is cleared and the outputs are created before any early return, so a false
        /// result leaves resultingEdges empty and no swap pending.
        /// </summary>
        protected override bool DeleteInternal(
            ICollection<INominalFace> fillets,
            IReusableLabelTracker tracker,
            out MultiValueDictionary<INominalEdge, INominalFace> resultingEdges,
            IModelerStatus status, bool doFailSafe,
            out ICollection<IEvaluation> failSafeEntities)
        {
            swapDiatance = false;
            resultingEdges = new MultiValueDictionary<INominalEdge, INominalFace>();
            failSafeEntities = new System.Collections.ObjectModel.Collection<IEvaluation>();
            if (fillets == null || fillets.Count == 0)
                return false;

            // Only the first face that is neither null nor deleted serves as the reference
            // chamfer.
            INominalFace chamfer = null;
            foreach (INominalFace face in fillets)
            {
                if (face == null || face.IsDeleted)
                    continue;
                chamfer = face;
                break;
            }
            if (chamfer == null)
                return false;

            // Reference points are read before DeleteFaces runs, while the chamfer still has its
            // edges.
            CacheReferences(chamfer);
            Point3D refPnt0 = Point3D.UnDefined;
            Point3D refPnt1 = Point3D.UnDefined;
            bool hasRefPnt = false;
            Pair<Point3D, Point3D> pnts;
            if (refPoints.TryGetValue(chamfer, out pnts))
            {
                refPnt0 = pnts.First;
                refPnt1 = pnts.Second;
                hasRefPnt = true;
            }

            Dictionary<INominalFace, INominalEdge> faceToEdge;
            // The parent passed in is taken from the first face of fillets that is neither null
            // nor deleted.
            if (Chamfer3DHelper.DeleteFaces(chamfer.Parent, tracker, fillets, out faceToEdge, status))
            {
                foreach (KeyValuePair<INominalFace, INominalEdge> kvp in faceToEdge)
                {
                    // Each new edge collects the deleted faces that produced it.
                    resultingEdges.Add(kvp.Value, kvp.Key);
                }
                INominalEdge newIntegerEdge = null;
                if (hasRefPnt)
                {
                    if (faceToEdge.TryGetValue(chamfer, out newIntegerEdge))
                    {
                        if (newIntegerEdge != null && !newIntegerEdge.IsDeleted)
                        {
                            var reversedTo =
                                Chamfer3DHelper.IsResultEdgeReversed(newIntegerEdge, refPnt0, refPnt1);
                            // A swap is recorded only when reference points exist and the chamfer
                            // maps to a live new edge; every other path leaves swapDiatance false.
                            if (reversedTo != reverseToReference)
                                swapDiatance = true;
                        }
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Example: left 2.0 with right 3.0 gives true; left 2.0 with right 0.00 gives false.
        /// </summary>
        public bool IsD1xD2 => LeftDistance != 0.00 && RightDistance != 0.00;

        public override INominalBlends IsolatedClone()
        {
            // The clone gets no parent here; callers attach it themselves, as CloneAsFilletChain
            // does.
            NominalChamferChain newChain = new NominalChamferChain();
            CopyDataTo(newChain);
            return newChain;
        }
        /// <summary>
        /// Returns null unless the chain is removed. The returned blend is this chain's replacement
        /// under givenParent, and the same rule is applied down the child tree.
        /// </summary>
        public INominalBlends CloneAsFilletChain(
            INominalBlends givenParent,ICollection<INominalFace> selectedChamfers)
        {
            if (!IsRemoved)
                return null;

            Set<INominalFace> sseltectedFacesSet =
                new Set<INominalFace>(selectedChamfers);

            Set<INominalFace> facesSet = new Set<INominalFace>(NominalFaces);
            // True when any face of this chain is among the selected chamfers. No shared face
            // gives an isolated chamfer clone, and a shared face gives a fillet conversion.
            bool hasSameFace = facesSet.Any(f => sseltectedFacesSet.Contains(f));
            INominalBlends clone = null;
            // clone self
            if (!hasSameFace)
            {
                clone = IsolatedClone();
                givenParent?.AddChild(clone);
            }
            else
            {
                // The fillet starts with no edges and zero radius; base data and per-face radii
                // are filled in afterwards.
                NominalFilletChain filletChain = new NominalFilletChain((ICollection<INominalEdge>)null, 0.00);
                clone = filletChain;
                base.CopyDataTo(filletChain);
                // every face has constant radius
                Dictionary<INominalFace, IBlendRadius> faceToRadius =
                    new Dictionary<INominalFace, IBlendRadius>();
                // Example: left 2.0 and right 3.0 give radius 2.0. A single-distance chamfer uses
                // its non-zero distance. Each face takes this magnitude with its own sign.
                double distance = IsD1xD2
                    ? Math.Abs(Math.Min(LeftDistance, RightDistance))
                    : Math.Abs(LeftDistance + RightDistance);
                foreach (INominalFace face in NominalFaces)
                {
                    INominalEdge edge = null;
                    TryGetEdge(face, out edge);
                    // A concave modeler edge gets a negative radius for that face only.
                    double faceDistance = distance;
                    if (edge != null && !edge.IsDeleted && edge.ModelerEdge.IsConcave)
                        faceDistance = -Math.Abs(distance);
                    faceToRadius[face] = new BlendRadius(faceDistance);
                }
                filletChain.ResetFaceRadius(faceToRadius);
                if (givenParent != null)
                {
                    givenParent.AddChild(clone);
                    // The offset radius is reset only after the clone is attached, and only when
                    // the clone then reports IsOffsetChild.
                    if (clone.IsOffsetChild)
                    {
                        filletChain.TryResetOffsetRadius();
                    }
                }
            }

            // clone children recursively
            foreach (INominalBlends child in this.children)
            {
                NominalChamferChain cChamferChain =
                    child as NominalChamferChain;
                // Chamfer children attach their own clones to this clone through the givenParent
                // argument, so the returned value is not needed here.
                if (cChamferChain != null)
                {
                    cChamferChain.CloneAsFilletChain(
                        clone, selectedChamfers);
                }
                else
                {
                    if (child == null)
                        continue;
                    // Any other non-null child is copied with Clone and added directly.
                    clone.AddChild(child.Clone());
                }
            }
            return clone;
        }

        /// <summary>
        /// Recomputes setbacks for a parent and child chain pair, using the thickness of the first
        /// face that has one. A baseline chain updates its parent from itself and negates the
        /// thickness; any other chain updates itself from its parent. Both setbacks come from the
        /// old chain's first edge. Returns false when no face has a thickness, the old chain has no
        /// edges, or the helper fails.
        /// </summary>
        public bool TryResetOffsetSetbacks()
        {
            if (NominalFaces.Count == 0)
                return false;
            double thickness = 0.00;
            bool hasThickness = false;
            foreach (INominalFace face in NominalFaces)
            {
                if (GetThickness(face, out thickness))
                {
                    hasThickness = true;
                    break;
                }
            }
            if (!hasThickness)
                return false;

            // Only the magnitude is kept here; the baseline branch below sets the sign.
            thickness = Math.Abs(thickness);

            NominalChamferChain newChamferChain =
                null;
            NominalChamferChain oldChamferChain =
                null;
            if (IsBaseLineChain)
            {
                newChamferChain = parent as NominalChamferChain;
                oldChamferChain = this;
                thickness = -thickness;
            }
            else
            {
                newChamferChain = this;
                oldChamferChain = parent as NominalChamferChain;
            }
            double newDist = 0.00;
            double oldDist = 0.00;
            IList<INominalEdge> edges = new List<INominalEdge>(oldChamferChain.NominalEdges);

            if (!(edges.Count != 0 &&
                  Chamfer3DHelper.CalculateSetbacksForShell(
                      edges[0], oldChamferChain.LeftDistance,
                      oldChamferChain.RightDistance, thickness,
                      out newDist, out oldDist)))
                return false;

            // ReverseToReference on the updated chain decides which side takes the computed new
            // distance: when reversed, it goes on the right.
            if (newChamferChain.ReverseToReference)
            {
                newChamferChain.LeftDistance = oldDist;
                newChamferChain.RightDistance = newDist;
            }
            else
            {
                newChamferChain.LeftDistance = newDist;
                newChamferChain.RightDistance = oldDist;
            }
            return true;
        }

        /// <summary>
        /// Base data is copied first. refPoints and edgeToChamferStops get new instances built from
        /// this chain's entries. supportFaces is not carried over, so the new chain starts with an
        /// empty one.
        /// </summary>
        void CopyDataTo(NominalChamferChain newChain)
        {
            base.CopyDataTo(newChain);
            newChain.rightDistance = this.rightDistance;
            newChain.swapDiatance = this.swapDiatance;
            newChain.ReverseToReference = this.reverseToReference;
            newChain.refPoints =
                new Dictionary<INominalFace, Pair<Point3D, Point3D>>(
                    refPoints);
            newChain.edgeToChamferStops =
                new MultiValueDictionary<IEdge, IChamferStop>(
                    edgeToChamferStops);
        }

        protected override void MapUntrackedFaces(
            IReusableLabelTracker reusableLabelTracker,
            ref IList<IFace> untrackedFaces,
            ref IDictionary<IEdge, Point3D> untrackedEdgeToMidPnt,
            out IList<IFace> additionalFaces)
        {
            // No additional faces are reported, and the ref arguments are left as passed.
            additionalFaces = new List<IFace>();
        }

        /// <summary>
        /// Writes the chain's current left and right distances onto the face as its setbacks,
        /// without swapping them.
        /// </summary>
        protected override void ResetBlendInfo(INominalFace blendFace)
        {
            double distL = LeftDistance;
            double distR = RightDistance;
            Chamfer3DHelper.SetLeftSetback(blendFace, distL);
            Chamfer3DHelper.SetRightSetback(blendFace, distR);
        }
    }
}

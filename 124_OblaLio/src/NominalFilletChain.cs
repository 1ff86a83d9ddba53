/*
 * Keeps a chain of tangent-connected fillet faces as a nominal blend that can remove its rounds
 * from a solid body and later apply them again as blend details. DeleteInternal records each
 * face's radius, corner status and geometry. It then tries fail-safe removal options one after
 * another: deleting faces, deleting and extending neighbours, or replacing geometry. Each removed
 * face is matched to the nearest suitable created or modified edge, and those relations go to the
 * reusable label tracker. On apply, GetDetails turns the recorded edges into constant or
 * point-based BlendDetails, capping a positive constant radius by limits from sphere-like and
 * cylinder-like geometry. Static helpers merge edges between two faces by fitting one curve and
 * replacing face geometry, and several radius-editing methods return false or null unless the
 * chain has been removed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Nominal;
using OblaLio.Properties;
using OblaLio.Seam.Geometry;
using Box = OblaLio.Geometry.Box;
using Circle = OblaLio.Geometry.Circle;
using Ellipse = OblaLio.Geometry.Ellipse;
using Frame = OblaLio.Geometry.Frame;
using ICircle = OblaLio.Geometry.ICircle;
using ICone = OblaLio.Geometry.ICone;
using ICurve = OblaLio.Geometry.ICurve;
using ICylinder = OblaLio.Geometry.ICylinder;
using IEdge = OblaLio.Modeler.IEdge;
using IEllipse = OblaLio.Geometry.IEllipse;
using IFace = OblaLio.Modeler.IFace;
using ILine = OblaLio.Geometry.ILine;
using IPlane = OblaLio.Geometry.IPlane;
using ISurface = OblaLio.Geometry.ISurface;
using IVertex = OblaLio.Modeler.IVertex;
using Line = OblaLio.Geometry.Line;
using Matrix = OblaLio.Geometry.Matrix;
using Plane = OblaLio.Geometry.Plane;

namespace OblaLio
{
    /// <summary>
    /// Represents the set of fillets on form that were tangent-connected.
    /// </summary>
    public sealed class NominalFilletChain : NominalEdgeBlends
    {

        /// <summary>
        /// Per-face blend radius of the chain. It is null until UpdateFaceRadius (run from
        /// UpdateOnDelete) or ResetFaceRadius fills it. DeleteInternal reads it for variable
        /// chains, UpdateOnDeleted turns it into edgeToRadius, and UpdateConflictEdges compares its
        /// signed constants with edge concavity, so those paths expect it to be set first.
        /// </summary>
        private Dictionary<INominalFace, IBlendRadius> faceToRadius;
        /// <summary>
        /// Point-based radius for each nominal edge left after removal, used only while the chain
        /// is variable. UpdateOnDeleted sets it to null for constant chains and rebuilds it from
        /// faceToRadius for variable ones. The radius-editing methods create it, with two end
        /// points per edge, when they switch a constant chain to variable.
        /// </summary>
        private Dictionary<INominalEdge, BlendRadius> edgeToRadius;

        /// <summary>
        /// Radius GetDetails actually used for a constant chain, after any cap from
        /// TryGetMaxAllowedRadius. It is cleared at the start of every GetDetails call, so it stays
        /// null for variable chains, unremoved chains and chains with no surviving edges.
        /// </summary>
        private double? lastAppliedRadius = null;

        /// <summary>
        /// Fillet faces that were corner faces when removed, mapped to their modeler faces.
        /// DeleteInternal fills it, UpdateOnDelete clears it before each removal, and
        /// TryResetRadius lets a face listed here take a new radius directly.
        /// </summary>
        private Dictionary<INominalFace, IFace> lostCorners = new Dictionary<INominalFace, IFace>();
        /// <summary>
        /// Midpoints of the removed corner faces. DeleteInternal drops each face that received an
        /// edge, so the entries left are corners still without one; MapUntrackedCorners matches
        /// them to new corner faces by the nearest midpoint.
        /// </summary>
        private Dictionary<IFace, Point3D> lostCornerToMidPoint = new Dictionary<IFace, Point3D>();
        /// <summary>
        /// Constant radius per face list given to LabelFixedConstant. In GetDetails, an edge
        /// produced by exactly one face that lies in one of these lists gets that constant as its
        /// own BlendDetails instead of point-based radii.
        /// </summary>
        private Dictionary<IList<INominalFace>, double> fixedChainToRadius = new Dictionary<IList<INominalFace>, double>();
        /// <summary>
        /// Faces marked by LabelSeparateFace. In GetDetails, each edge touching one of them becomes
        /// its own point-based BlendDetails instead of joining the shared multi-point details.
        /// </summary>
        private IList<INominalFace> separateFace = new List<INominalFace>();
        /// <summary>
        /// Fillet points per branch face, set by SetBranches. After a variable chain is deleted,
        /// UpdateOnDeleted replaces the points on the edges of each such face that is still in the
        /// chain with these.
        /// </summary>
        private MultiValueDictionary<INominalFace, IFilletPoint> brachFaceToPoints = new MultiValueDictionary<INominalFace, IFilletPoint>();
        /// <summary>
        /// Plane supports of convex circular or elliptic edges next to cylinders, keyed by nominal
        /// edge. The map is rebuilt on each UpdateOnApply and read by UpdateOnApplied to give
        /// sphere caps a lost support.
        /// </summary>
        private IDictionary<INominalEdge, ISurface> ghostSurfaces = new Dictionary<INominalEdge, ISurface>();

        #region constructors

        /// <summary>
        /// Leaves both radius maps null. IsolatedClone overwrites them through CopyDataTo; for the
        /// face constructor, faceToRadius is filled only later, by UpdateFaceRadius or
        /// ResetFaceRadius.
        /// </summary>
        private NominalFilletChain()
        {
            this.edgeToRadius = null;
            this.faceToRadius = null;
        }

        /// <summary>
        /// Create a new NominalFilletChain: this is a set of smooth-connected edges on the given part
        /// </summary>
        /// <param name="edges">smooth-connected concave edges on given part</param>
        /// <param name="radius">constant radius for the fillet</param>
        public NominalFilletChain(ICollection<INominalEdge> edges, double radius) : base(edges, radius)
        {
        }

        /// <summary>
        /// This constructor creates the object from one fillet face.
        /// </summary>
        public NominalFilletChain(INominalBlends parent, INominalFace nomFace)
            : this()
        {
            // The chain starts unremoved and is linked to its parent only after its face and
            // radius are in place.
            this.removed = false;
            this.parent = parent;

            FilletFace fFace;
            FilletFace.GetFilletFace(nomFace.ModelerFace, out fFace);

            // A face counts as constant unless the helper reports a variable fillet. Only then is
            // its signed radius read into signedRadOrDist; a variable chain leaves that field
            // untouched.
            this.isConstant = !Fillet3DHelper.IsVariableFilletFace(nomFace);
            if (this.isConstant)
            {
                Fillet3DHelper.GetFilletRadius(nomFace, out this.signedRadOrDist);
            }
            AddFace(nomFace);
            if (parent != null)
                parent.AddChild(this);
        }

        /// <summary>
        /// Builds a variable chain directly from per-edge fillet points. The edge set is the
        /// dictionary's key collection, and each edge gets a BlendRadius over a new list of its
        /// points. Parent and faceToRadius are not set here.
        /// </summary>
        public NominalFilletChain(MultiValueDictionary<INominalEdge, IFilletPoint> edgeToPoints)
        {
            this.isConstant = false;
            edges = edgeToPoints.Keys;
            this.edgeToRadius = new Dictionary<INominalEdge, BlendRadius>();
            foreach (INominalEdge edge in this.edges)
            {
                this.edgeToRadius[edge] = new BlendRadius(new List<IFilletPoint>(edgeToPoints.GetValues(edge)));
            }
        }

        #endregion

        #region properties

        /// <summary>
        /// Flattens every list registered with LabelFixedConstant into one new list. A face in two
        /// lists appears twice, and the order follows the dictionary's key enumeration.
        /// </summary>
        public IList<INominalFace> FixedFaces
        {
            get
            {
                List<INominalFace> fixedFaces = new List<INominalFace>();
                foreach (IList<INominalFace> fixedChain in this.fixedChainToRadius.Keys)
                {
                    fixedFaces.AddRange(fixedChain);
                }
                return fixedFaces;
            }
        }

        /// <summary>
        /// Signed value stored in the base class. TryResetOffsetRadius treats a negative value as
        /// the concave case when it recomputes an offset radius.
        /// </summary>
        public double SignedRadius { get { return this.signedRadOrDist; } }

        /// <summary>
        /// unreliableFaces is filled in DeleteInternal when every removed face is a cylindrical
        /// fillet between two planes.
        /// </summary>
        public bool HasUnreliableFilletFaces()
        {
            return unreliableFaces.Count > 0;
        }

        #endregion

        #region public methods

        /// <summary>
        /// Creates the instance through the private constructor and fills it with CopyDataTo. No
        /// AddChild call is made here, unlike in CloneAsChamferChain.
        /// </summary>
        public override INominalBlends IsolatedClone()
        {
            var clone = new NominalFilletChain();
            CopyDataTo(clone);
            return clone;
        }

        /// <summary>
        /// Converts a removed chain, and recursively its fillet children, into a copy under
        /// givenParent. When the selected rounds are exactly the chain's faces, the result is a
        /// plain fillet clone; otherwise it is a NominalChamferChain with the base data and equal
        /// distances. An unremoved chain returns null, so an unremoved fillet child adds nothing
        /// under the new parent.
        /// </summary>
        public INominalBlends CloneAsChamferChain(INominalBlends givenParent, ICollection<INominalFace> selectedRounds)
        {
            if (!this.IsRemoved)
            {
                return null;
            }

            Set<INominalFace> existingRounds = new Set<INominalFace>(selectedRounds);
            Set<INominalFace> chainRounds = new Set<INominalFace>(this.NominalFaces);
            // The symmetric difference is empty only when both sets hold the same faces. Example:
            // selected {A, B} against chain faces {A, B, C} leaves {C}, count 1, so a chamfer
            // chain is built.
            bool existsOtherRounds = (existingRounds ^ chainRounds).Count > 0;
            INominalBlends chamferChain = null;

            if (!existsOtherRounds)
            {
                chamferChain = this.IsolatedClone();
                if (givenParent != null)
                    givenParent.AddChild(chamferChain);
            }
            else
            {
                // Created with no edges and distance 0, then filled from the base blend data.
                // RightDistance is copied from LeftDistance so both sides match.
                NominalChamferChain newChamferChain = new NominalChamferChain((ICollection<INominalEdge>)null, 0);
                chamferChain = newChamferChain;
                base.CopyDataTo(newChamferChain);
                newChamferChain.RightDistance = newChamferChain.LeftDistance;
                if (givenParent != null)
                {
                    givenParent.AddChild(chamferChain);
                    // IsOffsetChild is read after AddChild, so the check sees the new parent
                    // before the setbacks are reset.
                    if(chamferChain.IsOffsetChild)
                    {
                        newChamferChain.TryResetOffsetSetbacks();
                    }
                }
            }

            // The copy's children come from this chain's children. Fillet children recurse with
            // the same selection and attach themselves to the copy; other children are cloned and
            // added directly.
            foreach (var child in this.children)
            {
                if (child is NominalFilletChain)
                    ((NominalFilletChain)child).CloneAsChamferChain(chamferChain, selectedRounds);
                else if (child != null)
                    chamferChain.AddChild(child.Clone());
            }

            return chamferChain;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Dictionaries and lists get new containers holding the same keys and values, so adding or
        /// removing entries later doesn't carry between the chains. edgeToRadius is assigned by
        /// reference, so both chains use one dictionary until either replaces it. ghostSurfaces and
        /// lastAppliedRadius are not copied.
        /// </summary>
        private void CopyDataTo(NominalFilletChain newChain)
        {
            if (newChain == null)
                return;

            base.CopyDataTo(newChain);

            newChain.lostCorners = new Dictionary<INominalFace, IFace>(this.lostCorners);
            // lostCornerToMidPoint and faceToRadius are copied only when they are non-null;
            // otherwise the copy's field is null too.
            newChain.lostCornerToMidPoint = this.lostCornerToMidPoint == null ? null : new Dictionary<IFace, Point3D>(this.lostCornerToMidPoint);
            newChain.faceToRadius = this.faceToRadius == null ? null : new Dictionary<INominalFace, IBlendRadius>(this.faceToRadius);
            newChain.edgeToRadius = this.edgeToRadius;
            newChain.fixedChainToRadius = new Dictionary<IList<INominalFace>, double>(this.fixedChainToRadius);
            newChain.separateFace = new List<INominalFace>(this.separateFace);
            newChain.brachFaceToPoints = new MultiValueDictionary<INominalFace, IFilletPoint>(this.brachFaceToPoints);
        }

        #endregion

        /// <summary>
        /// Read after apply to learn the radius GetDetails actually used. GetDetails resets it to
        /// null first, so no value from an earlier apply remains.
        /// </summary>
        public double? LastAppliedRadius
        {
            get
            {
                return this.lastAppliedRadius;
            }
            set
            {
                this.lastAppliedRadius = value;
            }
        }

        /// <summary>
        /// Computes the blend details of the removed chain and records the plane supports of
        /// convex circular or elliptic edges next to cylinders as ghost surfaces.
        /// </summary>
        /// <param name="form"></param>
        /// <returns></returns>
        protected override IList<IBlendDetails> UpdateOnApply(INominalForm form, IReusableLabelTracker reusableLabelTracker)
        {
            // GetDetails runs first, which also resets lastAppliedRadius. The ghost map is then
            // rebuilt from the edges of the details it returns.
            var blendDetailsChain = this.GetDetails(form, reusableLabelTracker);

            // Cleared on every apply, so supports recorded for edges of an earlier apply don't
            // linger.
            this.ghostSurfaces.Clear();
            foreach (var blendDetails in blendDetailsChain)
            {
                foreach (var edge in blendDetails.Edges)
                {
                    // Only circular or elliptic edges qualify. Among their faces, the first
                    // cylinder and the first planar surface found are kept, and the plane is
                    // recorded only for a convex edge that has both.
                    if (edge.GetGeometry<IEllipse>() != null || edge.GetGeometry<ICircle>() != null)
                    {
                        IPlane support = null;
                        ICylinder cylinder = null;
                        foreach (var face in edge.Faces)
                        {
                            if (cylinder == null)
                            {
                                cylinder = face.GetGeometry<ICylinder>();
                            }
                            if (support == null)
                            {
                                support = face.GetSurface<IPlane>();
                            }
                        }
                        if ((support != null) && (cylinder != null) && (edge.IsConcave == false))
                        {
                            // Keyed by the design edge of the modeler edge; UpdateOnApplied looks
                            // these keys up while walking edgesToFaces.
                            var nomEdge = form.GetDesignEdge(edge);
                            this.ghostSurfaces[nomEdge] = support;
                        }
                    }
                }
            }

            return blendDetailsChain;
        }

        /// <summary>
        /// Converts the edges of the removed chain to blend details.
        /// </summary>
        /// <param name="form"></param>
        /// <returns></returns>
        private IList<IBlendDetails> GetDetails(INominalForm form, IReusableLabelTracker reusableLabelTracker)
        {
            // Builds one BlendDetails for a constant chain, from the non-smooth survivors of its
            // edges with a possibly capped radius. A variable chain yields several: one over all
            // edges with their own points, one per edge in a fixed constant chain, and one per
            // edge touching a separate face. An unremoved chain yields an empty list.
            var returnList = new List<IBlendDetails>();

            // Set the LastAppliedRadius to NULL to invalidate previous value. This value will be set when details from deleted fillets are generated.
            this.lastAppliedRadius = null;

            if (!this.removed)
            {
                return returnList;
            }

            // Get Edges from Faces.
            ICollection<INominalEdge> forkEdges = null;
            // Edges recorded during deletion (the edgesToFaces keys) take precedence over the
            // edges the chain was created from. If neither exists, the constant branch yields
            // nothing and the variable branch returns early.
            if (this.edgesToFaces != null)
                forkEdges = this.edgesToFaces.Keys;
            if (forkEdges == null)
                forkEdges = this.edges;

            if (this.isConstant)
            {
                Set<IEdge> fullEdges = new Set<IEdge>();

                if(forkEdges != null)
                {
                    foreach (INominalEdge nomEdge in forkEdges)
                    {
                        // With SkipConflictEdges set, edges listed in conflictEdges are left out;
                        // otherwise every edge is used.
                        if (!this.SkipConflictEdges || !this.conflictEdges.Contains(nomEdge))
                        {
                            // Survivors are the current modeler edges traced from the nominal edge
                            // and its stored location. For a deleted nominal edge they are widened
                            // to neighbouring edges that run between the same faces.
                            ICollection<IEdge> survivors = FindSurvivors(form, nomEdge, this.edgesToLocation, reusableLabelTracker);
                            if (nomEdge.IsDeleted)
                            {
                                survivors = this.ExpandSurvivorEdges(form, survivors);
                            }

                            foreach (IEdge survivingEdge in survivors)
                            {
                                // Smooth survivors are dropped. The set also removes duplicates
                                // reached from several nominal edges.
                                if (!survivingEdge.IsSmooth)
                                {
                                    fullEdges.Add(survivingEdge);
                                }
                            }
                        }
                    }
                }

                // removeRedundantEdges is a base flag; when it is set, fullEdges is handed to the
                // helper before any details are built from it.
                if (this.removeRedundantEdges)
                {
                    Fillet3DHelper.RemoveRedundantEdges(fullEdges);
                }

                if (fullEdges.Count != 0)
                {
                    // Only a positive radius is capped; a negative one is used as stored. Example:
                    // radius 5 with a cap of 3 applies 3 and records 3 in lastAppliedRadius, while
                    // a cap of 8 leaves 5.
                    double radius = this.signedRadOrDist;
                    if (this.signedRadOrDist > 0)
                    {
                        double maxAllowedRad = double.MaxValue;
                        if (TryGetMaxAllowedRadius(fullEdges, out maxAllowedRad))
                        {
                            if (this.signedRadOrDist > maxAllowedRad)
                            {
                                radius = maxAllowedRad;
                            }
                        }
                    }

                    this.lastAppliedRadius = radius;
                    returnList.Add(new BlendDetails(fullEdges, radius));
                }
                return returnList;
            }
            else
            {
                // Three buckets are filled: multiPoints for edges with their own fillet points,
                // constEdges for single-face edges inside a fixed constant chain, and cutEdges for
                // edges touching a separate face. Each edge goes into at most one bucket, checked
                // in this order: fixed chain, separate face, own points.
                MultiValueDictionary<IEdge, IFilletPoint> multiPoints = new MultiValueDictionary<IEdge, IFilletPoint>(); //多点
                Dictionary<IEdge, double> constEdges = new Dictionary<IEdge, double>(); //单段
                MultiValueDictionary<IEdge, IFilletPoint> cutEdges = new MultiValueDictionary<IEdge, IFilletPoint>(); //cut

                if (forkEdges == null)
                    return returnList;

                foreach (INominalEdge nomEdge in forkEdges)
                {
                    // Nominal edges that no longer resolve to a live modeler edge are skipped.
                    IEdge edge = this.FindEdge(form, nomEdge, this.edgesToLocation);
                    if (edge == null || edge.IsDeleted)
                    {
                        continue;
                    }

                    if (this.edgesToFaces != null)
                    {
                        IList<INominalFace> nomFaces = new List<INominalFace>(this.edgesToFaces.GetValues(nomEdge));
                        // Only an edge produced by exactly one face can take a fixed constant. The
                        // first registered list that contains that face supplies the radius.
                        if (this.fixedChainToRadius.Count != 0 && nomFaces.Count == 1)
                        {
                            bool found = false;
                            foreach (IList<INominalFace> fixedFaces in this.fixedChainToRadius.Keys)
                            {
                                if (fixedFaces.Contains(nomFaces[0]))
                                {
                                    constEdges[edge] = this.fixedChainToRadius[fixedFaces];
                                    found = true;
                                    break;
                                }
                            }
                            if (found)
                                continue;
                        }

                        if (this.separateFace.Count != 0)
                        {
                            bool found = false;
                            foreach (INominalFace nomFace in nomFaces)
                            {
                                if (this.separateFace.Contains(nomFace))
                                {
                                    found = true;
                                    break;
                                }
                            }
                            // An edge touching a separate face goes to cutEdges when it has points
                            // and is dropped when it has none. It never falls through to
                            // multiPoints.
                            if (found)
                            {
                                BlendRadius br = null;
                                if (this.edgeToRadius == null || !this.edgeToRadius.TryGetValue(nomEdge, out br))
                                    continue;
                                foreach (var pnt in br.FilletPoints)
                                {
                                    cutEdges.Add(edge, pnt);
                                }
                                continue;
                            }
                        }
                    }


                    // Edges without an entry in edgeToRadius add nothing.
                    BlendRadius blendRad = null;
                    if (this.edgeToRadius != null && this.edgeToRadius.TryGetValue(nomEdge, out blendRad))
                        foreach (IFilletPoint pnt in blendRad.FilletPoints)
                        {
                            multiPoints.Add(edge, pnt);
                        }
                }

                // All point-based edges share one BlendDetails, which carries the chain's
                // isLinearVarRad flag.
                if (multiPoints.KeyCount != 0)
                    returnList.Add(new BlendDetails(multiPoints, this.isLinearVarRad));

                if (constEdges.Count > 0)
                {
                    // Each fixed-constant edge becomes its own single-edge detail, so edges of
                    // different fixed chains can carry different radii.
                    foreach (IEdge edge in constEdges.Keys)
                    {
                        returnList.Add(new BlendDetails(CollectionHelper.Create(edge), constEdges[edge]));
                    }
                }

                if (cutEdges.KeyCount > 0)
                {
                    // Each cut edge becomes its own point-based detail, built over a dictionary
                    // that holds only that edge.
                    foreach (IEdge cutEdge in cutEdges.Keys)
                    {
                        MultiValueDictionary<IEdge,IFilletPoint> cutEdgeFilletPoints = new MultiValueDictionary<IEdge, IFilletPoint>();
                        cutEdgeFilletPoints.AddRange(cutEdge, cutEdges.GetValues(cutEdge));
                        returnList.Add(new BlendDetails(cutEdgeFilletPoints, this.isLinearVarRad));
                    }
                }
            }

            return returnList;
        }

        /// <summary>
        /// expand the survivors for the circular smooth edge, include the generatrix of the tube
        /// </summary>
        /// <param name="form"></param>
        /// <param name="survivors"></param>
        /// <returns></returns>
        private ICollection<IEdge> ExpandSurvivorEdges(INominalForm form, ICollection<IEdge> survivors)
        {
            // For each smooth survivor, walks forward from each of its fins along the loop. It
            // adds the following edges that run between the same faces and stops at the first edge
            // that doesn't, or that is already in the result. Because the result starts with the
            // survivors, the walk ends on a closed loop. Non-smooth survivors are returned
            // unchanged.
            Set<IEdge> returnEdges = new Set<IEdge>(survivors);

            foreach (IEdge survivor in survivors)
            {
                if (survivor.IsSmooth)
                {
                    ICollection<IEdge> connectedEdges = this.FindEdgesWithSameFaces(form, survivor);
                    foreach (IFin fin in survivor.Fins)
                    {
                        IFin tempFin = fin.Next;
                        while (connectedEdges.Contains(tempFin.Edge) && !returnEdges.Contains(tempFin.Edge))
                        {
                            returnEdges.Add(tempFin.Edge);

                            tempFin = tempFin.Next;
                        }
                    }
                }
            }

            return returnEdges;
        }

        /// <summary>
        /// Edges of the same body whose face set equals this edge's face set, returned as modeler
        /// edges.
        /// </summary>
        private ICollection<IEdge> FindEdgesWithSameFaces(INominalForm form, IEdge edge)
        {
            Set<IEdge> returnEdges = new Set<IEdge>();

            // An edge with no design counterpart yields an empty set, so ExpandSurvivorEdges adds
            // nothing for it.
            INominalEdge nomEdge = form.GetDesignEdge(edge);
            if(nomEdge == null)
            {
                return returnEdges;
            }

            foreach (INominalEdge connectedEdge in nomEdge.Parent.Edges)
            {
                // Equal face sets are tested as containment plus equal counts. The edge itself
                // passes whenever it is listed among its parent's edges.
                if (CollectionHelper.ContainsAll(nomEdge.Faces, connectedEdge.Faces)
                    && nomEdge.Faces.Count == connectedEdge.Faces.Count)
                {
                    returnEdges.Add(connectedEdge.ModelerEdge);
                }
            }

            return returnEdges;
        }

        /// <summary>
        /// For modelers other than Parasolid, assigns the ghost surfaces recorded in UpdateOnApply() as lost supports of sphere caps.
        /// </summary>
        protected override void UpdateOnApplied()
        {
            // Base work runs first; everything after is skipped under Parasolid.
            base.UpdateOnApplied();

            if (DefaultModeler.IsParasolid)
            {
                return;
            }

            // Collects the chain's live faces that the helper reports as sphere caps, together
            // with the fin it gives for each.
            IDictionary<INominalFace, IFin> sphereCapToFin = new Dictionary<INominalFace, IFin>();
            foreach (INominalFace nbFace in this.NominalFaces)
            {
                if (nbFace.IsDeleted)
                {
                    continue;
                }

                IFin fin = null;
                if (FilletGhost.IsSphereCap(nbFace.ModelerFace, out fin))
                {
                    sphereCapToFin[nbFace] = fin;
                }
            }

            if (sphereCapToFin.Count == 0)
            {
                return;
            }

            // For each cap, only the first edgesToFaces key whose faces include the cap is
            // examined. Its ghost plane, if any, becomes the lost support of the cap's fin unless
            // that fin already has one. Every path breaks after that first edge.
            foreach (KeyValuePair<INominalFace, IFin> faceToFin in sphereCapToFin)
            {
                INominalFace sphereCap = faceToFin.Key;

                foreach (INominalEdge nomEdge in this.edgesToFaces.Keys)
                {
                    if (this.edgesToFaces.GetValues(nomEdge).Contains(sphereCap))
                    {
                        ISurface support = null;
                        this.ghostSurfaces.TryGetValue(nomEdge, out support);
                        if (support == null)
                        {
                            break;
                        }

                        IFin lostFin = faceToFin.Value;
                        if (lostFin.LostSupport != null)
                        {
                            // processed this lost fin
                            break;
                        }

                        lostFin.LostSupport = support;

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes the radius of the offset chain in a pair made of a baseline chain and its
        /// offset, from the offset thickness and the root chain's radius. Returns false with
        /// nothing changed when the chain has no faces or none of its faces has a thickness.
        /// </summary>
        public bool TryResetOffsetRadius()
        {
            if (this.NominalFaces.Count == 0)
            {
                return false;
            }

            double thickness = 0;
            bool foundThickness = false;
            // The first face with a thickness decides; the sign of that thickness is dropped
            // below.
            foreach (INominalFace face in this.NominalFaces)
            {
                if (this.GetThickness(face, out thickness))
                {
                    foundThickness = true;
                    break;
                }
            }

            if (!foundThickness)
            {
                return false;
            }

            thickness = Math.Abs(thickness);
            NominalFilletChain offsetChain = null;
            INominalBlends rootChain = null;
            // A baseline chain updates its parent as the offset chain. Any other chain updates
            // itself and uses its parent as the root.
            if (this.IsBaseLineChain)
            {
                offsetChain = this.parent as NominalFilletChain;
                rootChain = this;
            }
            else
            {
                offsetChain = this;
                rootChain = this.parent;
            }

            double rootRadius = rootChain.SignedRadOrDist;
            // Concave case: thickness minus root radius, never above 0. Example: thickness 2 with
            // root 5 gives -3, and with root 1 gives 1, clamped to 0. Convex case: thickness plus
            // the root's magnitude, so thickness 2 with root -5 gives 7.
            if (offsetChain.SignedRadOrDist < 0)
            {
                // concave
                offsetChain.signedRadOrDist = thickness - rootRadius;
                if (offsetChain.signedRadOrDist > 0)
                {
                    offsetChain.signedRadOrDist = 0;
                }
            }
            else
            {
                offsetChain.signedRadOrDist = thickness + Math.Abs(rootRadius);
            }

            return true;
        }

        /// <summary>
        /// Same as the overload below, with a set of unchanged chains that is thrown away.
        /// </summary>
        public bool TryResetRadius(ICollection<INominalFace> nomFaces, double radius, out double oldRadius)
        {
            Set<INominalBlends> discard = null;
            return this.TryResetRadius(nomFaces, radius, out oldRadius, ref discard);
        }

        /// <summary>
        /// Reset the radius of fillet chains that are related to the given faces.
        /// Chains that are not changed are added to the given set.
        /// </summary>
        /// <param name="nomFaces"></param>
        /// <param name="radius"></param>
        /// <param name="oldRadius"></param>
        /// <returns></returns>
        public bool TryResetRadius(ICollection<INominalFace> nomFaces, double radius, out double oldRadius, ref Set<INominalBlends> unchangedChians)
        {
            // Visits the child chains first, then this chain, and returns true if any of them
            // changed. This chain changes at the first given face that is one of its own faces,
            // the offset partner of one, or a lost corner in a chain without offset pairs; later
            // faces aren't examined. Unchanged chains and non-fillet children go into
            // unchangedChians. An unremoved chain, or one without edgesToFaces, returns false
            // without being added.
            oldRadius = 0;
            if (unchangedChians == null)
            {
                unchangedChians = new Set<INominalBlends>();
            }

            if (this.removed == false
                || this.edgesToFaces == null)
            {
                return false;
            }

            bool updated = false;

            // Every child is visited, even after one succeeds, so each child chain takes the
            // radius where it applies. oldRadius ends as the previous radius of the last chain
            // that changed.
            foreach(INominalBlends child in this.children)
            {
                NominalFilletChain childFilletChain = child as NominalFilletChain;
                if (childFilletChain == null)
                {
                    unchangedChians.Add(child);
                    continue;
                }

                if (childFilletChain.TryResetRadius(nomFaces, radius, out oldRadius, ref unchangedChians))
                {
                    updated = true;
                }
            }

            foreach (INominalFace nomFace in nomFaces)
            {
                if (this.edgesToFaces.Values.Contains(nomFace))
                {
                    oldRadius = this.signedRadOrDist;
                    this.signedRadOrDist = radius;
                    return true;
                }

                // For an offset pair that holds the given face, the partner face must belong to
                // this chain. The radius is then rebuilt from the thickness stored for the pair's
                // first face. Example: thickness 3 and new radius 5 with a partner of negative
                // radius give 3 - 5 = -2, and new radius 1 gives 2, clamped to 0. A partner of
                // positive radius gives 3 + 5 = 8.
                foreach (Pair<INominalFace, INominalFace> offsetFace in this.offsetFaces)
                {
                    INominalFace offsetFaceOwnChain = null;
                    if (offsetFace.First == nomFace)
                    {
                        offsetFaceOwnChain = offsetFace.Second;
                    }
                    else if (offsetFace.Second == nomFace)
                    {
                        offsetFaceOwnChain = offsetFace.First;
                    }

                    if (offsetFaceOwnChain != null && this.edgesToFaces.Values.Contains(offsetFaceOwnChain))
                    {
                        oldRadius = this.signedRadOrDist;
                        double thickness = 0;
                        IBlendRadius blendRadOwnThis = null;
                        if (this.faceToOffset.TryGetValue(offsetFace.First, out thickness) && this.faceToRadius.TryGetValue(offsetFaceOwnChain, out blendRadOwnThis) && blendRadOwnThis != null)
                        {
                            if (blendRadOwnThis.SignedRadius < 0)
                            {
                                this.signedRadOrDist = Math.Abs(thickness) - radius;
                                if (this.signedRadOrDist > 0)
                                {
                                    this.signedRadOrDist = 0;
                                }
                            }
                            else
                            {
                                this.signedRadOrDist = Math.Abs(thickness) + radius;
                            }

                            return true;
                        }
                    }
                }

                // A lost corner takes the new radius directly, but only in a chain without offset
                // pairs.
                if (this.faceToRadius != null 
                    && this.faceToRadius.ContainsKey(nomFace)
                    && this.lostCorners.ContainsKey(nomFace) 
                    && this.offsetFaces.Count == 0)
                {
                    oldRadius = this.signedRadOrDist;
                    this.signedRadOrDist = radius;
                    return true;
                }
            }

            // Reached only when this chain matched none of the given faces.
            unchangedChians.Add(this);

            return updated;
        }

        /// <summary>
        /// Gives the face's edges new fillet points derived from filletPoints. With replace set,
        /// the old points are cleared first; otherwise the new ones are appended. Requires a
        /// removed chain with edges, a non-empty point list and a face that belongs to the chain;
        /// otherwise it returns false without changes.
        /// </summary>
        public bool TryResetRadius(INominalFace nomFace, ICollection<IFilletPoint> filletPoints, bool replace)
        {
            if (!this.removed || this.edgesToFaces == null || filletPoints.Count == 0)
            {
                return false;
            }
            if(!this.edgesToFaces.Values.Contains(nomFace))
            {
                return false;
            }

            //If need to change edge radius mode from Constant to ByPoints.
            if (this.isConstant)
            {
                // Each live edge gets two points, at proportions 0 and 1, both at the current
                // radius, so its profile stays constant until new points arrive. Deleted edges get
                // no entry and are skipped below.
                this.isConstant = false;
                this.edgeToRadius = new Dictionary<INominalEdge, BlendRadius>();
                foreach (var edge in this.edgesToFaces.Keys)
                {
                    if (!edge.IsDeleted)
                    {
                        var br = new BlendRadius(0);
                        br.AddPoint(new NominalFilletPoint(edge, 0.0, this.signedRadOrDist));
                        br.AddPoint(new NominalFilletPoint(edge, 1.0, this.signedRadOrDist));
                        this.edgeToRadius.Add(edge, br);
                    }
                }
            }

            bool success = false;
            foreach (var edge in this.edgesToFaces.Keys)
            {
                if (this.edgesToFaces.GetValues(edge).Contains(nomFace))
                {
                    BlendRadius br = null;
                    if (this.edgeToRadius.TryGetValue(edge, out br))
                    {
                        if (replace && br.NumberOfFilletPoints > 0)
                        {
                            br.ClearFilletPoints();
                        }

                        ICollection<NominalFilletPoint> fps = null;
                        // The helper maps the given points onto this edge. Only edges where it
                        // succeeds gain points, and the method reports success if any point was
                        // added. The chain stays variable even if none was.
                        if (NominalFilletPoint.MakeFromOthers(edge, filletPoints, out fps))
                        {
                            foreach (IFilletPoint newFp in fps)
                            {
                                br.AddPoint(newFp);
                                success = true;
                            }
                        }
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Shifts fillet point radii by radiusOffset. With a handle face, the shift applies along
        /// the handle's edge and at the vertices that edge shares with other edges; without one,
        /// every point moves. Requires a removed chain with edges. A constant chain is first turned
        /// variable, with two end points per edge, deleted edges included.
        /// </summary>
        public bool OffsetRadiusValues(double radiusOffset, INominalFace handleFace)
        {
            if (!this.removed || this.edgesToFaces == null)
            {
                return false;
            }

            if(this.isConstant)
            {
                this.isConstant = false;
                this.edgeToRadius = new Dictionary<INominalEdge, BlendRadius>();
                foreach (INominalEdge edge in this.edgesToFaces.Keys)
                {
                    BlendRadius br = new BlendRadius(0);
                    br.AddPoint(new NominalFilletPoint(edge, 0.0, this.signedRadOrDist));
                    br.AddPoint(new NominalFilletPoint(edge, 1.0, this.signedRadOrDist));
                    this.edgeToRadius.Add(edge, br);
                }
            }

            // Offset the radius only along the edge of the handle face and at the shared vertices of its neighbours
            INominalEdge edgeInPath = null;
            // The handle edge is the first edge whose faces include handleFace. A null handle, or
            // one outside the chain, leaves edgeInPath null, so every point of every edge is
            // shifted.
            if (handleFace != null && this.NominalFaces.Contains(handleFace))
            {
                foreach (var kvp in this.edgesToFaces)
                {
                    if (kvp.Value.Contains(handleFace))
                    {
                        edgeInPath = kvp.Key;
                        break;
                    }
                }
            }

            foreach (KeyValuePair<INominalEdge, BlendRadius> kvp in this.edgeToRadius)
            {
                INominalEdge nomEdge = kvp.Key;
                BlendRadius br = kvp.Value;

                if(edgeInPath != null && nomEdge != edgeInPath)
                {
                    List<IVertex> commonVertexes = new List<IVertex>();
                    if(edgeInPath.ModelerEdge.Start == nomEdge.ModelerEdge.Start || edgeInPath.ModelerEdge.Start == nomEdge.ModelerEdge.End)
                    {
                        commonVertexes.Add(edgeInPath.ModelerEdge.Start);
                    }

                    if (edgeInPath.ModelerEdge.End == nomEdge.ModelerEdge.Start || edgeInPath.ModelerEdge.End == nomEdge.ModelerEdge.End)
                    {
                        commonVertexes.Add(edgeInPath.ModelerEdge.End);
                    }

                    // Edges that share no vertex with the handle edge are left alone. With one
                    // shared vertex, only the point nearest that vertex moves. With two shared
                    // vertices the code falls through and shifts every point of that edge.
                    if(commonVertexes.Count == 0)
                    {
                        continue;
                    }
                    else if(commonVertexes.Count == 1)
                    {
                        IFilletPoint commonPoint = null;
                        double distance = Accuracy.MaxDouble;
                        foreach (IFilletPoint nomFp in br.FilletPoints)
                        {
                            double curDistance = Point3D.GetDistanceOfTwoPoints(nomFp.RefPoint, commonVertexes[0].Position);
                            if(curDistance < distance)
                            {
                                distance = curDistance;
                                commonPoint = nomFp;
                            }
                        }

                        if(commonPoint == null)
                        {
                            continue;
                        }

                        // A radius that would reach zero or change sign is set to 0. Example:
                        // offset 1 turns 4 into 3. Offset 5 turns 4 into -1, product -4, so 0.
                        // Offset 1 turns -4 into -5, product 20, so -5.
                        double oldRadius = commonPoint.SignedRadius;
                        double newRadius = oldRadius - radiusOffset;
                        if (oldRadius * newRadius <= 0)
                        {
                            commonPoint.SignedRadius = 0;
                        }
                        else
                        {
                            commonPoint.SignedRadius = newRadius;
                        }

                        continue;
                    }
                }

                // The handle edge itself, edges sharing two vertices with it, and all edges when
                // there is no handle have every point shifted by the same rule.
                foreach (IFilletPoint nomFp in br.FilletPoints)
                {
                    double oldRadius = nomFp.SignedRadius;
                    double newRadius = oldRadius - radiusOffset;
                    if(oldRadius * newRadius <= 0)
                    {
                        nomFp.SignedRadius = 0;
                    }
                    else
                    {
                        nomFp.SignedRadius = newRadius;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Removes the given fillet faces from their body and reports, through resultingEdges,
        /// which design edges now stand for which removed faces. It records each face's midpoint,
        /// type, axis and edges, then tries the fail-safe options in turn until one yields an edge
        /// map. Faces still without an edge get the nearest suitable created or modified edge, and
        /// the relations go to the label tracker. Returns false when no face is live or no option
        /// succeeds; throws when a replace or extrude leaves separate bodies.
        /// </summary>
        protected override bool DeleteInternal(ICollection<INominalFace> fillets, IReusableLabelTracker reusableLabelTracker, out MultiValueDictionary<INominalEdge, INominalFace> resultingEdges, IModelerStatus status, bool doFailSafe, out ICollection<IEvaluation> failSafeEntities)
        {
            // Outputs are set before any early return, so callers always receive non-null
            // collections.
            resultingEdges = new MultiValueDictionary<INominalEdge, INominalFace>();
            failSafeEntities = new Collection<IEvaluation>();

            if (fillets.Count == 0)
                return false;

            // All faces are taken to belong to the body of the first one.
            INominalBody nomBody = CollectionHelper.GetFirstMember(fillets).Parent;
            INominalForm nomForm = nomBody.Form;
            ISolidBody body = nomForm.Body;

            IDictionary<OblaLio.Modeler.IFace, INominalFace> nomfaces = new Dictionary<OblaLio.Modeler.IFace, INominalFace>();
            IDictionary<OblaLio.Modeler.IFace, Point3D> modelerFaceToMidPoint = new Dictionary<OblaLio.Modeler.IFace, Point3D>();
            IDictionary<OblaLio.Modeler.IFace, SurfaceType> modelerFaceToType = new Dictionary<OblaLio.Modeler.IFace, SurfaceType>();
            IDictionary<OblaLio.Modeler.IFace, ILine> modelerFaceToAxis = new Dictionary<OblaLio.Modeler.IFace, ILine>();
            IDictionary<OblaLio.Modeler.IFace, ICollection<IEdge>> modelerFaceToEdge = new Dictionary<OblaLio.Modeler.IFace, ICollection<IEdge>>();

            IList<OblaLio.Modeler.IFace> sphereCaps = new List<OblaLio.Modeler.IFace>();

            Set<IEdge> groupEdges = new Set<IEdge>();

            bool existsCorner = false;
            foreach (INominalFace nomFace in fillets)
            {
                if (nomFace.IsDeleted)
                    continue;

                OblaLio.Modeler.IFace modelerFace = nomForm.GetModelerFace(nomFace);
				// A face with exactly three edges and three neighbours, all of which are also
				// being removed, counts as a three-way corner. These sphere caps are kept out of
				// edge matching later.
				if(nomFace.Edges.Count == 3 && nomFace.AdjacentFaces.Count == 3)
				{
                    bool isTriCorner = true;
                    foreach(var adjNomFace in nomFace.AdjacentFaces)
					{
                        if(!fillets.Contains(adjNomFace))
						{
                            isTriCorner = false;
                            break;
						}
					}

                    if(isTriCorner)
					{
                        sphereCaps.Add(modelerFace);
					}
                }

                // Midpoint, surface type, axis and edge list are captured now. The faces are
                // deleted or changed by the removal, and the matching below relies on these
                // values.
                groupEdges.AddRange(modelerFace.Edges);
                nomfaces[modelerFace] = nomFace;
                Point3D midPoint = FaceGeometry.MidPoint(modelerFace);
                modelerFaceToMidPoint[modelerFace] = midPoint;
                modelerFaceToType[modelerFace] = modelerFace.SurfaceType;
                IHasAxis geom = modelerFace.GetGeometry<IHasAxisGeometry>();
                if (geom != null) 
                    modelerFaceToAxis[modelerFace] = geom.Axis;
                modelerFaceToEdge[modelerFace] = new List<IEdge>(modelerFace.Edges);

                // if this fillet chain is from individual rounds, the radius should be assigned to modelerFace.
                IBlendRadius blendRadOfFace = null;
                FilletFace modelerFilletFace = null;
                // For a variable chain whose stored radius for this face has no points yet, points
                // are copied from the fillet information. The modeler face's FilletInfo is set to
                // null before the points are read through the helper.
                if (!this.IsConstant && this.faceToRadius.TryGetValue(nomFace, out blendRadOfFace) && blendRadOfFace.NumberOfFilletPoints == 0)
                {
                    nomFace.ModelerFace.FilletInfo = null;
                    if (Fillet3DHelper.GetFilletFace(nomFace, out modelerFilletFace))
                    {
                        foreach (var fp in modelerFilletFace.Info.BlendRadius.FilletPoints)
                        {
                            blendRadOfFace.AddPoint(new FilletPoint(fp.RefPoint, fp.Proportion, fp.SignedRadius));
                        }
                    }
                }

                modelerFilletFace = null;

                // Corner fillet faces are remembered with their midpoint, so MapUntrackedCorners
                // can later relate the corner faces that replace them.
                if (FilletFace.GetFilletFace(modelerFace, out modelerFilletFace) && modelerFilletFace.IsCorner)
                {
                    this.lostCorners[nomFace] = modelerFace;
                    this.lostCornerToMidPoint[modelerFace] = midPoint;
                    existsCorner = true;
                }
            }

            // Faces already deleted were skipped above, so the key set can be empty.
            ICollection<OblaLio.Modeler.IFace> filletFaces = nomfaces.Keys;
            if (filletFaces.Count == 0)
                return false;

            EdgeModificationTracker edgeTracker = new EdgeModificationTracker();
            // Every edge of the faces is prepared, and face labels are stored, before any option
            // runs.
            foreach (IEdge modelerEdge in groupEdges)
            {
                reusableLabelTracker.Prepare(modelerEdge);
            }
            reusableLabelTracker.StoreFaceLabels(fillets);

            // These snapshots are taken before removal. Later they are subtracted from the
            // tracker's contents, so only what this removal created or changed remains.
            var reusableNewEdge = new Set<IEdge>(reusableLabelTracker.CreatedEdges);
            var reusableChangedEdge = new Set<IEdge>(reusableLabelTracker.ChangedEdges);
            var reusableChangedFace = new Set<OblaLio.Modeler.IFace>(reusableLabelTracker.ChangedFaces);
            var originEdges = new Set<IEdge>(body.Edges);
            var reusableFragmentedEdge = new Set<IEdge>(reusableLabelTracker.EdgeToFragments.Values);

            // Found before removal, while the faces and their planar neighbours still exist.
            var normalCylindericalFillets = FindNormalCylindericalFillets(nomBody, filletFaces);
            IMultiValueDictionary<OblaLio.Modeler.IFace, IEdge> edgesToFaces = null;
            ICollection<IEdge> newEdges = null;
            // Options are tried in order. The loop ends at the first option that yields an edge
            // map or handles the faces, or after the first option when IdealRoundRemoval is set.
            IList<RemoveFilletOptions> failSafeOptions = RemoveFilletOptions.MakeOptions(filletFaces);
            IDictionary<IEdge, Geometry.ICurve> edgeToCircle = new Dictionary<IEdge, Geometry.ICurve>();
            var doReplaceForBackup = false;

            foreach (var op in failSafeOptions)
            {
                var isHandled = false;
                var tracker = new CompoundTracker(edgeTracker, reusableLabelTracker);
                // Face removal runs in its own transaction, which is committed only when an edge
                // map came back; otherwise it is left uncommitted.
                if (op.DoRemoveFaces)
                {
                    using (Transaction transaction = new Transaction())
                    {
                        ICollection<IVertex> verticesOnManifoldBody = null;
                        ICollection<IEdge> nonManifoldEdges = null;
                        var isClosedBeforeRemove = body.IsClosedBody;
                        var isNonManifoldBeforeRemove = body.GetNonManifoldTopology(out nonManifoldEdges, out verticesOnManifoldBody);

                        ICollection<ITopology> throwableEntities = null;
                        // Under Parasolid with venting, the cap-aware deletion is used when
                        // neighbouring rounds of similar radius are found. If that isn't the case,
                        // or it returns null, plain deletion runs instead.
                        if (DefaultModeler.IsParasolid && op.AddVent)
                        {
                            IMultiValueDictionary<OblaLio.Modeler.IFace, IEdge> capInfo;
                            if(FindCapElements(filletFaces, out capInfo))
                            {
                                edgesToFaces = ((IBodyWithFacesInternal)body).DeleteFilletFaces2(filletFaces, op, tracker, status, capInfo);
                            }
                        }

                        if (edgesToFaces == null)
                        {
                            edgesToFaces = ((IBodyWithFacesInternal)body).DeleteFilletFaces(filletFaces, op, tracker, status, out newEdges, doFailSafe, out throwableEntities);
                        }

                        // This continue moves to the next option without the ResetFaceLabels call
                        // that other failed options make.
                        if (((IBodyWithFacesInternal)body).IsClosedBody != isClosedBeforeRemove)
                        {
                            // The closed state of the body changed; try the next option.
                            edgesToFaces = null;
                            continue;
                        }

                        // In fail-safe mode, faces and edges the modeler returns as throwable are
                        // handed back as design entities; other topology types are ignored.
                        if (doFailSafe && throwableEntities != null && throwableEntities.Count > 0)
                        {
                            foreach (ITopology t in throwableEntities)
                            {
                                OblaLio.Modeler.IFace face = t as OblaLio.Modeler.IFace;
                                if (face != null)
                                {
                                    failSafeEntities.Add(nomForm.GetDesignFace(face));
                                }

                                IEdge edge = t as IEdge;
                                if (edge != null)
                                {
                                    failSafeEntities.Add(nomForm.GetDesignEdge(edge));
                                }
                            }
                        }

                        var success = false;
                        if (edgesToFaces != null)
                        {
                            // Some operations can introduce non-manifold topology to the body, so record that here so we can repair it later
                            if (!isNonManifoldBeforeRemove)
                            {
                                // Modified edges are captured first, so any repair works on this
                                // removal's changes.
                                var modifiedEdges = new List<IEdge>(edgeTracker.ModifiedItems);

                                // if the initial body is manifold, then check if result is still manifold
                                if (body.GetNonManifoldTopology(out var nonManifoldEdges1, out var verticesOnManifoldBody1))
                                {
                                    RepairEdgesForManifoldBody(nomBody, modifiedEdges, reusableLabelTracker);
                                }
                            }

                            success = true;
                        }

                        if (edgesToFaces != null && edgesToFaces.KeyCount != 0)
                        {
                            foreach (var facelets in reusableLabelTracker.CreatedFaces)
                            {
                                // Venting cannot be undone by a rollback, so only faces that are not fragments are vented.
                                if (!reusableLabelTracker.FaceToFragments.Values.Contains(facelets))
                                {
                                    facelets.CheckVentFace();
                                }
                            }
                        }

                        if (success)
                        {
                            transaction.Commit();
                        }
                    }
                }
                else if (op.DoDeleteAndExtendAdjFaces)
                {
                    // Delete-and-extend handles only the first face of the set.
                    isHandled = this.DeleteByExtrude(nomBody, CollectionHelper.GetFirstMember(fillets), tracker, status);
                }
                else
                {
                    // Before replacement, the edge curves of partial tube faces (torus faces with
                    // two loops and two edges) are recorded. Matching can then skip edges that
                    // still coincide with such a circle.
                    foreach (OblaLio.Modeler.IFace partialTubule in filletFaces)
                    {
                        Geometry.ITorus torus = partialTubule.GetGeometry<Geometry.ITorus>();
                        if (torus != null && partialTubule.Loops.Count == 2 && partialTubule.Edges.Count == 2)
                        {
                            foreach (IEdge edge in partialTubule.Edges)
                            {
                                edgeToCircle[edge] = edge.Curve;
                            }
                        }
                    }

                    isHandled = this.DeleteByReplace(nomBody, filletFaces, op, edgeTracker, reusableLabelTracker);
                }

                // Try processing with different fail-safe options if current one don't work
                
                if (isHandled && edgesToFaces == null)
                {
                    // A handled option without an edge map gets an empty one, so the loop ends and
                    // matching still runs.
                    edgesToFaces = new MultiValueDictionary<OblaLio.Modeler.IFace, IEdge>();
                }

                // With IdealRoundRemoval set, the first option ends the loop even when it produced
                // nothing.
                if (edgesToFaces != null || IncubatorOptions.IdealRoundRemoval)
                {
                    // doReplaceForBackup is true only when the accepted option was handled by
                    // DeleteByExtrude or DeleteByReplace; face removal never sets isHandled. It
                    // switches matching below to the rules for results without tags.
                    doReplaceForBackup = isHandled;
                    break;
                }
                else
                {
                    // A failed option restores the face labels before the next option is tried.
                    reusableLabelTracker.ResetFaceLabels(fillets);
                    continue;
                }
            }

            // None of the options produced an edge map.
            if (edgesToFaces == null)
            {
                return false;
            }

            // Net changes are computed next. Created edges lose those already tracked before
            // removal, and also lose fragments of edges that existed before unless those fragments
            // were already tracked. Changed faces lose those changed before.
            var modifiedEdge = new Set<IEdge>(edgeTracker.ModifiedItems);
            var createdEdge = new Set<IEdge>(reusableLabelTracker.CreatedEdges);
            var changedFace = new Set<OblaLio.Modeler.IFace>(reusableLabelTracker.ChangedFaces);

            var createdByExisting = new Set<IEdge>();
            foreach (var createdEdgeLabel in reusableLabelTracker.EdgeToFragments.Keys)
            {
                if (originEdges.Contains(createdEdgeLabel))
                {
                    createdByExisting.AddRange(reusableLabelTracker.EdgeToFragments.GetValues(createdEdgeLabel));
                }
            }

            createdByExisting.RemoveRange(reusableFragmentedEdge);
            createdEdge.RemoveRange(reusableNewEdge);
            createdEdge.RemoveRange(createdByExisting);

            changedFace.RemoveRange(reusableChangedFace);

            // When the edge tracker saw no modification, the label tracker's changed edges, minus
            // those changed before, are used instead.
            if (modifiedEdge.Count == 0)
            {
                modifiedEdge.AddRange(reusableLabelTracker.ChangedEdges);
                modifiedEdge.RemoveRange(reusableChangedEdge);
            }

            // Candidates are removed faces the modeler didn't map to edges itself, leaving out
            // sphere caps.
            var candidateFaces = new Set<OblaLio.Modeler.IFace>(filletFaces);
            candidateFaces.RemoveRange(edgesToFaces.Keys);
            candidateFaces.RemoveRange(sphereCaps);
            if (edgesToFaces.KeyCount > 0 && createdEdge.Count == 0)
            {
                // Closed edges are taken as created edges when no created edges were tracked.
                foreach (var resultEdge in edgesToFaces.Values)
                {
                    if (resultEdge.Start == resultEdge.End)
                    {
                        createdEdge.Add(resultEdge);
                    }
                }
            }

            // Each candidate gets at most one edge, the one with the nearest midpoint to its old
            // midpoint under the rules of whichever branch applies.
            foreach (OblaLio.Modeler.IFace filletFace in candidateFaces)
            {
                IEdge bestEdge = null;
                Point3D lastMidPnt = modelerFaceToMidPoint[filletFace];
                double? bestDistanceSquared = null;
                ILine lastLine = null;
                modelerFaceToAxis.TryGetValue(filletFace, out lastLine);

                // A face that still exists, or any face after a replace or extrude, searches among
                // modified edges. A face still present with its old surface type was untouched and
                // is skipped.
                if (!filletFace.IsDeleted || doReplaceForBackup)
                {
                    if (!filletFace.IsDeleted && modelerFaceToType[filletFace] == filletFace.SurfaceType)
                    {
                        continue;
                    }

                    // Deleted or smooth modified edges never qualify. Only a strictly closer edge
                    // replaces the best so far, so on equal distances the first one seen stays.
                    foreach (IEdge modifiedEdgeItem in modifiedEdge)
                    {
                        if (modifiedEdgeItem.IsDeleted || modifiedEdgeItem.IsSmooth)
                        {
                            continue;
                        }

                        if (doReplaceForBackup) // Replaced or Extruded in some cases, because tagging is not available 
                        {
                            // In that mode the edge must lie on a live candidate face and must not
                            // coincide with a recorded tube circle.
                            bool inCandidate = false;
                            foreach (var chainFace in candidateFaces)
                            {
                                if (chainFace.IsDeleted)
                                    continue;

                                if (chainFace.Edges.Contains(modifiedEdgeItem))
                                {
                                    inCandidate = true;
                                    break;
                                }
                            }
                            if (!inCandidate)
                            {
                                continue;
                            }

                            Geometry.ICurve tempLoopCircle = null;
                            edgeToCircle.TryGetValue(modifiedEdgeItem, out tempLoopCircle);
                            if (tempLoopCircle != null && GeometryComparisonHelper.CoincidentForms(modifiedEdgeItem.Curve.CompareGeometry(tempLoopCircle)))
                            {
                                continue;
                            }
                        }

                        // Squared distances rank the same as distances without a square root.
                        // Example: distances 2 and 3 compare as 4 and 9.
                        Vector lineToEdge = lastMidPnt - modifiedEdgeItem.MidPoint;
                        double currentDistanceSquared = lineToEdge.MagnitudeSquared;
                        if (bestDistanceSquared != null && bestDistanceSquared <= currentDistanceSquared)
                        {
                            continue;
                        }

                        bestEdge = modifiedEdgeItem;
                        bestDistanceSquared = currentDistanceSquared;
                    }
                }
                else
                {
                    // A face deleted by plain removal prefers the net created edges. If there are
                    // none, its own original edges that survived and were modified are used.
                    var edgeCandidates = new Set<IEdge>(createdEdge);
                    if (CollectionHelper.IsEmpty(edgeCandidates))
                    {
                        foreach (IEdge faceEdge in modelerFaceToEdge[filletFace])
                        {
                            if (!faceEdge.IsDeleted && modifiedEdge.Contains(faceEdge))
                            {
                                edgeCandidates.Add(faceEdge);
                            }
                        }
                    }

                    bool foundCoincidentEdge = false;
                    bestEdge = this.FindBestEdgeInEdges(lastLine, modelerFaceToType[filletFace], lastMidPnt, edgeCandidates, ref bestDistanceSquared, out foundCoincidentEdge);
                }

                if (bestEdge != null)
                {
                    edgesToFaces.Add(filletFace, bestEdge);
                }

                // When every removed face is a cylindrical fillet between two planes, such faces
                // are marked unreliable, unless a replace or extrude left the face live with a
                // planar surface.
                if (normalCylindericalFillets.Contains(filletFace) && nomfaces.Count == normalCylindericalFillets.Count)
                {
                    if (!doReplaceForBackup || filletFace.IsDeleted || filletFace.SurfaceType != SurfaceType.Plane)
                    {
                        unreliableFaces.Add(filletFace);
                    }
                }
            }

            // When a corner was among the removed faces, new edges from the deletion that no face
            // has received yet go to the fillet face with the nearest old midpoint. In a constant
            // chain, a cylinder face only takes a line edge parallel to its axis.
            if (existsCorner && newEdges != null && newEdges.Count > 0)
            {
                Set<IEdge> unprocessedCreatedEdges = new Set<IEdge>(newEdges);
                unprocessedCreatedEdges.RemoveRange(edgesToFaces.Values);
                foreach (var createdEdge2 in unprocessedCreatedEdges)
                {
                    if (createdEdge2.IsDeleted || createdEdge2.IsSmooth)
                    {
                        continue;
                    }

                    OblaLio.Modeler.IFace outputFace = null;
                    double? bestDistanceSquared = null;
                    foreach (var filletIFace in filletFaces)
                    {
                        Point3D lastMidPnt = modelerFaceToMidPoint[filletIFace];
                        ILine lastLine = null;
                        modelerFaceToAxis.TryGetValue(filletIFace, out lastLine);
                        if (IsConstant && lastLine != null && modelerFaceToType[filletIFace] == SurfaceType.Cylinder)
                        {
                            ILine newLine = createdEdge2.GetCurve<ILine>();
                            if (newLine == null)
                            {
                                continue;
                            }

                            if (!((IHasDirection) lastLine).Direction.IsParallelTo(((IHasDirection) newLine).Direction))
                            {
                                continue;
                            }
                        }

                        Vector lineToEdge = lastMidPnt - createdEdge2.MidPoint;
                        var currentDistanceSquared = lineToEdge.MagnitudeSquared;
                        if (bestDistanceSquared != null && bestDistanceSquared <= currentDistanceSquared)
                        {
                            continue;
                        }

                        outputFace = filletIFace;
                        bestDistanceSquared = currentDistanceSquared;
                    }

                    if (outputFace != null)
                    {
                        edgesToFaces.Add(outputFace, createdEdge2);
                    }
                }
            }

            // register untracked corners
            MultiValueDictionary<INominalEdge, OblaLio.Modeler.IFace> nomEdgeToFaces = new MultiValueDictionary<INominalEdge, OblaLio.Modeler.IFace>();
            // A face that got edges is dropped from lostCornerToMidPoint, so only corners still
            // without an edge remain for MapUntrackedCorners. Each edge with a design counterpart
            // is marked used and grouped by that design edge.
            foreach (KeyValuePair<OblaLio.Modeler.IFace, ICollection<IEdge>> kvp in edgesToFaces)
            {
                lostCornerToMidPoint.Remove(kvp.Key);
                foreach (var modEdge in kvp.Value)
                {
                    OblaLio.Modeler.IFace outputFace = kvp.Key;
                    INominalEdge nomEdge = nomForm.GetDesignEdge(modEdge);
                    if (nomEdge != null)
                    {
                        reusableLabelTracker.AddUsedEdgeLable(nomEdge);
                        nomEdgeToFaces.Add(nomEdge, outputFace);
                    }
                }
            }

            // Assign new relation from edge to face
            foreach (KeyValuePair<INominalEdge, ICollection<OblaLio.Modeler.IFace>> faceEdge in nomEdgeToFaces)
            {
                INominalEdge nomEdge = faceEdge.Key;
                // For each design edge, every face mapped to it is scored by the size of the
                // symmetric difference between the edge's faces and the face's neighbours in
                // filletEdgeMap; a face absent from that map scores 0. Example: edge faces {P, Q}
                // against neighbours {P, R} give {Q, R}, score 2; neighbours {P, Q} give score 0.
                Set<INominalFace> checkNomFaces = new Set<INominalFace>(nomEdge.Faces);

                IMultiValueDictionary<int, OblaLio.Modeler.IFace> faceCount = new MultiValueDictionary<int, OblaLio.Modeler.IFace>();
                foreach (OblaLio.Modeler.IFace newFace in faceEdge.Value)
                {
                    INominalFace nomFace = nomfaces[newFace];
                    int edgeCount = 0; // Query the relation between results and neighbor faces.
                    if (this.filletEdgeMap.ContainsKey(nomFace))
                    {
                        Set<INominalFace> nomFaces = new Set<INominalFace>(this.filletEdgeMap[nomFace].Keys);
                        edgeCount = (checkNomFaces ^ nomFaces).Count;
                    }

                    faceCount.Add(edgeCount, newFace);
                }

                // take results with biggest number of query
                bool edgeShared = false;

                // Relations are set in score order 2, 1, 0. The flag passed is false for score 2
                // and, for lower scores, true once any face with a higher score exists. Faces
                // scoring above 2 get no relation.
                foreach (OblaLio.Modeler.IFace newFace in faceCount.GetValues(2))
                {
                    edgeShared = true;
                    // The corner edge must be shared by other rounds.
                    reusableLabelTracker.SetRelation(nomEdge.ModelerEdge, false, newFace); // reset adjacent of edges
                }

                var directSplit = edgeShared ? 1 : 0;
                foreach (OblaLio.Modeler.IFace newFce in faceCount.GetValues(1))
                {
                    edgeShared = true;
                    reusableLabelTracker.SetRelation(nomEdge.ModelerEdge, directSplit != 0, newFce); // reset adjacent of edges
                }

                directSplit = edgeShared ? 1 : 0;
                foreach (OblaLio.Modeler.IFace newFce in faceCount.GetValues(0))
                {
                    edgeShared = true;
                    reusableLabelTracker.SetRelation(nomEdge.ModelerEdge, directSplit != 0, newFce); // seams
                }
            }

            // The relations collected above are applied here, and resultingEdges is built
            // afterwards from the same edge map.
            reusableLabelTracker.Apply(null);
            // so then the NominalEdgeBlends.HandleEdgesDuringApply() can get edges and faces by merging these old data with new data from user-specified fillets
            foreach (KeyValuePair<OblaLio.Modeler.IFace, ICollection<IEdge>> kvp in edgesToFaces)
            {
                foreach (IEdge modEdge in kvp.Value)
                {
                    OblaLio.Modeler.IFace outputFace = kvp.Key;
                    INominalEdge nomEdge = nomForm.GetDesignEdge(modEdge);
                    if (nomEdge != null)
                    {
                        resultingEdges.Add(nomEdge, nomfaces[outputFace]);
                    }
                }
            }
            // A replace or extrude that left separate bodies is reported as a failure to remove
            // the rounds.
            if (doReplaceForBackup && reusableLabelTracker.SeparateBodies().Count > 0)
            {
                throw CommandException.Create(Resources.FailedToRemoveRounds, fillets);
            }

            return true;
        }

        /// <summary>
        /// Finds the neighbouring round faces of the chain (with radius close to the chain's) and the smooth edges they share with it.
        /// </summary>
        /// <param name="filletChain"></param>
        /// <param name="capInfo"></param>
        /// <returns></returns>
        private static bool FindCapElements(ICollection<OblaLio.Modeler.IFace> filletChain, out IMultiValueDictionary<OblaLio.Modeler.IFace, IEdge> capInfo)
        {
            // Example of the radius test: with chain radii from 4 to 6, a neighbour of radius 4.1
            // gives 0.025 against 4 and is kept. A neighbour of 5 gives 0.25 and about 0.17 and is
            // dropped. Returns false when no neighbour qualifies.
            capInfo = null;

            var minRadiu = double.MaxValue;
            var maxRadiu = double.MinValue;

            foreach (var filleFace in filletChain)
            {
                FilletFace blendFace;
                if (FilletFace.GetFilletFace(filleFace, out blendFace))
                {
                    var radiu = blendFace.Radius;
                    if(radiu < minRadiu)
                    {
                        minRadiu = radiu;
                    }

                    if(radiu > maxRadiu)
                    {
                        maxRadiu = radiu;
                    }
                }
            }

            // Both limits stay untouched only when no face of the chain is a fillet face.
            if(minRadiu == double.MaxValue || maxRadiu == double.MinValue)
            {
                return false;
            }

            var returnValue = new MultiValueDictionary<OblaLio.Modeler.IFace, IEdge>();

            foreach (var filletFace in filletChain)
            {
                foreach (var filletEdge in filletFace.Edges)
                {
                    if(!filletEdge.IsSmooth && !EdgeHelper.IsAlmostSmooth(filletEdge, 1.0))
                    {
                        continue;
                    }

                    var precision = filletEdge.Precision;
                    var nbFace = filletFace.GetAdjacentFace(filletEdge);
                    // Neighbours that are missing, inside the chain or planar are skipped, as are
                    // neighbours that aren't fillet faces.
                    if(nbFace == null || filletChain.Contains(nbFace) || nbFace.Geometry.Surface is OblaLio.Geometry.IPlane)
                    {
                        continue;
                    }

                    FilletFace blendFace = null;
                    if(!FilletFace.GetFilletFace(nbFace, out blendFace))
                    {
                        continue;
                    }

                    var minRatio = Math.Abs((blendFace.Radius / minRadiu) - 1.0);
                    var maxRatio = Math.Abs((blendFace.Radius / maxRadiu) - 1.0);

                    // Once a neighbour is accepted, further shared edges with it are added without
                    // testing its radius again.
                    if (returnValue.ContainsKey(nbFace))
                    {
                        returnValue.Add(nbFace, filletEdge);
                    }
                    else if (minRatio < 0.03 || maxRatio < 0.03)
                    {
                        // keep it only if the radius is within 3% of the rounds in the fillet chain
                        returnValue.Add(nbFace, filletEdge);
                    }
                }
            }

            // The result is copied into a new dictionary for the out parameter.
            if (returnValue.KeyCount > 0)
            {
                capInfo = new MultiValueDictionary<OblaLio.Modeler.IFace, IEdge>();
                capInfo.AddRange(returnValue);
                return true;
            }

            return false;
        }

        /// <summary>
        /// return the cylindrical fillet faces whose two line edges border planar faces.
        /// </summary>
        /// <param name="filletFaces"></param>
        /// <returns></returns>
        private static Set<OblaLio.Modeler.IFace> FindNormalCylindericalFillets(INominalBody nomBody, ICollection<OblaLio.Modeler.IFace> filletFaces)
        {
            // For each cylindrical face, the neighbours across its first two line edges must both
            // be planar. Line edges after the second are ignored, and a face with fewer than two
            // line edges is left out.
            var returnSet = new Set<OblaLio.Modeler.IFace>();

            foreach (var filletFace in filletFaces)
            {
                var cylinder = filletFace.GetGeometry<Geometry.ICylinder>();
                if(cylinder == null)
                {
                    continue;
                }

                OblaLio.Modeler.IFace adjFace1 = null;
                OblaLio.Modeler.IFace adjFace2 = null;

                foreach (var filletEdge in filletFace.Edges)
                {
                    if(!filletEdge.HasCurve || !(filletEdge.Curve is Geometry.ILine))
                    {
                        continue;
                    }

                    if(adjFace1 == null)
                    {
                        adjFace1 = filletFace.GetAdjacentFace(filletEdge);
                    }
                    else if(adjFace2 == null)
                    {
                        adjFace2 = filletFace.GetAdjacentFace(filletEdge);
                    }
                }

                if(adjFace1 == null || adjFace1.GetGeometry<Geometry.IPlane>() == null || adjFace2 == null || adjFace2.GetGeometry<Geometry.IPlane>() == null)
                {
                    continue;
                }

                returnSet.Add(filletFace);
            }

            return returnSet;
        }

        /// <summary>
        /// Picks from inEdges the live, non-smooth edge nearest to faceCenter. For a non-torus
        /// face, an edge whose axis coincides with the face axis is returned at once, with
        /// bFindCoincidentEdge set. In a constant chain, a cylinder face accepts only line edges
        /// parallel to its axis and a torus face only parallel circles. bestDistanceSquared carries
        /// the best distance in and out, so a value passed in raises the bar for the first edge.
        /// </summary>
        private OblaLio.Modeler.IEdge FindBestEdgeInEdges(ILine faceAxis, SurfaceType faceType, Point3D faceCenter, ICollection<IEdge> inEdges, ref double? bestDistanceSquared, out bool bFindCoincidentEdge)
        {
            OblaLio.Modeler.IEdge newEdge = null;
            bFindCoincidentEdge = false;
            foreach (IEdge edge in inEdges)
            {
                if (edge.IsDeleted || edge.IsSmooth)
                {
                    continue;
                }

                if (IsConstant && faceAxis != null && faceType == SurfaceType.Cylinder)
                {
                    var newLine = edge.GetCurve<ILine>();
                    if (newLine == null)
                    {
                        continue;
                    }

                    if (((IHasDirection)faceAxis).Direction.IsParallelTo(((IHasDirection)newLine).Direction) == false)
                    {
                        continue;
                    }
                }

                if (IsConstant && faceAxis != null && faceType == SurfaceType.Torus)
                {
                    var newCircle = edge.GetCurve<Geometry.ICircle>();
                    if (newCircle == null)
                    {
                        continue;
                    }

                    if (((IHasDirection)faceAxis).Direction.IsParallelTo(((IHasDirection)newCircle).Direction) == false)
                    {
                        continue;
                    }
                }

                var edgeGeom = edge.GetGeometry<IHasAxisGeometry>();
                // A coincident axis beats any distance, even when an edge seen earlier was closer.
                if (faceType != SurfaceType.Torus && faceAxis != null && edgeGeom != null)
                {
                    if (Line.Coincident(edgeGeom.Axis, faceAxis, null))
                    {
                        newEdge = edge;
                        bFindCoincidentEdge = true;
                        break;
                    }
                }

                var currentDistanceSquared = (faceCenter - edge.MidPoint).MagnitudeSquared;
                if (bestDistanceSquared != null && bestDistanceSquared <= currentDistanceSquared)
                {
                    continue;
                }

                newEdge = edge;
                bestDistanceSquared = currentDistanceSquared;
            }

            return newEdge;
        }

        /// <summary>
        /// Looks for two faces that share a line edge and at least one other edge. It copies those
        /// two faces into a new body, merges the edges between them there, deletes the faces from
        /// the original body, merges the copy back and updates labels. Returns false when no such
        /// pair exists or any step fails.
        /// </summary>
        public static bool RepairEdgesForManifoldBody(INominalBody nominalBody, ICollection<IEdge> edges, IReusableLabelTracker reusableLabelTracker)
        {
            IList<IEdge> edgesLeft = new List<IEdge>(edges);
            IList<OblaLio.Modeler.IFace> faceList = new List<OblaLio.Modeler.IFace>();

            while (!CollectionHelper.IsEmpty(edgesLeft))
            {
                IEdge firstEdge = edgesLeft[0];
                // Edges that aren't lines are dropped as starting edges, but they can still match
                // as partners of later starting edges.
                if (firstEdge.GetCurve<ILine>() == null)
                {
                    edgesLeft.Remove(firstEdge);
                    continue;
                }

                var firstFaces = new List<OblaLio.Modeler.IFace>(firstEdge.Faces);
                edgesLeft.Remove(firstEdge);

                foreach (IEdge otherEdge in edgesLeft)
                {
                    var otherFaceList = new List<OblaLio.Modeler.IFace>(otherEdge.Faces);

                    // A partner must lie on both of the starting edge's faces; the search stops at
                    // the first pair found.
                    if (firstFaces.Count == 2 &&
                        firstFaces.Contains(otherFaceList[0]) &&
                        firstFaces.Contains(otherFaceList[1]))
                    {
                        // Found
                        faceList.Add(otherFaceList[0]);
                        faceList.Add(otherFaceList[1]);
                        break;
                    }
                }

                if (faceList.Count > 1)
                {
                    break;
                }
            }

            // At this point faceList holds either nothing or the two faces of the first pair.
            if (faceList.Count < 1)
            {
                return false;
            }

            ISolidBody splitBody = ((ISolidBodyInternal)nominalBody.Form.Body).CopyFaces(faceList, null);

            if (splitBody != null)
            {
                IList<OblaLio.Modeler.IFace> bodyFaces = new List<OblaLio.Modeler.IFace>(splitBody.Faces);
                ICollection<IEdge> edgeCollection = bodyFaces[0].GetCommonEdges(bodyFaces[1]);

                // Merging goes ahead only when the copied faces share more than one edge.
                if (edgeCollection.Count > 1)
                {
                    bool mergeSuccessFlag = MergeEdgesBetweenFaces(NominalBody.CreateComplete(nominalBody.Parent, splitBody, nominalBody), edgeCollection);
                    if (mergeSuccessFlag)
                    {
                        bool bResult = nominalBody.Form.Body.DeleteFaces(faceList, reusableLabelTracker, null);
                        if (bResult)
                        {
                            IList<ISolidBody> mergedBodies = new List<ISolidBody>();
                            mergedBodies.Add(splitBody);
                            var options = new MergeBodiesOptions();
                            if (nominalBody.Form.Body.Merge(mergedBodies, options, reusableLabelTracker, null))
                            {
                                NominalBody.LabelUpdateToAddedOrDeletedGeometry(nominalBody);
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Merges the given edges between their faces: each chain of edges between the same two faces
        /// gets one common curve, and the faces are then rebuilt and stitched back to the body.
        /// </summary>
        /// <param name="nominalBody"></param>
        /// <param name="edges"></param>
        /// <returns></returns>
        public static bool MergeEdgesBetweenFaces(INominalBody nominalBody, ICollection<IEdge> edges)
        {
            List<IEdgeGeometry> edgesToAdd = new List<IEdgeGeometry>();
            List<IVertexGeometry> verticesToAdd = new List<IVertexGeometry>();

            IList<IList<IEdge>> splitLists = SeparateIntersectEdges(edges);
            foreach (IList<IEdge> feaGroup in splitLists)
            {
                // A face pair with only one edge, or a run of a single fin, has nothing to merge
                // and keeps its geometry.
                if (feaGroup.Count < 2)
                {
                    continue;
                }

                IList<IList<IFin>> allChains = GetIntersectFinChains(feaGroup);
                foreach (IList<IFin> chain in allChains)
                {
                    if (chain.Count < 2)
                    {
                        continue;
                    }

                    IList<Geometry.ISurface> surfaces = new List<Geometry.ISurface>();
                    foreach (OblaLio.Modeler.IFace face in chain[0].Edge.Faces)
                    {
                        surfaces.Add(face.Geometry.Surface);
                    }
                    // Each run gets its curve in intersection mode from the surfaces of its first
                    // edge's faces, with the closed flag off and no reversal.
                    CreateEdgeVertexGeometryList(chain, surfaces, edgesToAdd, verticesToAdd, false, true, 0);
                }
            }

            if (MergeByUnhookAndStitch(nominalBody, edgesToAdd, verticesToAdd))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Groups edges that have exactly two faces by their unordered face pair; other edges are
        /// left out. A group that grows is removed and added again, so it moves to the end.
        /// Example: edges a(F,G), b(H,F), c(G,F) give groups [b] and [a, c].
        /// </summary>
        public static IList<IList<IEdge>> SeparateIntersectEdges(ICollection<IEdge> edges)
        {
            IList<IList<IEdge>> feaGroup = new List<IList<IEdge>>();
            foreach (IEdge edge in edges)
            {
                if (edge.Faces.Count == 2)
                {
                    OblaLio.Modeler.IFace[] faces = CollectionHelper.ToArray(edge.Faces);
                    OblaLio.Modeler.IFace face1 = faces[0];
                    OblaLio.Modeler.IFace face2 = faces[1];
                    bool found = false;
                    for (int i = 0; i < feaGroup.Count; ++i)
                    {
                        IList<IEdge> gro = feaGroup[i];
                        // A group's pair is read from its first edge, since every edge in it has
                        // the same two faces.
                        OblaLio.Modeler.IFace[] groupFaces = CollectionHelper.ToArray(gro[0].Faces);
                        OblaLio.Modeler.IFace groupFace1 = groupFaces[0];
                        OblaLio.Modeler.IFace groupFace2 = groupFaces[1];

                        if ((face1 == groupFace1 && face2 == groupFace2) ||
                            (face1 == groupFace2 && face2 == groupFace1))
                        {
                            IList<IEdge> newGrp = new List<IEdge>(gro);
                            newGrp.Add(edge);
                            feaGroup.RemoveAt(i);
                            feaGroup.Add(newGrp);
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        feaGroup.Add(new List<IEdge>() { edge });
                    }
                }
            }

            return feaGroup;
        }

        /// <summary>
        /// Walks the loops of one face of the first edge and collects runs of consecutive fins
        /// whose edges are in the set. A degenerate or foreign edge ends a run. Runs of one loop
        /// that meet end to start are then joined, which reconnects a run split by where the loop's
        /// fin list begins. Example: fins a, b, X, c, with c ending where a starts, give runs [a,
        /// b] and [c], joined into [c, a, b].
        /// </summary>
        public static IList<IList<IFin>> GetIntersectFinChains(ICollection<IEdge> edges)
        {
            IList<IList<IFin>> chains = new List<IList<IFin>>();
            foreach (ILoop loop in CollectionHelper.GetFirstMember(CollectionHelper.GetFirstMember(edges).Faces).Loops)
            {
                IList<IFin> chain = null;
                IList<IList<IFin>> currentChains = new List<IList<IFin>>();
                foreach (IFin fin in loop.Fins)
                {
                    if (fin.Edge.Type == EdgeType.Degenerate || !edges.Contains(fin.Edge))
                    {
                        chain = null;
                        continue;
                    }

                    if (chain == null)
                    {
                        chain = new List<IFin>();
                        currentChains.Add(chain);
                    }

                    chain.Add(fin);
                }

                int numCurChains = currentChains.Count;
                if (numCurChains > 0)
                {
                    // Each pass takes the first run and joins it to a run it touches, appended or
                    // prepended; a run that touches none becomes final. The number of passes is
                    // fixed at the starting run count, and the loop stops early once no runs
                    // remain.
                    for (int i = 0; i < numCurChains; ++i)
                    {
                        IList<IFin> chainToRemove = currentChains[0];
                        currentChains.RemoveAt(0);
                        bool remove = false;

                        IFin chainHead = ListHelper.GetHead(chainToRemove);
                        IFin chainTail = ListHelper.GetTail(chainToRemove);
                        for (int j = 0; j < currentChains.Count; ++j)
                        {
                            IList<IFin> curChain = currentChains[j];

                            IFin curHead = ListHelper.GetHead(curChain);
                            IFin curTail = ListHelper.GetTail(curChain);
                            if (FinHelper.StartVertex(chainHead) == FinHelper.EndVertex(curTail))
                            {
                                // chainHead-->chainTail, curHead-->curTail
                                foreach (IFin curFin in chainToRemove)
                                {
                                    curChain.Add(curFin);
                                }
                                remove = true;
                                break;
                            }
                            else if (FinHelper.EndVertex(chainTail) == FinHelper.StartVertex(curHead))
                            {
                                // curHead-->curTail,  chainHead-->chainTail
                                for (int k = 0; k < chainToRemove.Count; k++)
                                {
                                    curChain.Insert(k, chainToRemove[k]);
                                }
                                remove = true;
                                break;
                            }
                        }

                        if (!remove)
                        {
                            chains.Add(chainToRemove);
                        }

                        if (currentChains.Count == 0)
                        {
                            break;
                        }
                    }
                }
            }

            return chains;
        }

        /// <summary>
        /// Gives each face touching the given edges its new edge curves by replacing its face
        /// geometry, normally after moving the face into a body of its own. The pieces are then
        /// fused: the first split body takes the others, and the original body takes the first. One
        /// outer transaction is committed only when every replacement and fuse succeeds and no
        /// separate bodies result. If a fuse fails, the split bodies still alive are disposed.
        /// </summary>
        public static bool MergeByUnhookAndStitch(INominalBody nominalBody, ICollection<IEdgeGeometry> edgeGeomList, ICollection<IVertexGeometry> vertexGeomList)
        {
            if (nominalBody == null || nominalBody.IsDeleted || edgeGeomList.Count == 0)
            {
                return false;
            }

            // Create a multi-dictionary of face -> edge geometries
            MultiValueDictionary<OblaLio.Modeler.IFace, IEdgeGeometry> faceToEdgeGeomListDict = new MultiValueDictionary<OblaLio.Modeler.IFace, IEdgeGeometry>();
            // Each edge geometry is listed under every face of its edge, so every side receives
            // the same curve.
            foreach (IEdgeGeometry edgeGeom in edgeGeomList)
            {
                foreach (OblaLio.Modeler.IFace face in edgeGeom.Edge.Faces)
                {
                    faceToEdgeGeomListDict.Add(face, edgeGeom);
                }
            }

            using (Transaction rollbackTransaction = new Transaction())
            {
                bool updatedFaces = true;
                IDictionary<ISolidBody, CopyTracker> splitBodiesToMappings = new Dictionary<ISolidBody, CopyTracker>();
                IDictionary<ISolidBody, BodyTracker> topLevelBodiesLabels = new Dictionary<ISolidBody, BodyTracker>();
                IDictionary<ISolidBody, INominalBody> solidBodyToNomBodyDict = new Dictionary<ISolidBody, INominalBody>();

                int numberOfFacesInSolid = nominalBody.Faces.Count;
                int numOfFaces = 0;
                bool separateFaces = true;

                bool reverseCurves = false;
                foreach (OblaLio.Modeler.IFace face in faceToEdgeGeomListDict.Keys)
                {
                    CopyTracker copyTracker = new CopyTracker(TrackerOptions.Faces | TrackerOptions.Edges);

                    // When the body has exactly two faces, the second face is worked on in the
                    // body itself rather than separated.
                    if (numberOfFacesInSolid == 2 && numOfFaces == 1)
                    {
                        separateFaces = false;
                    }

                    ISolidBody body;
                    BodyTracker tracker;
                    if (separateFaces)
                    {
                        INominalFace nomFace = nominalBody.Form.GetDesignFace(face);
                        INominalBody tempNomBody = SplitFaceHelper.SeparateFacesToNewBody(nominalBody, CollectionHelper.Create(nomFace), copyTracker);

                        body = tempNomBody.Form.Body;
                        tracker = new BodyTracker(tempNomBody, new INominalBody[0]);

                        splitBodiesToMappings.Add(body, copyTracker);
                        topLevelBodiesLabels.Add(body, tracker);
                        solidBodyToNomBodyDict.Add(body, tempNomBody);
                    }
                    else
                    {
                        body = nominalBody.Form.Body;
                        tracker = new BodyTracker(nominalBody, new INominalBody[0]);
                    }

                    numOfFaces++;

                    bool success = false;
                    // Each face gets two attempts, and the second flips reverseCurves. The flag
                    // lives outside the face loop, so its state carries over to the next face.
                    for (int attempts = 0; attempts < 2; attempts++)
                    {
                        var faceGeometryList = new List<IFaceGeometry>();
                        var newEdgeGeomList = new List<IEdgeGeometry>();
                        var newVertexGeomList = new List<IVertexGeometry>();

                        OblaLio.Modeler.IFace newFace = face;
                        if (separateFaces)
                        {
                            newFace = copyTracker.GetNewFace(face);
                        }

                        IFaceGeometry newFaceGeom = new FaceGeometry(newFace, newFace.Surface, newFace.IsReversed, true);
                        faceGeometryList.Add(newFaceGeom);

                        Set<IEdge> edgesOfTheChain = new Set<IEdge>();
                        Set<IVertex> verticesOfTheChain = new Set<IVertex>();
                        Set<IEdge> edgesExisted = new Set<IEdge>();
                        Set<IVertex> verticesExisted = new Set<IVertex>();
                        // Collects every edge and start vertex of the face's loops. Those without
                        // new geometry are kept with their current geometry further down.
                        foreach (ILoop loop in newFace.Loops)
                        {
                            foreach (IFin fin in loop.Fins)
                            {
                                var faceVertex = FinHelper.StartVertex(fin);
                                if (faceVertex != null)
                                {
                                    edgesOfTheChain.Add(fin.Edge);
                                    verticesOfTheChain.Add(faceVertex);
                                }
                            }
                        }

                        bool changeSeamGenerate = false;
                        IList<Pair<Point3D, Direction>> seamPnts = new List<Pair<Point3D, Direction>>();

                        var faceEdgeGeomList = faceToEdgeGeomListDict.GetValues(face);
                        if (attempts > 0)
                        {
                            reverseCurves = !reverseCurves;
                        }

                        foreach (IEdgeGeometry edgeGeom in faceEdgeGeomList)
                        {
                            IEdge newEdge = edgeGeom.Edge;
                            if (separateFaces)
                            {
                                newEdge = copyTracker.GetNewEdge(edgeGeom.Edge);
                            }

                            ICurve curve = edgeGeom.Curve;

                            if (reverseCurves)
                            {
                                curve = curve.Reverse;
                            }

                            newEdgeGeomList.Add(new EdgeGeometry(newEdge, curve, false));
                            // Reassigned for each edge curve, so the last curve of the face
                            // decides whether the periodic seam check runs.
                            changeSeamGenerate = ((IHasCurve)curve).Parameterization.IsPeriodic;

                            edgesExisted.Add(newEdge);
                            verticesExisted.Add(newEdge.Start);
                            verticesExisted.Add(newEdge.End);

                            foreach (IVertexGeometry vertexGeom in vertexGeomList)
                            {
                                Point3D position = vertexGeom.Point;
                                OblaLio.Modeler.IVertex foundVertex = null;

                                // A supplied vertex point at the start or end of the edge is
                                // stored with the edge's outward tangent there, and its vertex
                                // gets geometry at most once per vertex key.
                                if (newEdge.StartVertexPoint == position)
                                {
                                    foundVertex = newEdge.Start;
                                    seamPnts.Add(new Pair<Point3D, Direction>(position, EdgeHelper.StartTangentOut(newEdge)));
                                }
                                else if (newEdge.EndVertexPoint == position)
                                {
                                    foundVertex = newEdge.End;
                                    seamPnts.Add(new Pair<Point3D, Direction>(position, EdgeHelper.EndTangentOut(newEdge)));
                                }

                                if (foundVertex != null)
                                {
                                    bool keepVertexGeometry = false;
                                    foreach (IVertexGeometry vertGeom in newVertexGeomList)
                                    {
                                        if (vertGeom.Vertex.Key == foundVertex.Key)
                                        {
                                            keepVertexGeometry = true;
                                            break;
                                        }
                                    }

                                    if (!keepVertexGeometry)
                                    {
                                        newVertexGeomList.Add(new VertexGeometry(foundVertex, position));
                                    }
                                }
                            }
                        }

                        // keep the remaining edges and vertices of the face with their current geometry
                        edgesOfTheChain.RemoveRange(edgesExisted);
                        verticesOfTheChain.RemoveRange(verticesExisted);

                        foreach (IEdge extraEdge in edgesOfTheChain)
                        {
                            newEdgeGeomList.Add(new EdgeGeometry(extraEdge, extraEdge.Curve, false, true));
                        }

                        foreach (IVertex extraVertex in verticesOfTheChain)
                        {
                            newVertexGeomList.Add(new VertexGeometry(extraVertex, extraVertex.Position, true));
                        }

                        using (Transaction transaction = new Transaction())
                        {
                            int oldLoop = CollectionHelper.GetFirstMember(body.Faces).Loops.Count;
                            // Success also requires that the body then has exactly one face, with
                            // as many loops as before. With a periodic curve and two seam points,
                            // a created edge running between them must leave along the recorded
                            // tangent, meaning a dot product that is not negative.
                            success = body.ReplaceFaceGeometry(faceGeometryList, newEdgeGeomList, newVertexGeomList, null, null, tracker, null);
                            if (success)
                            {
                                if (body.Faces.Count != 1)
                                {
                                    success = false;
                                }
                                else
                                {
                                    int newLoop = CollectionHelper.GetFirstMember(body.Faces).Loops.Count;
                                    if (oldLoop != newLoop)
                                    {
                                        // For cases there is one more loop generates every time.
                                        success = false;
                                    }
                                    else if (changeSeamGenerate && seamPnts.Count == 2)
                                    {
                                        foreach (IEdge newEdge in tracker.CreatedEdges)
                                        {
                                            if (newEdge.StartVertexPoint == seamPnts[0].First && newEdge.EndVertexPoint == seamPnts[1].First)
                                            {
                                                if (Vector.Dot(EdgeHelper.StartTangentOut(newEdge), seamPnts[0].Second) >= 0)
                                                {
                                                    break;
                                                }
                                                success = false;
                                                break;
                                            }

                                            if (newEdge.StartVertexPoint == seamPnts[1].First && newEdge.EndVertexPoint == seamPnts[0].First)
                                            {
                                                if (Vector.Dot(EdgeHelper.StartTangentOut(newEdge), seamPnts[1].Second) >= 0)
                                                {
                                                    break;
                                                }
                                                success = false;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }

                            if (success)
                            {
                                transaction.Commit();
                            }
                        }

                        if (success)
                        {
                            break;
                        }
                    }

                    if (!success)
                    {
                        updatedFaces = false;
                        break;
                    }
                }

                if (updatedFaces)
                {
                    ICollection<ISolidBody> copiedObjects = new List<ISolidBody>();
                    // Split bodies after the first are fused into the first, so the array has one
                    // slot fewer than there are split bodies.
                    INominalBody[] nominalBodies = new INominalBody[solidBodyToNomBodyDict.Values.Count - 1];

                    int index = 0;
                    foreach (ISolidBody splitBody in solidBodyToNomBodyDict.Keys)
                    {
                        if (index > 0)
                        {
                            copiedObjects.Add(splitBody);
                            nominalBodies[index - 1] = solidBodyToNomBodyDict[splitBody];
                        }

                        ++index;
                    }

                    // The first split body serves as the background for all fuses.
                    var backgroundNomBody = CollectionHelper.GetFirstMember(solidBodyToNomBodyDict.Values);

                    if (nominalBodies.Length != 0)
                    {
                        using (ReusableLabelTracker mergeTracker = new ReusableLabelTracker(backgroundNomBody, nominalBodies))
                        {
                            foreach (ISolidBody splitBody in copiedObjects)
                            {
                                updatedFaces = backgroundNomBody.Form.Body.Fuse(
                                    CollectionHelper.Create(splitBody), false, false, true, mergeTracker, null);
                                if (!updatedFaces)
                                {
                                    break;
                                }
                            }
                        }
                    }

                    if (updatedFaces)
                    {
                        using (ReusableLabelTracker mergeTracker = new ReusableLabelTracker(true, nominalBody, new INominalBody[] { backgroundNomBody }))
                        {
                            updatedFaces = nominalBody.Form.Body.Fuse(
                                CollectionHelper.Create(backgroundNomBody.Form.Body), false, false, true, mergeTracker, null);
                            if (mergeTracker.SeparateBodies().Count > 0)
                            {
                                updatedFaces = false;
                            }
                        }
                    }

                    if (updatedFaces)
                    {
                        rollbackTransaction.Commit();
                        return true;
                    }

                    foreach (ISolidBody splitBody in splitBodiesToMappings.Keys)
                    {
                        if (!splitBody.IsDeleted)
                        {
                            ((IDisposable)splitBody).Dispose();
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Builds one curve for a chain of fins lying on one or two surfaces and adds edge geometry
        /// with that curve for every fin, plus vertex geometry for the chain's end vertices.
        /// Without bIntersectCurve and with one surface, the curve is drawn on that surface;
        /// otherwise it comes from intersecting or fitting. Returns false for zero or more than two
        /// surfaces, a closed flag that contradicts the end points, or no curve.
        /// </summary>
        public static bool CreateEdgeVertexGeometryList(IList<IFin> finChain, IList<ISurface> surfaces, IList<IEdgeGeometry> edgeGeomList, IList<IVertexGeometry> vertexGeomList, bool closed, bool bIntersectCurve, int attemptTimes)
        {
            var count = surfaces.Count;
            if (count > 2 || count == 0)
            {
                // edges cannot be in more than 2 surfaces
                return false;
            }

            // The chain tolerance is the largest vertex precision among its edges, starting from
            // 0.
            double precision = 0.0;
            foreach (IFin fin in finChain)
            {
                if (fin.Edge.Start != null)
                {
                    precision = Math.Max(fin.Edge.Start.ComputePrecision(), precision);
                }

                if (fin.Edge.End != null)
                {
                    precision = Math.Max(fin.Edge.End.ComputePrecision(), precision);
                }
            }

            IFin firstFin = ListHelper.GetHead(finChain);
            IFin lastFin = ListHelper.GetTail(finChain);

            Point3D start = FinHelper.Start(firstFin);
            Point3D end = FinHelper.End(lastFin);
            bool vicinity = start.IsInVicinity(end, precision);
            // Without intersection, coincident ends require closed to be true and separate ends
            // require it to be false.
            if (!bIntersectCurve)
            {
                if ((vicinity && closed == false) || (!vicinity && closed))
                {
                    // parameter is not corresponding to reality, for example if chain is not closed but we call a CreateClosed()
                    return false;
                }
            }

            ISurface firstSurface = ListHelper.GetHead(surfaces);
            ISurface lastSurface = ListHelper.GetTail(surfaces);

            // With a single surface, end points that are off it are projected onto it.
            if (count == 1 && firstSurface != null)
            {
                // If only one surface given, project the points onto the surface
                if (!firstSurface.ContainsPoint(start))
                {
                    start = firstSurface.ProjectPoint(start).Point;
                }

                if (!firstSurface.ContainsPoint(end))
                {
                    end = firstSurface.ProjectPoint(end).Point;
                }
            }

            List<IEdge> allEdges = new List<IEdge>();
            foreach (IFin aFin in finChain)
            {
                allEdges.Add(aFin.Edge);
            }

            ICurve resultICurve;
            if (!bIntersectCurve && count == 1)
            {
                resultICurve = CreateCurveOnSurface(firstSurface, allEdges, start, end);
            }
            else
            {
                // The intersection starts from a fit tolerance of 0.00001, and the tolerance it
                // reports overwrites actTol.
                var actTol = 0.00001;
                resultICurve = CreateSurfaceIntersectSurface(firstSurface, lastSurface, finChain, actTol, out actTol);
            }

            if (resultICurve == null)
            {
                return false;
            }

            // Any attempt count above zero reverses the curve.
            if (attemptTimes > 0)
            {
                resultICurve = resultICurve.Reverse;
            }

            foreach (IFin fin in finChain)
            {
                // Every fin's edge gets the same curve, and the sense flag is set when either the
                // fin or its edge is reversed.
                edgeGeomList.Add(new EdgeGeometry(fin.Edge, resultICurve, (fin.IsReversed || fin.Edge.IsReversed)));
            }

            IVertex firstVertex = FinHelper.StartVertex(firstFin);
            IVertex lastVertex = FinHelper.EndVertex(lastFin);
            // For a closed chain whose start vertex doesn't lie on the new curve, the first chain
            // vertex within its own precision of the curve serves as both ends.
            if (closed && firstVertex != null)
            {
                if ((resultICurve.ProjectPoint(firstVertex.Position).Point - firstVertex.Position).Magnitude > firstVertex.ComputePrecision())
                {
                    // this means different geometry so we should find the right vertex
                    Set<IVertex> allVertex = new Set<IVertex>();
                    foreach (IEdge edge in allEdges)
                    {
                        if (edge.Start != null)
                        {
                            allVertex.Add(edge.Start);
                        }

                        if (edge.End != null)
                        {
                            allVertex.Add(edge.End);
                        }
                    }

                    foreach (IVertex thisVertex in allVertex)
                    {
                        if ((resultICurve.ProjectPoint(thisVertex.Position).Point - thisVertex.Position).Magnitude <
                            thisVertex.ComputePrecision())
                        {
                            firstVertex = thisVertex;
                            lastVertex = thisVertex;
                            break;
                        }
                    }
                }
            }

            if (firstVertex != null && lastVertex != null)
            {
                Point3D firstVertexPoint = firstVertex.Position;
                Point3D lastVertexPoint = lastVertex.Position;

                // Vertex geometry is added only for vertices whose key isn't listed yet, so chains
                // that share a vertex don't add it twice.
                bool keepVertexGeometry = false;
                foreach (IVertexGeometry vertGeom in vertexGeomList)
                {
                    if (vertGeom.Vertex.Key == firstVertex.Key)
                    {
                        keepVertexGeometry = true;
                        break;
                    }
                }

                if (!keepVertexGeometry)
                {
                    vertexGeomList.Add(new VertexGeometry(firstVertex, firstVertexPoint));
                }

                keepVertexGeometry = false;
                foreach (IVertexGeometry vertGeom in vertexGeomList)
                {
                    if (vertGeom.Vertex.Key == lastVertex.Key)
                    {
                        keepVertexGeometry = true;
                        break;
                    }
                }

                if (!keepVertexGeometry)
                {
                    vertexGeomList.Add(new VertexGeometry(lastVertex, lastVertexPoint));
                }
            }

            return true;
        }

        /// Creates one curve on the given surface through the chain of edges.
        public static ICurve CreateCurveOnSurface(ISurface surface, ICollection<IEdge> edges, Point3D start, Point3D end)
        {
            // Joins the edges into one composite curve and returns a line, circle or ellipse where
            // the surface allows it; otherwise it returns a spline fitted in the surface's
            // parameter space. Returns null when no live edge is given, the edges don't form
            // exactly one chain, or the spline fails.
            Set<ITrimmedCurve> curvesToIntersect = new Set<ITrimmedCurve>();
            double precision = Accuracy.LengthAccuracy;
            double edgePrecision = Accuracy.LengthAccuracy;
            foreach (IEdge edge in edges)
            {
                if (edge != null && !edge.IsDeleted)
                {
                    curvesToIntersect.Add(edge);
                    if (edge.Start != null)
                    {
                        precision = edge.Start.ComputePrecision() > precision ? edge.Start.ComputePrecision() : precision;
                    }

                    if (edge.End != null)
                    {
                        precision = edge.End.ComputePrecision() > precision ? edge.End.ComputePrecision() : precision;
                    }

                    edgePrecision = edge.Precision > edgePrecision ? edge.Precision : edgePrecision;
                }
            }

            if (curvesToIntersect.Count == 0)
            {
                return null;
            }

            // The joining tolerance is the square of the largest edge precision.
            ICollection<CompositeCurve> chains = CompositeCurveHelper.Create(curvesToIntersect, edgePrecision*edgePrecision);
            if (chains.Count != 1)
            {
                return null;
            }

            CompositeCurve chain = CollectionHelper.GetFirstMember(chains);
            bool isClosed = chain.IsClosed;

            // An open chain is reversed when its end point lies nearer to start than its start
            // point does.
            if (!isClosed)
            {
                if ((start - chain.StartPoint).Magnitude > (start - chain.EndPoint).Magnitude)
                {
                    chain.Reverse();
                }
            }

            // A closed chain needs coincident start and end, and is rotated to begin at start when
            // its ends don't match the given points.
            if (isClosed)
            {
                if (!start.IsInVicinity(end, precision))
                {
                    return null;
                }

                if (!start.IsInVicinity(chain.StartPoint, precision)
                  || !end.IsInVicinity(chain.EndPoint, precision))
                {
                    chain.RotateToNewStart(start);
                }
            }

            if (surface is IPlane && !isClosed)
            {
                return new LineSegment(start, end).Line;
            }

            // On a cylinder, a closed chain gives a circle around the axis and an open chain along
            // the axis gives a line. A chain whose end-to-end direction is perpendicular to the
            // oriented axis gives a circle, and any other gives an ellipse.
            ICylinder cylinder = surface as ICylinder;
            if (cylinder != null)
            {
                if (isClosed)
                {
                    return new Circle(cylinder.Axis.ProjectPoint(start).Point, cylinder.Direction, cylinder.Radius);
                }

                Direction lineDir = (end - start).Direction;
                if (lineDir.IsParallelTo(cylinder.Direction))
                {
                    return new LineSegment(start, end).Line;
                }

                Direction circleDir = ComputeCurveChainOrientation(chain, cylinder.Direction);

                if (lineDir.IsPerpendicularTo(circleDir))
                {
                    return new Circle(cylinder.Axis.ProjectPoint(start).Point, circleDir, cylinder.Radius);
                }

                Direction ellipseDir1 = Direction.Cross(circleDir, lineDir);
                Direction ellipseDir2 = Direction.Cross(lineDir, ellipseDir1);

                double minorRad = cylinder.Radius;
                // The minor radius is the cylinder radius, and the major radius grows as the cut
                // tilts. Example: radius 2 with a dot product of 0.5 gives a major radius of 4.
                double majorRad = minorRad/Vector.Dot(circleDir, ellipseDir2);

                // When we create the ellipse we know that the
                // axis is parallel to the dir.  Therefore,
                // the only degree of freedom is to move
                // the ellipse along the cylinder axis.  If the
                // ellipse can be created an intersection exists and
                // we can therefore find the best location for
                // the ellipse.
                if (new Plane(start, lineDir, ellipseDir1).TryGetPointInPlane(cylinder.Axis, out Point3D besLocOnAxis))
                {
                    return new Ellipse(besLocOnAxis, lineDir, ellipseDir1, majorRad, minorRad);
                }
            }

            // Just Perform a 2D Approximation through the points.
            IList<ParamUV> uvPoints = ComputeUVPoints(surface, chain);
            // Closed chains on planes, ellipses that couldn't be placed, and all other surfaces
            // reach this spline path.
            ITrimmedCurve splineCurve = DefaultModeler.Modeler.CreateSplineUV(uvPoints, surface);
            if (splineCurve == null)
            {
                return null;
            }

            ICurve returnCurve = splineCurve.Curve;

            return returnCurve;
        }

        /// <summary>
        /// Returns parameter points for the start and end of a boundary. In a periodic direction it
        /// samples all curves, shifts values into range and counts jumps larger than half a period;
        /// an odd count means one seam crossing, so the end moves by one period. Example: with
        /// period 2π, start 6.0, end 0.3 and samples 6.0, 6.2, 0.1, 0.3, one jump is counted and
        /// the end becomes 0.3 + 2π, about 6.58.
        /// </summary>
        public static IList<ParamUV> ComputeUVPoints(IHasSurface surface, CompositeCurve boundary)
        {
            var curves = CollectionHelper.ToArray(boundary.GetTrimmedCurves());

            var numCurves = curves.Length;
            var start = curves[0].StartPoint;
            var end = curves[numCurves - 1].EndPoint;

            // On an open chain of several curves, a first or last curve whose outer point touches
            // its neighbour is stored reversed, so its other end is used.
            if (numCurves > 1 && !boundary.IsClosed)
            {
                if (start == curves[1].StartPoint || start == curves[1].EndPoint)
                {
                    // bad start comes from interference
                    start = curves[0].EndPoint;
                }

                if (end == curves[numCurves - 2].StartPoint ||
                    end == curves[numCurves - 2].EndPoint)
                {
                    end = curves[numCurves - 1].StartPoint;
                }
            }

            // these might be mid points of actual edges
            IList<ParamUV> uvPoints = new List<ParamUV>();
            ParamUV uvStart = surface.ProjectPointToSurface(start).Param;
            ParamUV uvEnd = surface.ProjectPointToSurface(end).Param;
            var uParam = surface.ParameterizationU;
            var vParam = surface.ParameterizationV;
            var periodicU = uParam.IsPeriodic;
            var periodicV = vParam.IsPeriodic;

            // With no periodic direction, the projected start and end are returned unchanged.
            if (!periodicU && !periodicV)
            {
                uvPoints.Add(uvStart);
                uvPoints.Add(uvEnd);
                return uvPoints;
            }

            IList<double> pointUValues = new List<double>();
            IList<double> pointVValues = new List<double>();
            foreach (ITrimmedCurve curve in curves)
            {
                if (periodicU)
                {
                    Point3D[] pnts = curve.GetPolyline(PolylineAccuracy.NormalHigh);
                    foreach (Point3D point in pnts)
                    {
                        pointUValues.Add(surface.ProjectPointToSurface(point).Param.U);
                    }
                }

                if (periodicV) // might be only one periodic direction
                {
                    Point3D[] pnts = curve.GetPolyline(PolylineAccuracy.NormalHigh);
                    foreach (Point3D point in pnts)
                    {
                        pointVValues.Add(surface.ProjectPointToSurface(point).Param.V);
                    }
                }
            }

            double newStartU = uvStart.U;
            double newStartV = uvStart.V;
            double newEndU = uvEnd.U;
            double newEndV = uvEnd.V;

            double oldStartU = newStartU;
            double oldStartV = newStartV;
            double oldEndU = newEndU;
            double oldEndV = newEndV;

            int startCount = 0;
            int endCount = 0;
            if (periodicU)
            {
                // Projecting points to surface can return numbers just outside the range.
                // To work around some of the issues, we try to "correct" the points to fall within
                // the parameteric domain of the surface
                newStartU = CorrectPointParam(newStartU,
                                   surface.ParameterizationU.Period,
                                   surface.ParameterizationU.Range);
                newEndU = CorrectPointParam(newEndU,
                                   surface.ParameterizationU.Period,
                                   surface.ParameterizationU.Range);

                for (int idx = 0; idx < pointUValues.Count; idx++)
                {
                    pointUValues[idx] = CorrectPointParam(pointUValues[idx],
                                   surface.ParameterizationU.Period,
                                   surface.ParameterizationU.Range);
                }

                for (var idx  = 0; idx < pointUValues.Count - 1; idx ++)
                {
                    var value0 = pointUValues[idx];
                    var value1 = pointUValues[idx + 1];
                    if (Math.Abs(value0 - value1) > surface.ParameterizationU.Period / 2.0)
                        startCount ++;
                }

                // startCount counts jumps in U and endCount counts jumps in V. An even count
                // leaves the end where it is.
                if (startCount % 2 != 0)
                {
                    // Assume one has gone across the seam and the other has not
                    if (newStartU > newEndU)
                    {
                        newEndU = newEndU + surface.ParameterizationU.Period;
                    }
                    else
                    {
                        newEndU = newEndU - surface.ParameterizationU.Period;
                    }
                }

                // If range correction moved start and end by the same amount, their original
                // values are restored, since the shift changed nothing between them.
                if (Math.Abs(oldStartU - newStartU - (oldEndU - newEndU)) < Accuracy.DoubleAccuracy)
                {
                    newStartU = oldStartU;
                    newEndU = oldEndU;
                }
            }

            if (periodicV)
            {
                newStartV = CorrectPointParam(newStartV,
                                    vParam.Period,
                                    vParam.Range);
                newEndV = CorrectPointParam(newEndV,
                                    vParam.Period,
                                    vParam.Range);

                for (int idx = 0; idx < pointVValues.Count; idx++)
                {
                    pointVValues[idx] = CorrectPointParam(pointVValues[idx],
                                    vParam.Period,
                                    vParam.Range);
                }

                for (var idx = 0; idx < pointVValues.Count - 1; idx++)
                {
                    var value0 = pointVValues[idx];
                    var value1 = pointVValues[idx + 1];
                    if (Math.Abs(value0 - value1) > vParam.Period / 2.0)
                        endCount ++;
                }

                if (endCount % 2 != 0)
                {
                    // Assume one has gone across the seam and the other has not
                    if (newStartV > newEndV)
                    {
                        newEndV = newEndV + vParam.Period;
                    }
                    else
                    {
                        newEndV = newEndV - vParam.Period;
                    }
                }

                if (Math.Abs(oldStartV - newStartV - (oldEndV - newEndV)) < Accuracy.DoubleAccuracy)
                {
                    newStartV = oldStartV;
                    newEndV = oldEndV;
                }
            }

            uvPoints.Add(new ParamUV(newStartU, newStartV));
            uvPoints.Add(new ParamUV(newEndU, newEndV));

            return uvPoints;
        }

        /// <summary>
        /// Adds or subtracts whole periods until the value lies within the range; a period near
        /// zero leaves it unchanged. Example: with range 0 to 6.28 and period 6.28, -0.5 becomes
        /// 5.78.
        /// </summary>
        private static double CorrectPointParam(double param, double period, Interval range)
        {
            if (period > Accuracy.DoubleAccuracy)
            {
                while (param < range.Low)
                {
                    param += period;
                }

                while (param > range.High)
                {
                    param -= period;
                }
            }

            return param;
        }

        /// <summary>
        /// Returns the direction to cut cylinder given a curve chain.
        /// </summary>
        /// <param name="curveChain">Curve chain to compute direction of</param>
        /// <param name="axisDir">The axis direction of the cylinder that the curve chain lies on.</param>
        public static Direction ComputeCurveChainOrientation(CompositeCurve curveChain, Direction axisDir)
        {
            // Returns axisDir or its reverse, choosing the side from summed unit normals of
            // triangles over the chain. Open chains use triangles from each curve midpoint to both
            // chain ends. A closed single curve uses its quarter and three-quarter points together
            // with the start. Other closed chains use a polygon through the start and each curve
            // midpoint.
            Direction dir = axisDir;
            var point = curveChain.StartPoint;
            var end = curveChain.EndPoint;
            
            if (!curveChain.IsClosed)
            {
                Vector totalVector = new Vector(0, 0, 0);

                foreach (ITrimmedCurve curve in curveChain.TrimmedCurves)
                {
                    // compute normal of the triangle formed by the endpoints of the chain and the curve mid
                    Point3D mid1 = curve.MidPoint;
                    Direction dir1 = (end - mid1).Direction;
                    Direction dir2 = (point - mid1).Direction;
                    Direction vecProd = Direction.Cross(dir1, dir2);
                    if (!vecProd.IsZero)
                    {
                        // Don't do this with a zero vector.  Will cause a NAN.
                        totalVector += vecProd.UnitVector;
                    }
                }

                // A negative dot product with axisDir flips the result.
                if (Vector.Dot(totalVector.Direction, axisDir) < 0)
                {
                    dir = -axisDir;
                }
            }
            else if (curveChain.TrimmedCurves.Count == 1) // a complete circular chain needs its own computation
            {
                ITrimmedCurve curve = CollectionHelper.GetFirstMember(curveChain.TrimmedCurves);
                // The weights give the quarter and three-quarter points of the interval. Example:
                // an interval of 0 to 8 gives 2 and 6.
                double interval = curve.Interval.Low * 3.0 / 4.0 + curve.Interval.High / 4.0;
                double interval2 = curve.Interval.Low / 4.0 + curve.Interval.High * 3.0 / 4.0;

                Point3D curve1 = curve.Evaluate(interval).Point;
                Point3D curve2 = curve.Evaluate(interval2).Point;
                if (Vector.Dot(Direction.Cross((curve2 - curve1).Direction, (point - curve1).Direction), axisDir) < 0)
                {
                    dir = -axisDir;
                }
            }

            else
            {
                Vector totalVector = new Vector(0, 0, 0);
                // Use a polygon through the start point and the curve mids.
                IList<Point3D> polygon = new List<Point3D>();
                polygon.Add(point);
                foreach (ITrimmedCurve curve in curveChain.TrimmedCurves)
                {
                    polygon.Add(curve.MidPoint);
                }

                int numPts = polygon.Count;

                for (int x = 0; x < numPts; x++)
                {
                    // Each triple of consecutive polygon points (x, x+1, x+2) wraps around the end
                    // of the list.
                    Vector normal2 = Vector.Cross(polygon[(x + 2) % numPts] - polygon[(x + 1) % numPts], polygon[x] - polygon[(x + 1) % numPts]);
                    if (!normal2.Direction.IsZero)
                    {
                        // Don't do this with a zero vector.  Will cause a NAN.
                        totalVector = totalVector + normal2.Direction.UnitVector;
                    }
                }

                if (Vector.Dot(totalVector.Direction, axisDir) < 0)
                {
                    dir = -axisDir;
                }
            }

            return dir;
        }

        /// <summary>
        /// Intersects a sheet made from surface1 with surface2 and keeps the single resulting curve
        /// when it passes through both chain ends; otherwise the chain is approximated by
        /// ApproximateCurves. actTol stays 0 when the intersection curve is used, and the temporary
        /// sheet body is disposed by the using block.
        /// </summary>
        public static ICurve CreateSurfaceIntersectSurface(ISurface surface1, ISurface surface2, IList<IFin> finChain, double fitTol, out double actTol)
        {
            Geometry.ICurve curve = null;
            actTol = 0;

            IFin firstFin = ListHelper.GetHead(finChain);
            IFin lastFin = ListHelper.GetTail(finChain);

            Point3D start = FinHelper.Start(firstFin);
            Point3D end = FinHelper.End(lastFin);
            bool recalculationBySplines = false;
            using (ISolidBody tempBody = DefaultModeler.Modeler.CreateModel().CreateSheet(surface1))
            {
                ISurfaceSurfaceIntersection intersection = CollectionHelper.GetFirstMember(tempBody.Faces).IntersectSurface(surface2);
                if (intersection.IntersectionCurves.Count == 1)
                {
                    curve = ((IIntersectionCurve)CollectionHelper.GetFirstMember(intersection.IntersectionCurves)).Curve.Curve;
                    if (!curve.ContainsPoint(start) || !curve.ContainsPoint(end))
                    {
                        // use spline approximation
                        recalculationBySplines = true;
                    }
                }
                else
                {
                    recalculationBySplines = true;
                }
            }

            if (recalculationBySplines)
            {
                curve = ApproximateCurves(finChain, fitTol, out actTol);
            }

            return curve;
        }

        /// <summary>
        /// Samples polylines of every live fin in chain order and fits an analytic curve first, or
        /// a spline through the points otherwise. Returns null with fewer than two points or when
        /// the spline fails.
        /// </summary>
        public static ICurve ApproximateCurves(IList<IFin> finChain, double fitTol, out double actTol)
        {
            actTol = 0;

            var head = ListHelper.GetHead(finChain);
            var tail = ListHelper.GetTail(finChain);

            var start = FinHelper.Start(head);
            var end = FinHelper.End(tail);
            // The start tangent is the reversed outward tangent at the head, so both tangents
            // point along the chain.
            var startTangent = -FinHelper.StartTangentOut(head);
            var endTangent = FinHelper.EndTangentOut(tail);

            var fitPoints = new List<Point3D>();
            foreach (IFin fin in finChain)
            {
                if (fin != null && !fin.IsDeleted)
                {
                    IEdge edge = fin.Edge;
                    Point3D[] polylinePts = edge.Curve.GetPolyline(edge.Interval, PolylineAccuracy.Normal);
                    // Points are reversed when the fin's sense differs from its edge's, which
                    // keeps them in chain order.
                    var isFinReversed = fin.IsReversed;
                    var isEdgeReversed = fin.Edge.IsReversed;

                    // reverse if different
                    if (isFinReversed != isEdgeReversed)
                    {
                        foreach (Point3D pt in Walk.InReverse(polylinePts))
                        {
                            fitPoints.Add(pt);
                        }
                    }
                    else
                    {
                        foreach (Point3D pt in polylinePts)
                        {
                            fitPoints.Add(pt);
                        }
                    }

                    // Each fin's last point is dropped so junction points aren't repeated; the
                    // chain end is appended once afterwards.
                    fitPoints.RemoveAt(fitPoints.Count - 1);
                }
            }

            fitPoints.Add(end);
            if (fitPoints.Count < 2)
            {
                return null;
            }

            // The tolerance can only shrink, to the larger of 1/50000 and the point box diameter
            // over 50000. Example: a diameter of 100 caps it at 0.002, so 0.00001 stays; a
            // diameter of 0.01 gives a cap of 0.00002.
            double modelSize = 50000.0;
            Box box = new Box(fitPoints.ToArray());
            var dist = Math.Max(1.0 / modelSize, box.Diameter / modelSize);
            if (fitTol > dist)
            {
                fitTol = dist;
            }

            bool isClosed = false;
            // The spline is closed only when the end points and the end tangents are both equal.
            if (startTangent == endTangent && start == end)
            {
                isClosed = true;
            }

            // The analytic fit is judged against LengthAccuracy, not fitTol.
            ICurve curve2 = FitWithAnalyticCurve(finChain, fitPoints, Accuracy.LengthAccuracy, out actTol);
            if (curve2 != null)
            {
                return curve2;
            }

            ITrimmedCurve curve = ((ISketchModeler)DefaultModeler.Modeler).CreateSplineByFittingPts(fitPoints, startTangent.UnitVector, endTangent.UnitVector, fitTol, isClosed, out actTol);

            if (curve == null)
            {
                return null;
            }

            return curve.Curve;
        }

        /// <summary>
        /// Tries, in order, one circle shared by all the fins' circular edges, a line through two
        /// points or through collinear points, and a least-squares circle through coplanar points.
        /// Returns null when there are fewer than two points, the points aren't coplanar, or the
        /// circle deviates by fitTol or more. actTol holds the largest deviation of the last fit
        /// measured.
        /// </summary>
        public static ICurve FitWithAnalyticCurve(IList<IFin> finChain, IList<Point3D> fitPoints, double fitTol, out double actTol)
        {
            ICurve curve = null;
            actTol = 0;

            var allCircles = new List<ICircle>();
            var allCircular = true;
            foreach (IFin fin in finChain)
            {
                var itEdge = fin.Edge;

                var circle = itEdge.GetGeometry<ICircle>();
                if (circle == null || itEdge == null || itEdge.IsDeleted)
                {
                    allCircular = false;
                    break;
                }

                // didn't check the intervals
                allCircles.Add(circle);
            }

            // The common circle is used only when every fin edge is a live circle and IsSameCircle
            // finds them all alike.
            if (allCircular)
            {
                var commonCircle = IsSameCircle(allCircles);
                if (commonCircle != null)
                {
                    return commonCircle;
                }
            }

            if (fitPoints.Count < 2)
            {
                return null;
            }

            if (fitPoints.Count == 2)
            {
                var first = fitPoints[0];
                Vector delta = fitPoints[1] - fitPoints[0];
                return new Geometry.Line(first, delta.Direction);
            }

            var vectorForPlane = new List<Direction>();
            // Normals of the triangles (first point, i, i+1) whose sides open by more than the
            // angle accuracy are collected. If there are none, all the points are collinear.
            for (int i = 1; i < fitPoints.Count - 1; i++)
            {
                Vector first = fitPoints[i] - fitPoints[0];
                Direction p1 = first.Direction;
                Vector second = fitPoints[i + 1] - fitPoints[0];
                Direction p2 = second.Direction;
                Vector.TryGetAngleBetween(p1, p2, out var angle);
                if (angle > Accuracy.AngleAccuracy)
                {
                    var third = Vector.Cross(p1, p2);
                    vectorForPlane.Add(third.Direction);
                }
            }

            if (vectorForPlane.Count == 0)
            {
                var firstP = fitPoints[0];
                Vector firstS = fitPoints[fitPoints.Count - 1] - fitPoints[0];
                ILine line = new Line(firstP, firstS.Direction);

                // collinear, get the largest chord height
                foreach (Point3D fitPoint in fitPoints)
                {
                    double dist = fitPoint.GetDistanceToLine(line);
                    if (dist > actTol)
                    {
                        actTol = dist;
                    }
                }

                return line;
            }

            Vector planeDir = vectorForPlane[0].UnitVector;
            // Every further normal must be parallel or opposite to the first within 1000 angle
            // accuracies. Opposite ones are subtracted, so all of them add up on one side.
            for (int j = 1; j < vectorForPlane.Count; j++)
            {
                Vector.TryGetAngleBetween(vectorForPlane[j], vectorForPlane[0], out double newAngle);
                var angleAccuracy = 1000.0 * Accuracy.AngleAccuracy;
                if (newAngle >= angleAccuracy && Math.Abs(newAngle - Math.PI) >= angleAccuracy) // so it is not same or exactly reverse as previous normal
                {
                    // the points are not planar
                    return null;
                }

                if (newAngle < angleAccuracy)
                {
                    planeDir = planeDir + vectorForPlane[j].UnitVector;
                }
                else
                {
                    planeDir = planeDir - vectorForPlane[j].UnitVector;
                }
            }

            // The summed normal is averaged; only its direction is used, as the normal of the
            // fitting plane.
            Vector avgVector = planeDir/vectorForPlane.Count;

            IFrame frameOfFittedPlated = new Plane(fitPoints[0], avgVector.Direction).Frame;
            Point3D newOriginOfZoP = new Point3D(0, 0, 0);
            Direction newZVectorOfZoP = new Direction(0, 0, 1);
            IFrame frameOfZoP = new Frame(newOriginOfZoP, newZVectorOfZoP);
            // Points are moved into a frame where the fitting plane is the XY plane, so the circle
            // fit works on X and Y only. The fitted centre is moved back with the inverse
            // transform.
            Matrix matrixSU__ToZoP = Matrix.CreateTransformFromFrameToFrame(frameOfFittedPlated, frameOfZoP);
            var totalNumberToTry = fitPoints.Count;
            var pointX = new double[totalNumberToTry];
            var pointY = new double[totalNumberToTry];

            int i2 = 0;
            foreach (Point3D fitPoint in fitPoints)
            {
                Point3D pointInTransform = matrixSU__ToZoP * fitPoint;
                pointX[i2] = pointInTransform.X;
                pointY[i2] = pointInTransform.Y;
                i2++;
            }

            // finalx and finaly are used as the fitted centre and finalz as its radius.
            LeastSquares.SolveCircle(fitPoints.Count, pointX, pointY, out var finalx, out var finaly, out var finalz);

            actTol = 0;

            for (var i1 = 0; i1 < fitPoints.Count; i1++)
            {
                // Each point's deviation is its distance to the centre minus the radius. Example:
                // centre (0, 0) with radius 5 puts the point (6, 0) at a deviation of 1.
                var dist = Math.Abs((Math.Sqrt((pointX[i1] - finalx)*(pointX[i1] - finalx) + (pointY[i1] - finaly)*(pointY[i1] - finaly))) - finalz);
                if (dist > actTol)
                {
                    actTol = dist;
                }
            }

            if (actTol < fitTol)
            {
                var secondP = new Point3D(finalx, finaly, 0);
                curve = new Circle(matrixSU__ToZoP.Inverse * secondP, avgVector.Direction, finalz);
            }

            return curve;
        }

        /// <summary>
        /// Returns the first circle when every circle shares its centre and radius within
        /// LengthAccuracy and its axis up to sense; otherwise returns null.
        /// </summary>
        public static ICircle IsSameCircle(IList<ICircle> circles)
        {
            var isAllSameCircle = true;
            var commonCircle = ListHelper.GetHead(circles);
            Point3D com = commonCircle.Origin;
            Direction axis = commonCircle.Direction;
            var commonRadius = commonCircle.Radius;

            foreach (ICircle circle in circles)
            {
                var originDist = Point3D.GetDistanceOfTwoPoints(com, circle.Origin);
                var angle = AngleHelper.GetAngle(axis, circle.Direction);
                var porDist = Math.Abs(commonRadius - circle.Radius);

                if (originDist > Accuracy.LengthAccuracy || porDist > Accuracy.LengthAccuracy ||
                   (!(angle < Accuracy.AngleAccuracy) && !(Math.Abs(angle - Math.PI) < Accuracy.AngleAccuracy)))
                {
                    isAllSameCircle = false;
                    break;
                }
            }

            return isAllSameCircle ? commonCircle : null;
        }

        /// <summary>
        /// Removes fillets by giving faces the surface of a neighbouring support: default supports,
        /// or a ghost surface owned by a circular edge. Candidate groups of face geometry are tried
        /// in list order, with planar supports placed first. Each group is tried as given and then
        /// with reversed orientation, and each success relabels its faces to the support's design
        /// face. Returns true if any group was replaced.
        /// </summary>
        private bool DeleteByReplace(INominalBody nomBody, ICollection<OblaLio.Modeler.IFace> fillets, RemoveFilletOptions rfo, EdgeModificationTracker edgeTracker, IReusableLabelTracker reusableLabelTracker)
        {
            if (rfo == null || !rfo.DoReplaceFaces || edgeTracker == null || reusableLabelTracker == null || fillets.Count == 0)
            {
                return false;
            }

            ISolidBody body = nomBody.Form.Body;

            IDictionary<IFaceGeometry, INominalFace> handleToFaceGeometry = new Dictionary<IFaceGeometry, INominalFace>();
            bool result = false;
            OblaLio.Modeler.IFace fillet = null;

            List<IList<IFaceGeometry>> newGeometryFaces = new List<IList<IFaceGeometry>>();
            ICollection<IEdgeGeometry> emptyEdges = EmptyCollection<IEdgeGeometry>.Default;
            ICollection<IVertexGeometry> emptyVertices = EmptyCollection<IVertexGeometry>.Default;
            ReplaceGeometryHints hints = null;
            RepairOptions repairOptions = null;

            // Faces that were already replaced are not replaced again.
            Set<OblaLio.Modeler.IFace> criticalFaces = new Set<OblaLio.Modeler.IFace>();

            if (rfo.DoReplaceByDefaultSupports)
            {
                // Several faces must form a fillet loop. A side yields a support only when its
                // edges share exactly one face outside the fillets.
                if (!CollectionHelper.TryGetSingleMember(fillets, out fillet))
                {
                    IList<IEdge> inside;
                    IList<IEdge> outside;
                    if (!FilletFace.IsFilletLoop(fillets, out inside, out outside))
                    {
                        return result;
                    }

                    // In a loop of fillets, all faces are fillets.  Attempts to use planar support in the fillet loop.
                    OblaLio.Modeler.IFace insideFace = null;
                    OblaLio.Modeler.IFace outsideFace = null;

                    Set<OblaLio.Modeler.IFace> supportFaces = EdgeHelper.GetCommonFaces(inside);
                    supportFaces.RemoveRange(fillets);
                    if (supportFaces.Count == 1)
                    {
                        insideFace = CollectionHelper.GetFirstMember(supportFaces);
                    }

                    supportFaces = EdgeHelper.GetCommonFaces(outside);
                    supportFaces.RemoveRange(fillets);
                    if (supportFaces.Count == 1)
                    {
                        outsideFace = CollectionHelper.GetFirstMember(supportFaces);
                    }

                    if (insideFace != null)
                    {
                        IList<IFaceGeometry> replaceFaces = new List<IFaceGeometry>();
                        Set<OblaLio.Modeler.IFace> processedFaces = new Set<OblaLio.Modeler.IFace>();
                        foreach (IEdge edge in inside)
                        {
                            // The face to replace is the one across each loop edge from the
                            // support, so each loop face takes the support's surface once.
                            OblaLio.Modeler.IFace faceToReplace = EdgeHelper.GetNeighborFace(edge, insideFace);
                            if (!processedFaces.Contains(faceToReplace))
                            {
                                processedFaces.Add(faceToReplace);
                                FaceGeometry newGeomFace = new FaceGeometry(faceToReplace, insideFace.Surface, false, false);
                                replaceFaces.Add(newGeomFace);
                                handleToFaceGeometry[newGeomFace] = nomBody.Form.GetDesignFace(insideFace);
                            }
                        }

                        // planar supports are tried first
                        if (insideFace.SurfaceType == SurfaceType.Plane)
                        {
                            newGeometryFaces.Insert(0, replaceFaces);
                        }
                        else
                        {
                            newGeometryFaces.Add(replaceFaces);
                        }
                    }

                    if (outsideFace != null)
                    {
                        IList<IFaceGeometry> replaceFaces = new List<IFaceGeometry>();
                        Set<OblaLio.Modeler.IFace> processedFaces = new Set<OblaLio.Modeler.IFace>();
                        foreach (IEdge edge in outside)
                        {
                            OblaLio.Modeler.IFace faceToReplace = EdgeHelper.GetNeighborFace(edge, outsideFace);
                            if (!processedFaces.Contains(faceToReplace))
                            {
                                processedFaces.Add(faceToReplace);
                                FaceGeometry newGeomFace = new FaceGeometry(faceToReplace, outsideFace.Surface, false, false);
                                replaceFaces.Add(newGeomFace);
                                handleToFaceGeometry[newGeomFace] = nomBody.Form.GetDesignFace(outsideFace);
                            }
                        }

                        // planar supports are tried first
                        if (outsideFace.SurfaceType == SurfaceType.Plane)
                        {
                            newGeometryFaces.Insert(0, replaceFaces);
                        }
                        else
                        {
                            newGeometryFaces.Add(replaceFaces);
                        }
                    }

                    if (newGeometryFaces.Count == 0)
                    {
                        return result;
                    }
                }
                else if (fillet == null || fillet.IsDeleted)
                {
                    return result;
                }
                else
                {
                    // A single fillet yields one candidate per side fin, each replacing the fillet
                    // with that neighbour's surface.
                    foreach (IFin fin in new FaceNonDegenerateFinEnumerator(fillet).WalkFins)
                    {
                        double angle;
                        if (FilletFace.IsFilletSideFin(fin, 1.0, out angle))
                        {
                            OblaLio.Modeler.IFace foundAdj = EdgeHelper.GetNeighborFace(fin.Edge, fillet);
                            if (foundAdj != null)
                            {
                                FaceGeometry newFaceGeometry = new FaceGeometry(fillet, foundAdj.Surface, false);
                                IList<IFaceGeometry> toList = new List<IFaceGeometry>();
                                toList.Add(newFaceGeometry);
                                handleToFaceGeometry[newFaceGeometry] = nomBody.Form.GetDesignFace(foundAdj);

                                // planar supports are tried first
                                if (foundAdj.SurfaceType == SurfaceType.Plane)
                                {
                                    newGeometryFaces.Insert(0, toList);
                                }
                                else
                                {
                                    newGeometryFaces.Add(toList);
                                }
                            }
                        }
                    }
                }
            }
            else if (rfo.DoReplaceByGhost)
            {
                // Ghost replacement needs an edge as the special support and a ghost owned by that
                // edge on a single fillet face.
                IEdge circleEdge = rfo.SpecialSupport as IEdge;

                if (circleEdge == null)
                {
                    return result;
                }

                rfo.AllFacesEdgesToOwnedGhosts = FilletGhost.BuildGhostSurfaces(fillets, false);
                if (rfo.AllFacesEdgesToOwnedGhosts == null || !CollectionHelper.TryGetSingleMember(rfo.AllFacesEdgesToOwnedGhosts.Keys, out fillet))
                {
                    return result;
                }

                ICollection<FilletGhost> ghosts = rfo.AllFacesEdgesToOwnedGhosts.GetValues(fillet);
                FilletGhost ghost = null;
                foreach (FilletGhost orphanGhost in ghosts)
                {
                    if (orphanGhost.OwnerEdge.Equals(circleEdge))
                    {
                        ghost = orphanGhost;
                        break;
                    }
                }

                if (ghost == null || ghost.GhostSurf == null)
                {
                    return result;
                }

                FaceGeometry newGeometry = new FaceGeometry(fillet, ghost.GhostSurf, (Point3D?)null);
                IList<IFaceGeometry> newFaceGeometryList = new List<IFaceGeometry>();
                newFaceGeometryList.Add(newGeometry);
                newGeometryFaces.Add(newFaceGeometryList);
            }

            for (int k = 0; k < newGeometryFaces.Count; k++)
            {
                IList<IFaceGeometry> newFaceGeom = newGeometryFaces[k];

                bool hasCriticalFace = false;
                foreach (IFaceGeometry t in newFaceGeom)
                {
                    // Groups touching a deleted face, or one already replaced, are skipped. For a
                    // single fillet this means the first successful candidate wins.
                    if (t.Face.IsDeleted || criticalFaces.Contains(t.Face))
                    {
                        hasCriticalFace = true;
                        break;
                    }
                }

                if (hasCriticalFace)
                {
                    continue;
                }

                CompoundTracker compoundTracker = new CompoundTracker(edgeTracker, reusableLabelTracker);
                bool replaced = body.ReplaceFaceGeometry(newFaceGeom, emptyEdges, emptyVertices, hints, repairOptions, compoundTracker, null);


                // try with reversed orientation
                if (!replaced)
                {
                    IList<IFaceGeometry> revertedGeom = new List<IFaceGeometry>();
                    
                    foreach (IFaceGeometry fg in newFaceGeom)
                    {
                        // Retries with the orientation of every face geometry flipped.
                        revertedGeom.Add(new FaceGeometry(fg.Face, fg.Surface, !fg.IsReversed, fg.ExtendFlag));
                    }

                    replaced = body.ReplaceFaceGeometry(revertedGeom, emptyEdges, emptyVertices, hints, repairOptions, compoundTracker, null);
                }

                // assign new label geometry
                if (replaced)
                {
                    result = true;

                    foreach (IFaceGeometry fg in newFaceGeom)
                    {
                        criticalFaces.Add(fg.Face);

                        // handleToFaceGeometry is keyed by the geometry objects built above, so
                        // only those are relabelled; ghost replacement adds none.
                        if (!fg.Face.IsDeleted && handleToFaceGeometry.ContainsKey(fg))
                        {
                            reusableLabelTracker.TryReplaceFaceLabel(nomBody, fg.Face, handleToFaceGeometry[fg]);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Removes one constant fillet by deleting it and extending the edges on both sides by the
        /// radius over the tangent of half the angle between the neighbour normals. Example:
        /// normals 90 degrees apart give 45 degrees, tangent 1, so the length equals the radius.
        /// Returns false when the face isn't a constant fillet or extension isn't possible. Throws
        /// if the neighbours end up in different bodies or an extension fails.
        /// </summary>
        private bool DeleteByExtrude(INominalBody body, INominalFace fillet, ITracker tracker, IModelerStatus status)
        {
            ISolidBody solidBody = body.Form.Body;
            OblaLio.Modeler.IFace sel = fillet.ModelerFace;
            FilletFace filletFace = null;
            FilletFace.GetFilletFace(sel, out filletFace);
            if (filletFace == null || !filletFace.IsFillet || !filletFace.IsConstant)
            {
                return false;
            }

            IList<OblaLio.Modeler.IFace> foundSel = new List<OblaLio.Modeler.IFace>();
            foundSel.Add(sel);

            Set<IEdge> insideEdges, outsideEdges;
            if (RemoveFilletOptions.IsExtensionPossible(foundSel, out insideEdges, out outsideEdges))
            {
                IEdge firstEdgeOfBook = CollectionHelper.GetFirstMember(insideEdges);
                IEdge firstEdgeOfFace = CollectionHelper.GetFirstMember(outsideEdges);
                OblaLio.Modeler.IFace insideFace = EdgeHelper.GetNeighborFace(firstEdgeOfBook, sel);
                OblaLio.Modeler.IFace furtherFace = EdgeHelper.GetNeighborFace(firstEdgeOfFace, sel);
                double angle = 0.5*
                               AngleHelper.GetAngle(
                                 FaceGeometry.Normal(insideFace),
                                 FaceGeometry.Normal(furtherFace));
                double length = filletFace.Radius/Math.Tan(angle);

                var extended = solidBody.DeleteFaces(CollectionHelper.Create(sel), tracker, status);
                if (extended)
                {
                    ICollection<INominalFace> nomFaceList = CollectionHelper.Create(fillet);
                    if (firstEdgeOfBook.IsDeleted || firstEdgeOfFace.IsDeleted ||
                        insideFace.Body != furtherFace.Body)
                    {
                        throw CommandException.Create(
                          Resources.FailedToRemoveRounds, nomFaceList);
                    }

                    IList<IEdge> resultEdges = new List<IEdge>();
                    extended = solidBody.Extend(insideEdges, length, resultEdges, tracker);
                    if (extended)
                    {
                        extended = solidBody.Extend(outsideEdges, length, resultEdges, tracker);
                    }

                    if (!extended)
                    {
                        // assume it was OK before, something must be bad here.
                        throw CommandException.Create(
                          Resources.FailedToRemoveRounds, nomFaceList);
                    }
                }

                return extended;
            }

            return false;
        }

        /// <summary>
        /// Takes the smaller of the sphere-like and cylinder-like limits, and returns false when
        /// neither applies.
        /// </summary>
        private static bool TryGetMaxAllowedRadius(ICollection<IEdge> filletEdges, out double maxRad)
        {
            maxRad = double.MaxValue;

            var sphereEdgeRad = double.MaxValue;
            if (TryGetMaxAllowedSphereLikeFilletRadius(filletEdges, out sphereEdgeRad))
            {
                if (sphereEdgeRad < maxRad)
                {
                    maxRad = sphereEdgeRad;
                }
            }

            var cylindricEdgeRad = double.MaxValue;
            if (TryGetMaxAllowedCylinderLikeFilletRadius(filletEdges, out cylindricEdgeRad))
            {
                if (cylindricEdgeRad < maxRad)
                {
                    maxRad = cylindricEdgeRad;
                }
            }

            if (maxRad == double.MaxValue)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A single edge is used directly. Among several, the first concave elliptic edge between
        /// two non-reversed cylinders is used.
        /// </summary>
        private static bool TryGetMaxAllowedSphereLikeFilletRadius(ICollection<IEdge> filletEdges, out double maxRad)
        {
            IEdge sphereEdge = null;

            if (filletEdges.Count == 1)
            {
                sphereEdge = CollectionHelper.GetFirstMember(filletEdges);
            }
            else
            {
                foreach (IEdge filletEdge in filletEdges)
                {
                    if(filletEdge.GetGeometry<IEllipse>() != null && filletEdge.IsConcave)
                    {
                        List<OblaLio.Modeler.IFace> adjFaces = new List<OblaLio.Modeler.IFace>(filletEdge.Faces);
                        if(adjFaces.Count == 2 && adjFaces[0].GetSurface<ICylinder>() != null && !adjFaces[0].Geometry.IsReversed
                            && adjFaces[1].GetSurface<ICylinder>() != null && !adjFaces[1].Geometry.IsReversed)
                        {
                            // this may be one sphere like fillet edge even if the surface is not continous at that edge
                            sphereEdge = filletEdge;
                            break;
                        }
                    }
                }
            }

            maxRad = double.MaxValue;
            return sphereEdge != null && TryGetMaxAllowedSphereLikeFilletRadius(sphereEdge, out maxRad);
        }

        /// <summary>
        /// Splits the edges into connected groups, checks each unordered pair of groups once and
        /// keeps the smallest limit.
        /// </summary>
        public static bool TryGetMaxAllowedCylinderLikeFilletRadius(ICollection<IEdge> filletEdges, out double maxRad)
        {
            maxRad = double.MaxValue;
            ICollection<Set<IEdge>> connectedGroups = null;
            EdgeHelper.GetConnectedGroup(filletEdges, out connectedGroups);

            // Both orders are recorded, so the pair is skipped when it comes up reversed.
            MultiValueDictionary<Set<IEdge>, Set<IEdge>> validatedPair = new MultiValueDictionary<Set<IEdge>, Set<IEdge>>();

            foreach (Set<IEdge> connectedEdges0 in connectedGroups)
            {
                foreach (Set<IEdge> connectedEdges1 in connectedGroups)
                {
                    if (connectedEdges0 != connectedEdges1)
                    {
                        ICollection<Set<IEdge>> exitedSets = null;
                        if (!validatedPair.TryGetValues(connectedEdges0, out exitedSets) || !exitedSets.Contains(connectedEdges1))
                        {
                            // make sure they are checked pair by pair only
                            validatedPair.Add(connectedEdges0, connectedEdges1);
                            validatedPair.Add(connectedEdges1, connectedEdges0);

                            double candidateRad = double.MaxValue;
                            if (TryGetMaxAllowedCylinderLikeFilletRadiusBetween2EdgeGroup(connectedEdges0, connectedEdges1, out candidateRad))
                            {
                                if (candidateRad < maxRad)
                                {
                                    maxRad = candidateRad;
                                }
                            }
                        }
                    }
                }
            }

            if (maxRad == double.MaxValue)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Every edge of group 0 must pair with some edge of group 1, and every edge of group 1
        /// left unpaired must pair with some edge of group 0. The first valid partner counts for
        /// each edge, and the smallest limit is kept. An edge without a partner makes the pair
        /// invalid.
        /// </summary>
        public static bool TryGetMaxAllowedCylinderLikeFilletRadiusBetween2EdgeGroup(Set<IEdge> connectedEdges0, Set<IEdge> connectedEdges1, out double maxRad)
        {
            maxRad = double.MaxValue;

            if (connectedEdges0 == connectedEdges1)
            {
                return false;
            }

            Set<IEdge> missedEdgesOf1 = new Set<IEdge>();
            foreach (IEdge edge0 in connectedEdges0)
            {
                IEdge validEdgeMatch = null;
                foreach (IEdge edge1 in connectedEdges1)
                {
                    double dist = double.MaxValue;
                    if (TryGetMaxAllowedCylinderLikeFilletRadiusBetween2Edges(edge0, edge1, out dist))
                    {
                        if (dist < maxRad)
                        {
                            maxRad = dist;
                        }

                        validEdgeMatch = edge1;
                        break;
                    }
                }

                if (validEdgeMatch == null)
                {
                    return false;
                }
                missedEdgesOf1.Add(validEdgeMatch);
            }

            foreach (IEdge edge0 in connectedEdges1 - missedEdgesOf1)
            {
                IEdge validEdgeMatch = null;
                foreach (IEdge edge1 in connectedEdges0)
                {
                    double dist = double.MaxValue;
                    if (TryGetMaxAllowedCylinderLikeFilletRadiusBetween2Edges(edge1, edge0, out dist))
                    {
                        if (dist < maxRad)
                        {
                            maxRad = dist;
                        }

                        validEdgeMatch = edge1;
                        break;
                    }
                }

                if (validEdgeMatch == null)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Limit for a round between two edges on a shared main face whose faces across those edges
        /// are planar and overlap in projection. Returns false on differing concavity, no single
        /// common face, non-planar sides or no overlap.
        /// </summary>
        public static bool TryGetMaxAllowedCylinderLikeFilletRadiusBetween2Edges(IEdge edge0, IEdge edge1, out double maxRad)
        {
            maxRad = double.MaxValue;
            if (edge0.IsConcave != edge1.IsConcave)
            {
                return false;
            }

            OblaLio.Modeler.IFace mainFace;

            if (CollectionHelper.TryGetSingleMember(CollectionHelper.GetCommonValues(edge0.Faces, edge1.Faces), out mainFace))
            {
                OblaLio.Modeler.IFace face0 = mainFace.GetAdjacentFace(edge0);
                OblaLio.Modeler.IFace face1 = mainFace.GetAdjacentFace(edge1);

                if (face0 == null || face1 == null)
                {
                    return false;
                }

                IHasPlane planeGeom0 = face0.GetGeometry<IHasPlaneGeometry>();
                IHasPlane planeGeom1 = face1.GetGeometry<IHasPlaneGeometry>();

                if (planeGeom0 == null || planeGeom1 == null)
                {
                    return false;
                }

                if (!HaveSuperpositionInVerticalProjectDirectionBetween2Edges(edge0, edge1))
                {
                    return false;
                }


                SurfaceType mainType = mainFace.SurfaceType;
                // On a cone or cylinder, both side planes must have directions parallel to the
                // main face's axis and normals that differ. The limit is half their distance;
                // example: planes 10 apart give 5.
                if (mainType == SurfaceType.Cone || mainType == SurfaceType.Cylinder)
                {
                    // The side planes must be perpendicular to the axis of the main face.
                    Direction dirOfMainFace = ((IHasDirection)mainFace.GetGeometry<IHasAxisGeometry>()).Direction;
                    if (!planeGeom0.Direction.IsParallelTo(dirOfMainFace) || !planeGeom1.Direction.IsParallelTo(dirOfMainFace))
                    {
                        return false;
                    }

                    if (FaceGeometry.Normal(face0).IsSameAs(FaceGeometry.Normal(face1)))
                    {
                        return false;
                    }

                    var dist = FaceGeometry.MidPoint(face0).GetDistanceToPlane(planeGeom1.Plane);

                    // Restrict the max radius to a half of the distance between the side planes
                    maxRad = dist / 2.0;
                    return true;
                }

                // On a plane, the edges must be parallel lines with different outward normals, and
                // edge1 must not lie on the positive side along edge0's outward normal. The limit
                // divides the edge distance by the sum of the cotangents of the half angles.
                // Example: when both cotangents are 1, a distance of 10 gives 5.
                if (mainType == SurfaceType.Plane)
                {
                    ILine l0 = edge0.GetCurve<ILine>();
                    ILine l1 = edge1.GetCurve<ILine>();
                    if(l0 == null || l1 == null || !l0.Direction.IsParallelTo(l1.Direction))
                    {
                        // now we do not handle these non-lines on plane cases
                        return false;
                    }

                    Direction normal0 = EdgeHelper.OutwardNormal(mainFace, edge0, 0.5);
                    Direction normal1 = EdgeHelper.OutwardNormal(mainFace, edge1, 0.5);
                    if(normal0.IsSameAs(normal1))
                    {
                        return false;
                    }

                    if(Accuracy.LengthIsPositive(new Line(l0.Origin, normal0).ProjectPoint(l1.Origin).Param))
                    {
                        // not lying on opposite direction
                        return false;
                    }

                    // like cylindrical Line-Support-Line fillets on a plane main face
                    double dist = edge0.MidPoint.GetDistanceToLine(l1);
                    Direction mainFaceNormal = FaceGeometry.Normal(mainFace);
                    double PI = 3.141592652589;
                    double angle0 = PI - AngleHelper.GetAngle(FaceGeometry.Normal(face0), mainFaceNormal);
                    double angle1 = PI -  AngleHelper.GetAngle(FaceGeometry.Normal(face1), mainFaceNormal);
                    maxRad = dist / (1.0 / Math.Tan(angle0 / 2.0) + 1.0 / Math.Tan(angle1 / 2.0));
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Projects each edge's end points onto the other edge's curve and counts the projections
        /// whose offset is perpendicular to the tangent at the foot. At least two of the four are
        /// required for the edges to count as overlapping.
        /// </summary>
        private static bool HaveSuperpositionInVerticalProjectDirectionBetween2Edges(IEdge edge0, IEdge edge1)
        {
            var existSuperposition1 = 0;
            ICurveEvaluation eOf0 = ((IHasCurve)edge0).ProjectPoint(edge1.StartVertexPoint);
            Direction normOf0 = (eOf0.Point - edge1.StartVertexPoint).Direction;
            if (eOf0.Derivative.Direction.IsPerpendicularTo(normOf0))
            {
                existSuperposition1++;
            }

            ICurveEvaluation eOf1 = ((IHasCurve)edge0).ProjectPoint(edge1.EndVertexPoint);
            normOf0 = (eOf1.Point - edge1.EndVertexPoint).Direction;
            if (eOf1.Derivative.Direction.IsPerpendicularTo(normOf0))
            {
                existSuperposition1++;
            }

            ICurveEvaluation eOf2 = ((IHasCurve)edge1).ProjectPoint(edge0.StartVertexPoint);
            normOf0 = (eOf2.Point - edge0.StartVertexPoint).Direction;
            if (eOf2.Derivative.Direction.IsPerpendicularTo(normOf0))
            {
                existSuperposition1++;
            }

            ICurveEvaluation eOf3 = ((IHasCurve)edge1).ProjectPoint(edge0.EndVertexPoint);
            normOf0 = (eOf3.Point - edge0.EndVertexPoint).Direction;
            if (eOf3.Derivative.Direction.IsPerpendicularTo(normOf0))
            {
                existSuperposition1++;
            }

            return existSuperposition1 > 1;
        }

        /// <summary>
        /// The circular limit is tried first and the elliptic limit second.
        /// </summary>
        public static bool TryGetMaxAllowedSphereLikeFilletRadius(IEdge edge, out double radius)
        {
            if(TryGetMaxRadiusOnCircularEdge(edge, out radius))
            {
                return true;
            }

            if(TryGetMaxRadiusOnEllipticEdge(edge, out radius))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Max radius of a round on an elliptic edge between a plane and a cylinder or between two cylinders of the same radius.
        /// </summary>
        /// <param name="ellipticEdge"></param>
        /// <param name="radius"></param>
        /// <returns></returns>
        private static bool TryGetMaxRadiusOnEllipticEdge(IEdge ellipticEdge, out double radius)
        {
            // The first cylinder found fills cylinderOne and a later one fills cylinderTwo; a
            // plane is read only while cylinderTwo is unset. A concave edge between equal
            // cylinders gets a limit only when its interval contains one of the two listed
            // parameters. Example: minor radius 2 and major radius 4 give 4 / 2 = 2, less
            // FitTolerance. Any other case leaves MaxValue and returns false.
            radius = double.MaxValue;
            var ellipse = ellipticEdge.GetGeometry<IEllipse>();
            if(ellipse == null || ellipticEdge.Faces.Count != 2)
            {
                return false;
            }

            IPlane mainPlane = null;
            ICylinder cylinderOne = null;
            ICylinder cylinderTwo = null;

            foreach (OblaLio.Modeler.IFace edgeOwn in ellipticEdge.Faces)
            {
                if(cylinderOne == null)
                {
                    cylinderOne = edgeOwn.GetGeometry<ICylinder>();
                }

                else if(cylinderTwo == null)
                {
                    cylinderTwo = edgeOwn.GetGeometry<ICylinder>();
                }

                if(mainPlane == null && cylinderTwo == null)
                {
                    mainPlane = edgeOwn.GetSurface<IPlane>();
                }
            }

            if(mainPlane != null && cylinderOne != null && !ellipticEdge.IsConcave)
            {
                radius = cylinderOne.Radius;
                return true;
            }

            if(cylinderOne == null || cylinderTwo == null || !Accuracy.EqualLengths(cylinderOne.Radius, cylinderTwo.Radius))
            {
                return false;
            }

            if(!ellipticEdge.IsConcave)
            {
                radius = cylinderOne.Radius;
                return true;
            }

            // concave
            var minorRadius = ellipse.MinorRadius;
            var majorRadius = ellipse.MajorRadius;
            Interval interval = ellipticEdge.Interval;

            if(interval.Contains(0) || interval.Contains(3.1415926535898))
            {
                // passing the major radius point
                radius = (minorRadius * minorRadius / (majorRadius - minorRadius)) - Accuracy.FitTolerance;
            }

            return radius == double.MaxValue ? false : true;
        }

        /// <summary>
        /// Max radius of a round on a closed circular edge between a plane and a cone or cylinder.
        /// </summary>
        /// <param name="circularEdge"></param>
        /// <param name="radius"></param>
        /// <returns></returns>
        private static bool TryGetMaxRadiusOnCircularEdge(IEdge circularEdge, out double radius)
        {
            // Faces of the closed circular edge are sorted into cone, cylinder and everything
            // else, and the last of the others counts as the planar main face. Without a plane the
            // method returns false.
            radius = double.MaxValue;

            // both convex and concave
            var circle = circularEdge.GetGeometry<ICircle>();
            if(circle == null || circularEdge.Start != circularEdge.End)
            {
                return false;
            }

            IPlane plane = null;
            ICone cone = null;
            ICylinder cylindric = null;

            OblaLio.Modeler.IFace coneOrCyl = null;
            OblaLio.Modeler.IFace mainFace = null;

            foreach (OblaLio.Modeler.IFace edgeOwn in circularEdge.Faces)
            {
                if(cone == null)
                {
                    cone = edgeOwn.GetGeometry<ICone>();
                    if(cone != null)
                    {
                        coneOrCyl = edgeOwn;
                        continue;
                    }
                }

                if(cylindric == null)
                {
                    cylindric = edgeOwn.GetGeometry<ICylinder>();
                    if(cylindric != null)
                    {
                        coneOrCyl = edgeOwn;
                        continue;
                    }
                }

                plane = edgeOwn.GetSurface<IPlane>();
                mainFace = edgeOwn;
            }

            if(plane == null)
            {
                return false;
            }

            Direction outward = EdgeHelper.OutwardNormal(mainFace, circularEdge, 0.5);
            Vector circleToEdgeMid = EdgeHelper.TangentLine(circularEdge, 0.5).Origin - circle.Origin;
            // The edge midpoint must lie outward from the circle centre along the plane face's
            // outward normal, with a dot product of at least 0.9.
            if(Vector.Dot(circleToEdgeMid.Direction, outward) < 0.9)
            {
                // must be outside of the circle
                return false;
            }
            
            // A cylinder gives the circle radius. A convex cone divides or multiplies the circle
            // radius by the tangent of the derived angle, depending on whether the cone face
            // midpoint lies beyond or inside the circle. Example: with a tangent of 0.5 and radius
            // 10, that gives 20 or 5, less 10 × LengthAccuracy. A concave cone gives no limit.
            if(cylindric != null)
            {
                radius = circle.Radius;
            }
            else if (cone != null && !circularEdge.IsConcave)
            {
                var piDegree = 3.1415926535898;
                var halfAngle = Math.Abs(cone.HalfAngle);
                double platform = circle.Radius;
                double another = piDegree / 4.0 - halfAngle / 2.0;
                ILine coneAxis = cone.Axis;
                Point3D origin = FaceGeometry.MidPoint(coneOrCyl);
                double originToAxisDist = origin.GetDistanceToLine(coneAxis);

                if(originToAxisDist > platform)
                {
                    // expand the rounds
                    double tan = Math.Tan(another);
                    radius = platform / tan;
                }
                else if(originToAxisDist < platform)
                {
                    // upper rounds
                    double tan = Math.Tan(another);
                    radius = platform * tan;
                }
                else
                {
                    radius = platform;
                }

                radius = radius - Accuracy.LengthAccuracy * 10;
            }

            return radius == double.MaxValue ? false : true;
        }

        /// <summary>
        /// Looks the edge up in the base map resultNomEdgeToModEdge and returns null when it is
        /// absent.
        /// </summary>
        public OblaLio.Modeler.IEdge TryGetModelerEdge(INominalEdge nomEdge)
        {
            OblaLio.Modeler.IEdge findEdge = null;
            if (this.resultNomEdgeToModEdge.TryGetValue(nomEdge, out findEdge))
            {
                return findEdge;
            }
            return null;
        }

        /// <summary>
        /// Registering the same list again overwrites its radius.
        /// </summary>
        public void LabelFixedConstant(IList<INominalFace> constFilletFaceChain, double radius)
        {
            this.fixedChainToRadius[constFilletFaceChain] = radius;
        }

        /// <summary>
        /// Duplicate faces are kept; GetDetails only tests membership.
        /// </summary>
        public void LabelSeparateFace(INominalFace filletFace)
        {
            this.separateFace.Add(filletFace);
        }

        /// <summary>
        /// Null is ignored; otherwise the given points are copied into a new dictionary.
        /// </summary>
        public void SetBranches(MultiValueDictionary<INominalFace, IFilletPoint> brachFaceToPoints)
        {
            if (brachFaceToPoints == null)
            {
                return;
            }
            this.brachFaceToPoints = new MultiValueDictionary<INominalFace, IFilletPoint>(brachFaceToPoints);
        }

        /// <summary>
        /// Face radii are captured from the live fillet faces before the base deletion runs, and
        /// lostCorners is emptied so DeleteInternal fills it again.
        /// </summary>
        protected override IList<INominalFace> UpdateOnDelete()
        {
            this.UpdateFaceRadius();
            this.lostCorners.Clear();

            return base.UpdateOnDelete();
        }

        /// <summary>
        /// After the base update, a constant chain only recomputes conflictEdges. A variable chain
        /// rebuilds edgeToRadius from each resulting edge's source faces: constant non-zero radii
        /// give two end points, variable radii are mapped onto the edge, and zero radii add
        /// nothing. Branch faces still in the chain then replace their edges' points.
        /// </summary>
        protected override void UpdateOnDeleted(OblaLio.Collections.MultiValueDictionary<INominalEdge, INominalFace> resultingEdges)
        {
            base.UpdateOnDeleted(resultingEdges);

            this.edgeToRadius = null;
            if (this.IsConstant)
            {
                this.UpdateConflictEdges();
            }
            else
            {
                this.edgeToRadius = new Dictionary<INominalEdge, BlendRadius>();
                foreach (KeyValuePair<INominalEdge, ICollection<INominalFace>> kvp in resultingEdges)
                {
                    BlendRadius br = new BlendRadius(0);
                    INominalEdge edge = kvp.Key;
                    foreach (INominalFace nomFace in kvp.Value)
                    {
                        IBlendRadius tempBlendRadius;
                        if (this.faceToRadius.TryGetValue(nomFace, out tempBlendRadius))
                        {
                            if (tempBlendRadius.IsConstant)
                            {
                                if (!Accuracy.LengthIsZero(tempBlendRadius.SignedRadius))
                                { // should be a degenerate, do not add point
                                    br.AddPoint(new NominalFilletPoint(edge, 0.0, tempBlendRadius.SignedRadius));
                                    br.AddPoint(new NominalFilletPoint(edge, 1.0, tempBlendRadius.SignedRadius));
                                }
                            }
                            else
                            {
                                ICollection<NominalFilletPoint> newPoints = null;
                                if (NominalFilletPoint.MakeFromOthers(edge, tempBlendRadius.FilletPoints, out newPoints))
                                {
                                    foreach (IFilletPoint newFp in newPoints)
                                    {
                                        br.AddPoint(newFp);
                                    }
                                }
                            }
                        }
                    }
                    this.edgeToRadius.Add(kvp.Key, br);
                }

                foreach (INominalFace eachOfCenterStrip in this.brachFaceToPoints.Keys)
                {
                    if (this.AllFaces.Contains(eachOfCenterStrip))
                    {
                        this.TryResetRadius(eachOfCenterStrip, this.brachFaceToPoints.GetValues(eachOfCenterStrip), true);
                    }
                }
            }
        }

        private void UpdateConflictEdges()
        {
            // Rebuilds conflictEdges from the live edges whose faces all have constant radii with
            // a sign matching concavity. An edge whose face has a negative radius on a concave
            // edge, a positive radius on a convex edge, or a variable radius is left out. Faces
            // without a stored radius don't count against an edge.
            this.conflictEdges.Clear();

            Set<INominalEdge> checkedConstantEdges = new Set<INominalEdge>();

            if(this.edgesToFaces == null)
            {
                return;
            }

            foreach (INominalEdge nomEdge in this.edgesToFaces.Keys)
            {
                if(nomEdge.IsDeleted)
                {
                    continue;
                }
                bool nomConcave = nomEdge.ModelerEdge.IsConcave;
                bool conflictSigned = false;

                foreach (INominalFace nomFace in this.edgesToFaces.GetValues(nomEdge))
                {
                    IBlendRadius outRadius = null;
                    if (this.faceToRadius.TryGetValue(nomFace, out outRadius))
                    {
                        if (!outRadius.IsConstant)
                        {
                            conflictSigned = true;
                            break;
                        }

                        if (outRadius.SignedRadius < 0 && nomConcave
                            || outRadius.SignedRadius > 0 && !nomConcave)
                        {
                            conflictSigned = true;
                            break;
                        }
                    }
                }

                if (!conflictSigned)
                {
                    checkedConstantEdges.Add(nomEdge);
                }
            }

            if (checkedConstantEdges.Count == 0)
            {
                return;
            }


            // Only live nominal edges are grouped by connectivity below; with none, conflictEdges
            // stays empty.
            Set<INominalEdge> validEdges = new Set<INominalEdge>(Walk.Filter(this.NominalEdges,
                nomEdge =>
                {
                    if(nomEdge.IsDeleted)
                    {
                        return false;
                    }
                    return true;
                }));

            if (validEdges.Count == 0)
            {
                return;
            }

            foreach (IList<INominalEdge> groupMember in ConnectivityHelper.GetConnectedEdgeGroups(validEdges))
            {
                // A group is removed unless the symmetric difference keeps the group's size, which
                // happens when exactly half of the current set lies in the group. Example: set {a,
                // b} with group {a, c} gives {b, c}, size 2, so it is kept; group {a, b} gives {},
                // so a and b are removed. Removals shrink the set for later groups.
                if ((checkedConstantEdges ^ new Set<INominalEdge>(groupMember)).Count != groupMember.Count)
                {
                    checkedConstantEdges.RemoveRange(groupMember);
                }
            }

            this.conflictEdges.AddRange(checkedConstantEdges);
        }

        /// <summary>
        /// convert current blend radius to BlendRadius
        /// </summary>
        private void UpdateFaceRadius()
        {
            // Builds a new map, clearing and refilling the BlendRadius object of each fillet face
            // from the helper's points. Any point makes the whole chain variable. The linear mode
            // comes from the last face that has points.
            faceToRadius = new Dictionary<INominalFace, IBlendRadius>();
            foreach (INominalFace nomFace in this.NominalFaces)
            {
                FilletFace filletFace;
                if (Fillet3DHelper.GetFilletFace(nomFace, out filletFace))
                {
                    IBlendRadius blendRad = filletFace.BlendRadius;
                    if (blendRad.NumberOfFilletPoints > 0)
                    {
                        blendRad.ClearFilletPoints();
                    }

                    ICollection<FilletPoint> fp;
                    bool mode;
                    Fillet3DHelper.GetFilletPoints(nomFace, out fp, out mode);
                    foreach (IFilletPoint bp in fp)
                    {
                        blendRad.AddPoint(bp);

                        // fillet chains with variable rounds may generate constant rounds for cut operation
                        this.isConstant = false;
                    }
                    faceToRadius.Add(nomFace, blendRad);
                    if (fp.Count != 0)
                    {
                        this.IsLinearVarRad = mode;
                    }
                }
            }
        }

        /// <summary>
        /// The map is stored by reference. The chain is constant only if every entry is constant,
        /// in which case the radius of the last entry enumerated is taken. An empty map keeps the
        /// chain constant with its current radius.
        /// </summary>
        public void ResetFaceRadius(Dictionary<INominalFace, IBlendRadius> faceToRadius)
        {
            this.faceToRadius = faceToRadius;

            bool isConstant = true;
            double signedRadOrDist = this.SignedRadius;
            foreach (KeyValuePair<INominalFace, IBlendRadius> kvp in faceToRadius)
            {
                if (!kvp.Value.IsConstant)
                {
                    isConstant = false;
                    break;
                }
                else
                {
                    signedRadOrDist = kvp.Value.SignedRadius;
                }
            }
            this.isConstant = isConstant;
            if (isConstant)
            {
                this.signedRadOrDist = signedRadOrDist;
            }
        }

        /// <summary>
        /// Gathers the points of every edge whose faces include nomFace, so points on shared
        /// vertices can appear twice. Returns an empty list when either map is missing.
        /// </summary>
        public ICollection<IFilletPoint> GetFilletPoints(INominalFace nomFace)
        {
            List<IFilletPoint> fps = new List<IFilletPoint>();

            if (this.edgeToRadius == null || this.edgesToFaces == null)
            {
                return fps;
            }

            foreach (INominalEdge edge in this.edgesToFaces.Keys)
            {
                if (this.edgesToFaces.GetValues(edge).Contains(nomFace))
                {
                    BlendRadius br = null;
                    if (this.edgeToRadius.TryGetValue(edge, out br))
                    {
                        foreach (IFilletPoint fp in br.FilletPoints)
                        {
                            fps.Add(fp);
                        }
                    }
                }
            }
            return fps;
        }

        /// <summary>
        /// Corners are mapped first and removed from untrackedFaces. Each remaining live fillet
        /// face then takes the untracked edge whose midpoint is nearest to its own. Each edge is
        /// consumed once used, so later faces choose among fewer edges.
        /// </summary>
        protected override void MapUntrackedFaces(IReusableLabelTracker reusableLabelTracker, ref IList<OblaLio.Modeler.IFace> untrackedFaces, ref IDictionary<OblaLio.Modeler.IEdge, Point3D> untrackedEdgeToMidPnt, out IList<OblaLio.Modeler.IFace> additionalFaces)
        {
            additionalFaces = new List<OblaLio.Modeler.IFace>();

            MapUntrackedCorners(reusableLabelTracker, ref untrackedFaces);

            foreach (OblaLio.Modeler.IFace modFa in untrackedFaces)
            {
                if (modFa.IsDeleted)
                {
                    continue;
                }

                FilletFace tempModFilletPart = null;
                if (FilletFace.GetFilletFace(modFa, out tempModFilletPart) && tempModFilletPart != null && tempModFilletPart.IsFillet)
                {
                    double leastDis = 1E10;
                    OblaLio.Modeler.IEdge newEdge = null;
                    foreach (KeyValuePair<OblaLio.Modeler.IEdge, Point3D> edgeToMidPnt in untrackedEdgeToMidPnt)
                    {
                        var dis = Point3D.GetDistanceOfTwoPoints(FaceGeometry.MidPoint(modFa), edgeToMidPnt.Value);
                        if (newEdge == null)
                        {
                            leastDis = dis;
                            newEdge = edgeToMidPnt.Key;
                        }
                        else if (dis < leastDis)
                        {
                            leastDis = dis;
                            newEdge = edgeToMidPnt.Key;
                        }
                    }
                    if (newEdge != null)
                    {
                        untrackedEdgeToMidPnt.Remove(newEdge);
                        reusableLabelTracker.SetRelation(modFa, newEdge);
                        additionalFaces.Add(modFa);
                    }
                }
            }
        }

        /// <summary>
        /// Greedy matching: each untracked corner face, in list order, takes the nearest remaining
        /// lost corner, and that corner is removed from the working copy. Iterating a copy of the
        /// list lets matched faces be removed from untrackedFaces during the loop.
        /// </summary>
        private void MapUntrackedCorners(IReusableLabelTracker reusableLabelTracker, ref IList<OblaLio.Modeler.IFace> untrackedFaces)
        {
            Dictionary<OblaLio.Modeler.IFace, Point3D> lostCornerPiecesToCount = new Dictionary<OblaLio.Modeler.IFace, Point3D>(this.lostCornerToMidPoint);

            foreach (OblaLio.Modeler.IFace modFa in CollectionHelper.Copy(untrackedFaces))
            {
                FilletFace tempModFilletPart = null;
                if (FilletFace.GetFilletFace(modFa, out tempModFilletPart) && tempModFilletPart.IsCorner)
                {
                    double disToFace = double.MaxValue;
                    OblaLio.Modeler.IFace createdFromLostCorner = null;
                    var curMidPnt = FaceGeometry.MidPoint(modFa);
                    foreach (KeyValuePair<OblaLio.Modeler.IFace, Point3D> kvp in lostCornerPiecesToCount)
                    {
                        var curDistToFace = Point3D.GetDistanceOfTwoPoints(kvp.Value, curMidPnt);
                        if (curDistToFace < disToFace)
                        {
                            disToFace = curDistToFace;
                            createdFromLostCorner = kvp.Key;
                        }
                    }

                    if (createdFromLostCorner != null)
                    {
                        lostCornerPiecesToCount.Remove(createdFromLostCorner);
                        untrackedFaces.Remove(modFa);
                        reusableLabelTracker.SetRelation(modFa, createdFromLostCorner);
                    }
                }
            }
        }

        /// <summary>
        /// Only variable chains write back: the face's edge points are converted to FilletPoint
        /// values and stored on the face with the chain's linear flag. Constant chains leave the
        /// face unchanged.
        /// </summary>
        protected override void ResetBlendInfo(INominalFace blendFace)
        {
            if (!this.IsConstant)
            {
                ICollection<IFilletPoint> fps = this.GetFilletPoints(blendFace);
                List<FilletPoint> fps2 = new List<FilletPoint>();
                foreach (IFilletPoint fp in fps)
                {
                    fps2.Add(new FilletPoint(fp.RefPoint, fp.Proportion, fp.SignedRadius));
                }
                Fillet3DHelper.SetFilletPoints(blendFace, fps2, this.IsLinearVarRad);
            }
        }
    }
}

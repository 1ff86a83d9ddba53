using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.SheetMetal
{
    /// <summary>
    /// A structure for storing sheet metal unfold info.
    /// </summary>
    public class SheetMetalUnfoldInfo : Evaluation, ISheetMetalUnfoldInfo, IEvaluation
    {
        #region construct & destruct

        /// <summary>
        /// Create the unfold info structure.
        /// </summary>
        /// <param name="parent">The part that contains this structure.</param>
        /// <param name="foldedPart">The folded part.</param>
        public static ISheetMetalUnfoldInfo Create(IPart parent, IPart foldedPart)
        {
            Argument.IsNotNull("parent", parent);
            IMoniker<IPart> foldedPartMoniker = null;
            if (foldedPart != null)
            {
                foldedPartMoniker = foldedPart.Moniker;
            }
            SheetMetalUnfoldInfoDef def = new SheetMetalUnfoldInfoDef(parent.Definition, foldedPartMoniker);
            return def.GetEvaluation(parent.Context);
        }

        protected internal SheetMetalUnfoldInfo(IEvalContext context, ISheetMetalUnfoldInfoDef def)
            : base(context, def)
        {
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // No occurrence is created for this structure.
            return null;
        }

        #endregion

        #region public methods

        /// <summary>
        /// Get the moniker of the sheetmetal unfold info object within the specified context.
        /// </summary>
        /// <param name="sourceContext">The context to get the moniker in.</param>
        /// <returns>The moniker for the target sheetmetal unfold info target object.</returns>
        public IMoniker<ISheetMetalUnfoldInfo> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISheetMetalUnfoldInfo>(sourceContext);
        }

        #endregion

        #region properties

        /// <summary>
        /// The moniker for the sheetmetal unfold info object.
        /// </summary>
        public IMoniker<ISheetMetalUnfoldInfo> Moniker
        {
            get
            {
                return GetMoniker<ISheetMetalUnfoldInfo>(Context);
            }
        }

        /// <summary>
        /// The definition of the sheetmetal unfold info object.
        /// </summary>
        public new ISheetMetalUnfoldInfoDef Definition
        {
            get
            {
                return (ISheetMetalUnfoldInfoDef)base.Definition;
            }
        }

        /// <summary>
        /// The part owner of the sheetmetal unfold info structure.
        /// </summary>
        public IPart Parent
        {
            get { return (IPart)base.Parent; }
            set { base.Parent = value; }
        }

        /// <summary>
        /// Propagate the folded part updates states' to the unfold info definition.
        /// </summary>
        public void RecordPartUpdateStates()
        {
            Definition.RecordPartUpdateStates(FoldedBody);
        }

        /// <summary>
        /// Determine if the unfold info structure needs to be updated based on update state comparison 
        /// between the current callee's update state and the one that are "set" on the folded body.
        /// </summary>
        public bool NeedsUnfoldUpdate()
        {
            return Definition.NeedsUnfoldUpdate(FoldedBody);
        }
        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
        }
        /// <summary>
        /// Update this unfold info object.
        /// </summary>
        public new void Update()
        {
            base.Update();
            // Dropping the reverse map makes the next folded-to-unfolded lookup rebuild it from
            // the definition, so mappings added or removed before Update are seen.
            foldedToUnfoldedCache = null;
        }
        protected void CheckUpdate()
        {
            cachedDataState.CheckUpdate(this);
        }
        private CachedDataState cachedDataState;

        private IMultiValueDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>> foldedToUnfoldedCache;

        // We maintain a cache of bend-lines incase the operation has been unregistered and unredone
        readonly IDictionary<INominalFace, Triple<ObjectId, ChangeState, ITrimmedCurve>> cachedBendLines = new Dictionary<INominalFace, Triple<ObjectId, ChangeState, ITrimmedCurve>>();
        public IDictionary<INominalFace, Triple<ObjectId, ChangeState, ITrimmedCurve>> CachedBendLines { get { return this.cachedBendLines; } }

        // We maintain a cache of Unfold() to optimize folding
        readonly UnfoldCache unfoldCache = new UnfoldCache();
        public UnfoldCache UnfoldCache { get { return this.unfoldCache; } }

        public static ISheetMetalUnfoldInfo GetUnfoldInfo(IPart part)
        {
            // Without the sheet metal license every part is treated as having no unfold info.
            if (!License.Instance.SheetMetal)
                return null;

            if (part == null)
                return null;

            // Only parts of type SheetMetalUnfolded can carry unfold info. Others return null
            // without their children being searched.
            if (part.Type != PartType.SheetMetalUnfolded)
            {
                return null;
            }

            IPart partDefinition = Occurrence.GetMaster(part);

            // The first child found is returned. A part is expected to hold at most one unfold
            // info.
            foreach (ISheetMetalUnfoldInfo unfoldInfo in partDefinition.GetChildren<ISheetMetalUnfoldInfo>())
            {
                return unfoldInfo;
            }

            return null;
        }

        /// <summary>
        /// Given the digital-folded part and a sheet metal object (or null), return all the unfolded parts related to it 
        /// (that is all unfolded flat parts that are associated with <paramref name="smObj"/> or all parts if the <paramref name="smObj"/> is null.
        /// </summary>
        /// <param name="foldedPart">The folded part.</param>
        /// <param name="smObj">A sheet metal object. If null, all unfolded flat parts within the folded <paramref name="foldedPart" /> will be returned.</param>
        public static ICollection<IPart> GetUnfoldedParts(IPart foldedPart, ISheetMetalBase smObj = null)
        {
            foldedPart = Occurrence.GetMaster(foldedPart);
            if (SheetMetalBehavior.GetBehavior(foldedPart) == null)
                return EmptyCollection<IPart>.Default;

            List<IPart> unfoldedParts = new List<IPart>();
            foreach (IComponent part in foldedPart.Components)
            {
                IPart unfoldedPart = Occurrence.GetMaster(part.Source);
                ISheetMetalUnfoldInfo unfoldInfo = GetUnfoldInfo(unfoldedPart);
                if (unfoldInfo == null)
                    continue;

                if (smObj == null)
                {
                    unfoldedParts.Add(unfoldedPart);
                    continue;
                }

                // Getting parent info through faces for maintaining persistency
                foreach (INominalFace face in smObj.Faces)
                {
                    // A flat part is related to smObj when any face of smObj lies on that part's
                    // folded body. The Contains check stops the part being added once per matching
                    // face.
                    if (unfoldInfo.FoldedBody == face.Parent && !unfoldedParts.Contains(unfoldedPart))
                    {
                        unfoldedParts.Add(unfoldedPart);
                    }
                }
            }
            return unfoldedParts;
        }
        /// <summary>
        /// Post-process the partialBends dictionary:
        ///     For bendJunctions with previous values, add the bendJunction to the "result-to-be-processed" bendJunctions list if their values are different.
        ///     For bendJunctions that don't have previous values, fill it with a bend value of 0 and add them to the "result-to-be-processed" bendJunctions list, 
        /// and return the "result-to-be-processed" bendJunctions list and an updated dictionary.
        /// </summary>
        /// <param name="unfoldInfo">The ISheetMetalUnfoldInfo object.</param>
        /// <param name="partialBends">The unfold dialog's partial bend Dictionary.</param>
        /// <param name="newPartialBends">An dictionary that contains only the keys of <paramref name="partialBends"/> (plus stale partial bends reset to 0) and post-processed values</param>
        public static IList<ISheetMetalBase> GetPartialBendsToProcess(ISheetMetalUnfoldInfo unfoldInfo, IDictionary<ISheetMetalBase, double?> partialBends, out IDictionary<ISheetMetalBase, double> newPartialBends)
        {
            List<ISheetMetalBase> partialBendsToProcess = new List<ISheetMetalBase>();
            newPartialBends = new Dictionary<ISheetMetalBase, double>();

            // A null input yields an empty list and an empty dictionary, so stored partial bends
            // are not touched.
            if (partialBends == null)
                return partialBendsToProcess;

            foreach (KeyValuePair<ISheetMetalBase, double?> pair in partialBends)
            {
                double? val = pair.Value;
                // A null entry forces the bend to be reprocessed with its last stored amount, or 0
                // if it has none. For example, a stored 0.4 with a null entry gives 0.4 again, and
                // the bend is still listed.
                if (val == null)
                {
                    partialBendsToProcess.Add(pair.Key);
                    double lastBend;
                    if (unfoldInfo.TryGetPartialBendAmount(pair.Key, out lastBend))
                        newPartialBends.Add(pair.Key, lastBend);
                    else
                        newPartialBends.Add(pair.Key, 0);
                }
                else
                {
                    double lastBend;
                    double currBend = val.Value;
                    if (unfoldInfo.TryGetPartialBendAmount(pair.Key, out lastBend))
                    {
                        // Amounts are compared against double.Epsilon, the smallest positive
                        // double, so any bit-level difference counts as a change. No tolerance is
                        // applied.
                        if (Math.Abs(lastBend - currBend) > double.Epsilon)
                            partialBendsToProcess.Add(pair.Key);
                    }
                    else if (Math.Abs(currBend) > double.Epsilon)
                    {
                        partialBendsToProcess.Add(pair.Key);
                    }
                    newPartialBends.Add(pair.Key, currBend);
                }
            }

            // Remove stale partial-bends
            foreach (IEvaluation eval in unfoldInfo.GetPartialBends())
            {
                ISheetMetalBase bendJunction = eval as ISheetMetalBase;

                if (bendJunction == null || newPartialBends.ContainsKey(bendJunction))
                    continue;
                double lastBend;
                if (!unfoldInfo.TryGetPartialBendAmount(bendJunction, out lastBend))
                    continue;
                if (Math.Abs(lastBend) > double.Epsilon)
                {
                    newPartialBends.Add(bendJunction, 0);
                    partialBendsToProcess.Add(bendJunction);
                }
            }

            return partialBendsToProcess;
        }

        public static IList<ISheetMetalBase> UpdatePartialBendsUnfoldInfo(ISheetMetalUnfoldInfo unfoldInfo, IDictionary<ISheetMetalBase, double?> partialBends)
        {
            // no partialbends given means no update needed.
            if (partialBends == null)
                return EmptyList<ISheetMetalBase>.Default;

            IDictionary<ISheetMetalBase, double> newPartialBends;
            IList<ISheetMetalBase> toProcess = GetPartialBendsToProcess(unfoldInfo, partialBends, out newPartialBends);

            // reset the unfold info partial bend table to whatever is on the new dialog.
            unfoldInfo.ClearPartialBendsTable();

            foreach (KeyValuePair<ISheetMetalBase, double> pair in newPartialBends)
            {
                unfoldInfo.AddPartialBendRelation(pair.Key, pair.Value);
            }

            return toProcess;
        }
        #endregion

        #region folded to unfolded (definition ops)

        /// <summary>
        /// The folded part.
        /// </summary>
        public IPart FoldedPart
        {
            get
            {
                if (Definition.FoldedPart != null)
                {
                    return Definition.FoldedPart.Resolve(Context);
                }
                return null;
            }
            set
            {
                // The setter does not accept null, because it dereferences value.Moniker, unlike
                // the UnfoldAnchorEdge setter.
                Definition.FoldedPart = value.Moniker;
            }
        }

        public INominalBody FoldedBody
        {
            get
            {
                // The folded body is found by mapping the first unfolded face that has any folded
                // face. It returns null when none of the parent's faces is mapped.
                foreach (INominalFace face in Parent.Bodies.SelectMany(nb => nb.Faces))
                {
                    // The folded part should really only have one face, but we can get multiple ones back
                    foreach (INominalFace foldedFace in GetFoldedNominalFaces(face))
                    {
                        if (foldedFace != null)
                        {
                            return foldedFace.Parent;
                        }
                    }
                }

                return null;
            }
        }

        public INominalFace UnfoldAnchorFace
        {
            get
            {
                if (Definition.UnfoldAnchorFace == null)
                    return null;
                ICollection<INominalFace> faces = Definition.UnfoldAnchorFace.ResolveSurvivors(Context);
                

                // One surviving face is used directly. When a split leaves several, they are first
                // narrowed to those coplanar with the anchor datum, in either orientation.
                if (faces.Count == 1)
                    return CollectionHelper.GetFirstMember(faces);

                if (faces.Count > 1)
                {
                    Set<INominalFace> filteredFaces = new Set<INominalFace>();
                    if (AnchorDatum != null)
                    {
                        IPlane datumPlane = ((IPlanarEvaluation) AnchorDatum).Plane;
                        if (datumPlane != null)
                        {
                            foreach (INominalFace face in faces)
                            {
                                if (face.ModelerFace.Surface is IPlane faceSurface)
                                {
                                    GeometryComparison comp = faceSurface.CompareGeometry(datumPlane);
                                    if (comp == GeometryComparison.Same || comp == GeometryComparison.SameOpposite || comp == GeometryComparison.SameUnknown)
                                    {
                                        filteredFaces.Add(face);
                                    }
                                }
                            }
                        }
                    }

                    if (filteredFaces.Count == 1)
                        return CollectionHelper.GetFirstMember(filteredFaces);

                    // Some of the faces may be useful for determining which ones are the faces we want
                    // Attempt a procedural answer by finding faces that have a non-planar adjacent face
                    foreach (INominalFace face in faces)
                    {
                        foreach (INominalFace adjFace in face.AdjacentFaces)
                        {
                            // A face is accepted as soon as any neighbour has a surface type other
                            // than the default. Which face is returned depends on enumeration
                            // order.
                            if (adjFace.ModelerFace.SurfaceType != default(SurfaceType))
                                return face;
                        }
                    }
                }

                // This is also reached when no face survives at all. It falls back to the first
                // face of the folded body that is coplanar with the datum.
                if (AnchorDatum != null)
                {
                    // This path does not check whether the datum plane is null, unlike the
                    // filtering path above.
                    IPlane datumPlane = ((IPlanarEvaluation) AnchorDatum).Plane;
                    INominalBody body = FoldedBody;
                    if (body != null)
                    {
                        foreach (INominalFace face in body.Faces)
                        {
                            if (face.ModelerFace.Surface is IPlane faceSurface)
                            {
                                GeometryComparison comp = faceSurface.CompareGeometry(datumPlane);
                                if (comp == GeometryComparison.Same || comp == GeometryComparison.SameOpposite || comp == GeometryComparison.SameUnknown)
                                {
                                    return face;
                                }
                            }
                        }
                    }
                }

                return null;
            }

            set { Definition.UnfoldAnchorFace = value.Moniker; }
        }

        public INominalEdge UnfoldAnchorEdge
        {
            get
            {
                if (Definition.UnfoldAnchorEdge == null)
                    return null;

                ICollection<INominalEdge> edges = Definition.UnfoldAnchorEdge.ResolveSurvivors(Context);
                if (edges.Count == 0)
                    return null;

                // Check against the anchor face to see if it contains this one
                if (UnfoldAnchorFace == null)
                    return null;
                foreach (INominalEdge edge in edges)
                {
                    if (UnfoldAnchorFace.Edges.Contains(edge))
                        return edge;
                }
                return null;
            }

            set { Definition.UnfoldAnchorEdge = value == null ? null : value.Moniker; }
        }

        public IDatum AnchorDatum
        {
            get
            {
                if (Definition.AnchorDatum == null)
                    return null;

                return Definition.AnchorDatum.Resolve(Context);
            }

            set { Definition.AnchorDatum = value.Moniker; }
        }

        #endregion

        #region Layers

        public ILayer BendsLayer
        {
            get
            {
                if(Definition.BendsLayer == null)
                    return null;
                return Definition.BendsLayer.Resolve(Context);
            }
            set
            {
                Definition.BendsLayer = value.Moniker;
            }
        }

        public ILayer BendUpLayer
        {
            get
            {
                if (Definition.BendUpLayer == null)
                    return null;
                return Definition.BendUpLayer.Resolve(Context);
            }
            set
            {
                Definition.BendUpLayer = value.Moniker;
            }
        }

        public ILayer BendDownLayer
        {
            get
            {
                if (Definition.BendDownLayer == null)
                    return null;
                return Definition.BendDownLayer.Resolve(Context);
            }
            set
            {
                Definition.BendDownLayer = value.Moniker;
            }
        }

        public ILayer FormLayer
        {
            get
            {
                if (Definition.FormLayer == null)
                    return null;
                return Definition.FormLayer.Resolve(Context);
            }
            set
            {
                Definition.FormLayer = value.Moniker;
            }
        }

        public ILayer DimensionLayer
        {
            get
            {
                if (Definition.DimensionLayer == null)
                    return null;
                return Definition.DimensionLayer.Resolve(Context);
            }
            set
            {
                Definition.DimensionLayer = value.Moniker;
            }
        }

        public ILayer BendDimensionLayer
        {
            get
            {
                if (Definition.BendDimensionLayer == null)
                    return null;
                return Definition.BendDimensionLayer.Resolve(Context);
            }
            set
            {
                Definition.BendDimensionLayer = value.Moniker;
            }
        }

        public ILayer MarkerLayer
        {
            get
            {
                if (Definition.MarkerLayer == null)
                    return null;
                return Definition.MarkerLayer.Resolve(Context);
            }
            set
            {
                Definition.MarkerLayer = value.Moniker;
            }
        }

        #endregion

        #region API

        /// <summary>
        /// Add a mapping between a given <paramref name="unfolded"/> topology object enitity and a folded one.
        /// </summary>
        /// <param name="unfolded">The tracked unfold object.</param>
        /// <param name="folded">The folded object to track.</param>
        public void AddMapping(IEvaluation unfolded, IEvaluation folded)
        {
            // The definition is changed first, and then Update runs. Update drops the reverse
            // lookup cache, so it cannot serve stale mappings.
            Definition.AddMapping(unfolded.Moniker, folded.Moniker);
            // We changed the tracking information, make sure this now is up-to-date
            Update();
        }

        /// <summary>
        /// Add a mapping between the given unfolded objects and its corresponding folded objects.
        /// </summary>
        /// <param name="unfoldedToFolded">The set of unfolded objects and its corresponding folded objects to track.</param>
        public void AddMapping(IMultiValueDictionary<IEvaluation, IEvaluation> unfoldedToFolded)
        {
            Definition.AddMapping(unfoldedToFolded);
            // We changed the tracking information, make sure this now is up-to-date
            Update();
        }

        /// <summary>
        /// Remove the mapping between the specific unfolded face and the folded face.
        /// </summary>
        /// <param name="unfolded">The unfolded NominalFace in the unfolded flat part.</param>
        /// <param name="folded">The folded face we wish to remove.</param>
        public void RemoveMapping(IEvaluation unfolded, IEvaluation folded)
        {
            Definition.RemoveMapping(unfolded.Moniker, folded.Moniker);
            // We changed the tracking information, make sure this now is up-to-date
            Update();
        }

        /// <summary>
        /// Get the folded NominalFaces that corresponds to the specified unfolded NominalFace.
        /// </summary>
        public ICollection<INominalFace> GetFoldedNominalFaces(INominalFace unfoldedNomFace)
        {
            return CollectionHelper.ConvertAll(GetFolded(unfoldedNomFace), obj => (INominalFace)obj);
        }

        /// <summary>
        /// Get the folded NominalEdges that corresponds to the specified unfolded NominalEdge.
        /// </summary>
        public ICollection<INominalEdge> GetFoldedNominalEdges(INominalEdge unfoldedNomEdge)
        {
            return CollectionHelper.ConvertAll(GetFolded(unfoldedNomEdge), obj => (INominalEdge)obj);
        }

        /// <summary>
        /// Get the sheet metal markers that corresponds to the specified sheet metal marker in the flat part.
        /// </summary>
        public ISheetMetalMarker GetFoldedSheetMetalMarker(ISheetMetalMarker markerInFlat)
        {
            ICollection<IEvaluation> folded = GetFolded(markerInFlat);
            if (folded.Count == 0)
                return null;

            return CollectionHelper.GetFirstMember(folded) as ISheetMetalMarker;
        }

        /// <summary>
        /// Retrieves the sheet metal bend from an unfolded face. If not found, false will be returned.
        /// </summary>
        /// <param name="unfoldedNomFace">The NomFace object that's located in the unfolded flat part.</param>
        /// <param name="smtBase">The output sheet metal bend object.</param>
        public bool TryGetFoldedBend(INominalFace unfoldedNomFace, out ISheetMetalBase smtBase)
        {
            ICollection<INominalFace> bendFaces = GetFoldedNominalFaces(unfoldedNomFace);

            // An unmapped face returns false with a null bend.
            if (!bendFaces.Any())
                return TryGetHelper.Failed(out smtBase);

            foreach (INominalFace bendFace in bendFaces)
            {
                ISheetMetalJunction junction;
                // first, check if it's a normal bend
                if (SheetMetalHelper.TryGetBendJunction(bendFace, out junction))
                {
                    smtBase = junction;
                    return true;
                }

                // then, check if it's a joggle or hem
                ISheetMetalObject smObj;
                if (SheetMetalObject.TryGetSheetMetalObject(bendFace, out smObj))
                {
                    if (smObj is ISheetMetalJoggle || smObj is ISheetMetalHem)
                    {
                        smtBase = smObj;
                        return true;
                    }
                }
            }
            return TryGetHelper.Failed(out smtBase);
        }
        /// <summary>
        /// Get the unfolded NominalFaces that corresponds to the specified folded NominalFace.
        /// </summary>
        public ICollection<INominalFace> GetUnfoldedNominalFaces(INominalFace foldedNomFace)
        {
            Set<INominalFace> result = new Set<INominalFace>();
            IEvaluation evalFace = foldedNomFace;
            if (evalFace == null)
                return result;

            // CheckUpdate runs before the reverse cache is read. After that the cache is built
            // lazily and reused until Update clears it.
            CheckUpdate();

            if (foldedToUnfoldedCache == null)
                foldedToUnfoldedCache = Definition.GetUnfolded();

            if (foldedToUnfoldedCache.ContainsKey(evalFace.Moniker))
            {
                foreach (IMoniker<IEvaluation> evalMoniker in foldedToUnfoldedCache.GetValues(evalFace.Moniker))
                {
                    // A mapped moniker can resolve to several survivors after later edits. All of
                    // them are kept, filtered by type.
                    foreach (IEvaluation eval in evalMoniker.ResolveSurvivors(Context))
                    {
                        INominalFace unfoldedNomFace = eval as INominalFace;
                        if (unfoldedNomFace != null)
                            result.Add(unfoldedNomFace);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Get the unfolded NominalEdges that corresponds to the specified folded NominalEdge.
        /// </summary>
        public ICollection<INominalEdge> GetUnfoldedNominalEdges(INominalEdge foldedNomEdge)
        {
            IEvaluation evalEdge = foldedNomEdge;
            Set<INominalEdge> result = new Set<INominalEdge>();
            if (evalEdge == null)
                return result;

            CheckUpdate();

            if (foldedToUnfoldedCache == null)
                foldedToUnfoldedCache = Definition.GetUnfolded();

            if (foldedToUnfoldedCache.ContainsKey(evalEdge.Moniker))
            {

                foreach (IMoniker<IEvaluation> evalMoniker in foldedToUnfoldedCache.GetValues(evalEdge.Moniker))
                {
                    foreach (IEvaluation eval in evalMoniker.ResolveSurvivors(Context))
                    {
                        INominalEdge unfoldedNomEdge = eval as INominalEdge;
                        if (unfoldedNomEdge != null)
                            result.Add(unfoldedNomEdge);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Get the sheet metal marker that corresponds to the specified sheet metal marker in the folded part.
        /// </summary>
        public ISheetMetalMarker GetUnfoldedSheetMetalMarker(ISheetMetalMarker markerInFolded)
        {
            IEvaluation evalMarker = markerInFolded;
            if (markerInFolded == null)
                return null;

            CheckUpdate();

            if (foldedToUnfoldedCache == null)
                foldedToUnfoldedCache = Definition.GetUnfolded();

            if (foldedToUnfoldedCache.ContainsKey(evalMarker.Moniker))
            {
                foreach (IMoniker<IEvaluation> evalMoniker in foldedToUnfoldedCache.GetValues(evalMarker.Moniker))
                {
                    foreach (IEvaluation eval in evalMoniker.ResolveSurvivors(Context))
                    {
                        ISheetMetalMarker unfoldedMarker = eval as ISheetMetalMarker;
                        // Only the first resolved marker is returned, even when the mapping lists
                        // several.
                        if (unfoldedMarker != null)
                            return unfoldedMarker;
                    }
                }
            }
            return null;
        }

        #endregion

        #region record data creation operations

        public void AddBendTransform(INominalEdge unfoldedBendRefEdge, Matrix bendTransform)
        {
            Definition.AddBendTransform(unfoldedBendRefEdge.Parent.Moniker, unfoldedBendRefEdge.Moniker, bendTransform);
        }

        public void RemoveBendTransform(INominalBody unfoldedBendNomBody)
        {
            Definition.RemoveBendTransform(unfoldedBendNomBody.Moniker);
        }

        public void ReplaceEdgeReference(INominalEdge source, INominalEdge target)
        {
            Definition.ReplaceEdgeReference(source.Parent.Moniker, source.Moniker, target.Moniker);
        }

        #endregion

        #region derived bend operations

        public bool GetFlatBendRefEdge(INominalBody unfoldedBendBody, out INominalEdge refEdge)
        {
            refEdge = null;
            IMoniker<INominalEdge> moniker;
            if (!Definition.GetFlatBendRefEdge(unfoldedBendBody.Moniker, out moniker))
                return false;

            refEdge = moniker.Resolve(Context);
            return refEdge != null;
        }

        public ICollection<ISheetMetalBase> GetTotalBends()
        {
            List<ISheetMetalBase> result = new List<ISheetMetalBase>();

            foreach (IMoniker<INominalEdge> flatBendRefEdgeId in Definition.GetTotalFlatBendRefEdges())
            {
                INominalEdge flatBendRefEdge = flatBendRefEdgeId.Resolve(Context);
                if (flatBendRefEdge == null)
                    continue;

                //  Each face should reference an edge that can be used to get the info
                foreach (INominalFace face in flatBendRefEdge.Faces)
                {
                    // check if the face is bend inside
                    ISheetMetalBase sheetMetalBase;
                    // Only the first adjacent face that resolves to a folded bend is used for each
                    // reference edge.
                    if (!TryGetFoldedBend(face, out sheetMetalBase))
                        continue;

                    // It is possible that two different planar faces reference the same
                    // 'anchor' face, in this case we'd return the same bend multiple times.
                    if (result.Contains(sheetMetalBase))
                        break;

                    result.Add(sheetMetalBase);
                    break;
                }
            }

            return result;
        }

        #endregion

        #region Bend Reference

        public Matrix GetTransform(INominalBody unfoldedNomBody)
        {
            return Definition.GetTransform(unfoldedNomBody.Moniker);
        }

        #endregion

        #region Clear

        public void Clear(SheetMetalUnfoldMode unfoldMode, IList<INominalBody> bodiesToUpdate)
        {
            // clear the unfold cache if it's an "unfold all".
            if (unfoldMode != SheetMetalUnfoldMode.PartialUpdate)
                UnfoldCache.Clear(this);

            Definition.Clear(unfoldMode, bodiesToUpdate);
        }

        #endregion

        #region Post processing helper methods

        public IMultiValueDictionary<ITopology, ITopology> GetUnfoldToFoldTopology()
        {
            return Definition.GetUnfoldToFoldTopology(Context);
        }

        #endregion

        #region AddedCurve <- NominalFace relations (sketchInplane post-processing)
        //NOTE: SketchCurve == BendAxis
        public ICollection<IEvaluation> GetBendAxisAndNotes()
        {
            Set<IEvaluation> curves = new Set<IEvaluation>();
            curves.AddRange(NominalHelper.GetAliveObjects(EvalContext.GetEvaluations<IEvaluation>(Context, Definition.GetCreatedEntities())));
            curves.AddRange(NominalHelper.GetAliveObjects(EvalContext.GetEvaluations<IEvaluation>(Context, Definition.GetBendAxisCollection())));
            curves.AddRange(NominalHelper.GetAliveObjects(EvalContext.GetEvaluations<IEvaluation>(Context, Definition.GetNoteCollection())));
            curves.AddRange(NominalHelper.GetAliveObjects(EvalContext.GetEvaluations<IEvaluation>(Context, Definition.GetFormOutlineCollection())));
            curves.AddRange(NominalHelper.GetAliveObjects(EvalContext.GetEvaluations<IEvaluation>(Context, Definition.GetCrossBreakOutlineCollection())));
            curves.AddRange(NominalHelper.GetAliveObjects(EvalContext.GetEvaluations<IEvaluation>(Context, Definition.GetBeadOutlineCollection())));
            curves.AddRange(NominalHelper.GetAliveObjects(EvalContext.GetEvaluations<IEvaluation>(Context, Definition.GetGussetOutlineCollection())));
            return curves;
        }

        public void AddBendAxisToUnfoldedFaceRelation(IEvaluation sketchCurve, INominalFace nomFace)
        {
            if (sketchCurve == null || nomFace == null )
                return;

            IEvaluation evalFace = nomFace;

            Definition.AddBendAxisToUnfoldedFaceRelation(sketchCurve.Moniker, evalFace.Moniker);
        }

        public void RemoveBendAxisToUnfoldedFaceRelation(IEvaluation sketchCurve)
        {
            Definition.RemoveBendAxisToUnfoldedFaceRelation(sketchCurve.Moniker);
        }

        public void AddNoteToUnfoldedFaceRelation(IEvaluation note, INominalFace nomFace)
        {
            if(note == null || nomFace == null)
                return;

            IEvaluation evalFace = nomFace;
            Definition.AddNoteToUnfoldedFaceRelation(note.Moniker, evalFace.Moniker);
        }

        public void RemoveNoteToUnfoldedFaceRelation(IEvaluation note)
        {
            Definition.RemoveNoteToUnfoldedFaceRelation(note.Moniker);
        }

        public ICollection<IEvaluation> GetBendAxisCollection()
        {
            return CollectionHelper.CreateNonNull(EvalContext.GetEvaluations(Context, (Definition.GetBendAxisCollection())));
        }

        public bool TryGetUnfoldedFaceFromSketchCurve(IEvaluation sketchCurve, out INominalFace unfoldedFace)
        {
            unfoldedFace = null;
            IMoniker<IEvaluation> faceMoniker;
            if (Definition.TryGetUnfoldedFaceFromSketchCurve(sketchCurve.Moniker, out faceMoniker))
            {
                if (faceMoniker != null)
                    unfoldedFace = faceMoniker.Resolve(Context) as INominalFace;
            }
            return unfoldedFace != null;
        }

        public ICollection<IEvaluation> GetNoteCollection()
        {
            return CollectionHelper.CreateNonNull(EvalContext.GetEvaluations(Context, (Definition.GetNoteCollection())));
        }

        public bool TryGetUnfoldedFaceFromNote(IEvaluation note, out INominalFace unfoldedFace)
        {
            unfoldedFace = null;
            IMoniker<IEvaluation> faceMoniker;
            if (Definition.TryGetUnfoldedFaceFromNote(note.Moniker, out faceMoniker))
            {
                if (faceMoniker != null)
                    unfoldedFace = faceMoniker.Resolve(Context) as INominalFace;
            }
            return unfoldedFace != null;
        }

        #endregion

        #region Enforcing bend dependency

        /// <summary>
        /// Returns if the unfold info structure already enforces bend-chaining paths.
        /// </summary>
        public bool HasUnfoldPaths()
        {
            return Definition.HasUnfoldDependencies();
        }

        public UnfoldPath GetUnfoldPath(INominalBody nomBody)
        {
            IMoniker<INominalBody> bendBodyExpr = Definition.GetUnfoldDependency(nomBody.Moniker);
            // A body with no stored dependency gets a path whose PreviousBend is null. This ends
            // the chain walk in ComputeBendEffect.
            if (bendBodyExpr == null)
                return new UnfoldPath(null);

            return new UnfoldPath(bendBodyExpr.Resolve(Context));
        }

        public void SetUnfoldPath(INominalBody nomBody, UnfoldPath path)
        {
            // A null path, or a path with no previous bend, removes the dependency rather than
            // storing an empty one.
            if (path == null || path.PreviousBend == null)
            {
                Definition.RemoveUnfoldDependency(nomBody.Moniker);
                return;
            }

            Definition.SetUnfoldDependency(nomBody.Moniker, path.PreviousBend.Moniker);
        }

        public IList<INominalBody> GetFlatBodies()
        {
            return CollectionHelper.CreateNonNull<INominalBody>(
                EvalContext.GetEvaluations<INominalBody>(Context, Definition.GetFlatBodies()));
        }

        #endregion

        #region Form service methods

        public void AddOutlineToFormRelations(IDictionary<ISheetMetalForm, IList<IEvaluation>> formToOutlines)
        {
           Definition.AddOutlineToFormRelations(formToOutlines);
        }

        public void RemoveOutlineToFormRelation(IEvaluation outline)
        {
            Definition.RemoveOutlineToFormRelation(outline.Moniker);
        }

        public ICollection<IEvaluation> GetFormOutlineCollection()
        {
            return CollectionHelper.CreateNonNull(EvalContext.GetEvaluations(Context, (Definition.GetFormOutlineCollection())));
        }

        public bool TryGetSheetMetalFormFromOutlineSketchCurve(IEvaluation sketchCurve, out ISheetMetalForm sheetMetalForm)
        {
            sheetMetalForm = null;
            IMoniker<IEvaluation> formMoniker;
            if (Definition.TryGetSheetMetalFormFromOutlineSketchCurve(sketchCurve.Moniker, out formMoniker))
            {
                if (formMoniker != null)
                    sheetMetalForm = formMoniker.Resolve(Context) as ISheetMetalForm;
            }
            return sheetMetalForm != null;
        }

        public void AddFormFlattenTypeOverride(ISheetMetalForm sheetMetalForm, FlattenFormType flattenFormType)
        {
            Definition.AddFormFlattenTypeOverride(sheetMetalForm.Moniker, flattenFormType);
        }

        public void RemoveFormFlattenTypeOverride(ISheetMetalForm sheetMetalForm)
        {
            Definition.RemoveFormFlattenTypeOverride(sheetMetalForm.Moniker);
        }

        public ICollection<ISheetMetalForm> GetFormsWithFlattenTypeOverride()
        {
            return CollectionHelper.CreateNonNull(EvalContext.GetEvaluations(Context, (Definition.GetFormsWithFlattenTypeOverride())));
        }

        public void ClearFormFlattenTypeOverridesTable()
        {
            Definition.ClearFormFlattenTypeOverridesTable();
        }

        public bool TryGetFormFlattenTypeOverride(ISheetMetalForm sheetMetalForm, out FlattenFormType flattenFormType)
        {
            return Definition.TryGetFormFlattenTypeOverride(sheetMetalForm.Moniker, out flattenFormType);
        }

        #endregion

        #region Cross-Break service methods

        public void AddOutlineToCrossBreakRelation(IEvaluation outline, ISheetMetalCrossBreak crossBreak)
        {
            if (outline == null || crossBreak == null)
                return;

            IEvaluation evalCrossBreak = crossBreak;
            Definition.AddOutlineToCrossBreakRelation(outline.Moniker, evalCrossBreak.Moniker);
        }

        public void RemoveOutlineToCrossBreakRelation(IEvaluation outline)
        {
            Definition.RemoveOutlineToCrossBreakRelation(outline.Moniker);
        }

        public ICollection<IEvaluation> GetCrossBreakOutlineCollection()
        {
            return CollectionHelper.CreateNonNull(EvalContext.GetEvaluations(Context, (Definition.GetCrossBreakOutlineCollection())));
        }

        public bool TryGetSheetMetalCrossBreakFromOutlineSketchCurve(IEvaluation sketchCurve, out ISheetMetalCrossBreak sheetMetalCrossBreak)
        {
            sheetMetalCrossBreak = null;
            IMoniker<IEvaluation> formMoniker;
            if (Definition.TryGetSheetMetalCrossBreakFromOutlineSketchCurve(sketchCurve.Moniker, out formMoniker))
            {
                if (formMoniker != null)
                    sheetMetalCrossBreak = formMoniker.Resolve(Context) as ISheetMetalCrossBreak;
            }
            return sheetMetalCrossBreak != null;
        }

        #endregion

        #region Bead Service Methods

        public void AddOutlineToBeadRelation(ICollection<IEvaluation> outlines, ISheetMetalBead bead)
        {
            if (outlines == null || bead == null)
                return;

            // An empty outline set adds no relation.
            if (outlines.Count == 0)
                return;

            IEvaluation evalBead = bead;
            Definition.AddOutlineToBeadRelation(CollectionHelper.ConvertAll(outlines, outline => outline.Moniker), evalBead.Moniker);
        }

        public void RemoveOutlineToBeadRelation(IEvaluation outline)
        {
            Definition.RemoveOutlineToBeadRelation(outline.Moniker);
        }

        public ICollection<IEvaluation> GetBeadOutlineCollection()
        {
            return CollectionHelper.CreateNonNull(EvalContext.GetEvaluations(Context, (Definition.GetBeadOutlineCollection())));
            
        }

        public bool TryGetSheetMetalBeadFromOutlineSketchCurve(IEvaluation sketchCurve, out ISheetMetalBead sheetMetalBead)
        {
            sheetMetalBead = null;
            IMoniker<IEvaluation> formMoniker;
            if (Definition.TryGetSheetMetalBeadFromOutlineSketchCurve(sketchCurve.Moniker, out formMoniker))
            {
                if (formMoniker != null)
                    sheetMetalBead = formMoniker.Resolve(Context) as ISheetMetalBead;
            }
            return sheetMetalBead != null;
        }

        #endregion

        #region Partial-Bend service methods

        public void AddPartialBendRelation(IEvaluation bendJunction, double bendAmount)
        {
            Definition.AddPartialBendRelation(bendJunction.Moniker, bendAmount);
        }

        public void RemovePartialBendRelation(IEvaluation bendJunction)
        {
            Definition.RemovePartialBendRelation(bendJunction.Moniker);
        }

        public ICollection<IEvaluation> GetPartialBends()
        {
            List<IEvaluation> result = new List<IEvaluation>();
            List<IMoniker<IEvaluation>> trash = new List<IMoniker<IEvaluation>>();

            // Monikers are collected first and removed afterwards, so the definition's table is
            // never changed while it is being enumerated.
            foreach (IMoniker<IEvaluation> f in Definition.GetPartialBends())
            {
                IEvaluation resolvedValue = f.Resolve(Context);
                if (resolvedValue == null)
                    trash.Add(f);
                else
                    result.Add(resolvedValue);

            }

            // remove entries from the dictionary if their moniker cannot be resolved to the original bendJunction
            // this is typically caused by the user adding a partial-bend to a bend-junction and
            // then rolling back to remove the bend-junction.
            if (!CollectionHelper.IsEmpty(trash))
            {
                foreach (IMoniker<IEvaluation> pair in trash)
                {
                    Definition.RemovePartialBendRelation(pair);
                }
            }

            return result;
        }

        public void ClearPartialBendsTable()
        {
            Definition.ClearPartialBendsTable();
        }

        public bool TryGetPartialBendAmount(IEvaluation bendJunction, out double bendAmount)
        {
            return Definition.TryGetPartialBendAmount(bendJunction.Moniker, out bendAmount);
        }

        #endregion

        #region Bead flatten types

        public void AddBeadFlattenTypeOverride(ISheetMetalBead sheetMetalBead, FlattenFormType flattenFormType)
        {
            Definition.AddBeadFlattenTypeOverride(sheetMetalBead.Moniker, flattenFormType);
        }

        public void RemoveBeadFlattenTypeOverride(ISheetMetalBead sheetMetalBead)
        {
            Definition.RemoveBeadFlattenTypeOverride(sheetMetalBead.Moniker);
        }

        public ICollection<ISheetMetalBead> GetBeadsWithFlattenTypeOverride()
        {
            return CollectionHelper.CreateNonNull(EvalContext.GetEvaluations(Context, (Definition.GetBeadsWithFlattenTypeOverride())));
        }

        public void ClearBeadFlattenTypeOverridesTable()
        {
            Definition.ClearBeadFlattenTypeOverridesTable();
        }

        public bool TryGetBeadFlattenTypeOverride(ISheetMetalBead sheetMetalBead, out FlattenFormType flattenFormType)
        {
            return Definition.TryGetBeadFlattenTypeOverride(sheetMetalBead.Moniker, out flattenFormType);
        }
        #endregion

        #region Gusset service methods

        public void AddOutlineToGussetRelation(IEvaluation outline, ISheetMetalGusset gusset)
        {
            if (outline == null || gusset == null)
                return;

            IEvaluation evalGusset = gusset;
            Definition.AddOutlineToGussetRelation(outline.Moniker, evalGusset.Moniker);
        }

        public void RemoveOutlineFromGussetRelation(IEvaluation outline)
        {
            Definition.RemoveOutlineFromGussetRelation(outline.Moniker);
        }

        public ICollection<IEvaluation> GetGussetOutlineCollection()
        {
            return CollectionHelper.CreateNonNull(EvalContext.GetEvaluations(Context, (Definition.GetGussetOutlineCollection())));
        }

        public bool TryGetSheetMetalGussetFromOutlineSketchCurve(IEvaluation sketchCurve, out ISheetMetalGusset sheetMetalGusset)
        {
            sheetMetalGusset = null;
            IMoniker<IEvaluation> meshMoniker;
            if (Definition.TryGetSheetMetalGussetFromOutlineSketchCurve(sketchCurve.Moniker, out meshMoniker))
            {
                if (meshMoniker != null)
                    sheetMetalGusset = meshMoniker.Resolve(Context) as ISheetMetalGusset;
            }
            return sheetMetalGusset != null;
        }

        public void AddGussetFlattenTypeOverride(ISheetMetalGusset sheetMetalGusset, FlattenFormType flattenFormType)
        {
            Definition.AddGussetFlattenTypeOverride(sheetMetalGusset.Moniker, flattenFormType);
        }

        public void RemoveGussetFlattenTypeOverride(ISheetMetalGusset sheetMetalGusset)
        {
            Definition.RemoveGussetFlattenTypeOverride(sheetMetalGusset.Moniker);
        }

        public ICollection<ISheetMetalGusset> GetGussetsWithFlattenTypeOverride()
        {
            return CollectionHelper.CreateNonNull(EvalContext.GetEvaluations(Context, (Definition.GetGussetsWithFlattenTypeOverride())));
        }

        public void ClearGussetFlattenTypeOverridesTable()
        {
            Definition.ClearGussetFlattenTypeOverridesTable();
        }

        public bool TryGetGussetFlattenTypeOverride(ISheetMetalGusset sheetMetalGusset, out FlattenFormType flattenFormType)
        {
            return Definition.TryGetGussetFlattenTypeOverride(sheetMetalGusset.Moniker, out flattenFormType);
        }

        #endregion       

        #region private helpers

        /// <summary>
        /// Get all the targets for a given mapping from an unfolded object to its corresponding folded target.
        /// </summary>
        /// <param name="unfolded">The unfolded object (for instance an unfolded NominalFace or an unfolded NominalEdge).</param>
        private ICollection<IEvaluation> GetFolded(IEvaluation unfolded)
        {
            // A null input maps to an empty shared collection, never to null.
            if (unfolded == null)
                return EmptyCollection<IEvaluation>.Default;

            Set<IEvaluation> result = new Set<IEvaluation>();
            foreach (IMoniker<IEvaluation> eval in Definition.GetFolded(unfolded.Moniker))
            {
                foreach (IEvaluation folded in eval.ResolveSurvivors(Context))
                {
                    result.Add(folded);
                }
            }

            return result;
        }
        #endregion

        #region Bend effect

        /// <summary>
        /// Computes, for each body of the unfolded part, the transform that moves it into the partially bent state
        /// given by <paramref name="partialBends"/>. Returns false (with an empty result) if any bend cannot be computed.
        /// </summary>
        /// <param name="partialBends">The partial bend amounts per bend.</param>
        /// <param name="nomBodyToTransfom">The resulting transform per unfolded body.</param>
        public bool ComputeBendEffect(Dictionary<ISheetMetalBase, double?> partialBends, out IDictionary<INominalBody, Matrix> nomBodyToTransfom)
        {
            // Every bend's geometry is found with this behavior's thickness, so a folded part with
            // no sheet metal behavior cannot be handled here.
            ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(FoldedPart);
            IDictionary<ISheetMetalBase, double> newPartialBends;
            // Only bends whose amount differs from the stored one, plus stale bends that are reset
            // to 0, are recomputed. Bends that are left unchanged keep their stored transforms and
            // are picked up later when the chain is walked.
            IList<ISheetMetalBase> bendsToProcess = GetPartialBendsToProcess(this, partialBends, out newPartialBends);

            Set<INominalFace> processedFaces = new Set<INominalFace>();
            Dictionary<INominalBody, Matrix> bendTransforms = new Dictionary<INominalBody, Matrix>();
            nomBodyToTransfom = new Dictionary<INominalBody, Matrix>();

            foreach (ISheetMetalBase bend in bendsToProcess)
            {
                foreach (INominalFace face in bend.Faces)
                {
                    // A bend face has two sides, and both are marked as processed when the first
                    // one is handled. Without this check the same bend would be computed twice,
                    // and the second Add to bendTransforms would throw on the duplicate body key.
                    if (!SheetMetalGeometry.IsUnfoldableSurface(face.ModelerFace) || processedFaces.Contains(face))
                        continue;

                    SheetMetalBendGeometry bendGeometry = SheetMetalBendGeometry.Find(face, behavior.Thickness);
                    if (bendGeometry == null)
                    {
                        // Any single failure clears the partial result, so callers never see a
                        // half-built map. The out value is then empty and the method returns
                        // false.
                        nomBodyToTransfom.Clear();
                        return false;
                    }

                    INominalFace firstBendFace = bendGeometry.GetBendFace(true);
                    INominalFace secondBendFace = bendGeometry.GetBendFace(false);
                    processedFaces.Add(firstBendFace);
                    processedFaces.Add(secondBendFace);

                    // At this point newPartialBends is sure to hold every bend in bendsToProcess,
                    // because GetPartialBendsToProcess adds each processed bend to both of them.
                    double? partialBendRatio = newPartialBends[bend];
                    BendUnfoldParameters unfoldParameters = new BendUnfoldParameters(bend as ISheetMetalJunction)
                    {
                        PartialBendRatio = new BendAngleRatio(partialBendRatio)
                    };
                    Dictionary<SheetMetalBendStep, BendStepUnfoldInfo> bendSteps = new Dictionary<SheetMetalBendStep, BendStepUnfoldInfo>();

                    // The unfolded bodies that hold the bend
                    Set<INominalBody> unfoldedBodies = new Set<INominalBody>();
                    // The unfolded bodies are looked up from the second bend face only. The first
                    // body found decides the transform and the reference edge for all of them.
                    foreach (INominalFace unfoldedFace in GetUnfoldedNominalFaces(secondBendFace))
                    {
                        unfoldedBodies.Add(unfoldedFace.Parent);
                    }

                    if (unfoldedBodies.Count == 0)
                    {
                        nomBodyToTransfom.Clear();
                        return false;
                    }

                    INominalBody unfoldedBody = CollectionHelper.GetFirstMember(unfoldedBodies);
                    // A body with no stored transform is treated as already being in place.
                    Matrix bodyTransform = GetTransform(unfoldedBody) ?? Matrix.Identity;

                    INominalEdge flatRefEdge;
                    if (!GetFlatBendRefEdge(unfoldedBody, out flatRefEdge))
                    {
                        nomBodyToTransfom.Clear();
                        return false;
                    }

                    INominalEdge bendRefEdge = null;
                    // The first side whose edge lines up with the flat reference edge wins. If
                    // that side is the offset face, the geometry is rebuilt from that side so that
                    // the bend is measured where the reference edge actually lies.
                    foreach (INominalFace candidateFace in Walk.Over(firstBendFace, secondBendFace))
                    {
                        if (!FindBendFaceReferenceEdge(flatRefEdge, bodyTransform, candidateFace, out bendRefEdge))
                            continue;

                        // A match on the non-offset side keeps the original geometry. The loop
                        // ends with bendRefEdge set.
                        if (bendGeometry.GetOffsetFace() != candidateFace)
                            break;

                        // The reference edge lies on the offset face, so measure the bend from that side
                        bendGeometry = SheetMetalBendGeometry.Find(candidateFace, behavior.Thickness);
                        if (bendGeometry != null)
                            break;

                        nomBodyToTransfom.Clear();
                        return false;
                    }

                    // If neither bend face has an edge within fit tolerance of the flat reference
                    // edge, no transform can be anchored.
                    if (bendRefEdge == null)
                    {
                        nomBodyToTransfom.Clear();
                        return false;
                    }

                    double? resultBendValue;
                    Matrix bendTransform;
                    double bendValue;
                    if (!bendGeometry.ComputeUnfoldTransform(behavior, bendRefEdge, unfoldParameters, bendSteps, out resultBendValue, out bendTransform, out bendValue))
                    {
                        nomBodyToTransfom.Clear();
                        return false;
                    }

                    // Every unfolded body that holds this bend gets the same transform. A body
                    // that shows up under two processed bends would hit a duplicate key here.
                    foreach (INominalBody body in unfoldedBodies)
                    {
                        bendTransforms.Add(body, bendTransform);
                    }
                }
            }

            // Chain the bend transforms along each body's unfold path
            foreach (INominalBody body in Parent.Bodies)
            {
                Matrix chainTransform = Matrix.Identity;
                // A body that holds a recomputed bend gets a chained placement too. As in
                // GetTransform, a bend body's own bend moves only the bodies after it, so its
                // chain starts at its previous bend like any other body's.

                // The loop follows the unfold path from body to previous bend until it reaches a
                // body with no dependency. A path with a cycle fails the whole computation.
                Set<INominalBody> visited = new Set<INominalBody>() { body };
                for (INominalBody previousBend = GetUnfoldPath(body).PreviousBend; previousBend != null; previousBend = GetUnfoldPath(previousBend).PreviousBend)
                {
                    if (!visited.Add(previousBend))
                    {
                        nomBodyToTransfom.Clear();
                        return false;
                    }
                    Matrix previousTransform;
                    // A transform computed in this call takes priority over the stored one, so the
                    // chain reflects the new partial amounts. A link that has neither fails the
                    // whole computation.
                    if (!bendTransforms.TryGetValue(previousBend, out previousTransform) && !Definition.TryGetBendTransform(previousBend.Moniker, out previousTransform))
                    {
                        nomBodyToTransfom.Clear();
                        return false;
                    }
                    // Each earlier bend is pre-multiplied, so it is applied last and the bend
                    // nearest the root acts outermost. For a path body→B1→B0 the result is
                    // T(B0)*T(B1).
                    chainTransform = previousTransform * chainTransform;
                }

                // GetTransform may return null for a body with no stored transform. Such a body
                // is treated as already being in place, as for bend bodies above.
                Matrix unfoldedTransform = GetTransform(body) ?? Matrix.Identity;
                // The stored unfolded placement is undone first, and then the chain is applied.
                // This gives the move from the current flat position to the partially bent one.
                nomBodyToTransfom.Add(body, chainTransform * unfoldedTransform.Inverse);
            }

            return true;
        }

        /// <summary>
        /// Finds the linear edge of <paramref name="bendFace"/> that, moved by <paramref name="unfoldTransform"/>,
        /// lies on (or within fit tolerance of) the flat bend reference edge.
        /// </summary>
        /// <param name="flatBendRefEdge">The flat bend reference edge.</param>
        /// <param name="unfoldTransform">The transform applied to the bend face edges.</param>
        /// <param name="bendFace">The bend face to search.</param>
        /// <param name="bendFaceRefNomEdge">The matching edge of the bend face, or null.</param>
        public static bool FindBendFaceReferenceEdge(INominalEdge flatBendRefEdge, Matrix unfoldTransform, INominalFace bendFace, out INominalEdge bendFaceRefNomEdge)
        {
            bendFaceRefNomEdge = null;
            INominalEdge matchingEdge = null;
            INominalEdge closestEdge = null;
            double closestDistance = double.MaxValue;

            foreach (INominalEdge edge in bendFace.Edges)
            {
                IEdge modelerEdge = edge.ModelerEdge;
                ILine line;
                // Edges shorter than fit tolerance, and edges that are not straight, cannot serve
                // as a bend reference.
                if (modelerEdge.Length < Accuracy.FitTolerance || !EdgeHelper.IsLinearEdge(modelerEdge, out line))
                    continue;

                // Only the edge midpoint is tested, after it has been moved into the flat frame.
                // An edge that touches the reference edge only at its ends is therefore not
                // counted as an exact match.
                Point3D point = unfoldTransform * modelerEdge.MidPoint;
                // An exact containment match stops the search right away, before the distance
                // fallback is updated for this edge.
                if (flatBendRefEdge.ContainsPoint(point))
                {
                    matchingEdge = edge;
                    break;
                }

                // Keep the closest edge as a fallback
                Vector offset = flatBendRefEdge.ModelerEdge.ProjectPoint(point).Point - point;
                if (offset.Magnitude < closestDistance)
                {
                    closestDistance = offset.Magnitude;
                    closestEdge = edge;
                }
            }

            if (matchingEdge != null)
                bendFaceRefNomEdge = matchingEdge;
            else if (closestEdge != null && closestDistance < Accuracy.FitTolerance)
                bendFaceRefNomEdge = closestEdge;

            if (bendFaceRefNomEdge == null)
                return false;

            return true;
        }

        #endregion

    }
}

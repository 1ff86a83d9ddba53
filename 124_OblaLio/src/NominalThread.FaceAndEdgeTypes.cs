/*
 * Answers geometric and topological questions about a thread feature and applies the thread to the
 * body it threads. Depth, offset, and face and edge index maps come straight from Definition. The
 * seed face and edge, and the threaded body, are resolved from stored monikers or from the thread
 * geometry candidates, then cached in fields read after CheckUpdate. DemandFace and DemandEdge
 * find or create nominal faces and edges by index, and TryGetFaceType and TryGetEdgeType read the
 * same maps back. ApplyThreadToReferenceNominalBody either imprints thread edges onto the host
 * body or subtracts the thread from it, records the resulting edge types in a caller-supplied
 * dictionary, and returns the work as a disposable stack.
 */
namespace OblaLio
{
    using OblaLio;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using System;
    using System.Collections.Generic;
    using System.Windows.Controls;

    public partial class NominalThread : NominalBody, INominalThread, INominalBody, IHasLayer, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasVisibility, IHasColor, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasFillStyle, IHasMaterial, IHasMasterColor, ISkipClip, IClip, IHasSuppressState, IDesignBody, IHasMoniker<IDesignBody>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, IBoundedSpatial, IBounded, ISpatial, IHasExtremePoints, IHasMoniker<INominalBody>, ITransformable, IScalable, IHasModificationLock, IHasMoniker<INominalThread>, IVersionedEvaluation, IHasLinkedVisibility, INominalThreadMaster, INominalBodyMaster
    {
        /// <summary>
        /// True exactly when Depth has a value, so a null depth always means the thread is not
        /// blind.
        /// </summary>
        public bool IsBlind
        {
            get
            {
                return this.Depth.HasValue;
            }
        }

        /// <summary>
        /// Only a strictly positive EffectiveOffset counts as inner, so zero and negative offsets
        /// are outer. This sign decides which face set each diameter getter measures.
        /// </summary>
        public bool IsInner
        {
            get
            {
                return this.EffectiveOffset > 0;
            }
        }

        public bool IsSatisfied
        {
            get
            {
                return this.Definition.IsSatisfied;
            }
        }

        /// <summary>
        /// Derived from IsBlind on every read, so setting Depth to null switches this to
        /// ThroughNext and any value switches it to Blind.
        /// </summary>
        public NominalThreadDepthType DepthType
        {
            get
            {
                if (this.IsBlind)
                {
                    return NominalThreadDepthType.Blind;
                }
                return NominalThreadDepthType.ThroughNext;
            }
        }

        /// <summary>
        /// Passes straight through to Definition, so assigning it also changes IsBlind, DepthType
        /// and the StartPointForDepth fallback.
        /// </summary>
        public double? Depth
        {
            get
            {
                return this.Definition.Depth;
            }
            set
            {
                this.Definition.Depth = value;
            }
        }

        /// <summary>
        /// Needs three things in turn: a seed face, the thread axis, and that face's radius about
        /// the axis. If any is missing it fails, otherwise the diameter is twice the radius, e.g.
        /// radius 4.5 gives 9.
        /// </summary>
        private bool TryGetSeedFaceDiameter(out double diameter)
        {
            IDesignFace lastSeedThreadedFace = this.LastSeedThreadedFace;
            if (lastSeedThreadedFace == null)
            {
                return TryGetHelper.Failed<double>(out diameter);
            }
            ILine axis;
            if (!NominalThreadHelper.TryGetThreadAxis(this, out axis))
            {
                return TryGetHelper.Failed<double>(out diameter);
            }
            double result;
            if (!NominalThreadGeometryHelper.TryGetFaceRadius(lastSeedThreadedFace, axis, out result))
            {
                return TryGetHelper.Failed<double>(out diameter);
            }
            diameter = 2 * result;
            return true;
        }

        /// <summary>
        /// Takes the largest radius over every face yielded by WalkAllThreadFaces and doubles it,
        /// failing when the helper finds no radius.
        /// </summary>
        private bool TryGetThreadDiameter(out double diameter)
        {
            double result;
            if (!NominalThreadGeometryHelper.TryGetMaximumFaceRadius<INominalFace>(NominalThreadHelper.WalkAllThreadFaces(this), (INominalThread)this, out result))
            {
                return TryGetHelper.Failed<double>(out diameter);
            }
            diameter = 2 * result;
            return true;
        }

        /// <summary>
        /// Same as TryGetThreadDiameter but measures only the faces from WalkPrimaryThreadedFaces.
        /// </summary>
        private bool TryGetThreadedDiameter(out double diameter)
        {
            double result;
            if (!NominalThreadGeometryHelper.TryGetMaximumFaceRadius<INominalFace>(NominalThreadHelper.WalkPrimaryThreadedFaces(this), (INominalThread)this, out result))
            {
                return TryGetHelper.Failed<double>(out diameter);
            }
            diameter = 2 * result;
            return true;
        }

        /// <summary>
        /// Inner threads take the outer diameter from all thread faces, outer threads from the
        /// primary threaded faces. TryGetInnerDiameter uses the opposite pairing, so the two never
        /// measure the same face set.
        /// </summary>
        public bool TryGetOuterDiameter(out double diameter)
        {
            if (this.IsInner)
            {
                return this.TryGetThreadDiameter(out diameter);
            }
            return this.TryGetThreadedDiameter(out diameter);
        }

        public bool TryGetInnerDiameter(out double diameter)
        {
            if (this.IsInner)
            {
                return this.TryGetThreadedDiameter(out diameter);
            }
            return this.TryGetThreadDiameter(out diameter);
        }

        public double EffectiveOffset
        {
            get
            {
                return this.Definition.EffectiveOffset;
            }
        }

        /// <summary>
        /// An explicit start point in Definition always wins. Otherwise a point is estimated only
        /// for blind threads with both a seed face and a seed edge. The estimate uses the outward
        /// axis, the inner flag, and the algorithm choice from UseNewStartPointEstimationAlgorithm.
        /// Through threads, missing seeds or a failed estimate give null.
        /// </summary>
        public Point3D? StartPointForDepth
        {
            get
            {
                Point3D? startPoint = this.Definition.StartPointForDepth;
                if (startPoint.HasValue)
                {
                    return startPoint;
                }
                if (this.IsBlind)
                {
                    INominalFace seedFace = this.LastSeedThreadedFace;
                    INominalEdge seedEdge = this.LastSeedThreadedEdge;
                    if (seedFace != null && seedEdge != null)
                    {
                        IFace face = seedFace.ModelerFace;
                        IEdge edge = seedEdge.ModelerEdge;
                        ILine outwardAxis = NominalThreadHelper.GetOutwardAxis(this);
                        Point3D originPoint;
                        if (NominalThreadGeometryHelper.TryGetThreadMeasurementOriginPointGuess(edge, face, outwardAxis, this.IsInner, NominalThreadHelper.UseNewStartPointEstimationAlgorithm(this), out originPoint))
                        {
                            return originPoint;
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Rebuilt on every read. References that are null, have no moniker, or whose moniker no
        /// longer resolves in the current context are skipped. The pair value is the reference's
        /// IsEnd flag, which stays null when unspecified and is read by
        /// GetLastSeedThreadedFaceAndEdge.
        /// </summary>
        public IList<KeyValuePair<IGeometric, bool?>> ThreadGeometryCandidates
        {
            get
            {
                LazyList<KeyValuePair<IGeometric, bool?>> candidates = default(LazyList<KeyValuePair<IGeometric, bool?>>);
                foreach (ThreadReferenceGeometry referenceGeometry in this.NominalThreadDef.ThreadGeometryCandidates)
                {
                    if (referenceGeometry != null && referenceGeometry.GeometricMoniker != null)
                    {
                        IGeometric geometric = referenceGeometry.GeometricMoniker.Resolve(base.Context);
                        if (geometric != null)
                        {
                            candidates.Add(new KeyValuePair<IGeometric, bool?>(geometric, referenceGeometry.IsEnd));
                        }
                    }
                }
                return candidates.List;
            }
        }

        /// <summary>
        /// Stored seed monikers are tried first and are used only if both the edge and the face
        /// resolve. Otherwise the candidates are scanned in order. An edge candidate wins if
        /// CanThreadEdge accepts it and supplies the face. A face candidate wins only with a known
        /// IsEnd flag and if CanThreadFace supplies the edge.
        /// </summary>
        private bool GetLastSeedThreadedFaceAndEdge(out INominalFace lastNomFace, out INominalEdge lastNomEdge)
        {
            lastNomFace = null;
            lastNomEdge = null;
            IMoniker<INominalEdge> edgeMoniker = this.NominalThreadDef.LastSeedThreadedEdge;
            if (edgeMoniker != null)
            {
                lastNomEdge = edgeMoniker.Resolve(base.Context);
            }
            IMoniker<INominalFace> faceMoniker = this.NominalThreadDef.LastSeedThreadedFace;
            if (faceMoniker != null)
            {
                lastNomFace = faceMoniker.Resolve(base.Context);
            }
            if (lastNomEdge != null && lastNomFace != null)
            {
                return true;
            }
            // Both outs are reassigned from each candidate, so a half-resolved pair from the
            // monikers above never survives into the result.
            foreach (KeyValuePair<IGeometric, bool?> candidate in this.ThreadGeometryCandidates)
            {
                IGeometric geometric = candidate.Key;
                lastNomFace = geometric as INominalFace;
                lastNomEdge = geometric as INominalEdge;
                bool? isEnd = candidate.Value;
                if (lastNomEdge != null && NominalThreadGeometryHelper.CanThreadEdge(lastNomEdge, out lastNomFace))
                {
                    return true;
                }
                if (lastNomFace != null && isEnd.HasValue && NominalThreadGeometryHelper.CanThreadFace(lastNomFace, isEnd.Value, out lastNomEdge))
                {
                    return true;
                }
            }
            // No candidate qualified, so both outs are reset before returning false.
            return TryGetHelper.Failed<INominalFace, INominalEdge>(out lastNomFace, out lastNomEdge);
        }

        /// <summary>
        /// The edge's parent body takes priority over the face's. Null is returned only when
        /// neither was resolved. The boolean result is not needed because the outs alone show what
        /// was found.
        /// </summary>
        private INominalBody GetLastThreadedBody()
        {
            INominalEdge lastNomEdge;
            INominalFace lastNomFace;
            this.GetLastSeedThreadedFaceAndEdge(out lastNomFace, out lastNomEdge);
            if (lastNomEdge != null)
            {
                return ((IEvaluation)lastNomEdge).GetParent<INominalBody>();
            }
            if (lastNomFace != null)
            {
                return ((IEvaluation)lastNomFace).GetParent<INominalBody>();
            }
            return null;
        }

        /// <summary>
        /// The cache is refilled only while the edge field is null, and each refill writes both the
        /// face and edge fields. If resolution fails, both stay null and every later read repeats
        /// the search.
        /// </summary>
        public INominalEdge LastSeedThreadedEdge
        {
            get
            {
                this.CheckUpdate();
                if (this.lastSeedThreadedEdge == null)
                {
                    this.GetLastSeedThreadedFaceAndEdge(out this.lastSeedThreadedFace, out this.lastSeedThreadedEdge);
                }
                return this.lastSeedThreadedEdge;
            }
        }

        /// <summary>
        /// Mirrors LastSeedThreadedEdge but keys the refill on the face field. Reading either
        /// property can therefore fill the other.
        /// </summary>
        public INominalFace LastSeedThreadedFace
        {
            get
            {
                this.CheckUpdate();
                if (this.lastSeedThreadedFace == null)
                {
                    this.GetLastSeedThreadedFaceAndEdge(out this.lastSeedThreadedFace, out this.lastSeedThreadedEdge);
                }
                return this.lastSeedThreadedFace;
            }
        }

        /// <summary>
        /// Walks the keys of ThreadedFaces, skipping null keys, so callers see only the faces that
        /// are present.
        /// </summary>
        public IEnumerable<INominalFace> WalkThreadedFaces
        {
            get
            {
                foreach (INominalFace nomFace in this.ThreadedFaces.Keys)
                {
                    if (nomFace != null)
                    {
                        yield return nomFace;
                    }
                }
            }
        }

        /// <summary>
        /// Deferred: GetLastThreadedBody runs only when enumeration starts. A known threaded body
        /// is the only result. Otherwise the parent body of each candidate is yielded, with the Set
        /// ensuring each distinct body appears once, in first-seen candidate order.
        /// </summary>
        private IEnumerable<INominalBody> WalkPotentiallyThreadedBodies
        {
            get
            {
                INominalBody lastBody = this.GetLastThreadedBody();
                if (lastBody != null)
                {
                    yield return lastBody;
                }
                else
                {
                    Set<INominalBody> nomBodies = new Set<INominalBody>();
                    foreach (KeyValuePair<IGeometric, bool?> candidate in this.ThreadGeometryCandidates)
                    {
                        if (candidate.Key != null)
                        {
                            INominalBody nomBody = ((IEvaluation)candidate.Key).GetParent<INominalBody>();
                            if (nomBody != null && !nomBodies.Contains(nomBody))
                            {
                                nomBodies.Add(nomBody);
                                yield return nomBody;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cached the same way as the seed properties, and recomputed on each read while the lookup
        /// keeps returning null.
        /// </summary>
        public INominalBody ThreadedBody
        {
            get
            {
                this.CheckUpdate();
                if (this.lastThreadedBody == null)
                {
                    this.lastThreadedBody = this.GetLastThreadedBody();
                }
                return this.lastThreadedBody;
            }
        }

        /// <summary>
        /// Looks the face up by its moniker in Definition.FaceIndices. It fails when the map or the
        /// face is null, or when the face was never registered. The face must implement
        /// IHasMoniker&lt;IEvaluation&gt; for the cast to succeed.
        /// </summary>
        public bool TryGetFaceType(IDesignFace desFace, out NominalThreadFaceType faceType)
        {
            IAssociation<IMoniker<IEvaluation>, NominalThreadFaceIndex> faceIndices = this.Definition.FaceIndices;
            if (faceIndices == null || desFace == null)
            {
                return TryGetHelper.Failed<NominalThreadFaceType>(out faceType);
            }
            NominalThreadFaceIndex faceIndex;
            if (faceIndices.TryGetValue(((IHasMoniker<IEvaluation>)desFace).Moniker, out faceIndex))
            {
                faceType = faceIndex.Type;
                return true;
            }
            return TryGetHelper.Failed<NominalThreadFaceType>(out faceType);
        }

        /// <summary>
        /// Find-or-create by index. A mapped index whose moniker resolves returns that face. A
        /// mapped but stale moniker gets a new face whose definition is rebound to the old
        /// ObjectId, so the existing map entry stays valid and the face is fetched back by that id.
        /// An unmapped index gets a new face added to the map. Unlike TryGetFaceType, a null map is
        /// not checked here.
        /// </summary>
        public INominalFace DemandFace(NominalThreadFaceIndex index)
        {
            IAssociation<IMoniker<IEvaluation>, NominalThreadFaceIndex> faceIndices = this.Definition.FaceIndices;
            IMoniker<IEvaluation> moniker;
            if (faceIndices.TryGetKey(index, out moniker))
            {
                IEvaluation evaluation = moniker.Resolve(base.Context);
                if (evaluation == null)
                {
                    // The stale-moniker path relies on the stored moniker being a BasicMoniker to
                    // recover its id.
                    BasicMoniker basicMoniker = (BasicMoniker)moniker;
                    ObjectId objectId = base.Context.Document.GetObjectId(basicMoniker.Id);
                    INominalFace replacementFace = NominalFace.Create(this);
                    base.Context.Document.ReplaceDefinitionId((IDefinition)replacementFace.Definition, objectId);
                    return (INominalFace)base.Context.GetEvaluation(objectId);
                }
                return (INominalFace)evaluation;
            }
            INominalFace nomFace = NominalFace.Create(this);
            faceIndices.Add(((IHasMoniker<IEvaluation>)nomFace).Moniker, index);
            return nomFace;
        }

        /// <summary>
        /// Edge counterpart of TryGetFaceType, reading Definition.EdgeIndices with the same null
        /// and unregistered failure cases.
        /// </summary>
        public bool TryGetEdgeType(IDesignEdge desEdge, out NominalThreadEdgeType edgeType)
        {
            IAssociation<IMoniker<IEvaluation>, NominalThreadEdgeIndex> edgeIndices = this.Definition.EdgeIndices;
            if (edgeIndices == null || desEdge == null)
            {
                return TryGetHelper.Failed<NominalThreadEdgeType>(out edgeType);
            }
            NominalThreadEdgeIndex edgeIndex;
            if (edgeIndices.TryGetValue(((IHasMoniker<IEvaluation>)desEdge).Moniker, out edgeIndex))
            {
                edgeType = edgeIndex.Type;
                return true;
            }
            return TryGetHelper.Failed<NominalThreadEdgeType>(out edgeType);
        }

        /// <summary>
        /// Edge counterpart of DemandFace: it resolves, rebinds a stale id to a new edge, or
        /// creates and registers a new edge for the index.
        /// </summary>
        public INominalEdge DemandEdge(NominalThreadEdgeIndex index)
        {
            IAssociation<IMoniker<IEvaluation>, NominalThreadEdgeIndex> edgeIndices = this.Definition.EdgeIndices;
            IMoniker<IEvaluation> moniker;
            if (edgeIndices.TryGetKey(index, out moniker))
            {
                IEvaluation evaluation = moniker.Resolve(base.Context);
                if (evaluation == null)
                {
                    BasicMoniker basicMoniker = (BasicMoniker)moniker;
                    ObjectId objectId = base.Context.Document.GetObjectId(basicMoniker.Id);
                    INominalEdge replacementEdge = NominalEdge.Create(this);
                    base.Context.Document.ReplaceDefinitionId((IDefinition)replacementEdge.Definition, objectId);
                    return (INominalEdge)base.Context.GetEvaluation(objectId);
                }
                return (INominalEdge)evaluation;
            }
            INominalEdge nomEdge = NominalEdge.Create(this);
            edgeIndices.Add(((IHasMoniker<IEvaluation>)nomEdge).Moniker, index);
            return nomEdge;
        }

        /// <summary>
        /// Convenience overload that discards the matched thread edge.
        /// </summary>
        private NominalThreadEdgeType GetOuterShellEdgeType(ITopology topy)
        {
            IEdge threadEdge;
            return this.GetOuterShellEdgeType(topy, out threadEdge);
        }

        /// <summary>
        /// Anything that is not an edge, has no coincident thread edge, or matches a thread edge
        /// with no registered type counts as OuterShellEdge. Null predicates let
        /// FindMatchingThreadEdge accept any face and edge.
        /// </summary>
        private NominalThreadEdgeType GetOuterShellEdgeType(ITopology topy, out IEdge threadEdge)
        {
            IEdge edge = topy as IEdge;
            threadEdge = null;
            if (edge == null)
            {
                return NominalThreadEdgeType.OuterShellEdge;
            }
            NominalThreadEdgeType edgeType;
            IDesignFace threadDesFace;
            IFace threadFace;
            IDesignEdge threadDesEdge;
            if (!this.FindMatchingThreadEdge(edge, null, null, out threadDesFace, out threadFace, out threadDesEdge, out threadEdge))
            {
                return NominalThreadEdgeType.OuterShellEdge;
            }
            if (this.TryGetEdgeType(threadDesEdge, out edgeType))
            {
                return edgeType;
            }
            return NominalThreadEdgeType.OuterShellEdge;
        }

        /// <summary>
        /// Edges are typed through their design edge, and unregistered or unmapped edges become
        /// ThreadOtherEdge. Any face yields ThreadSilhouetteEdge, and other topology yields
        /// ThreadOtherEdge.
        /// </summary>
        private NominalThreadEdgeType GetThreadEdgeType(ITopology topy)
        {
            IFace face = topy as IFace;
            IEdge edge = topy as IEdge;
            NominalThreadEdgeType edgeType;
            if (edge != null)
            {
                IDesignEdge desEdge = this.Form.GetDesignEdge(edge);
                if (!this.TryGetEdgeType(desEdge, out edgeType))
                {
                    edgeType = NominalThreadEdgeType.ThreadOtherEdge;
                }
            }
            else if (face != null)
            {
                edgeType = NominalThreadEdgeType.ThreadSilhouetteEdge;
            }
            else
            {
                edgeType = NominalThreadEdgeType.ThreadOtherEdge;
            }
            return edgeType;
        }

        /// <summary>
        /// Exactly these three edge types count as outer. All other values, including the
        /// silhouette and other-edge types, do not.
        /// </summary>
        private static bool IsOuterEdgeType(NominalThreadEdgeType type)
        {
            return type == NominalThreadEdgeType.ThreadCrestEdge
                || type == NominalThreadEdgeType.ThreadEndEdge
                || type == NominalThreadEdgeType.RunoutCrestEdge;
        }

        public ISolidBody DemandOuterShellBody()
        {
            return this.Definition.DemandOuterShellBody();
        }

        /// <summary>
        /// Pushed as an undo task by CutThreadFromReferenceNominalBody so disposing the stack drops
        /// the recorded cut faces.
        /// </summary>
        private void ClearThreadFacesCutIntoReferenceBodyCollection()
        {
            this.threadFacesCutIntoReferenceBody = null;
        }

        /// <summary>
        /// Also false for a null face or one missing from the face index map, since TryGetFaceType
        /// fails for those.
        /// </summary>
        private bool IsThreadDesignFace(IDesignFace desFace)
        {
            NominalThreadFaceType faceType;
            if (!this.TryGetFaceType(desFace, out faceType))
            {
                return false;
            }
            return faceType == NominalThreadFaceType.ThreadFace;
        }

        /// <summary>
        /// True only for a non-null edge bounded by exactly one face.
        /// </summary>
        private bool IsOneSidedEdge(IDesignEdge desEdge)
        {
            return desEdge != null && desEdge.Faces.Count == 1;
        }

        /// <summary>
        /// Two paths. A live edge of this thread's own body is matched topologically: its design
        /// edge must pass edgePredicate, then the first adjacent face with a design face passing
        /// facePredicate is taken. Any other curve is matched geometrically against each design
        /// edge of the thread that passes edgePredicate. The first face passing facePredicate is
        /// paired with it if the edge and the curve coincide. The first match wins.
        /// </summary>
        private bool FindMatchingThreadEdge(ITrimmedCurve inTrimCurve, Predicate<IDesignFace> facePredicate, Predicate<IDesignEdge> edgePredicate, out IDesignFace threadDesFace, out IFace threadFace, out IDesignEdge threadDesEdge, out IEdge threadEdge)
        {
            if (inTrimCurve == null)
            {
                return TryGetHelper.Failed<IDesignFace, IFace, IDesignEdge, IEdge>(out threadDesFace, out threadFace, out threadDesEdge, out threadEdge);
            }
            ISolidBody threadBody = this.Form.Body;
            IEdge inEdge = inTrimCurve as IEdge;
            // Deleted edges and edges of other bodies, such as the host body after a boolean, fall
            // through to the geometric search below.
            if (inEdge != null && !((ITopology)inEdge).IsDeleted && inEdge.Body == threadBody)
            {
                threadDesEdge = this.Form.GetDesignEdge(inEdge);
                if (edgePredicate != null && !edgePredicate(threadDesEdge))
                {
                    // threadDesEdge was set above, so the failure helper is needed to reset it
                    // along with the other outs.
                    return TryGetHelper.Failed<IDesignFace, IFace, IDesignEdge, IEdge>(out threadDesFace, out threadFace, out threadDesEdge, out threadEdge);
                }
                foreach (IFace face in inEdge.Faces)
                {
                    IDesignFace desFace = this.Form.GetDesignFace(face);
                    if (desFace != null)
                    {
                        if (facePredicate == null || facePredicate(desFace))
                        {
                            threadEdge = inEdge;
                            threadFace = face;
                            threadDesFace = desFace;
                            return true;
                        }
                    }
                }
            }
            else
            {
                ICurve curve = inTrimCurve.Curve;
                foreach (IDesignEdge desEdge in this.GetChildren<IDesignEdge>())
                {
                    if (edgePredicate == null || edgePredicate(desEdge))
                    {
                        foreach (IDesignFace desFace in desEdge.Faces)
                        {
                            if (facePredicate == null || facePredicate(desFace))
                            {
                                IEdge modelerEdge = desEdge.ModelerEdge;
                                if (!GeometryComparisonHelper.CoincidentForms((IHasGeometry)curve, (IHasGeometry)modelerEdge))
                                {
                                    // Coincidence depends only on the edge, so checking its other
                                    // faces would give the same answer; the search moves on to the
                                    // next design edge.
                                    break;
                                }
                                threadDesFace = desFace;
                                threadFace = desFace.ModelerFace;
                                threadEdge = modelerEdge;
                                threadDesEdge = desEdge;
                                return true;
                            }
                        }
                    }
                }
            }
            return TryGetHelper.Failed<IDesignFace, IFace, IDesignEdge, IEdge>(out threadDesFace, out threadFace, out threadDesEdge, out threadEdge);
        }

        /// <summary>
        /// Marks the thread on the host body once and returns an undo stack; null means nothing was
        /// changed. ASME simplified (ANSI) always imprints edges. Other standards imprint unless the boolean display
        /// option is on and the thread is outer, in which case the thread is cut out of the host
        /// body.
        /// </summary>
        public IDisposable ApplyThreadToReferenceNominalBody(ModelerTransaction transaction, ThreadDisplayStandard std, IDictionary<IEdge, NominalThreadEdgeType> edgeTypeDict)
        {
            ThreadBodyImprintState newState;
            switch (std)
            {
                case ThreadDisplayStandard.AsmeSimplified:
                    newState = ThreadBodyImprintState.Imprinted;
                    break;
                default:
                    if (IncubatorOptions.IsoThreadDisplayWithBooleans)
                    {
                        if (this.IsInner)
                        {
                            newState = ThreadBodyImprintState.Imprinted;
                        }
                        else
                        {
                            newState = ThreadBodyImprintState.Cutout;
                        }
                    }
                    else
                    {
                        newState = ThreadBodyImprintState.Imprinted;
                    }
                    break;
            }
            // Only a thread that is still NotImprinted is changed. Asking for the current state
            // returns null, and so does asking to switch an already imprinted or cut-out thread to
            // the other state.
            ThreadBodyImprintState currentState = (ThreadBodyImprintState)this.threadBodyImprintState;
            if (currentState == newState)
            {
                return null;
            }
            if (currentState != ThreadBodyImprintState.NotImprinted)
            {
                return null;
            }
            ISolidBody threadBody = this.Form.Body;
            // A missing or empty thread body, or no resolvable threaded body, leaves everything
            // untouched and returns null.
            if (threadBody == null || ((IBodyInternal)threadBody).IsEmpty)
            {
                return null;
            }
            INominalBody threadedNomBody = this.ThreadedBody;
            if (threadedNomBody == null)
            {
                return null;
            }
            DisposableStack stack = new DisposableStack();
            if (transaction == null)
            {
                // When the caller supplies no transaction, one is created here and owned by the
                // returned stack.
                stack.Push(new IDisposable[] { new ModelerTransaction() });
            }
            switch (newState)
            {
                case ThreadBodyImprintState.Imprinted:
                    this.ImprintOuterEdgesOnReferenceNominalBody(stack, threadedNomBody, edgeTypeDict);
                    break;
                case ThreadBodyImprintState.Cutout:
                    this.CutThreadFromReferenceNominalBody(stack, threadedNomBody, edgeTypeDict);
                    break;
                case ThreadBodyImprintState.NotImprinted:
                    break;
            }
            // The new state is recorded through a SetEnumValue pushed last, so the stack carries
            // the state change together with the geometry work.
            stack.Push(new IDisposable[] { new SetEnumValue<ThreadBodyImprintState>(this.threadBodyImprintState, newState) });
            return stack;
        }

        /// <summary>
        /// Copies the thread body while tracking faces, fuses a copy of the outer shell into it,
        /// and subtracts the union from the host body. Open host bodies are accepted. A failed fuse
        /// or boolean returns early without recording cut faces or edge types. Both copies are
        /// disposed once the boolean is done.
        /// </summary>
        private void CutThreadFromReferenceNominalBody(DisposableStack stack, INominalBody threadedNomBody, IDictionary<IEdge, NominalThreadEdgeType> edgeTypeDict)
        {
            ISolidBody outerShellBody = this.OuterShellBody;
            if (outerShellBody == null)
            {
                return;
            }
            ISolidBody threadBody = this.Form.Body;
            ISolidBody threadedBody = threadedNomBody.Form.Body;
            FaceReplacementTracker tracker = new FaceReplacementTracker(((IBodyWithFacesInternal)threadBody).Faces);
            using (ISolidBody threadBodyCopy = threadBody.Copy(tracker))
            {
                using (ISolidBody outerShellCopy = outerShellBody.Copy(null))
                {
                    if (!threadBodyCopy.Fuse(new ISolidBody[] { outerShellCopy }, true, true, true, tracker, null))
                    {
                        return;
                    }
                    BooleanOperation operation = BooleanOperation.Subtract;
                    BooleanOptions options = new BooleanOptions();
                    options.AllowDisjoint = NominalBody.GetAllowDisjoint(operation);
                    if (!((IBodyWithFacesInternal)threadedBody).IsClosedBody)
                    {
                        options.AcceptOpenBody = true;
                    }
                    if (!threadedBody.Boolean(threadBodyCopy, operation, options, tracker, null))
                    {
                        return;
                    }
                }
            }
            Set<IFace> cutFaces = new Set<IFace>();
            // Host faces that the tracker maps back to thread-body faces are the faces the cut
            // created, and they are collected as cut faces.
            foreach (IFace face in ((IBodyWithFacesInternal)threadedBody).Faces)
            {
                IList<IFace> originals;
                if (tracker.TryGetOriginalItems(face, out originals))
                {
                    cutFaces.Add(face);
                }
                foreach (IEdge edge in face.Edges)
                {
                    if (!edgeTypeDict.ContainsKey(edge))
                    {
                        IDesignFace matchDesFace;
                        IFace matchFace;
                        IDesignEdge matchDesEdge;
                        IEdge matchEdge;
                        NominalThreadEdgeType edgeType;
                        // Host edges already typed are kept. Others take the registered type of a
                        // coincident thread edge, restricted to thread faces that the current host
                        // face came from. For host faces with no originals the predicate is always
                        // false, so their edges stay untyped.
                        if (this.FindMatchingThreadEdge(edge, thisDesFace => originals != null && originals.Contains(thisDesFace.ModelerFace), null, out matchDesFace, out matchFace, out matchDesEdge, out matchEdge) && this.TryGetEdgeType(matchDesEdge, out edgeType))
                        {
                            edgeTypeDict[edge] = edgeType;
                        }
                    }
                }
            }
            this.threadFacesCutIntoReferenceBody = cutFaces;
            // Disposing the stack runs the clearing task, so the stored cut-face set lasts only as
            // long as the stack is held.
            stack.Push(new IDisposable[] { new DisposableTask(new Task(this.ClearThreadFacesCutIntoReferenceBodyCollection)) });
        }

        /// <summary>
        /// Imprints in two passes: edges from ThreadFace faces are labelled ThreadEndEdge, then
        /// edges from EndFace faces ThreadCrestEdge. An edge produced by both passes keeps the
        /// second label because the dictionary entry is overwritten.
        /// </summary>
        private void ImprintOuterEdgesOnReferenceNominalBody(DisposableStack stack, INominalBody threadedNomBody, IDictionary<IEdge, NominalThreadEdgeType> edgeTypeDict)
        {
            ISolidBody threadedBody = threadedNomBody.Form.Body;
            ISolidBody threadBody = this.Form.Body;
            ICollection<IFace> threadFaces, crestFaces;
            this.SeparateThreadAndCrestFaces(stack, out threadFaces, out crestFaces);
            this.DoImprintEdgesOnThreadedBody(threadedBody, threadBody, threadFaces, NominalThreadEdgeType.ThreadEndEdge, edgeTypeDict);
            this.DoImprintEdgesOnThreadedBody(threadedBody, threadBody, crestFaces, NominalThreadEdgeType.ThreadCrestEdge, edgeTypeDict);
        }

        /// <summary>
        /// True as soon as one adjacent face covers a full period.
        /// </summary>
        private static bool IsFaceFullPeriod(IEdge edge)
        {
            foreach (IFace face in edge.Faces)
            {
                if (IsFullPeriod(face))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A face counts only if both parameterizations exist, at least one is periodic, and every
        /// periodic direction's UV interval spans a whole period. A complete cylinder passes, a
        /// half cylinder fails on its periodic direction, and a plane fails because nothing is
        /// periodic.
        /// </summary>
        private static bool IsFullPeriod(IFace face)
        {
            if (face == null)
            {
                return false;
            }
            ISurface surface = face.Surface;
            bool isPeriodic = false;
            BoxUV boxUV = face.BoxUV;
            foreach (int direction in new int[] { 0, 1 })
            {
                IParameterization parameterization = direction == 0 ? surface.ParameterizationU : surface.ParameterizationV;
                if (parameterization == null)
                {
                    return false;
                }
                if (parameterization.IsPeriodic)
                {
                    isPeriodic = true;
                    if (!parameterization.IsFullPeriod(direction == 0 ? boxUV.IntervalU : boxUV.IntervalV))
                    {
                        return false;
                    }
                }
            }
            return isPeriodic;
        }

        /// <summary>
        /// Only child faces with a modeler face and a registered type are sorted. ThreadFace goes
        /// to threadFaces, EndFace to crestFaces, and every other type is dropped.
        /// </summary>
        private void SeparateThreadAndCrestFaces(DisposableStack stack, out ICollection<IFace> threadFaces, out ICollection<IFace> crestFaces)
        {
            threadFaces = new List<IFace>();
            crestFaces = new List<IFace>();
            foreach (IDesignFace desFace in this.GetChildren<IDesignFace>())
            {
                IFace face = desFace.ModelerFace;
                NominalThreadFaceType faceType;
                if (face != null && this.TryGetFaceType(desFace, out faceType))
                {
                    if (faceType != NominalThreadFaceType.ThreadFace)
                    {
                        if (faceType == NominalThreadFaceType.EndFace)
                        {
                            crestFaces.Add(face);
                        }
                    }
                    else
                    {
                        threadFaces.Add(face);
                    }
                }
            }
        }

        /// <summary>
        /// Imprints the given thread-body faces onto every face of the host body and labels each
        /// non-null imprinted edge with edgeType, overwriting earlier entries. A null result
        /// collection adds nothing.
        /// </summary>
        private void DoImprintEdgesOnThreadedBody(ISolidBody threadedBody, ISolidBody threadBody, ICollection<IFace> threadFaces, NominalThreadEdgeType edgeType, IDictionary<IEdge, NominalThreadEdgeType> edgeTypeDict)
        {
            ICollection<IImprintFaceResult> imprintResults = ((IBodyWithFacesInternal)threadedBody).ImprintFaces(((IBodyWithFacesInternal)threadedBody).Faces, threadBody, threadFaces, null);
            if (imprintResults != null)
            {
                foreach (IImprintFaceResult imprintResult in imprintResults)
                {
                    if (imprintResult != null)
                    {
                        IEdge imprintedEdge = imprintResult.ImprintedEdge;
                        if (imprintedEdge != null)
                        {
                            edgeTypeDict[imprintedEdge] = edgeType;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A thread is its own master, so the master is always this instance.
        /// </summary>
        public INominalThreadMaster GetMaster()
        {
            return this;
        }

        /// <summary>
        /// The transform to the master is always the identity because the master is this instance.
        /// </summary>
        public INominalThreadMaster GetMaster(out Matrix trans)
        {
            trans = Matrix.Identity;
            return this;
        }

        public ISolidBody OuterShellBody
        {
            get
            {
                return this.Definition.OuterShellBody;
            }
        }

        /// <summary>
        /// Supplied as a delegate so the wrapper below reads Definition.ThreadedFaces on demand.
        /// </summary>
        private IDictionary<IMoniker<INominalFace>, BoxUV> GetThreadedFacesDictionaryFromDef()
        {
            return this.Definition.ThreadedFaces;
        }

        /// <summary>
        /// Created once, on first read, and then reused. It presents the definition's moniker-keyed
        /// map as faces resolved in this context.
        /// </summary>
        public IDictionary<INominalFace, BoxUV> ThreadedFaces
        {
            get
            {
                if (this.threadedFacesDict == null)
                {
                    this.threadedFacesDict = new EvaluationDictionary<INominalFace, BoxUV>(base.Context, new GetValue<IDictionary<IMoniker<INominalFace>, BoxUV>>(this.GetThreadedFacesDictionaryFromDef));
                }
                return this.threadedFacesDict;
            }
        }

        /// <summary>
        /// Holds a single face, read through OppositeFace and never changed after construction.
        /// </summary>
        private struct OriginalOppositeFaces
        {
            private IFace oppositeFace;

            public OriginalOppositeFaces(IFace oppositeFace)
            {
                this.oppositeFace = oppositeFace;
            }

            public IFace OppositeFace
            {
                get
                {
                    return this.oppositeFace;
                }
            }
        }

        /// <summary>
        /// Equality uses GeometryComparisonHelper.EquivalentForms, while the hash uses only the
        /// curve type, so all curves of one type share a bucket. A null curve hashes to 0. The
        /// private constructor leaves Singleton as the only source of instances.
        /// </summary>
        [Serializable]
        private class EquivalentCurveComparer : IEqualityComparer<ICurve>
        {
            private EquivalentCurveComparer()
            {
            }

            public static NominalThread.EquivalentCurveComparer Instance
            {
                get
                {
                    return Singleton<NominalThread.EquivalentCurveComparer>.Instance;
                }
            }

            public bool Equals(ICurve x, ICurve y)
            {
                return GeometryComparisonHelper.EquivalentForms(x, y);
            }

            public int GetHashCode(ICurve obj)
            {
                if (obj == null)
                {
                    return 0;
                }
                return TrimmedCurve.GetCurveType(obj).GetHashCode();
            }
        }

        /// <summary>
        /// Labels edges with indices built from BasicIndex plus a running fragment number, passing
        /// the thread and the supplied edge list to DoLabelEdge. BasicIndex starts null until a
        /// caller sets it.
        /// </summary>
        private class EdgeLabeler
        {
            private readonly INominalThread nomThread;
            private readonly IList<INominalEdge> oldNomFaces;
            private NominalThreadEdgeIndex basicIndex;

            public EdgeLabeler(INominalThread nomThread, IList<INominalEdge> oldNomFaces)
            {
                this.nomThread = nomThread;
                this.oldNomFaces = oldNomFaces;
                this.basicIndex = null;
            }

            public NominalThreadEdgeIndex BasicIndex
            {
                get
                {
                    return this.basicIndex;
                }
                set
                {
                    this.basicIndex = value;
                }
            }

            /// <summary>
            /// Uses the caller's counter and then increments it. Three calls starting from 0
            /// produce fragments 0, 1 and 2 and leave the counter at 3.
            /// </summary>
            public void DoLabel(IEdge edge, ref int fragmentIndex)
            {
                NominalThread.DoLabelEdge(this.nomThread, edge, new NominalThreadEdgeIndex(this.basicIndex, fragmentIndex++), this.oldNomFaces);
            }
        }
    }
}

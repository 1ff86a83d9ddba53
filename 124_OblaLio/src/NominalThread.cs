/*
 * Builds a thread feature on a part and produces the view-dependent curves that draw it. Create
 * checks its inputs, builds a definition from the seed edge's moniker, evaluates it in the part's
 * context, labels the new geometry and raises a one-time event. GetDisplayCurves renders either
 * the outer shell body or the thread's form body as wires for the given view and classifies each
 * rendered piece by edge type. It cuts root-edge circles according to the display standard. For
 * external threads under some standards, it then moves visible pieces onto the outer shell faces.
 * Two lists, the display curves and a flag per curve, stay aligned index for index through every
 * step that adds, removes or replaces entries.
 */
using System;
using System.Collections.Generic;

using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using Microsoft.Win32;

namespace OblaLio
{
    public partial class NominalThread : NominalBody, INominalThread, INominalThreadMaster
    {
        #region Member Fields

        /// <summary>
        /// CheckUpdate asks this object to refresh the thread's cached data.
        /// </summary>
        private CachedDataState cachedDataState;
        /// <summary>
        /// Re-entry depth for CheckUpdate; while it is above zero, a nested CheckUpdate call
        /// returns without doing anything.
        /// </summary>
        private int level = 0;
        /// <summary>
        /// Shared by every thread instance; it becomes true only after ThreadFirstEncountered has
        /// been raised to at least one subscriber.
        /// </summary>
        private static bool threadLogged = false;

        /// <summary>
        /// GetDisplayCurves reads this: Cutout draws the outer shell body, and any other state
        /// draws the thread's form body.
        /// </summary>
        private readonly EnumValue<ThreadBodyImprintState> threadBodyImprintState = ThreadBodyImprintState.NotImprinted;

        /// <summary>
        /// Results from the last threading pass; Update sets all three back to null after the base
        /// update.
        /// </summary>
        private INominalEdge lastSeedThreadedEdge = null;
        private INominalFace lastSeedThreadedFace = null;
        private INominalBody lastThreadedBody = null;
        private ICollection<IFace> threadFacesCutIntoReferenceBody;

        /// <summary>
        /// A public static delegate field, not an event, so any code can assign or invoke it
        /// directly.
        /// </summary>
        public static EventHandler<SubjectEventArgs<Exception>> ThreadUpdateException;

        private EvaluationDictionary<INominalFace, BoxUV> threadedFacesDict;

        #endregion

        #region NominalThreadDef Extension Points

        /// <summary>
        /// Create does not call this constructor; it gets instances by evaluating a
        /// NominalThreadDef.
        /// </summary>
        protected internal NominalThread(IEvalContext context, INominalThreadDef def)
            : base(context, def)
        {
        }

        #endregion

        /// <summary>
        /// Same as the full overload, with LabelOptions.LabelAll.
        /// </summary>
        public static INominalThread Create(IPart parent, INominalEdge seedEdge, double? depth, NominalThreadSizeChoice sizeChoice, ISolidBody body)
        {
            return Create(parent, seedEdge, depth, sizeChoice, body, LabelOptions.LabelAll);
        }
        /// <summary>
        /// Steps run in order: argument checks, a same-part check, base pre-creation, moniker,
        /// definition, evaluation, labelling and the first-thread event. A null parent, body or
        /// seed edge throws before any state changes.
        /// </summary>
        public static INominalThread Create(IPart parent, INominalEdge seedEdge, double? depth, NominalThreadSizeChoice sizeChoice, ISolidBody body, LabelOptions options)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("body", body);
            Argument.IsNotNull("seedEdge", seedEdge);
            // Compares the seed edge's owning part with parent by reference; an edge from any
            // other part throws UnexpectedCaseException.
            if (seedEdge.GetParent<IPart>() != parent)
            {
                throw Error.UnexpectedCaseException("seed edge did not belong to same part as the parent");
            }
            PreCreateNominalBody(parent, body);

            // The seed edge must implement IHasMoniker<IGeometric>, or the cast throws
            // InvalidCastException; the moniker is resolved relative to the parent's context.
            IMoniker<IGeometric> seedEdgeMoniker = ((IHasMoniker<IGeometric>)seedEdge).GetTargetMoniker(parent.Context);

            INominalThreadDef def = new NominalThreadDef(parent.Definition, seedEdgeMoniker, depth, sizeChoice, body);
            // Evaluating the definition in the parent's context returns the live thread object
            // that is labelled and returned.
            INominalThread nominal = def.GetEvaluation(parent.Context);
            LabelNewBodyGeometry(nominal, body, options);
            // Raises ThreadFirstEncountered only if no earlier call has already raised it.
            LogThreadFirstEncountered();
            return nominal;
        }

        /// <summary>
        /// Moniker relative to the caller's context; the Moniker property below uses this object's
        /// own Context.
        /// </summary>
        public IMoniker<INominalThread> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<INominalThread>(sourceContext);
        }

        public IMoniker<INominalThread> Moniker
        {
            get { return GetMoniker<INominalThread>(Context); }
        }

        /// <summary>
        /// Hides the base property; the cast throws if the base definition is not an
        /// INominalThreadDef.
        /// </summary>
        public new INominalThreadDef Definition
        {
            get { return (INominalThreadDef)base.Definition; }
        }

        public new IPart Parent
        {
            get { return base.Parent; }
            set { base.Parent = value; }
        }

        /// <summary>
        /// The counter goes up before the refresh and comes down in finally, so it returns to zero
        /// even when the refresh throws. Example: an outer call moves level from 0 to 1, a nested
        /// call during the refresh sees 1 and skips, and the outer call restores 0.
        /// </summary>
        protected void CheckUpdate()
        {
            if (level <= 0)
            {
                level++;
                try
                {
                    cachedDataState.CheckUpdate(this);
                }
                finally
                {
                    level--;
                }
            }
        }

        /// <summary>
        /// Adds the update state of each potentially threaded body to this thread's state, skipping
        /// null entries and this object. Changes to those bodies are then recorded with the thread.
        /// Because this method is declared new, a call made through a base-type reference runs the
        /// base version instead.
        /// </summary>
        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            IEnumerable<INominalBody> enumerable = WalkPotentiallyThreadedBodies;
            foreach (INominalBody body in enumerable)
            {
                if (body != null && body != this)
                {
                    state.AddState(body.UpdateState);
                }
            }
        }

        /// <summary>
        /// Declared new, so only calls made through a NominalThread reference reach this version
        /// and clear the three cached results.
        /// </summary>
        public new void Update()
        {
            base.Update();
            this.lastSeedThreadedEdge = null;
            this.lastSeedThreadedFace = null;
            this.lastThreadedBody = null;
        }

        /// <summary>
        /// The instance must be an ITransformInstance, or the cast throws InvalidCastException.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new NominalThreadOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Read from the definition, which must implement IVersionedDefinition.
        /// </summary>
        public BuildVersion.MajorReleaseVersions CreatedInVersion
        {
            get
            {
                return ((IVersionedDefinition)this.Definition).CreatedInVersion;
            }
        }

        public static event EventHandler ThreadFirstEncountered;

        /// <summary>
        /// Copies the handler to a local before the null check, so an unsubscribe between the check
        /// and the call cannot leave it null. The flag is set only after a handler runs, so calls
        /// made with no subscriber leave the event still pending.
        /// </summary>
        internal static void LogThreadFirstEncountered()
        {
            if (threadLogged)
            {
                return;
            }
            EventHandler threadFirst = ThreadFirstEncountered;
            if (threadFirst != null)
            {
                threadFirst(null, EventArgs.Empty);
                threadLogged = true;
            }
        }

        /// <summary>
        /// result and selfHiddenFlags grow together, one flag per display curve. shiftOnlyCurves
        /// collects outer-shell end pieces that are only added during the shell-face shift.
        /// </summary>
        public ICollection<NominalThreadEdgeDisplay> GetDisplayCurves(Matrix viewTransform, ThreadDisplayStandard std, bool includeOuter)
        {
            List<NominalThreadEdgeDisplay> result = new List<NominalThreadEdgeDisplay>();
            List<bool> selfHiddenFlags = new List<bool>();
            List<NominalThreadEdgeDisplay> shiftOnlyCurves = new List<NominalThreadEdgeDisplay>();

            Matrix viewInv = viewTransform.Inverse;
            // The view's Z axis mapped back into model space; later steps test the thread axis and
            // shift curves against it.
            Direction dirZ = viewInv * Direction.DirZ;
            // A cut-out body is drawn from its outer shell, with edges classified by
            // GetOuterShellEdgeType; otherwise the form body is classified by GetThreadEdgeType.
            if (this.threadBodyImprintState.Value == ThreadBodyImprintState.Cutout)
            {
                this.GetDisplayCurvesOfBody(OuterShellBody, viewTransform, dirZ, viewInv, std, includeOuter, GetOuterShellEdgeType, result, selfHiddenFlags, shiftOnlyCurves);
            }
            else
            {
                this.GetDisplayCurvesOfBody(this.Form.Body, viewTransform, dirZ, viewInv, std, includeOuter, GetThreadEdgeType, result, selfHiddenFlags, shiftOnlyCurves);
            }

            // True only for external threads under the Isometric or Concepts standards, and never
            // when IsoThreadDisplayWithBooleans is set.
            if (this.ShouldShiftInternalEdgesToShellFaces(std))
            {
                this.ShiftInternalEdgesToShellFaces(result, selfHiddenFlags, shiftOnlyCurves, viewTransform, dirZ);
            }

            return result;
        }

        /// <summary>
        /// Two paths, chosen by modeler support. The extended path makes one wire rendering of body
        /// and adds every rendered piece. The fallback adds this thread's child edges and then the
        /// silhouettes of this.Form.Body, whatever body was passed.
        /// </summary>
        private void GetDisplayCurvesOfBody(ISolidBody body, Matrix viewTransform, Direction dirZ, Matrix viewTransformInv, ThreadDisplayStandard std, bool includeOuter, GetValue<ITopology, NominalThreadEdgeType> getEdgeType, List<NominalThreadEdgeDisplay> curves, List<bool> selfHiddenFlags, List<NominalThreadEdgeDisplay> shiftCurves)
        {
            // A null body adds nothing, leaving all three lists unchanged.
            if (body == null)
            {
                return;
            }
            // The two calls below differ only in rendering mode: Isometric when
            // IsoThreadDisplayWithBooleans is set, ExtendedIsometric otherwise.
            if (DefaultModeler.Modeler.SupportsExtendedWireRendering)
            {
                List<BodyWithTransformation> bodies = new List<BodyWithTransformation>();
                BodyWithTransformation bodyAndTrans = new BodyWithTransformation(body);
                bodies.Add(bodyAndTrans);

                if (IncubatorOptions.IsoThreadDisplayWithBooleans)
                {
                    DefaultModeler.Modeler.CreateWire(RenderingMode.Isometric, 0, viewTransform, false, true, false, null, bodies, out _);
                }
                else
                {
                    DefaultModeler.Modeler.CreateWire(RenderingMode.ExtendedIsometric, 0, viewTransform, false, true, false, null, bodies, out _);
                }

                AddAllRenderingCurves(bodyAndTrans, viewTransform, dirZ, viewTransformInv, std,
                                      includeOuter, getEdgeType,
                                      curves, selfHiddenFlags);

                // End pieces are collected for shifting only when the boolean option is off,
                // shifting applies to this standard, and outer edges are excluded from the main
                // pass.
                if (!IncubatorOptions.IsoThreadDisplayWithBooleans
                    && this.ShouldShiftInternalEdgesToShellFaces(std)
                    && !includeOuter)
                {
                    this.CollectOuterShellEdgesToShiftForward(bodyAndTrans, viewTransform, dirZ, viewTransformInv, std,
                        includeOuter, getEdgeType, shiftCurves);
                }    
            }
            else
            {
                // Child edges without a modeler edge, or whose modeler edge is deleted, are
                // skipped.
                foreach (INominalEdge nominalEdge in this.GetChildren<INominalEdge>())
                {
                    IEdge modelerEdge = nominalEdge.ModelerEdge;
                    if (modelerEdge == null || modelerEdge.IsDeleted)
                    {
                        continue;
                    }
                    NominalThreadEdgeType edgeType;
                    // An edge with no known type is treated as ThreadOtherEdge.
                    if (!TryGetEdgeType(nominalEdge, out edgeType))
                    {
                        edgeType = NominalThreadEdgeType.ThreadOtherEdge;
                    }

                    // Outer-type edges are drawn only when includeOuter is true; AddOneCurve makes
                    // the same check again.
                    if (includeOuter || !IsOuterEdgeType(edgeType))
                    {
                        // The edge's curve trimmed to the edge's own interval. It is passed both
                        // as the piece and as its original.
                        ITrimmedCurve modelerEdgeCurve = new TrimmedCurve(modelerEdge.Curve, modelerEdge.Interval);
                        AddOneCurve(modelerEdgeCurve, true, viewTransform, std, viewTransformInv, dirZ, edgeType,
                            modelerEdgeCurve, includeOuter,
                            curves, selfHiddenFlags);
                    }
                }

                // The silhouette wire is made while the Isometric partition is set; the using
                // block restores the previous partition when it ends.
                using (new SetPartition(Partition.Isometric))
                {
                    BodyWithTransformation threadBodyAndTrans = new BodyWithTransformation(this.Form.Body);
                    DefaultModeler.Modeler.CreateWire(RenderingMode.Silhouette, viewTransform, new BodyWithTransformation[] { threadBodyAndTrans });

                    IWireRendering wireRendering = threadBodyAndTrans.WireRendering;
                    if (wireRendering != null)
                    {
                        foreach (var pair in wireRendering.WireRendering)
                        {
                            // Silhouettes have no source edge, so the original is null and
                            // AddOneCurve uses each piece as its own original.
                            foreach (ITrimmedCurve trimCurve in WalkRenderingTrimCurves(pair, null))
                                AddOneCurve(trimCurve, true, viewTransform, std, viewTransformInv, dirZ, NominalThreadEdgeType.ThreadSilhouetteEdge, null /*it's a silhouette*/, includeOuter, curves, selfHiddenFlags);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each extended rendering, the edge type comes from getEdgeType on its topology. The
        /// topology counts as an edge only when it is an IEdge, and null otherwise. Each walked
        /// trim piece is passed to AddOneCurve. If there is no wire rendering, nothing is added.
        /// </summary>
        private void AddAllRenderingCurves(BodyWithTransformation threadBodyAndTrans, Matrix viewTransform, Direction dirZ, Matrix viewTransformInv, ThreadDisplayStandard std, bool includeOuter,
                                           GetValue<ITopology, NominalThreadEdgeType> getEdgeType,
                                           List<NominalThreadEdgeDisplay> curves, List<bool> selfHiddenFlags)
        {
            ICollection<ExtendedWireRendering> renderings = threadBodyAndTrans.WireRendering?.ExtendedWireRenderings;
            if (renderings == null)
            {
                return;
            }
            foreach (ExtendedWireRendering rendering in renderings)
            {
                ITopology topology = rendering.Topology;
                NominalThreadEdgeType edgeType = getEdgeType(topology);
                IEdge topologyEdge = topology as IEdge;
                // True when any visibility bit is set; AddOneCurve stores this value as the
                // piece's entry in selfHiddenFlags.
                bool renderingIsVisible = (rendering.Visibility & Visibility.Any) != 0;

                foreach (ITrimmedCurve trimCurve in WalkRenderingTrimCurves(new KeyValuePair<Point3D[], ITrimmedCurve>(rendering.Polyline, rendering.Segment), topologyEdge))
                {
                    AddOneCurve(trimCurve, renderingIsVisible, viewTransform, std, viewTransformInv, dirZ, edgeType,
                        topologyEdge /*it could be a silhouette also*/, includeOuter,
                        curves, selfHiddenFlags);
                }
            }
        }        

        /// <summary>
        /// Collect outer shell edges that should be transformed to screen space and
        /// shifted forward first, prior to the cull algorithm. This ensures that these end edges
        /// aren't cut out by the cull algorithm.
        /// </summary>
        private void CollectOuterShellEdgesToShiftForward(BodyWithTransformation threadBodyAndTrans, Matrix viewTransform, Direction dirZ, Matrix viewTransformInv, ThreadDisplayStandard std, bool includeOuter,
                                                          GetValue<ITopology, NominalThreadEdgeType> getEdgeType,
                                                          List<NominalThreadEdgeDisplay> shiftCurves)
        {
            // Inner threads are skipped, matching ShouldShiftInternalEdgesToShellFaces, which is
            // false for them.
            if (IsInner)
            {
                return;
            }
            ILine threadAxis;
            if (!NominalThreadHelper.TryGetThreadAxis(this, out threadAxis))
            {
                threadAxis = null;
            }
            ISolidBody outerBody = OuterShellBody;

            if (threadAxis == null || outerBody == null || outerBody.IsEmpty)
            {
                return;
            }

            Direction axisDir = threadAxis.Direction;
            // With the axis parallel to the view, end circles project as full circles; with it
            // perpendicular, they project as lines. In both cases nothing is collected.
            if (axisDir.IsParallelTo(dirZ) || axisDir.IsPerpendicularTo(dirZ))
            {
                return;
            }

            var renderings = threadBodyAndTrans.WireRendering?.ExtendedWireRenderings;
            if(renderings == null)
            {
                return;
            }

            // gather self-hidden rendering ends
            MultiValueDictionary<IEdge, KeyValuePair<Point3D[], ITrimmedCurve>> selfHiddenEndWires = new MultiValueDictionary<IEdge, KeyValuePair<Point3D[], ITrimmedCurve>>();
            // Keeps the rendered pieces of ThreadEndEdge edges that have any visibility bit,
            // grouped by edge. One edge can hold several pieces.
            foreach(var e in renderings)
            {
                ITopology topology = e.Topology;
                IEdge edge = topology as IEdge;
                if (edge != null 
                    && getEdgeType(topology) == NominalThreadEdgeType.ThreadEndEdge
                    && (e.Visibility & Visibility.Any) != 0)
                {
                    KeyValuePair<Point3D[], ITrimmedCurve> pair = new KeyValuePair<Point3D[], ITrimmedCurve>(e.Polyline, e.Segment);
                    selfHiddenEndWires.Add(edge, pair);
                }
            }

            // With no end pieces to subtract, no shift curves are produced.
            if (selfHiddenEndWires.KeyCount < 1)
            {
                return;
            }
                                    
            //cheaper to recreate a correct shell wire rendering than allocate new Point3Ds all over the place each time we call GetTransformedPoints on the old one
            var outerBodies = new List<BodyWithTransformation>();
            var outerBodyAndTrans = new BodyWithTransformation(outerBody);
            outerBodies.Add(outerBodyAndTrans);
            {
                // Renders the outer body with the same view transform, so its pieces are
                // comparable with the thread body's pieces.
                DefaultModeler.Modeler.CreateWire(RenderingMode.ExtendedIsometric, 0, viewTransform, false, true, false, null, outerBodies, out _);

                var outerRenderings = outerBodyAndTrans.WireRendering?.ExtendedWireRenderings;
                if (outerRenderings == null)
                {
                    return;
                }
                foreach (var outerRendering in outerRenderings)
                {
                    ITopology topology = outerRendering.Topology;                    
                    if ((outerRendering.Visibility & Visibility.Any) != 0)
                    {
                        IEdge outerEdge = topology as IEdge;
                        IEdge modelerEdge;
                        if(outerEdge != null
                           && GetOuterShellEdgeType(outerEdge, out modelerEdge) == NominalThreadEdgeType.ThreadEndEdge)
                        {
                            // gather self-hidden end edge renderings to subtract
                            var selfHiddenEndIntervals = selfHiddenEndWires.GetValues(modelerEdge);
                            if(selfHiddenEndIntervals.Count < 1)
                            {
                                continue;
                            }
                            KeyValuePair<Point3D[], ITrimmedCurve> isoPair = new KeyValuePair<Point3D[], ITrimmedCurve>(outerRendering.Polyline, outerRendering.Segment);
                            
                            ICollection<KeyValuePair<Point3D[], ITrimmedCurve>> isoPairs;
                            // If the iso arc cannot be cut, the whole outer rendering is used as a
                            // single piece.
                            if (!CutIsoArcFromRendering(modelerEdge, viewTransform, Matrix.Identity, isoPair, out isoPairs))
                            {
                                isoPairs = new KeyValuePair<Point3D[], ITrimmedCurve>[] { isoPair };
                            }
                            List<ITrimmedCurve> renderingIntervals = new List<ITrimmedCurve>();
                            foreach (var displayedPair in isoPairs)
                            {
                                foreach (var displayedCurve in WalkRenderingTrimCurves(displayedPair, outerEdge))
                                {
                                    renderingIntervals.Add(displayedCurve);
                                }                                
                            }
                            foreach (var selfHiddenEndPair in selfHiddenEndIntervals)
                            {
                                foreach (var hiddenEndInterval in WalkRenderingTrimCurves(selfHiddenEndPair, outerEdge))
                                {
                                    // subtract all self-hidden ends from each displayed curve
                                    for (int i = renderingIntervals.Count - 1; i >= 0; i--)
                                    {
                                        ITrimmedCurve iso = renderingIntervals[i];
                                        if(iso != null)
                                        {
                                            ICollection<ITrimmedCurve> isoResult;
                                            // When the subtraction returns false, the piece stays
                                            // unchanged.
                                            if (TrimHelper.SubtractCurves(iso, hiddenEndInterval, out isoResult))
                                            {
                                                renderingIntervals.RemoveAt(i);
                                                renderingIntervals.InsertRange(i, isoResult);
                                            }
                                        }
                                    }
                                }
                            }
                            // Each piece left after all subtractions becomes an end-edge shift
                            // curve, with the outer edge as its original.
                            foreach (var renderingInterval in renderingIntervals)
                            {
                                shiftCurves.Add(new NominalThreadEdgeDisplay(renderingInterval, NominalThreadEdgeType.ThreadEndEdge, outerEdge));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Filters out null pieces and, unless includeOuter is true, outer edge types. It then
        /// appends each piece with its flag. The original curve decides whether the piece is
        /// circular. Flags are appended only when the flag list is not null.
        /// </summary>
        private void AddOneCurve(ITrimmedCurve trimCurve, bool isSelfHidden,
                                 Matrix viewTransform, ThreadDisplayStandard std, Matrix viewTransformInv, Direction dirZ, NominalThreadEdgeType type,
                                 ITrimmedCurve originalTrimCurve, bool includeOuter,
                                 List<NominalThreadEdgeDisplay> curves, List<bool> selfHiddenFlags)
        {
            if (trimCurve == null)
            {
                return;
            }
            if (originalTrimCurve == null)
            {
                originalTrimCurve = trimCurve;
            }

            if (!includeOuter && IsOuterEdgeType(type))
            {
                return;
            }

            ICircle circle = originalTrimCurve.GetCurve<ICircle>();

            // A non-circular piece is added as one entry.
            if (circle == null)
            {
                curves.Add(new NominalThreadEdgeDisplay(trimCurve, type, originalTrimCurve));
                if(selfHiddenFlags != null)
                    selfHiddenFlags.Add(isSelfHidden);
            }
            else
            {
                bool circleIsPeriodic = TrimmedCurve.IsPeriodic(originalTrimCurve);
                // Starts from the single piece. For root edges, ApplyStandardCircleCuts may change
                // the list, and every resulting curve gets the same flag and original.
                List<ITrimmedCurve> resultCurves = new List<ITrimmedCurve>(4);
                resultCurves.Add(trimCurve);

                if (type == NominalThreadEdgeType.ThreadRootEdge)
                {
                    this.ApplyStandardCircleCuts(resultCurves, type, circle,
                                                 viewTransform, viewTransformInv, dirZ, std, originalTrimCurve);
                }

                foreach (ITrimmedCurve curve in resultCurves)
                {
                    curves.Add(new NominalThreadEdgeDisplay(curve, type, originalTrimCurve));
                    if(selfHiddenFlags != null)
                        selfHiddenFlags.Add(isSelfHidden);
                }
            }
        }

        /// <summary>
        /// Turns off shifting when IsoThreadDisplayWithBooleans is set. Otherwise the result
        /// depends on the display standard and on whether the thread is inner.
        /// </summary>
        private bool ShouldShiftInternalEdgesToShellFaces(ThreadDisplayStandard std)
        {
            if (IncubatorOptions.IsoThreadDisplayWithBooleans)
            {
                return false;
            }

            switch (std)
            {
                case ThreadDisplayStandard.ModelTree:
                    return false;
                case ThreadDisplayStandard.Isometric:
                case ThreadDisplayStandard.ConceptsExternalThreadOptions:
                case ThreadDisplayStandard.ConceptsInternalThreadOptions:
                    return !IsInner;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Shift internal thread edges (thread roots, end edges, runouts) to shell faces prior to AddOneCurve, after it is too late to reorder the results.
        /// The results are {NominalThreadEdgeType.ThreadRootEdge, NominalThreadEdgeType.ThreadEndEdge, NominalThreadEdgeType.RunoutSilhouetteEdge} with
        /// ITrimmedCurve topologies. All curves from AddOneCurve should be parameterized consistently with the corresponding face. This is guaranteed by good modeler topology,
        /// which should have been validated, and consistent creation in SCde.
        /// </summary>
        private void ShiftInternalEdgesToShellFaces(List<NominalThreadEdgeDisplay> curves, List<bool> selfHiddenFlags, List<NominalThreadEdgeDisplay> shiftOnlyCurves, Matrix viewTransform, Direction viewDirZ)
        {
            // Does nothing without a thread axis, or when the shell body or form body is missing
            // or empty; the curves then stay where they were rendered.
            ILine axis;
            if (!NominalThreadHelper.TryGetThreadAxis(this, out axis))
            {
                return;
            }
            ISolidBody shellBody = this.OuterShellBody;
            if (shellBody == null || shellBody.IsEmpty)
            {
                return;
            }
            ISolidBody body = Form.Body;
            if (body == null || body.IsEmpty)
            {
                return;
            }
            using (new SetPartition(Partition.Isometric))
            {
                LazyList<NominalThreadEdgeDisplay> replacements = default(LazyList<NominalThreadEdgeDisplay>);
                // The shifted edges are sketched as bodies in this model.
                IModel tempModel = DefaultModeler.Modeler.CreateModel();
                
                // Walks backwards so that putting several replacements at index i leaves unvisited
                // lower indices in place. Entries whose flag is true are left as they are.
                for (int i = curves.Count - 1; i >= 0; i--)
                {
                    if (selfHiddenFlags[i])
                    {
                        continue; // hidden
                    }
                    
                    replacements.Clear();
                    // Every type listed below is shifted; any other type keeps its entry
                    // unchanged.
                    switch (curves[i].EdgeType)
                    {
                        case NominalThreadEdgeType.ThreadOtherEdge:
                        case NominalThreadEdgeType.ThreadTip:
                        case NominalThreadEdgeType.ThreadThreadedFace:
                        case NominalThreadEdgeType.ThreadRootEdge:
                        case NominalThreadEdgeType.ThreadCircleBoundary:
                        case NominalThreadEdgeType.ThreadEndEdge:
                        case NominalThreadEdgeType.RunoutSilhouetteEdge:
                            ShiftEdgeToShellFaces(curves[i], viewTransform, viewDirZ, shellBody, body, tempModel, false, ref replacements);
                            break;
                        default:
                            break;
                    }

                    // One entry becomes the list of replacements, and each new entry gets a false
                    // flag, so curves and flags stay the same length.
                    if (replacements.Count > 0)
                    {
                        curves.RemoveAt(i);
                        selfHiddenFlags.RemoveAt(i);
                        curves.InsertRange(i, replacements.List);
                        selfHiddenFlags.InsertMultiple(false, i, replacements.Count);
                    }
                }

                // Shift-only curves are never in the main list. Only their shifted results are
                // appended at the end, each with a false flag.
                foreach (var curveDisplay in shiftOnlyCurves)
                {
                    replacements.Clear();
                    ShiftEdgeToShellFaces(curveDisplay, viewTransform, viewDirZ, shellBody, body, tempModel, true, ref replacements);
                    if (replacements.Count > 0)
                    {
                        curves.AddRange(replacements.List);
                        selfHiddenFlags.InsertMultiple(false, selfHiddenFlags.Count, replacements.Count);
                    }
                }
            }
        }

        /// <summary>
        /// Sketches the curve as a body and renders it together with the outer shell in one pass,
        /// so the shell decides which parts of the curve are visible. Hidden pieces are kept as
        /// they are, except in shiftedOnly mode, where they are dropped. Visible pieces are
        /// replaced by their forward-shifted copies. If the sketch is empty or nothing is rendered,
        /// the replacements stay empty and the caller keeps the original curve.
        /// </summary>
        private static void ShiftEdgeToShellFaces(NominalThreadEdgeDisplay curveDisplay, Matrix viewTransform, Direction viewDirZ, ISolidBody outerShellBody, ISolidBody threadBody, IModel model, bool shiftedOnly, ref LazyList<NominalThreadEdgeDisplay> replacements)
        {
            ITrimmedCurve trimCurve = curveDisplay.TrimCurve;
            // The sketch body is disposed when the using block ends, after all its renderings have
            // been read.
            using (ISolidBody sb_trimCurve = model.CreateSketch(new ITrimmedCurve[] { trimCurve }))
            {
                if (sb_trimCurve == null || sb_trimCurve.IsEmpty)
                {
                    return;
                }

                var isoBodies = new LazyList<BodyWithTransformation>();
                BodyWithTransformation isoBodyOfCurve = new BodyWithTransformation(sb_trimCurve);
                BodyWithTransformation isoOuterBody = new BodyWithTransformation(outerShellBody);
                isoBodies.Add(isoBodyOfCurve);
                isoBodies.Add(isoOuterBody);
                // Both bodies go into a single rendering call, so the outer shell can hide parts
                // of the curve body.
                DefaultModeler.Modeler.CreateWire(RenderingMode.ExtendedIsometric, 0, viewTransform, false, true, false, null, isoBodies.List, out var _);

                var curveRenderings = isoBodyOfCurve.WireRendering?.WireRenderingAndVisibility;

                if (curveRenderings != null)
                {

                    foreach (var pair in curveRenderings)
                    {
                        // render this modeler edge through the outer shell body in parallel
                        // shift visible displayed segments of the modeler edge that are not rendered outside the shell body
                        // (or not converted to their screen space equivalent) to shell faces

                        foreach (var curveInterval in WalkRenderingTrimCurves(pair.Key, trimCurve))
                        {
                            if (curveInterval == null)
                            {
                                continue; // should never happen
                            }

                            // A piece with no visibility bit is hidden behind the shell and is not
                            // shifted.
                            if ((pair.Value & Visibility.Any) == 0)
                            { // fair to guess that nothing shifted should be visible
                                if (!shiftedOnly)
                                {
                                    replacements.Add(new NominalThreadEdgeDisplay(curveInterval, curveDisplay));
                                }
                                continue;
                            }

                            // Each visible piece is replaced by the results of
                            // DoShiftOneTrimmedCurveForward against the outer shell along the view
                            // direction; one piece can give several.
                            foreach (var shiftedInterval in DoShiftOneTrimmedCurveForward(outerShellBody, curveInterval, viewDirZ))
                            {
                                replacements.Add(new NominalThreadEdgeDisplay(shiftedInterval, curveDisplay));
                            }
                        }
                    }

                }

            }
        }
    }
}

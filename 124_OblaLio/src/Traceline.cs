/*
 * Finds, creates and evaluates a traceline: a routed polyline drawn between two faces of the same
 * part. The static TryGetTraceline overloads search the part's existing tracelines for a matching
 * pair of faces, and TryCreate builds a new definition from the faces' monikers and evaluates it.
 * The instance reads and writes its settings through its ITracelineDef, and keeps derived values
 * (resolved faces, segments, override flag, affiliations) in fields. Update clears those fields,
 * and each getter rebuilds its own value on the next read after calling CheckUpdate. GetSegments
 * chooses one end point on each face and the direction leaving each face, then picks a two-,
 * three- or five-segment route from how those two directions relate.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// Evaluation-side traceline. Geometry-derived values are cached per instance and are only as
    /// fresh as the last Update.
    /// </summary>
    public class Traceline : Evaluation, ITraceline
    {
        #region [ Members ]

        /// <summary>
        /// Checked by CheckUpdate at the start of each cached getter, so a stale evaluation is
        /// refreshed before a cached value is returned.
        /// </summary>
        private CachedDataStateInDefAndEvalAndDocManager cachedDataState;
        /// <summary>
        /// Re-entrancy guard for RecordUpdateState. Adding dependency states or calling Update from
        /// inside it could lead back into the same method.
        /// </summary>
        private bool recordUpdateStateInProgress;
        /// <summary>
        /// Editing handles. GetChildren creates them on demand and Update refreshes the ones that
        /// are still alive.
        /// </summary>
        private ITracelineHandle firstSegmentExtremePointHandle;
        private ITracelineHandle firstSegmentLengthHandle;
        private ITracelineHandle secondSegmentLengthHandle;
        private ITracelineHandle secondToLastSegmentLength;
        private ITracelineHandle lastSegmentLengthHandle;
        private ITracelineHandle lastSegmentExtremePointHandle;
        /// <summary>
        /// Last layer returned by Layer. LayerHelper.GetUpdatedLayer refreshes it on each read.
        /// </summary>
        private ILayer cachedLayer;
        /// <summary>
        /// Segments per configurable root. Item1 is true when both referenced components have
        /// identity transforms, and Item2 holds the route. The field is null until the first
        /// Segments enumeration and is reset by Update.
        /// </summary>
        private Dictionary<IConfigurable, Tuple<bool, List<LineSegment>>> segmentsCache;
        /// <summary>
        /// Null means not computed yet. IsOverridden fills it from the definition.
        /// </summary>
        private bool? isOverridden;
        /// <summary>
        /// Faces resolved from the definition's monikers. Null means they will be resolved again on
        /// the next read.
        /// </summary>
        private INominalFace firstReference;
        private INominalFace secondReference;
        /// <summary>
        /// Configurations this traceline belongs to. Built lazily by AffiliatedWith and cleared by
        /// Update.
        /// </summary>
        private List<IAssemblyConfiguration> affiliatedWith;

        #endregion

        #region [ Public ]

        #region [ Static ]
        /// <summary>
        /// Try to find a <see cref="ITraceline"/> instance by <see cref="INominalFace"/> instances
        /// </summary>
        /// <remarks>
        /// The specified <paramref name="nominalFaces"/> should contain 2 <see cref="INominalFace"/> instances,
        /// these should be in the same parent <see cref="IPart"/>, 
        /// they may be <see cref="IDesignFace"/> or <see cref="IOccurrence"/>, but not mixed.
        /// </remarks>
        /// <param name="nominalFaces"><see cref="IEnumerable{INominalFace}"/></param>
        /// <param name="traceline"><see cref="ITraceline"/></param>
        /// <returns><see cref="bool"/></returns>
        public static bool TryGetTraceline(IEnumerable<INominalFace> nominalFaces, out ITraceline traceline)
        {
            // Throws for a null sequence. A sequence with fewer than two faces instead makes the
            // method return false.
            Argument.IsNotNull("nominalFaces", nominalFaces);

            traceline = null;

            // Only the first two elements are considered. For example, faces a, b, c search for a
            // and b and ignore c, while a single face a returns false.
            INominalFace first = null, second = null;
            foreach (var nominalFace in nominalFaces)
            {
                // A null element ends the search with false rather than being skipped.
                if (nominalFace == null)
                {
                    return false;
                }
                if (first == null)
                {
                    first = nominalFace;
                }
                else if (second == null)
                {
                    second = nominalFace;
                    break;
                }
            }

            if ((first == null) || (second == null))
            {
                return false;
            }

            return Traceline.TryGetTraceline(first, second, out traceline);
        }

        /// <summary>
        /// Try to find a <see cref="ITraceline"/> instance by 2 <see cref="INominalFace"/>
        /// </summary>
        /// <remarks>
        /// The specified <paramref name="first"/> and <paramref name="second"/> should in the same parent <see cref="IPart"/>, 
        /// they may be <see cref="IDesignFace"/> or <see cref="IOccurrence"/>, but not mixed.
        /// </remarks>
        /// <param name="first"><see cref="INominalFace"/>, first reference</param>
        /// <param name="second"><see cref="INominalFace"/>, second reference</param>
        /// <param name="traceline"><see cref="ITraceline"/></param>
        /// <returns><see cref="bool"/></returns>
        public static bool TryGetTraceline(INominalFace first, INominalFace second, out ITraceline traceline)
        {
            Argument.IsNotNull("first", first);
            Argument.IsNotNull("second", second);

            traceline = null;

            // A face that is no longer alive cannot belong to a traceline, so the lookup fails
            // early.
            if (!NominalHelper.IsAlive(first) || !NominalHelper.IsAlive(second))
            {
                return false;
            }

            // The configurable root is reached from the face's grandparent. TryGetPart then yields
            // the part whose tracelines are searched.
            var root = (IConfigurable)first.Parent.Parent.ConfigurableRoot;
            IPart part;
            if (!root.TryGetPart(out part))
            {
                return false;
            }

            // When the root is not the part itself, the faces must both be occurrences. They are
            // replaced by the faces they were made from, because those are what the part's
            // tracelines refer to. Mixed or design faces fail here.
            if (!(root is IPart))
            {
                var firstOcc = first as IOccurrence;
                var secondOcc = second as IOccurrence;
                if ((firstOcc == null) || (secondOcc == null))
                {
                    return false;
                }
                first = firstOcc.Original as INominalFace;
                second = secondOcc.Original as INominalFace;
                if ((first == null) || (second == null))
                {
                    return false;
                }
            }

            // The match ignores order: a traceline from A to B is found for (A, B) and for (B, A).
            // The first matching child is returned.
            foreach (var child in part.GetChildren<ITraceline>())
            {
                if (((child.FirstReference == first) && (child.SecondReference == second)) || 
                    ((child.FirstReference == second) && (child.SecondReference == first)))
                {
                    traceline = child;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Try to create a <see cref="ITraceline"/> instance between 2 <see cref="INominalFace"/> in their parent <see cref="IPart"/>
        /// </summary>
        /// <param name="first"><see cref="INominalFace"/>, first reference</param>
        /// <param name="second"><see cref="INominalFace"/>, second reference</param>
        /// <param name="inDrawingSheetContext">True if it is being used on a drawing sheet, false otherwise</param>
        /// <param name="traceline"><see cref="ITraceline"/></param>
        /// <returns><see cref="bool"/></returns>
        public static bool TryCreate(INominalFace first, INominalFace second, 
                                     bool inDrawingSheetContext, out ITraceline traceline)
        {
            Argument.IsNotNull("first", first);
            Argument.IsNotNull("second", second);

            traceline = null;

            // A traceline needs two distinct, live faces. Passing the same face twice returns
            // false.
            if (!NominalHelper.IsAlive(first) || !NominalHelper.IsAlive(second) || (first == second))
            {
                return false;
            }

            IPart part;
            if (!first.Parent.Parent.ConfigurableRoot.TryGetPart(out part))
            {
                return false;
            }

            // On a drawing sheet the faces arrive as occurrences and are mapped to their
            // originals, as in TryGetTraceline. Any non-occurrence face fails.
            if (inDrawingSheetContext)
            {
                var firstOcc = first as IOccurrence;
                var secondOcc = second as IOccurrence;
                if ((firstOcc == null) || (secondOcc == null))
                {
                    return false;
                }
                first = firstOcc.Original as INominalFace;
                second = secondOcc.Original as INominalFace;
                if ((first == null) || (second == null))
                {
                    return false;
                }
            }

            // The definition stores the two faces by moniker, so the references survive
            // re-evaluation. Nothing here checks for an existing traceline between the same faces;
            // TryGetTraceline performs that lookup.
            var tracelineDef = new TracelineDef(part.Definition, first.Moniker, second.Moniker, null);

            // Evaluating the new definition in the part's context yields the ITraceline. Once this
            // line is reached the method reports success.
            traceline = tracelineDef.GetEvaluation(part.Context);

            return true;
        }

        #endregion

        protected internal Traceline(IEvalContext context, ITracelineDef def)
            : base(context, def)
        {
        }

        public ITracelineDef Definition
        {
            get
            {
                return (ITracelineDef)base.Definition;
            }
        }

        public new IPart Parent
        {
            get
            {
                return (IPart)base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }

        /// <summary>
        /// Called at the start of each cached getter so that a pending update clears the cached
        /// fields before they are read.
        /// </summary>
        protected void CheckUpdate()
        {
            cachedDataState.CheckUpdate(this);
        }

        /// <summary>
        /// Registers every state this traceline depends on: its own, its parent part's, each body
        /// of the part, and each live reference face. If a reference face has been deleted, the
        /// traceline updates itself instead.
        /// </summary>
        public void RecordUpdateState(IUpdateState state)
        {
            // A nested call made while the states are being recorded returns immediately, which
            // prevents infinite recursion.
            if (this.recordUpdateStateInProgress)
            {
                return;
            }

            try
            {
                this.recordUpdateStateInProgress = true;
                base.RecordUpdateState(state);
                // Any change to the part or to one of its bodies can move the reference faces, so
                // their states are dependencies too.
                state.AddState(this.Parent.UpdateState);
                foreach (var body in this.Parent.Bodies)
                {
                    state.AddState(((IEvaluation)body).UpdateState);
                }
                var updated = false;
                if (firstReference != null)
                {
                    if (firstReference.IsDeleted)
                    {
                        updated = true;
                    }
                    else
                    {
                        state.AddState(firstReference.UpdateState);
                    }
                }
                // Once the first reference is found deleted, the second is not examined; the
                // update below covers both.
                if (!updated && secondReference != null)
                {
                    if (secondReference.IsDeleted)
                    {
                        updated = true;
                    }
                    else
                    {
                        state.AddState(secondReference.UpdateState);
                    }
                }
                if (updated)
                {
                    // Update clears the cached references, so the next FirstReference or
                    // SecondReference read resolves the monikers again.
                    this.Update();
                }
            }
            finally
            {
                // Resetting in finally keeps the guard from staying set if recording throws.
                this.recordUpdateStateInProgress = false;
            }
        }

        /// <summary>
        /// Updates this traceline.
        /// </summary>
        public virtual void Update()
        {
            base.Update();

            // Clearing these fields makes Segments, IsOverridden, FirstReference, SecondReference
            // and AffiliatedWith recompute on their next read.
            segmentsCache = null;
            isOverridden = null;
            firstReference = null;
            secondReference = null;
            affiliatedWith = null;

            // Only live handles are refreshed. Dead or missing ones are recreated the next time
            // GetChildren asks for handles.
            if (NominalHelper.IsAlive(firstSegmentExtremePointHandle)) firstSegmentExtremePointHandle.Update();
            if (NominalHelper.IsAlive(firstSegmentLengthHandle)) firstSegmentLengthHandle.Update();
            if (NominalHelper.IsAlive(secondSegmentLengthHandle)) secondSegmentLengthHandle.Update();
            if (NominalHelper.IsAlive(secondToLastSegmentLength)) secondToLastSegmentLength.Update();
            if (NominalHelper.IsAlive(lastSegmentLengthHandle)) lastSegmentLengthHandle.Update();
            if (NominalHelper.IsAlive(lastSegmentExtremePointHandle)) lastSegmentExtremePointHandle.Update();
        }

        /// <summary>
        /// Returns all the children of the specified type (including inherited types).
        /// </summary>
        /// <typeparam name="TChild">child type.</typeparam>
        /// <returns><see cref="IList{TChild}"/></returns>
        public override IList<TChild> GetChildren<TChild>()
        {
            EvalArgument.IsNotDeleted("this", this);

            // Base children come first, and the traceline handles are appended after them.
            var children = new List<TChild>(base.GetChildren<TChild>());

            // Holds when TChild is ITracelineHandle or one of its base types, such as object. A
            // more derived TChild, such as a concrete handle class, gets no handles from here.
            if (typeof(TChild).IsAssignableFrom(typeof(ITracelineHandle)))
            {
                // Each of the six handles is created lazily and recreated if it is no longer
                // alive, so the handle fields are non-null after this block.
                if (!NominalHelper.IsAlive(firstSegmentExtremePointHandle))
                {
                    this.firstSegmentExtremePointHandle = new TracelineHandle(this, TracelineHandleType.FirstSegmentExtremePoint);
                }
                if (!NominalHelper.IsAlive(firstSegmentLengthHandle))
                {
                    this.firstSegmentLengthHandle = new TracelineHandle(this, TracelineHandleType.FirstSegmentLength);
                }
                if (!NominalHelper.IsAlive(secondSegmentLengthHandle))
                {
                    this.secondSegmentLengthHandle = new TracelineHandle(this, TracelineHandleType.SecondSegmentLength);
                }
                if (!NominalHelper.IsAlive(secondToLastSegmentLength))
                {
                    this.secondToLastSegmentLength = new TracelineHandle(this, TracelineHandleType.SecondToLastSegmentLength);
                }
                if (!NominalHelper.IsAlive(lastSegmentLengthHandle))
                {
                    this.lastSegmentLengthHandle = new TracelineHandle(this, TracelineHandleType.LastSegmentLength);
                }
                if (!NominalHelper.IsAlive(lastSegmentExtremePointHandle))
                {
                    this.lastSegmentExtremePointHandle = new TracelineHandle(this, TracelineHandleType.LastSegmentExtremePoint);
                }

                // A handle is listed only while its Position is non-null. The handle objects
                // themselves persist either way, and the order stays fixed: first-segment handles,
                // then second and second-to-last, then last.
                if (firstSegmentExtremePointHandle.Position != null)
                {
                    children.Add((TChild)this.firstSegmentExtremePointHandle);
                }
                if (firstSegmentLengthHandle.Position != null)
                {
                    children.Add((TChild)this.firstSegmentLengthHandle);
                }
                if (secondSegmentLengthHandle.Position != null)
                {
                    children.Add((TChild)this.secondSegmentLengthHandle);
                }
                if (secondToLastSegmentLength.Position != null)
                {
                    children.Add((TChild)this.secondToLastSegmentLength);
                }
                if (lastSegmentLengthHandle.Position != null)
                {
                    children.Add((TChild)this.lastSegmentLengthHandle);
                }
                if (lastSegmentExtremePointHandle.Position != null)
                {
                    children.Add((TChild)this.lastSegmentExtremePointHandle);
                }
            }

            return children;
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance must be an ITransformInstance; any other kind makes the cast throw
            // InvalidCastException.
            return new TracelineOcc((ITransformInstance)instance, this);
        }

        #region IHasLayer

        #region [ Public ]

        /// <summary>
        /// Should always return false for a traceline.
        /// </summary>
        public bool IsLayerReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Moves this instance to the default layer or sets it to the specified value  
        /// </summary>
        public ILayer Layer
        {
            get
            {
                // Refreshes the cached layer on every read, so a change of layer made elsewhere is
                // picked up.
                this.cachedLayer = LayerHelper.GetUpdatedLayer(this.cachedLayer, this);
                return this.cachedLayer;
            }
            set
            {
                // Skips reassignment only when a layer id is already stored and it already refers
                // to the requested layer. With an empty id the layer is always assigned, even when
                // it compares equal.
                if ((!this.Definition.LayerId.IsEmpty) && (this.Layer == value))
                {
                    return;
                }
                this.cachedLayer = LayerHelper.AssignLayer(value, this);
            }
        }

        /// <summary>
        /// Specifies whether this instance is locked. A locked body or component cannot be modified or transformed.
        /// </summary>
        bool IHasLayer.IsLocked
        {
            get
            {
                // An explicit lock on the definition wins. Otherwise the traceline counts as
                // locked when it has no layer or its layer is locked.
                return this.Definition.IsLocked ?? (this.Layer == null || this.Layer.IsLocked);
            }
            set
            {
                // Storing null clears the explicit value, so the getter falls back to the layer.
                this.Definition.IsLocked = value;
                return;
            }
        }

        /// <summary>
        /// Not supported for a traceline; always null.
        /// </summary>
        ILineStyle IHasLayer.LineStyle
        {
            get
            {
                return null;
            }
            set
            {
                // Assignments are ignored, and the getter keeps returning null.
                return;
            }
        }

        /// <summary>
        /// Not supported for a traceline; always <see cref="LineWeight.None"/>.
        /// </summary>
        LineWeight IHasLayer.LineWeight
        {
            get
            {
                return LineWeight.None;
            }
            set
            {
                // Assignments are ignored, and the getter keeps returning LineWeight.None.
                return;
            }
        }

        #endregion

        #endregion

        #region IHasMasterColor

        Color? IHasMasterColor.MasterOverrideColor
        {
            get
            {
                return this.Definition.MasterOverrideColor;
            }
            set
            {
                this.Definition.MasterOverrideColor = value;
            }
        }

        #endregion

        #region ITraceline

        #region [ Public ]

        /// <summary>
        /// Iterator method: CheckUpdate and the cache lookup run on the first MoveNext, not when
        /// Segments is called. The route for each configurable root is computed once and reused
        /// until Update clears the cache.
        /// </summary>
        public IEnumerable<LineSegment> Segments(IConfigurable configurableRoot, bool showDefaults)
        {
            CheckUpdate();
            if (segmentsCache == null)
            {
                segmentsCache = new Dictionary<IConfigurable, Tuple<bool, List<LineSegment>>>();
            }
            if (!segmentsCache.ContainsKey(configurableRoot))
            {
                var segments = GetSegments(configurableRoot);
                segmentsCache[configurableRoot] = segments;
            }
            // When both components sit at identity (Item1 true), the route is hidden unless
            // showDefaults is set. For example, Item1 true with showDefaults false yields nothing,
            // while Item1 false always yields the cached segments.
            if (showDefaults || !segmentsCache[configurableRoot].Item1)
            {
                foreach (var segment in segmentsCache[configurableRoot].Item2)
                {
                    yield return segment;
                }
            }
        }

        /// <summary>
        /// Indicate if this <see cref="ITraceline"/> has an override definition
        /// </summary>
        public bool IsOverridden
        {
            get
            {
                CheckUpdate();
                if (isOverridden == null)
                {
                    // Any entry in the definition's Override sequence makes the traceline
                    // overridden.
                    isOverridden = this.Definition.Override.Count() > 0;
                }
                return (bool)isOverridden;
            }
        }

        public INominalFace FirstReference
        {
            get
            {
                CheckUpdate();
                if (firstReference == null)
                {
                    // The moniker is resolved lazily. A null result is not cached, so resolution
                    // is retried on each read.
                    firstReference = this.Definition.FirstReferenceMoniker.Resolve(this.Context);
                }
                return firstReference;
            }
        }

        public INominalFace SecondReference
        {
            get
            {
                CheckUpdate();
                if (secondReference == null)
                {
                    secondReference = this.Definition.SecondReferenceMoniker.Resolve(this.Context);
                }
                return secondReference;
            }
        }

        /// <summary>
        /// Always yields exactly two items, first then second, and either may be null when a
        /// moniker does not resolve.
        /// </summary>
        public IEnumerable<INominalFace> References
        {
            get
            {
                CheckUpdate();
                yield return FirstReference;
                yield return SecondReference;
            }
        }

        /// <summary>
        /// Length of the stub leaving the first face in GetSegments. Null lets GetSegments use its
        /// default stub length.
        /// </summary>
        public double? FirstSegmentLength
        {
            get
            {
                return this.Definition.FirstSegmentLength;
            }
            set
            {
                this.Definition.FirstSegmentLength = value;
            }
        }

        /// <summary>
        /// In the five-segment route, the length of the crossing leg nearest the first stub. The
        /// remaining distance goes to the next leg.
        /// </summary>
        public double? SecondSegmentLength
        {
            get
            {
                return this.Definition.SecondSegmentLength;
            }
            set
            {
                this.Definition.SecondSegmentLength = value;
            }
        }

        /// <summary>
        /// In the five-segment route, used only when SecondSegmentLength is null. It sets the leg
        /// nearest the last stub, and the first leg takes the remainder.
        /// </summary>
        public double? SecondToLastSegmentLength
        {
            get
            {
                return this.Definition.SecondToLastSegmentLength;
            }
            set
            {
                this.Definition.SecondToLastSegmentLength = value;
            }
        }

        /// <summary>
        /// Length of the stub entering the second face. Null lets GetSegments use its default stub
        /// length.
        /// </summary>
        public double? LastSegmentLength
        {
            get
            {
                return this.Definition.LastSegmentLength;
            }
            set
            {
                this.Definition.LastSegmentLength = value;
            }
        }

        /// <summary>
        /// Selects which end of the first face the route starts from: 1 selects extremePoints[0]
        /// and 2 selects extremePoints[1] in GetSegments. Any other value goes out of the list's
        /// range there.
        /// </summary>
        public int? FirstSegmentExtremePoint
        {
            get
            {
                return this.Definition.FirstSegmentExtremePoint;
            }
            set
            {
                this.Definition.FirstSegmentExtremePoint = value;
            }
        }

        /// <summary>
        /// Selects which end of the second face the route reaches: 1 selects extremePoints[2] and 2
        /// selects extremePoints[3]. Any other value goes out of the list's range in GetSegments.
        /// </summary>
        public int? LastSegmentExtremePoint
        {
            get
            {
                return this.Definition.LastSegmentExtremePoint;
            }
            set
            {
                this.Definition.LastSegmentExtremePoint = value;
            }
        }

        public IEnumerable<IAssemblyConfiguration> AffiliatedWith
        {
            get
            {
                CheckUpdate();

                // Built once per update. Every configuration of the owning part is included unless
                // its id appears in the definition's NotAffiliatedWith list.
                if (affiliatedWith == null)
                {
                    affiliatedWith = new List<IAssemblyConfiguration>();

                    IPart part;
                    // If the root does not yield a part, the list stays empty and the traceline
                    // belongs to no configuration.
                    if (Parent.ConfigurableRoot.TryGetPart(out part))
                    {
                        foreach (var configuration in part.Definition.Configurations)
                        {
                            if (!Definition.NotAffiliatedWith.Any(id => id.Equals(configuration.Id)))
                            {
                                affiliatedWith.Add(configuration);
                            }
                        }
                    }
                }

                foreach (var configuration in affiliatedWith)
                {
                    yield return configuration;
                }
            }
        }

        public bool TryAffiliateWith(IAssemblyConfiguration assemblyConfiguration)
        {
            // The definition decides whether the affiliation can be added and reports the outcome.
            return this.Definition.TryAffiliateWith(assemblyConfiguration.Id);
        }

        public void RemoveAffiliationWith(IAssemblyConfiguration assemblyConfiguration)
        {
            this.Definition.RemoveAffiliationWith(assemblyConfiguration.Id);
        }

        /// <summary>
        /// Returns a moniker for this object in the target context.
        /// </summary>
        /// <param name="sourceContext">The current evaluation context of the object to which you apply this method.</param>
        /// <returns></returns>
        public IMoniker<ITraceline> GetTargetMoniker(IEvalContext sourceContext)
        {
            // Unlike Moniker, which uses this object's own context, this resolves the moniker
            // against the context passed in by the caller.
            return base.GetMoniker<ITraceline>(sourceContext);
        }

        #endregion

        #region [ IMoniker ]

        public IMoniker<ITraceline> Moniker
        {
            get
            {
                return base.GetMoniker<ITraceline>(base.Context);
            }
        }

        #endregion

        #endregion

        #endregion

        #region [ Help Methods ]

        #region [ Private ]

        /// <summary>
        /// Builds the route for one configurable root. First it finds the two components and their
        /// transforms, then one end point and one leaving direction per face. The relation between
        /// the two directions chooses the shape: perpendicular gives two segments, opposite gives
        /// three or five, same gives three, and any other relation gives three. Every early exit
        /// returns an empty list.
        /// </summary>
        private Tuple<bool, List<LineSegment>> GetSegments(IConfigurable configurableRoot)
        {
            // This default has Item1 false and an empty list, so early exits are never suppressed
            // by Segments and simply yield nothing.
            var segments = new Tuple<bool, List<LineSegment>>(false, new List<LineSegment>());
            if (!configurableRoot.HasActiveConfiguration || 
                !NominalHelper.IsAlive(FirstReference) || !NominalHelper.IsAlive(SecondReference))
            {
                return segments;
            }

            Dictionary<IComponent, Matrix> transforms;
            // Transforms are needed for each component, and the failure path occurs when the root
            // yields no part.
            if (!TryGetTransformsFromDefaultConfiguration(configurableRoot, out transforms))
            {
                return segments;
            }

            IComponent firstComponent, secondComponent;
            Matrix firstTransform, secondTransform;
            // The firstReference and secondReference fields read here were filled by the
            // FirstReference and SecondReference getters in the check above.
            if (!TryGetComponentAndTransfromFromDefaultConfigurationByFace(transforms, firstReference, 
                                                                           out firstComponent, out firstTransform) ||
                !TryGetComponentAndTransfromFromDefaultConfigurationByFace(transforms, secondReference, 
                                                                           out secondComponent, out secondTransform))
            {
                return segments;
            }

            // Item1 is true only when both faces' components sit exactly where their intrinsic
            // transforms place them.
            segments = new Tuple<bool, List<LineSegment>>(firstTransform.IsIdentity && secondTransform.IsIdentity, 
                                                          new List<LineSegment>());

            IFace firstMdlFace, secondMdlFace;
            ILine firstAxis, secondAxis, firstNormal, secondNormal;
            List<Point3D> firstPoints, secondPoints;
            // Indices 0 and 1 of extremePoints belong to the first face, and 2 and 3 to the
            // second. A planar face contributes its midpoint twice.
            GetReferenceFaceAxisNormalAndExtremePoints(this, 1, out firstMdlFace, out firstAxis, out firstNormal, out firstPoints);
            GetReferenceFaceAxisNormalAndExtremePoints(this, 2, out secondMdlFace, out secondAxis, out secondNormal, out secondPoints);

            var extremePoints = new List<Point3D>(firstPoints);
            extremePoints.AddRange(secondPoints);
            // A face contributes fewer than two points only when it has an axis but its extreme
            // points could not be found.
            if (firstPoints.Count < 2 || secondPoints.Count < 2)
            {
                return segments;
            }

            Point3D firstPoint, secondPoint;
            List<Point3D> firstSegment, secondSegment;
            if (FirstSegmentExtremePoint != null && LastSegmentExtremePoint != null)
            {
                // For example, FirstSegmentExtremePoint 2 gives index 1 and
                // LastSegmentExtremePoint 1 gives index 2. The offsets map the 1-based choice into
                // each face's pair of slots.
                firstPoint = extremePoints[(int)FirstSegmentExtremePoint - 1];
                secondPoint = extremePoints[(int)LastSegmentExtremePoint + 1];
                if (firstPoint == secondPoint)
                {
                    return segments;
                }
                // When the two faces share an axis, a single straight segment joins the chosen
                // ends and no routing is needed.
                if (Line.Coincident(firstAxis, secondAxis, null))
                {
                    segments.Item2.Add(new LineSegment(firstPoint, secondPoint));
                    return segments;
                }
                // The second point of each list is the opposite end of the same face: index 1
                // pairs with 0, and 3 pairs with 2.
                firstSegment = new List<Point3D>() { firstPoint, extremePoints[FirstSegmentExtremePoint == 1 ? 1 : 0] };
                secondSegment = new List<Point3D>() { secondPoint, extremePoints[LastSegmentExtremePoint == 1 ? 3 : 2] };
                // The route leaves along the face's axis, from the far end toward the chosen end.
                // When both ends coincide, as on a planar face, the face normal is used instead.
                firstNormal = firstSegment[0] == firstSegment[1] ? 
                              firstMdlFace.NormalLine() : new Line(firstSegment[0], (firstSegment[0] - firstSegment[1]).Direction);
                secondNormal = secondSegment[0] == secondSegment[1] ?
                               secondMdlFace.NormalLine() : new Line(secondSegment[0], (secondSegment[0] - secondSegment[1]).Direction);
            }
            else if (FirstSegmentExtremePoint != null)
            {
                firstPoint = extremePoints[(int)FirstSegmentExtremePoint - 1];
                firstSegment = new List<Point3D>() { firstPoint, extremePoints[(FirstSegmentExtremePoint == 1 ? 1 : 0)] };
                // Only the first end is fixed, so the end of the second face nearer to it is
                // chosen. For example, distances of 3 to index 2 and 8 to index 3 pick index 2.
                if ((firstPoint - extremePoints[2]).Magnitude < (firstPoint - extremePoints[3]).Magnitude)
                {
                    secondPoint = extremePoints[2];
                    secondSegment = new List<Point3D>() { secondPoint, extremePoints[3] };
                }
                else
                {
                    secondPoint = extremePoints[3];
                    secondSegment = new List<Point3D>() { secondPoint, extremePoints[2] };
                }
                firstNormal = firstSegment[0] == firstSegment[1] ?
                              firstMdlFace.NormalLine() : new Line(firstSegment[0], (firstSegment[0] - firstSegment[1]).Direction);
                secondNormal = secondSegment[0] == secondSegment[1] ?
                               secondMdlFace.NormalLine() : new Line(secondSegment[0], (secondSegment[0] - secondSegment[1]).Direction);
            }
            else if (LastSegmentExtremePoint != null)
            {
                // Mirror of the previous case: the second end is fixed, and the nearer end of the
                // first face is chosen.
                secondPoint = extremePoints[(int)LastSegmentExtremePoint + 1];
                secondSegment = new List<Point3D>() { secondPoint, extremePoints[LastSegmentExtremePoint == 1 ? 3 : 2] };
                if ((secondPoint - extremePoints[0]).Magnitude < (secondPoint - extremePoints[1]).Magnitude)
                {
                    firstPoint = extremePoints[0];
                    firstSegment = new List<Point3D>() { firstPoint, extremePoints[1] };
                }
                else
                {
                    firstPoint = extremePoints[1];
                    firstSegment = new List<Point3D>() { firstPoint, extremePoints[0] };
                }
                firstNormal = firstSegment[0] == firstSegment[1] ?
                              firstMdlFace.NormalLine() : new Line(firstSegment[0], (firstSegment[0] - firstSegment[1]).Direction);
                secondNormal = secondSegment[0] == secondSegment[1] ?
                               secondMdlFace.NormalLine() : new Line(secondSegment[0], (secondSegment[0] - secondSegment[1]).Direction);
            }
            else
            {
                // Find closer points 
                var minValues = new List<Tuple<double, int, int>>();
                // No end is fixed, so all four pairings of one first-face end with one second-face
                // end are measured. The shortest pair becomes the route's end points.
                minValues.Add(new Tuple<double, int, int>((extremePoints[0] - extremePoints[2]).Magnitude, 0, 2));
                minValues.Add(new Tuple<double, int, int>((extremePoints[0] - extremePoints[3]).Magnitude, 0, 3));
                minValues.Add(new Tuple<double, int, int>((extremePoints[1] - extremePoints[2]).Magnitude, 1, 2));
                minValues.Add(new Tuple<double, int, int>((extremePoints[1] - extremePoints[3]).Magnitude, 1, 3));
                minValues.Sort((a, b) => a.Item1.CompareTo(b.Item1));
                var index = minValues[0].Item2;
                // Leaving directions are built the same way as above: from the unused end toward
                // the chosen end, or the face normal when the two ends coincide.
                firstNormal = extremePoints[index] == extremePoints[index == 0 ? 1 : 0] ? 
                              firstMdlFace.NormalLine() : 
                              new Line(extremePoints[index], (extremePoints[index] - extremePoints[index == 0 ? 1 : 0]).Direction);
                index = minValues[0].Item3;
                secondNormal = extremePoints[index] == extremePoints[index == 2 ? 3 : 2] ?
                               secondMdlFace.NormalLine() :
                               new Line(extremePoints[index], (extremePoints[index] - extremePoints[index == 2 ? 3 : 2]).Direction);
                firstPoint = extremePoints[minValues[0].Item2];
                secondPoint = extremePoints[minValues[0].Item3];
                if (firstPoint == secondPoint)
                {
                    return segments;
                }
                if (Line.Coincident(firstAxis, secondAxis, null))
                {
                    segments.Item2.Add(new LineSegment(firstPoint, secondPoint));
                    return segments;
                }
                firstSegment = new List<Point3D>() { firstPoint, 
                                                     extremePoints[minValues[0].Item2 == 0 ? 1 : 0] };
                secondSegment = new List<Point3D>() { secondPoint, 
                                                      extremePoints[minValues[0].Item3 == 2 ? 3 : 2] };
            }
            // Size of each face along its axis. A planar face has zero size here, so the square
            // root of its area is used instead; an area of 16 gives 4.
            var firstDelta = (firstSegment[0] - firstSegment[1]).Magnitude;
            if (Accuracy.LengthIsZero(firstDelta))
            {
                firstDelta = Math.Sqrt(firstMdlFace.Area);
            }
            var secondDelta = (secondSegment[0] - secondSegment[1]).Magnitude;
            if (Accuracy.LengthIsZero(secondDelta))
            {
                secondDelta = Math.Sqrt(secondMdlFace.Area);
            }
            // Default stubs are a fifth of the larger face size. For example, sizes 10 and 25 give
            // stubs of 5 on both ends.
            var firstCoof = FirstSegmentLength != null ? (double)FirstSegmentLength : Math.Max(firstDelta, secondDelta) / 5;
            var secondCoof = LastSegmentLength != null ? (double)LastSegmentLength : Math.Max(firstDelta, secondDelta) / 5;

            // Foot of the perpendicular from the second end onto the first leaving line.
            // axisDistance is how far along that line the foot lies from the first end.
            var projectionFirstPoint = firstNormal.ProjectPoint(secondPoint).Point;
            var axisDistance = (firstPoint - projectionFirstPoint).Magnitude;
            // Perpendicular leaving directions give an elbow: along the first direction to the
            // foot, then straight to the second end.
            if (firstNormal.Direction.IsPerpendicularTo(secondNormal.Direction))
            {
                // A foot that coincides with either end would create a zero-length segment, so no
                // route is produced.
                if (firstPoint == projectionFirstPoint || projectionFirstPoint == secondPoint)
                {
                    return segments;
                }
                segments.Item2.Add(new LineSegment(firstPoint, projectionFirstPoint));
                segments.Item2.Add(new LineSegment(projectionFirstPoint, secondPoint));
                return segments;
            }
            // Facing directions: either a three-segment route straight across, or a five-segment
            // route that wraps around.
            if (firstNormal.Direction.IsOppositeTo(secondNormal.Direction))
            {
                var projectionSecondPoint = firstNormal.ProjectPoint(secondPoint).Point;
                var secondVector = projectionSecondPoint - firstPoint;
                // The straight route needs the second end ahead of the first along its direction,
                // with room for both stubs. For example, stubs 5 and 5 with axisDistance 20 fit,
                // since 20 exceeds 10.
                if (secondVector.Direction.IsSameAs(firstNormal.Direction) && axisDistance > firstCoof + secondCoof)
                {
                    Point3D firstMidPoint, secondMidPoint;
                    // A fixed first stub takes its length and the other side covers the rest. For
                    // example, axisDistance 20 with FirstSegmentLength 6 puts the midpoints 6 and
                    // 14 out from their faces.
                    if (FirstSegmentLength != null)
                    {
                        firstMidPoint = firstPoint + (double)FirstSegmentLength * firstNormal.Direction;
                        secondMidPoint = secondPoint + (axisDistance - (double)FirstSegmentLength) * secondNormal.Direction;
                    }
                    else
                    {
                        if (LastSegmentLength != null)
                        {
                            firstMidPoint = firstPoint + (axisDistance - (double)LastSegmentLength) * firstNormal.Direction;
                            secondMidPoint = secondPoint + (double)LastSegmentLength * secondNormal.Direction;
                        }
                        else
                        {
                            // Without fixed stubs, both midpoints sit halfway, and the middle
                            // segment crosses between the two leaving lines.
                            firstMidPoint = firstPoint + axisDistance /2 * firstNormal.Direction;
                            secondMidPoint = secondPoint + axisDistance /2 * secondNormal.Direction;
                        }
                    }
                    // Any zero-length leg cancels the route. Nothing has been added yet, so the
                    // list returned is empty.
                    if (firstPoint == firstMidPoint || firstMidPoint == secondMidPoint || secondMidPoint == secondPoint)
                    {
                        return segments;
                    }
                    segments.Item2.Add(new LineSegment(firstPoint, firstMidPoint));
                    segments.Item2.Add(new LineSegment(firstMidPoint, secondMidPoint));
                    segments.Item2.Add(new LineSegment(secondMidPoint, secondPoint));
                }
                else
                {
                    // Both ends step out by their stubs, then the route crosses between the two
                    // leaving lines. firstDistance is the gap from the first stub tip to the
                    // second leaving line.
                    var firstSegmentPoint = firstPoint + firstCoof * firstNormal.Direction;
                    var secondSegmentPoint = secondPoint + secondCoof * secondNormal.Direction;
                    var pt1 = secondNormal.ProjectPoint(firstSegmentPoint).Point;
                    var pt2 = firstNormal.ProjectPoint(secondSegmentPoint).Point;
                    var firstDistance = (firstSegmentPoint- pt1).Magnitude;
                    double pt1Distance, pt2Distance;
                    // For example, firstDistance 12 with SecondSegmentLength 4 gives crossing legs
                    // of 4 and 8. With neither length set, each leg is 6.
                    if (SecondSegmentLength != null)
                    {
                        pt1Distance = (double)SecondSegmentLength;
                        pt2Distance = firstDistance - pt1Distance;
                    }
                    else if (SecondToLastSegmentLength != null)
                    {
                        pt2Distance = (double)SecondToLastSegmentLength;
                        pt1Distance = firstDistance - pt2Distance;
                    }
                    else
                    {
                        pt1Distance = pt2Distance = firstDistance / 2;
                    }
                    // pt moves toward the second leaving line and px toward the first, so the leg
                    // between them joins the two partial crossings.
                    var pt = firstSegmentPoint + pt1Distance * (pt1 - firstSegmentPoint).Direction;
                    var px = secondSegmentPoint + pt2Distance * (pt2 - secondSegmentPoint).Direction;
                    if (firstPoint == firstSegmentPoint || firstSegmentPoint == pt || pt == px ||
                        px == secondSegmentPoint || secondSegmentPoint == secondPoint)
                    {
                        return segments;
                    }
                    segments.Item2.Add(new LineSegment(firstPoint, firstSegmentPoint));
                    segments.Item2.Add(new LineSegment(firstSegmentPoint, pt));
                    segments.Item2.Add(new LineSegment(pt, px));
                    segments.Item2.Add(new LineSegment(px, secondSegmentPoint));
                    segments.Item2.Add(new LineSegment(secondSegmentPoint, secondPoint));
                }
            }
            else if (firstNormal.Direction.IsSameAs(secondNormal.Direction))
            {
                // Parallel directions give a U shape. The shorter stub is extended so that the
                // crossing segment is square to both leaving lines.
                var pt = firstPoint + firstCoof * firstNormal.Direction;
                var px = secondPoint + secondCoof * secondNormal.Direction;
                var pt1 = firstNormal.ProjectPoint(px).Point;
                var vector1 = pt - firstPoint;
                var vector2 = pt1 - firstPoint;
                // Negative delta means the second stub tip projects further along the first line
                // than the first stub tip reaches, so the first stub grows to that projection.
                // Positive delta means the second stub is moved level with the first.
                var delta = (pt - firstPoint).Magnitude - (pt1 - firstPoint).Magnitude;
                if (vector1.Direction.IsSameAs(vector2.Direction))
                {
                    if (delta < 0.0)
                    {
                        pt = pt1;
                    }
                    else if (delta > 0.0)
                    {
                        px = secondNormal.ProjectPoint(pt).Point;
                    }
                }
                else
                {
                    // The projection lies behind the first end, so the second stub tip is aligned
                    // with the first stub tip instead.
                    px = secondNormal.ProjectPoint(pt).Point;
                }
                if (firstPoint == pt || pt == px || px == secondPoint)
                {
                    return segments;
                }
                segments.Item2.Add(new LineSegment(firstPoint, pt));
                segments.Item2.Add(new LineSegment(pt, px));
                segments.Item2.Add(new LineSegment(px, secondPoint));
            }
            else
            {
                // Any other relation between the directions: a stub out of each face, joined
                // directly by one connecting segment.
                var pt1 = firstPoint + firstCoof * firstNormal.Direction;
                var px = secondPoint + secondCoof * secondNormal.Direction;
                if (firstPoint == pt1 || pt1 == px || px == secondPoint)
                {
                    return segments;
                }
                segments.Item2.Add(new LineSegment(firstPoint, pt1));
                segments.Item2.Add(new LineSegment(pt1, px));
                segments.Item2.Add(new LineSegment(px, secondPoint));
            }

            return segments;
        }

        /// <summary>
        /// Gives the modeler face of reference 1 or 2 together with its axis, its normal and two
        /// points. For a face with an axis, the points are its extremes along the axis projected
        /// onto it, and the normal stays null. A face without an axis uses its normal line as both
        /// axis and normal, with the midpoint listed twice.
        /// </summary>
        private static void GetReferenceFaceAxisNormalAndExtremePoints(ITraceline traceline, int nReference, 
                                                                       out IFace modelerFace, out ILine axis, 
                                                                       out ILine normal, out List<Point3D> points)
        {
            // Any value other than 1 selects the second reference.
            var face = nReference == 1 ? traceline.FirstReference : traceline.SecondReference;
            // The reference must be a design face; any other face makes the cast throw.
            modelerFace = ((IDesignFace)face).ModelerFace;
            axis = null;
            normal = null;
            points = new List<Point3D>();
            if (face.TryGetAxis(out axis))
            {
                var axisDirection = axis.Direction;
                var arbitraryDirection = axisDirection.ArbitraryPerpendicular;
                var normalDirection = Direction.Cross(axisDirection, arbitraryDirection);
                Point3D minPoint, maxPoint;
                // The minimum and maximum extremes along the axis direction mark the two ends of
                // the face. Projecting them onto the axis puts both points on the axis line.
                if (modelerFace.TryGetExtremePoint(axisDirection, arbitraryDirection, normalDirection, out minPoint) &&
                    modelerFace.TryGetExtremePoint(-axisDirection, arbitraryDirection, normalDirection, out maxPoint))
                {
                    points.Add(axis.ProjectPoint(minPoint).Point);
                    points.Add(axis.ProjectPoint(maxPoint).Point);
                    return;
                }
            }
            else
            {
                // A face with no axis is treated as a point at its midpoint, leaving along its
                // normal.
                normal = axis = modelerFace.NormalLine();
                var midPoint = modelerFace.MidPoint();
                points.Add(midPoint);
                points.Add(midPoint);
            }
        }

        /// <summary>
        /// Public access to the same points GetSegments uses, for callers that need only the face
        /// ends.
        /// </summary>
        public static void GetReferenceExtremePoints(ITraceline traceline, int nReference, out List<Point3D> points)
        {
            IFace face;
            ILine axis, normal;
            GetReferenceFaceAxisNormalAndExtremePoints(traceline, nReference, out face, out axis, out normal, out points);
        }

        /// <summary>
        /// Maps each live component under the root's part to a transform that takes its intrinsic
        /// placement to its current placement, composed with its parent's transform. The result is
        /// identity when the component sits exactly where its intrinsic transform places it.
        /// </summary>
        private static bool TryGetTransformsFromDefaultConfiguration(IConfigurable configurableRoot, out Dictionary<IComponent, Matrix> transforms)
        {
            transforms = new Dictionary<IComponent, Matrix>();

            IPart part;
            if (!configurableRoot.TryGetPart(out part))
            {
                return false;
            }

            var components = ComponentHelper.WalkComponents(part);
            foreach (var component in components)
            {
                if (NominalHelper.IsAlive(component))
                {
                    var occ = component as IComponentOcc;
                    // Only component occurrences have a parent component. Other components start
                    // from their own transform.
                    var parentComponent = occ == null ? null : occ.ImmediateInstance as IComponent;
                    var master = Occurrence.GetMaster<IComponent>(component);
                    var placementTransform = TransformOcc.GetTransformFromMaster(component);
                    var intrinsicTransform = ComponentDef.GetLastIntrinsicEvaluatedTransform(master);
                    var transform = master.Transform;
                    // Both frames share the placement transform, so only the difference between
                    // the intrinsic and current transforms remains in finalTransform.
                    var from = new Frame(Frame.World, placementTransform * intrinsicTransform);
                    var to = new Frame(Frame.World, placementTransform * transform);
                    var finalTransform = Matrix.CreateTransformFromFrameToFrame(from, to);
                    if (parentComponent != null)
                    {
                        // The parent's entry must already be in the dictionary; otherwise the
                        // indexer throws KeyNotFoundException.
                        finalTransform *= transforms[parentComponent];
                    }
                    transforms[component] = finalTransform;
                }
            }
            return true;
        }

        /// <summary>
        /// Finds the component whose live source occurrence owns the face's parent, and returns
        /// that component's transform. Returns false when no component matches.
        /// </summary>
        private static bool TryGetComponentAndTransfromFromDefaultConfigurationByFace(Dictionary<IComponent, Matrix> transforms, INominalFace face,
                                                                                      out IComponent component, out Matrix transform)
        {
            component = null;
            transform = null;
            foreach (var comp in transforms.Keys)
            {
                var occ = comp.SourceOccurrence;
                if (occ != null && NominalHelper.IsAlive(occ))
                {
                    // The face's grandparent is compared with the occurrence, and the first match
                    // in dictionary order wins.
                    if (face.Parent.Parent == occ)
                    {
                        component = comp;
                        transform = transforms[comp];
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion

        #endregion
    }
}

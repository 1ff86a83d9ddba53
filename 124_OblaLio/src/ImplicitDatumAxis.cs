/*
 * Provides a datum axis that is not defined by itself but derived from another evaluation: a face
 * with axis geometry or a composite face relationship, a pattern, or a datum feature's simulated
 * cylinder, cone or line. Create maps occurrences to their master, and CreateMaster hands out one
 * shared axis per context and source moniker from the static axisCache. TryGetAxis computes the
 * axis line, which LineCache stores until Update clears it. TrimmedLine cuts that line to the span
 * of the source faces, and the bounded-geometry queries (extreme points, projection, containment)
 * work on that segment. Every moniker wraps the source's moniker, and many editing members return
 * fixed values or reject changes.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Collections;
namespace OblaLio
{
    public class ImplicitDatumAxis : ImplicitEvaluationBase, IHasMasterVisibility, IHasVisibility, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IDatumAxis, IDatumLine, IDatumBase, IGeometric, IHasMoniker<IGeometric>, OblaLio.Geometry.IBounded, OblaLio.Geometry.ITransformable, OblaLio.Geometry.IScalable, IPinnedDatum, IHasMoniker<IDatumLine>, IHasCurveProxy, IHasMoniker<IHasCurveProxy>, IHasLayer, IHasOccurrenceVisibility, IUsesVisualOverrides, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, OblaLio.Geometry.IBoundedSpatial, OblaLio.Geometry.ISpatial, OblaLio.Geometry.IHasExtremePoints, IHasLinkedVisibility
    {
        /// <summary>
        /// The layer members report fixed values and ignore assignments, so the axis has no layer
        /// state of its own.
        /// </summary>
        public bool IsLayerReadOnly
        {
            get { return true; }
        }

        ILayer IHasLayer.Layer
        {
            get { return null; }
            set { }
        }

        bool IHasLayer.IsLocked
        {
            get { return false; }
            set { }
        }

        ILineStyle IHasLayer.LineStyle
        {
            get { return null; }
            set { }
        }

        LineWeight IHasLayer.LineWeight
        {
            get { return OblaLio.LineWeight.None; }
            set { }
        }

        /// <summary>
        /// Master override visibility is reported as true in every case.
        /// </summary>
        bool? IHasMasterVisibility.MasterOverrideVisibility
        {
            get { return true; }
        }

	    /// <summary>
	    /// Asks the static axis cache to compact itself, and does nothing when no cache object
	    /// exists.
	    /// </summary>
	    public static void Compact()
	    {
		    if (axisCache != null)
                axisCache.Compact();
	    }

        /// <summary>
        /// Only wraps the source evaluation. Callers normally go through Create, so the cached
        /// instance for that context and moniker is reused instead of a new one.
        /// </summary>
        public ImplicitDatumAxis(IEvaluation evaluation)
        {
            this.evaluation = evaluation;
        }

        public IEvaluation Evaluation
        {
            get { return evaluation; }
        }

        public override void Delete()
        {
        }

        /// <summary>
        /// Curve proxies are not supported. CurveProxies returns a new empty list on every read, so
        /// adding to it has no effect on the axis.
        /// </summary>
        public IGenericCurveProxy CurveProxy(IDatum datum)
        {
            throw Error.NotSupportedException(this);
        }

        public System.Collections.Generic.IList<IGenericCurveProxy> CurveProxies
        {
            get { return new System.Collections.Generic.List<IGenericCurveProxy>(); }
        }

        public ITrimmedCurve ProxyTrimmedCurve
        {
            get
            {
                throw Error.NotSupportedException(this);
            }
            set
            {
                throw Error.NotSupportedException(this);
            }
        }

        IMoniker<IHasCurveProxy> IHasCurveProxy.Moniker
        {
            get { return GetMoniker<IHasCurveProxy>(Context); }
        }

        IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IHasCurveProxy>(sourceContext);
        }

        IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.Moniker
        {
            get { return GetMoniker<IHasCurveProxy>(Context); }
        }

        /// <summary>
        /// The axis type is always None, and any attempt to set it is rejected.
        /// </summary>
        public AxisType AxisType
        {
            get { return AxisType.None; }
            set
            {
                throw Error.NotSupportedException(this);
            }
        }

        /// <summary>
        /// The axis reports its source's parent as its own, and setting it is rejected.
        /// </summary>
        public override IEvaluation Parent
        {
            get { return evaluation.Parent; }
            set { throw ErrorNotSupported; }
        }

        public IEvalContext Context
        {
            get { return evaluation.Context; }
        }

        /// <summary>
        /// Occurrences are built as ImplicitDatumAxisOcc. The instance must be an
        /// ITransformInstance, or the cast throws InvalidCastException.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new ImplicitDatumAxisOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Returns the shared axis for a master evaluation, using a dictionary per context keyed by
        /// the evaluation's moniker. A cached axis is reused only while neither it nor its parent
        /// is deleted; otherwise a new axis replaces it under the same moniker. For example, two
        /// calls for the same face in context C return one instance until that face is deleted.
        /// </summary>
        private static ImplicitDatumAxis CreateMaster(IEvaluation evaluation)
        {
            IEvalContext context = evaluation.Context;

            WeakDictionary<IMoniker<IEvaluation>, ImplicitDatumAxis> dict;
            // The first request in a context creates that context's inner dictionary.
            if (!axisCache.TryGetValue(context, out dict))
            {
                dict = new WeakDictionary<IMoniker<IEvaluation>, ImplicitDatumAxis>();
                axisCache[context] = dict;
            }

            ImplicitDatumAxis axis;
            if (dict.TryGetValue(evaluation.Moniker, out axis))
            {
                if (!axis.IsDeleted && !axis.Parent.IsDeleted)
                    return axis;
            }

            axis = new ImplicitDatumAxis(evaluation);
            dict[evaluation.Moniker] = axis;
            return axis;
        }
        /// <summary>
        /// Any evaluation that is not a face is accepted. A face qualifies only if its modeler face
        /// has axis geometry or it belongs to a composite face relationship, which are the two
        /// sources TryGetAxis can use for faces.
        /// </summary>
        public static bool IsValidFor(IEvaluation evaluation)
        {
            INominalFace face = evaluation as INominalFace;
            if (face == null)
                return true;

            if (face.ModelerFace.IsGeometry<IHasAxisGeometry>() || CompositeRelationshipHelper.FindFaceRelationship(face) != null)
                return true;

            return false;
        }
        /// <summary>
        /// A null evaluation is rejected. When the evaluation sits under a part occurrence, the
        /// axis is built on the master evaluation and then mapped to the equivalent occurrence, so
        /// the cache holds master axes only.
        /// </summary>
        public static IDatumAxis Create(IEvaluation evaluation)
        {
            Argument.IsNotNull("evaluation", evaluation);
            IPartOcc occ = evaluation.GetParentOrSelf<IPart>() as IPartOcc;
            if (occ != null)
            {
                evaluation = Occurrence.GetMaster(evaluation);
                IDatumAxis axis = CreateMaster(evaluation);
                return occ.GetEquivalentOccurrence(axis);
            }
            else
            {
                return CreateMaster(evaluation);
            }
        }

        /// <summary>
        /// Returns the faces that define the axis. For a face in a composite relationship, that is
        /// all of the relationship's faces; for a lone face, that face alone; for a pattern, the
        /// faces of every member in member order. Any other source gives an empty collection.
        /// </summary>
        public System.Collections.Generic.ICollection<INominalFace> AllFaces
        {
            get
            {
                INominalFace face = evaluation as INominalFace;
                IPattern pattern;
                if (face != null)
                {
                    ICompositeFaceRelationship relation = CompositeRelationshipHelper.FindFaceRelationship(face);
                    if (relation != null)
                        return relation.Faces;
                    else
                        return CollectionHelper.Create(face);
                }
                else if ((pattern = evaluation as IPattern) != null)
                {
                    System.Collections.Generic.List<INominalFace> allFaces = new System.Collections.Generic.List<INominalFace>();
                    foreach (IPatternMember member in pattern.Members)
                    {
                        allFaces.AddRange(member.Faces);
                    }
                    return allFaces;
                }
                else
                {
                    return EmptyCollection<INominalFace>.Default;
                }
            }
        }

        /// <summary>
        /// Throws away both cached curves so the next read of Line or TrimmedLine computes them
        /// again.
        /// </summary>
        public void Update()
        {
            trimmedLineCache = null;
            lineCache = null;
        }
        /// <summary>
        /// Passes this axis to cachedDataState so it can check whether the cached values are stale
        /// before they are used.
        /// </summary>
        protected void CheckUpdate() { cachedDataState.CheckUpdate(this); }

        /// <summary>
        /// Builds the axis line on first use. If TryGetAxis fails, lineCache stays null and the
        /// work is tried again on every later read.
        /// </summary>
        private ILine LineCache
        {
            get
            {
                CheckUpdate();

                if (lineCache == null)
                {
                    TryGetAxis(out lineCache);
                }

                return lineCache;
            }
        }

        /// <summary>
        /// Returns the axis line cut to the span of the source faces along it. It is null when
        /// there is no line or no span could be measured, and in that case it is computed again on
        /// the next read.
        /// </summary>
        public ITrimmedCurve TrimmedLine
        {
            get
            {
                CheckUpdate();
                if (trimmedLineCache == null)
                {
                    // Reading LineCache here also runs the staleness check and may compute the
                    // line.
                    ILine axis = LineCache;
                    if (axis != null)
                    {
                        TryGetAxisSegment(axis, out trimmedLineCache);
                    }
                }
                return trimmedLineCache;
            }
        }

        IMoniker<IDatumLine> IDatumLine.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDatumLine>(sourceContext);
        }

        IMoniker<IDatumLine> IDatumLine.Moniker
        {
            get { return GetMoniker<IDatumLine>(Context); }
        }

        public IDatumLineDef Definition
        {
            get { return null; }
        }

        IMoniker<IDatumLine> IHasMoniker<IDatumLine>.Moniker
        {
            get { return GetMoniker<IDatumLine>(Context); }
        }

        IMoniker<IDatumLine> IHasMoniker<IDatumLine>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDatumLine>(sourceContext);
        }

        /// <summary>
        /// Null sources are rejected, and any face source qualifies. A pattern qualifies only when
        /// every member is an IPatternMember; an empty pattern gives true, because nothing clears
        /// retVal. Any other source is rejected.
        /// </summary>
        public static bool CanBeDimensionedTo(IDatumAxis axis)
        {
            if (axis == null)
                return false;

            if (axis.Evaluation is INominalFace)
                return true;

            IPatternBase pattern = axis.Evaluation as IPatternBase;
            if (pattern != null)
            {
                bool retVal = true;
                foreach (IPatternMemberBase member in pattern.Members)
                {
                    if (!(member is IPatternMember))
                    {
                        retVal = false;
                        break;
                    }
                }
                return retVal;
            }
            return false;
        }

        /// <summary>
        /// Builds the span by uniting each face's extent along the axis. For a pattern, the faces
        /// of every IPatternMember member are used; for a face source, that face. Faces whose
        /// extremes can't be found are skipped. For example, faces covering 0..5 and 8..10 along
        /// the line unite into the single covering interval 0..10.
        /// </summary>
        private bool TryGetAxisSegment(ILine axis, out ITrimmedCurve segment)
        {
            segment = null;
            if (axis == null)
                return false;

            Interval span = Interval.Empty;
            IPatternBase basePattern = evaluation as IPatternBase;
            if (basePattern != null)
            {
                foreach (IPatternMemberBase memb in basePattern.Members)
                {
                    IPatternMember pattern = memb as IPatternMember;
                    if (pattern != null)
                    {
                        foreach (INominalFace nominalFace in pattern.Faces)
                        {
                            Interval interval;
                            if (nominalFace != null && BoundedSpatialHelper.TryGetExtremesAlongLine(nominalFace.ModelerFace, axis, out interval))
                                span = Interval.Unite(span, interval);
                        }
                    }
                }
            }

            INominalFace face = evaluation as INominalFace;
            if (face != null)
            {
                Interval interval;
                if (BoundedSpatialHelper.TryGetExtremesAlongLine(face.ModelerFace, axis, out interval))
                    span = Interval.Unite(span, interval);
            }

            // An empty span, including when no face gave an extent, yields no segment and false.
            if (!span.IsEmpty)
            {
                segment = TrimmedCurve.Create(axis, span);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds the axis line in priority order. A pattern uses DatumAxisHelper's pattern axis. A
        /// face uses its own axis geometry, or else its composite relationship's axis. A datum
        /// feature uses its simulated datum's axis when that is a cylinder or cone, or the datum
        /// itself when it is a line. A pattern source returns early and never falls through to the
        /// later checks, even when it has no axis.
        /// </summary>
        private bool TryGetAxis(out ILine axis)
        {
            axis = null;
            IPatternBase basePattern = evaluation as IPatternBase;
            if (basePattern != null)
            {
                axis = DatumAxisHelper.GetPatternAxis(basePattern);
                return axis != null;
            }

            INominalFace face = evaluation as INominalFace;
            if (face != null)
            {
                IHasAxis hasAxis = face.ModelerFace.GetGeometry<IHasAxisGeometry>();
                if (hasAxis == null)
                {
                    ICompositeFaceRelationship relation = CompositeRelationshipHelper.FindFaceRelationship(face);
                    axis = relation != null ? relation.Axis : null;
                }
                else
                {
                    axis = hasAxis.Axis;
                }
                return axis != null;
            }

            IDatumFeature feature = evaluation as IDatumFeature;
            IGeometry simulatedDatum;
            if (feature != null && feature.TryGetSimulatedDatum(out simulatedDatum))
            {
                ICylinder cylinder = simulatedDatum as ICylinder;
                if (cylinder != null)
                {
                    axis = cylinder.Axis;
                    return axis != null;
                }
                ILine line = simulatedDatum as ILine;
                if (line != null)
                {
                    axis = line;
                    return axis != null;
                }
                ICone cone = simulatedDatum as ICone;
                if (cone != null)
                {
                    axis = cone.Axis;
                    return axis != null;
                }
            }

            // Reached when no branch applied, so axis is still null and false is returned.
            return axis != null;
        }
        public ILine Line
        {
            get { return LineCache; }
        }

        /// <summary>
        /// Implicit axes are never pinned and have no pin references; setting Pinned does nothing.
        /// </summary>
        public System.Collections.Generic.ICollection<IEvaluation> PinReferences
        {
            get { return EmptyCollection<IEvaluation>.Default; }
        }

        public bool Pinned
        {
            get { return false; }
            set { }
        }

        public bool IsCoincidentWithPinReferences
        {
            get { return false; }
        }

        public void Transform(Matrix trans)
        {
            throw Error.NotSupportedException(this);
        }
        public void Scale(NonUniformScale scale)
        {
            throw Error.NotSupportedException(this);
        }

        /// <summary>
        /// Every typed moniker ignores the source context and wraps the source evaluation's
        /// moniker, so an axis is identified by what it is derived from.
        /// </summary>
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new ImplicitDatumAxisMoniker<TEvaluation>(evaluation.Moniker);
        }

        /// <summary>
        /// For a pattern, the box comes from the pattern, in a frame that rotates Z onto the axis
        /// direction; it is empty when there is no line. A source that is not a face gives an empty
        /// box. For faces, the chosen points are mapped through trans before they are added.
        /// </summary>
        OblaLio.Geometry.Box OblaLio.Geometry.IBounded.GetBoundingBox(Matrix trans)
        {
            ILine line = Line;
            IPatternBase pattern = evaluation as IPatternBase;
            if (pattern != null)
            {
                if (line == null)
                    return Box.Empty;
                return PatternBaseHelper.GetBoundingBox(pattern, AngleHelper.CreateRotation(OblaLio.Geometry.Direction.DirZ, line.Direction, null));
            }
            INominalFace face = evaluation as INominalFace;
            if (face == null)
                return Box.Empty;
            IFace mFace = face.ModelerFace;
            Box retVal = Box.Empty;
            // When LegacyBehavior.IsLegacy reports the older behaviour for this setting, the
            // surface-type-blind legacy computation is used instead.
            if (LegacyBehavior.IsLegacy(1.218))
                return LegacyComputeBoundingBox(mFace, trans, line);
            switch (mFace.SurfaceType)
            {
                // The face's V parameter range is evaluated as parameters on the axis line, and
                // the box covers both end points.
                case SurfaceType.Cylinder:
                case SurfaceType.Cone:
                    {
                        Interval interval = mFace.BoxUV.IntervalV;
                        retVal += trans * line.Evaluate(interval.Start).Point;
                        retVal += trans * line.Evaluate(interval.End).Point;
                        break;
                    }
                // The box spans the torus centre plus and minus the minor radius along the axis.
                // For example, minor radius 2 at the origin with axis Z gives (0,0,2) and (0,0,-2)
                // before the transform.
                case SurfaceType.Torus:
                    {
                        ITorus torus = mFace.GetGeometry<ITorus>();
                        if (torus != null)
                        {
                            Point3D center = torus.Origin;
                            retVal += trans * (center + torus.MinorRadius * line.Direction);
                            retVal += trans * (center - torus.MinorRadius * line.Direction);
                        }
                        break;
                    }
                // The face's extreme points in both axis directions are projected onto the line.
                // If they can't be found or are the same point, nothing is added, and the empty
                // box falls back to the parent's box.
                case SurfaceType.Sphere:
                case SurfaceType.Plane:
                case SurfaceType.Spline:
                    {
                        Point3D pos, neg;
                        if (mFace.TryGetExtremePoint(line.Direction, Direction.Zero, Direction.Zero, out pos) &&
                            mFace.TryGetExtremePoint(-line.Direction, Direction.Zero, Direction.Zero, out neg) &&
                            pos != neg)
                        {
                            Point3D posPoint = line.ProjectPoint(pos).Point;
                            Point3D negPoint = line.ProjectPoint(neg).Point;
                            retVal += trans * posPoint;
                            retVal += trans * negPoint;
                        }
                        if (retVal.IsEmpty)
                            retVal = face.Parent.GetBoundingBox(trans);
                        break;
                    }
            }
            // Surface types not listed in the switch leave the box empty.
            return retVal;
        }
        /// <summary>
        /// In the older computation, a torus face uses the minor-radius rule and every other face
        /// uses the V interval on the line, whatever its surface type.
        /// </summary>
        static Box LegacyComputeBoundingBox(IFace mFace, Matrix trans, ILine line)
        {
            Box retVal = Box.Empty;
            ITorus torus = mFace.GetGeometry<ITorus>();
            if (torus != null)
            {
                Point3D center = torus.Origin;
                retVal += trans * (center + torus.MinorRadius * line.Direction);
                retVal += trans * (center - torus.MinorRadius * line.Direction);
            }
            else
            {
                Interval interval = mFace.BoxUV.IntervalV;
                retVal += trans * line.Evaluate(interval.Start).Point;
                retVal += trans * line.Evaluate(interval.End).Point;
            }

            return retVal;
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
        {
            get { return this.GetMoniker<IGeometric>(Context); }
        }

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IGeometric.Moniker
        {
            get { return GetMoniker<IGeometric>(Context); }
        }

        /// <summary>
        /// The geometry queries all report the untrimmed axis line, so they fail or return null
        /// when no line can be resolved.
        /// </summary>
        public bool TryGetGeometry(out IGeometry geometry)
        {
            geometry = this.Line;
            return geometry != null;
        }

        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return this.Line as TGeometry;
        }

        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return this.Line is TGeometry;
        }

        public bool IsReversed
        {
            get { return false; }
        }

        /// <summary>
        /// The axis counts as deleted when its source or the source's parent is deleted, or when a
        /// face source's modeler face is deleted or has neither axis geometry nor a composite
        /// relationship. It also counts as deleted when no axis line can be resolved. TryGetAxis is
        /// called directly here, so the caches are neither read nor filled.
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                if (evaluation.IsDeleted ||
                    this.Parent.IsDeleted)
                    return true;

                INominalFace face = evaluation as INominalFace;
                if (face != null)
                {
                    IFace modelerFace = face.ModelerFace;
                    if (modelerFace.IsDeleted)
                        return true;

                    if (modelerFace.GetGeometry<IHasAxisGeometry>() == null && CompositeRelationshipHelper.FindFaceRelationship(face) == null)
                        return true;
                }
                

                ILine axis;
                if (!TryGetAxis(out axis))
                    return true;

                return false;
            }
        }

        public bool IsDeletedOrDocumentRemoved
        {
            get
            {
                if (evaluation.IsDeletedOrDocumentRemoved ||
                    this.Parent.IsDeletedOrDocumentRemoved)
                    return true;

                return base.IsDeletedOrDocumentRemoved;
            }
        }

        /// <summary>
        /// Records the states the axis depends on: the source's, each pattern member's, and, for a
        /// face without its own axis geometry, the composite relationship's, since that
        /// relationship then supplies the axis.
        /// </summary>
        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);

            if (evaluation != null && !evaluation.IsDeleted)
                state.AddState(evaluation.UpdateState);

            IPatternBase pattern = evaluation as IPatternBase;
            if (pattern != null)
            {
                foreach (IPatternMemberBase memb in pattern.Members)
                {
                    state.AddState(memb.UpdateState);
                }
            }

            INominalFace face = evaluation as INominalFace;
            if (face != null && !face.IsDeleted && face.ModelerFace.GetGeometry<IHasAxisGeometry>() == null)
            {
                ICompositeFaceRelationship relation = CompositeRelationshipHelper.FindFaceRelationship(face);
                if (relation != null)
                    state.AddState(relation.UpdateState);
            }
        }

        /// <summary>
        /// Two axes are equal when they wrap the same evaluation instance; on interface types ==
        /// compares references. The hash code follows the same evaluation, so equal axes hash
        /// alike.
        /// </summary>
        public override bool Equals(object obj)
        {
            ImplicitDatumAxis axis = obj as ImplicitDatumAxis;
            if (axis == null)
                return false;

            return axis.evaluation == evaluation;
        }
        
        public override int GetHashCode()
        {
            return evaluation.GetHashCode();
        }

        public IMoniker<IBoundedGeometric> Moniker
        {
            get { return GetMoniker<IBoundedGeometric>(Context); }
        }

        public IMoniker<IBoundedGeometric> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBoundedGeometric>(sourceContext);
        }

        /// <summary>
        /// The bounded geometry is the trimmed line, so the extreme-point, projection and
        /// containment queries below all depend on a segment existing.
        /// </summary>
        public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedGeometry)
        {
            boundedGeometry = this.TrimmedLine;
            return boundedGeometry != null;
        }

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            IBoundedSpatialWithExtremePointsAndSpan geo;
            // Without a segment the query fails, and extremePoint is set through
            // TryGetHelper.Failed.
            if (!TryGetBoundedGeometry(out geo))
                return TryGetHelper.Failed(out extremePoint);

            return BoundedSpatialHelper.TryGetExtremePoint(geo, dir1, dir2, dir3, out extremePoint);
        }

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            IBoundedSpatialWithExtremePointsAndSpan geo;
            if (!TryGetBoundedGeometry(out geo))
                return TryGetHelper.Failed(out extremePoint);

            return BoundedSpatialHelper.TryGetExtremePoint(geo, dir1, dir2, dir3, modelerBehavior, out extremePoint);
        }

        /// <summary>
        /// Unlike the other queries, projection throws NotPossibleException when there is no
        /// segment.
        /// </summary>
        public Point3D ProjectPoint(Point3D point)
        {
            IBoundedSpatialWithExtremePointsAndSpan geo;
            if (!TryGetBoundedGeometry(out geo))
                throw new NotPossibleException();

            return geo.ProjectPoint(point);
        }

        /// <summary>
        /// With no segment, no point is contained.
        /// </summary>
        public bool ContainsPoint(Point3D point)
        {
            IBoundedSpatialWithExtremePointsAndSpan geo;
            if (!TryGetBoundedGeometry(out geo))
                return false;

            return geo.ContainsPoint(point);
        }

        #region IHasLinkedVisibility Members

        /// <summary>
        /// Visibility follows the parent. The special visibility parent is whatever
        /// AppearanceHelper.GetLayeredParentOrSelf returns for the source evaluation.
        /// </summary>
        VisibilityLinkageType IHasLinkedVisibility.LinkedVisibilityType
        {
            get { return VisibilityLinkageType.Parent; }
        }

        bool IHasLinkedVisibility.HasSpecialVisibilityParent
        {
            get { return true; }
        }

        IHasVisibility IHasLinkedVisibility.SpecialVisibilityParent
        {
            get
            {
                return OblaLio.UserInterface.AppearanceHelper.GetLayeredParentOrSelf(evaluation);
            }
        }
        #endregion

        /// <summary>
        /// Holds master axes in two weak collections: the outer one is keyed by evaluation context,
        /// and each inner one maps a source moniker to its axis.
        /// </summary>
        static readonly WeakKeyDictionary<IEvalContext, WeakDictionary<IMoniker<IEvaluation>, ImplicitDatumAxis>> axisCache = new WeakKeyDictionary<IEvalContext, WeakDictionary<IMoniker<IEvaluation>, ImplicitDatumAxis>>();

        /// <summary>
        /// Source evaluation the axis is derived from. It is set once and is the basis of equality,
        /// hashing, monikers and the axis geometry.
        /// </summary>
        private readonly IEvaluation evaluation;

        /// <summary>
        /// Segment cached by TrimmedLine; null means not yet computed or not available.
        /// </summary>
        private Geometry.ITrimmedCurve trimmedLineCache;

        /// <summary>
        /// Line cached by LineCache; null means not yet computed or not available.
        /// </summary>
        private Geometry.ILine lineCache;

        private CachedDataState cachedDataState;
    }
}

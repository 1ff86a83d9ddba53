namespace OblaLio {
    
    /// <summary>
    /// Represents a datum axis that is projected onto a part by a derived feature.
    /// </summary>
    public class ImplicitDatumAxisOcc: LayeredTransformOcc, IDatumAxisOcc {
        
        #region Constructor
        
        /// <summary>
        /// Geometric queries in this class convert between frames in one of two ways. Results go
        /// through TransformFromMaster, from master to occurrence. Input points go through
        /// TransformToMaster, from occurrence to master. Non-geometric state such as pinning, axis
        /// type, reversal and linked visibility is read from Master unchanged.
        /// </summary>
        public ImplicitDatumAxisOcc(ITransformInstance instance, IDatumAxis eval) : 
                base(instance, eval) {
        }
        
        public sealed override IOccurrence CreateOccurrence(IInstance instance) {
            // The new occurrence wraps this occurrence rather than its master, so occurrences
            // stack one layer per instance. Throws InvalidCastException if instance is not an
            // ITransformInstance.
            return new ImplicitDatumAxisOcc(((ITransformInstance)(instance)), this);
        }
        #endregion
        
        #region IHasCurveProxy Members
        
        /// <summary>
        /// Gets the moniker to this <see cref="IHasCurveProxy"/>.
        /// </summary>
        /// <value>The moniker to this <see cref="IHasCurveProxy"/>.</value>
        IMoniker<IHasCurveProxy> IHasCurveProxy.Moniker {
            get {
                // Monikers from the Moniker properties are built against this occurrence's own
                // context. The GetTargetMoniker members build them against the caller's
                // sourceContext instead.
                return this.GetMoniker<IHasCurveProxy>(this.Context);
            }
        }
        
        /// <summary>
        /// Gets the target moniker to this <see cref="IHasCurveProxy"/>.
        /// </summary>
        /// <param name="sourceContext">The moniker's source context.</param>
        /// <returns>The target moniker to this <see cref="IHasCurveProxy"/>.</returns>
        IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.GetTargetMoniker(IEvalContext sourceContext) {
            // Same construction as the Moniker property, but resolved from the given source
            // context rather than this.Context.
            return this.GetMoniker<IHasCurveProxy>(sourceContext);
        }
        
        /// <summary>
        /// Gets the moniker to this <see cref="IHasCurveProxy"/>.
        /// </summary>
        /// <value>The moniker to this <see cref="IHasCurveProxy"/>.</value>
        IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.Moniker {
            get {
                return this.GetMoniker<IHasCurveProxy>(this.Context);
            }
        }
        
        /// <summary>
        /// Gets the <see cref="IHasCurveProxy"/> that represents the design information of this <see cref="IHasCurveProxy"/>.
        /// </summary>
        /// <value>The <see cref="IHasCurveProxy"/> that represents the design information of this <see cref="IHasCurveProxy"/>.</value>
        IHasCurveProxy IOccurrence<IHasCurveProxy>.Original {
            get {
                return this.Original;
            }
        }
        
        /// <summary>
        /// Gets the <see cref="IHasCurveProxy"/> that represents the master information of this <see cref="IHasCurveProxy"/>.
        /// </summary>
        /// <value>The <see cref="IHasCurveProxy"/> that represents the master information of this <see cref="IHasCurveProxy"/>.</value>
        IHasCurveProxy IOccurrence<IHasCurveProxy>.Master {
            get {
                return this.Master;
            }
        }
        
        /// <summary>
        /// An implicit axis has no curve proxies, as its master has none.
        /// </summary>
        public IGenericCurveProxy CurveProxy(IDatum datum) {
            throw Error.NotSupportedException(this);
        }
        
        public System.Collections.Generic.IList<IGenericCurveProxy> CurveProxies {
            get {
                return this.Master.CurveProxies;
            }
        }
        
        public OblaLio.Geometry.ITrimmedCurve ProxyTrimmedCurve {
            get {
                throw Error.NotSupportedException(this);
            }
        }
        #endregion
        
        #region IDatumAxis Members
        
        /// <summary>
        /// Gets the axis type.
        /// </summary>
        public AxisType AxisType {
            get {
                // Read from the master through an IDatumLine cast. The axis type is returned as
                // the master reports it, with no frame mapping.
                return ((IDatumLine)(this.Master)).AxisType;
            }
            set {
                // The axis type follows the master; the master's own setter refuses it too.
                throw Error.NotSupportedException(this);
            }
        }
        
        /// <summary>
        /// Gets the original <see cref="IDatumAxis"/>.
        /// </summary>
        public IDatumAxis Original {
            get {
                // Throws InvalidCastException if the base original is not an IDatumAxis. The many
                // explicit Original members below all route through this cast.
                return ((IDatumAxis)(base.Original));
            }
        }
        
        /// <summary>
        /// Gets the master <see cref="IDatumAxis"/>.
        /// </summary>
        public IDatumAxis Master {
            get {
                // Throws InvalidCastException if the base master is not an IDatumAxis. The
                // explicit Master members below all route through this cast.
                return ((IDatumAxis)(base.Master));
            }
        }
        
        /// <summary>
        /// Gets the <see cref="IDatumLine"/> that represents the design information of this <see cref="IDatumLine"/>.
        /// </summary>
        /// <value>The <see cref="IDatumLine"/> that represents the design information of this <see cref="IDatumLine"/>.</value>
        IDatumLine IOccurrence<IDatumLine>.Original {
            get {
                return this.Original;
            }
        }
        
        /// <summary>
        /// Gets the <see cref="IDatumLine"/> that represents the master information of this <see cref="IDatumLine"/>.
        /// </summary>
        /// <value>The <see cref="IDatumLine"/> that represents the master information of this <see cref="IDatumLine"/>.</value>
        IDatumLine IOccurrence<IDatumLine>.Master {
            get {
                return this.Master;
            }
        }
        
        /// <summary>
        /// Gets the <see cref="IDatumBase"/> that represents the design information of this <see cref="IDatumBase"/>.
        /// </summary>
        /// <value>The <see cref="IDatumBase"/> that represents the design information of this <see cref="IDatumBase"/>.</value>
        IDatumBase IOccurrence<IDatumBase>.Original {
            get {
                return this.Original;
            }
        }
        
        /// <summary>
        /// Gets the <see cref="IDatumBase"/> that represents the master information of this <see cref="IDatumBase"/>.
        /// </summary>
        /// <value>The <see cref="IDatumBase"/> that represents the master information of this <see cref="IDatumBase"/>.</value>
        IDatumBase IOccurrence<IDatumBase>.Master {
            get {
                return this.Master;
            }
        }
        
        /// <summary>
        /// Gets the parent <see cref="IEvaluation"/>.
        /// </summary>
        public IEvaluation Evaluation {
            get {
                // The evaluation of Original is mapped to its occurrence in this context. Callers
                // therefore get an evaluation that belongs to this occurrence, not the
                // design-level one.
                return base.GetOccurrence<IEvaluation>(this.Original.Evaluation);
            }
        }
        
        /// <summary>
        /// Gets the <see cref="IGeometric"/> that represents the design information of this <see cref="IGeometric"/>.
        /// </summary>
        /// <value>The <see cref="IGeometric"/> that represents the design information of this <see cref="IGeometric"/>.</value>
        IGeometric IOccurrence<IGeometric>.Original {
            get {
                return this.Original;
            }
        }
        
        /// <summary>
        /// Gets the <see cref="IGeometric"/> that represents the master information of this <see cref="IGeometric"/>.
        /// </summary>
        /// <value>The <see cref="IGeometric"/> that represents the master information of this <see cref="IGeometric"/>.</value>
        IGeometric IOccurrence<IGeometric>.Master {
            get {
                return this.Master;
            }
        }
        
        IGeometric IGeometricOcc.Original {
            get {
                return this.Original;
            }
        }
        
        IGeometric IGeometricOcc.Master {
            get {
                return this.Master;
            }
        }
        
        /// <summary>
        /// Gets the <see cref="IHasLayer"/> that represents the master information of this <see cref="IHasLayer"/>.
        /// </summary>
        /// <value>The <see cref="IHasLayer"/> that represents the master information of this <see cref="IHasLayer"/>.</value>
        IHasLayer IOccurrence<IHasLayer>.Master {
            get {
                return this.Master;
            }
        }
        
        /// <summary>
        /// Gets the <see cref="IHasLayer"/> that represents the design information of this <see cref="IHasLayer"/>.
        /// </summary>
        /// <value>The <see cref="IHasLayer"/> that represents the design information of this <see cref="IHasLayer"/>.</value>
        IHasLayer IOccurrence<IHasLayer>.Original {
            get {
                return this.Original;
            }
        }
        
        /// <summary>
        /// Gets a list of all nominal faces referenced by the datum top option for the axis.
        /// If the datum axis is referencing a single face, the list will only reference this face.
        /// If the datum axis is referencing a composite face, the list will include all faces that
        /// make up the composite face.
        /// If the datum axis is not parallel to a face or does not reference a face, this list
        /// will be empty.
        /// </summary>
        public System.Collections.Generic.ICollection<INominalFace> AllFaces {
            get {
                // If the evaluation is not an INominalFace, including when it is null, the result
                // is the shared empty collection.
                INominalFace face = this.Evaluation as INominalFace;
                if ((face != null)) {
                    // When the face belongs to a composite, all member faces of the relationship
                    // are returned. Otherwise the result holds just this one face.
                    ICompositeFaceRelationship relationship = CompositeRelationshipHelper.FindFaceRelationship(face);
                    if ((relationship != null)) {
                        return relationship.Faces;
                    }
                    else {
                        return OblaLio.Collections.CollectionHelper.Create(face);
                    }
                }
                return OblaLio.Collections.EmptyCollection<INominalFace>.Default;
            }
        }
        #endregion
        
        #region IDatumLine Members
        
        /// <summary>
        /// Gets the target moniker to this <see cref="IDatumLine"/>.
        /// </summary>
        /// <param name="sourceContext">The moniker's source context.</param>
        /// <returns>The target moniker to this <see cref="IDatumLine"/>.</returns>
        IMoniker<IDatumLine> IDatumLine.GetTargetMoniker(IEvalContext sourceContext) {
            return this.GetMoniker<IDatumLine>(sourceContext);
        }
        
        /// <summary>
        /// Gets the moniker to this <see cref="IDatumLine"/>.
        /// </summary>
        /// <value>The moniker to this <see cref="IDatumLine"/>.</value>
        IMoniker<IDatumLine> IDatumLine.Moniker {
            get {
                return this.GetMoniker<IDatumLine>(this.Context);
            }
        }
        
        /// <summary>
        /// Gets the <see cref="IDatumLineDef"/> that defines this datum.
        /// </summary>
        /// <value>The <see cref="IDatumLineDef"/> that defines this datum.</value>
        public IDatumLineDef Definition {
            get {
                // The definition is shared with the base and cast to IDatumLineDef. Throws
                // InvalidCastException if the base definition is of another type.
                return ((IDatumLineDef)(base.Definition));
            }
        }
        
        /// <summary>
        /// Gets the moniker to this <see cref="IDatumLine"/>.
        /// </summary>
        /// <value>The moniker to this <see cref="IDatumLine"/>.</value>
        IMoniker<IDatumLine> IHasMoniker<IDatumLine>.Moniker {
            get {
                return this.GetMoniker<IDatumLine>(this.Context);
            }
        }
        
        /// <summary>
        /// Gets the target moniker to this <see cref="IDatumLine"/>.
        /// </summary>
        /// <param name="sourceContext">The moniker's source context.</param>
        /// <returns>The target moniker to this <see cref="IDatumLine"/>.</returns>
        IMoniker<IDatumLine> IHasMoniker<IDatumLine>.GetTargetMoniker(IEvalContext sourceContext) {
            return this.GetMoniker<IDatumLine>(sourceContext);
        }
        
        /// <summary>
        /// Gets an <see cref="OblaLio.Geometry.ILine"/> that defines the datum.
        /// </summary>
        /// <value>An <see cref="OblaLio.Geometry.ILine"/> that defines the datum.</value>
        public OblaLio.Geometry.ILine Line {
            get {
                // Master's line is in the master frame and is mapped with TransformFromMaster, so
                // callers always get occurrence-frame coordinates. Geometry, TryGetGeometry and
                // GetGeometry all read through this property, so they share that frame.
                return ((IDatumLine)(this.Master)).Line.CreateTransformedCopy(this.TransformFromMaster);
            }
        }
        #endregion
        
        #region IPinnedDatum Members
        
        /// <summary>
        /// Gets the evaluations that this datum is pinned to.
        /// </summary>
        public System.Collections.Generic.ICollection<IEvaluation> PinReferences {
            get {
                // The pin references are returned as the master holds them, without mapping them
                // to occurrences in this context.
                return ((IPinnedDatum)(this.Master)).PinReferences;
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether this datum is pinned to an evaluation or not.
        /// </summary>
        public bool Pinned {
            get {
                return ((IPinnedDatum)(this.Master)).Pinned;
            }
            set {
                ((IPinnedDatum)(this.Master)).Pinned = value;
            }
        }
        
        /// <summary>
        /// Gets a value indicating whether this datum is coincident with its <see cref="IPinnedDatum.PinReferences"/>
        /// </summary>
        public bool IsCoincidentWithPinReferences {
            get {
                // The coincidence test is answered entirely by the master.
                return ((IPinnedDatum)(this.Master)).IsCoincidentWithPinReferences;
            }
        }
        #endregion
        
        #region ITransformable/IScalable Members
        
        /// <summary>
        /// Applies a <see cref="OblaLio.Geometry.Matrix"/> to this <see cref="OblaLio.Geometry.ITransformable"/>.
        /// </summary>
        /// <param name="trans">The <see cref="OblaLio.Geometry.Matrix"/> to apply to this datum.</param>
        public void Transform(OblaLio.Geometry.Matrix trans) {
            // The matrix is given in the occurrence frame, so it is carried into the master frame
            // before it is applied to Master.
            this.Master.Transform(((this.TransformToMaster * trans) * this.TransformFromMaster));
        }
        
        /// <summary>
        /// Applies a <see cref="OblaLio.Geometry.NonUniformScale"/> to this <see cref="OblaLio.Geometry.IScalable"/>.
        /// </summary>
        /// <param name="scale">The <see cref="OblaLio.Geometry.NonUniformScale"/> to apply to this <see cref="OblaLio.Geometry.IScalable"/>.</param>
        public void Scale(OblaLio.Geometry.NonUniformScale scale) {
            // Non-uniform scaling is never supported on this occurrence; every call throws.
            throw Error.NotSupportedException(this);
        }
        #endregion
        
        #region IBounded Members
        
        OblaLio.Geometry.Box OblaLio.Geometry.IBounded.GetBoundingBox(OblaLio.Geometry.Matrix trans) {
            // The caller's matrix is multiplied on the left, so master geometry is first carried
            // into the occurrence frame by TransformFromMaster and only then moved by trans.
            // Swapping the operands would apply trans in the master frame and give a different box
            // whenever the two matrices do not commute.
            return this.Master.GetBoundingBox((trans * this.TransformFromMaster));
        }
        #endregion
        
        #region IGeometric Members
        
        /// <summary>
        /// Gets the target moniker to this <see cref="IGeometric"/>.
        /// </summary>
        /// <param name="sourceContext">The moniker's source context.</param>
        /// <returns>The target moniker to this <see cref="IGeometric"/>.</returns>
        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext) {
            return this.GetMoniker<IGeometric>(sourceContext);
        }
        
        /// <summary>
        /// Gets the moniker to this <see cref="IGeometric"/>.
        /// </summary>
        /// <value>The moniker to this <see cref="IGeometric"/>.</value>
        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker {
            get {
                return this.GetMoniker<IGeometric>(this.Context);
            }
        }
        
        /// <summary>
        /// Gets the target moniker to this <see cref="IGeometric"/>.
        /// </summary>
        /// <param name="sourceContext">The moniker's source context.</param>
        /// <returns>The target moniker to this <see cref="IGeometric"/>.</returns>
        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext) {
            return this.GetMoniker<IGeometric>(sourceContext);
        }
        
        /// <summary>
        /// Gets the moniker to this <see cref="IGeometric"/>.
        /// </summary>
        /// <value>The moniker to this <see cref="IGeometric"/>.</value>
        IMoniker<IGeometric> IGeometric.Moniker {
            get {
                return this.GetMoniker<IGeometric>(this.Context);
            }
        }
        
        /// <summary>
        /// Attempts to get the geometry for the <see cref="OblaLio.Geometry.IGeometry"/>.
        /// </summary>
        /// <param name="geometry">When this method returns true, this<see cref="OblaLio.Geometry.IGeometry"/> argument contains the geometry; otherwise it is null.</param>
        /// <returns>true when the element has <see cref="OblaLio.Geometry.IGeometry"/>, and it is successfully retrieved.</returns>
        public bool TryGetGeometry(out OblaLio.Geometry.IGeometry geometry) {
            geometry = this.Line;
            // Reports false only when Line yields null. The out value is then null.
            return (geometry != null);
        }
        
        /// <summary>
        /// Gets the geometry for the <see cref="OblaLio.Geometry.IGeometry"/>.
        /// </summary>
        public OblaLio.Geometry.IGeometry Geometry {
            get {
                return this.Line;
            }
        }
        
        /// <summary>
        /// Gets the geometry as an <see cref="OblaLio.Geometry.IGeometry"/> type.
        /// Returns null if the geometry is of another type.
        /// </summary>
        /// <typeparam name="TGeometry">The target <see cref="OblaLio.Geometry.IGeometry"/> type.</typeparam>
        /// <returns>The geometry.</returns>
        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, OblaLio.Geometry.IGeometry {
            // Returns null when the occurrence line is not a TGeometry.
            return (this.Line as TGeometry);
        }
        
        /// <summary>
        /// Determine whether this object has <see cref="OblaLio.Geometry.IGeometry"/> of specified type.
        /// </summary>
        /// <typeparam name="TGeometry">The target <see cref="OblaLio.Geometry.IGeometry"/> type.</typeparam>
        /// <returns>True if this object has <see cref="OblaLio.Geometry.IGeometry"/> of specified type.</returns>
        public bool IsGeometry<TGeometry>() where TGeometry : class, OblaLio.Geometry.IGeometry {
            // The type check is answered by the master, while GetGeometry casts the transformed
            // occurrence line. Both consult the geometry type of the same underlying axis.
            return ((IGeometric)(this.Master)).IsGeometry<TGeometry>();
        }
        
        /// <summary>
        /// Gets whether the underlying core geometry has the opposite orientation
        /// than normal.  For example, elements normally have a face on the exterior
        /// of a solid, but this value will be true if they have a face on the interior
        /// reversed to create a void.
        /// </summary>
        public bool IsReversed {
            get {
                // Reversal is taken from the master and is not recomputed for the occurrence
                // frame.
                return ((IGeometric)(this.Master)).IsReversed;
            }
        }
        #endregion
        
        #region IBoundedGeometricOcc Members
        
        /// <summary>
        /// Gets the <see cref="IBoundedGeometric"/> that represents the design information of this <see cref="IBoundedGeometricOcc"/>.
        /// </summary>
        /// <value>The <see cref="IBoundedGeometric"/> that represents the design information of this <see cref="IBoundedGeometricOcc"/>.</value>
        IBoundedGeometric IBoundedGeometricOcc.Original {
            get {
                return this.Original;
            }
        }
        
        /// <summary>
        /// Gets the <see cref="IBoundedGeometric"/> that represents the master information of this <see cref="IBoundedGeometricOcc"/>.
        /// </summary>
        /// <value>The <see cref="IBoundedGeometric"/> that represents the master information of this <see cref="IBoundedGeometricOcc"/>.</value>
        IBoundedGeometric IBoundedGeometricOcc.Master {
            get {
                return this.Master;
            }
        }
        
        /// <summary>
        /// Gets the moniker to this <see cref="IBoundedGeometric"/>.
        /// </summary>
        /// <value>The moniker to this <see cref="IBoundedGeometric"/>.</value>
        public IMoniker<IBoundedGeometric> Moniker {
            get {
                // This public moniker is typed as IBoundedGeometric. The explicit members above
                // give the same occurrence under the other interface types.
                return this.GetMoniker<IBoundedGeometric>(this.Context);
            }
        }
        
        /// <summary>
        /// Gets the target moniker to this <see cref="IBoundedGeometric"/>.
        /// </summary>
        /// <param name="sourceContext">The moniker's source context.</param>
        /// <returns>The target moniker to this <see cref="IBoundedGeometric"/>.</returns>
        public IMoniker<IBoundedGeometric> GetTargetMoniker(IEvalContext sourceContext) {
            return this.GetMoniker<IBoundedGeometric>(sourceContext);
        }
        
        /// <summary>
        /// Attempts to get bounded geometry.
        /// </summary>
        /// <param name="boundedGeometry">When this method returns true, this <see cref="OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan"/> argument contains the bounded geometry; otherwise it is null.</param>
        /// <returns>True when the object has <see cref="OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan"/>, and it is successfully retrieved.</returns>
        public bool TryGetBoundedGeometry(out OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan boundedGeometry) {
            // Uses the occurrence-frame trimmed line, so success depends on the master having a
            // trimmed line.
            boundedGeometry = this.TrimmedLine;
            return (boundedGeometry != null);
        }
        
        /// <summary>
        /// Attempts to get an extreme point in a direction.
        /// </summary>
        /// <param name="dir1">The most significant <see cref="OblaLio.Geometry.Direction"/>.</param>
        /// <param name="dir2">The second most significant sort <see cref="OblaLio.Geometry.Direction"/>.</param>
        /// <param name="dir3">The least significant sort <see cref="OblaLio.Geometry.Direction"/>. Sorts the <see cref="OblaLio.Geometry.Point3D"/>.</param>
        /// <param name="extremePoint">When this method returns true, this <see cref="OblaLio.Geometry.Point3D"/> argument contains the extreme point at the given directions; otherwise it is <see cref="OblaLio.Geometry.Point3D.Origin"/>.</param>
        /// <returns>True when there is an extreme point for the specified directions.</returns>
        public bool TryGetExtremePoint(OblaLio.Geometry.Direction dir1, OblaLio.Geometry.Direction dir2, OblaLio.Geometry.Direction dir3, out OblaLio.Geometry.Point3D extremePoint) {
            OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan bounded;
            // Without bounded geometry there is no extreme point. The out value is set by
            // TryGetHelper.Failed and false is returned.
            if ((this.TryGetBoundedGeometry(out bounded) == false)) {
                return TryGetHelper.Failed(out extremePoint);
            }
            // The bounded geometry from TrimmedLine is already in the occurrence frame, so the
            // directions are read in that frame and the extreme point needs no mapping back,
            // unlike ProjectPoint.
            return OblaLio.Modeler.BoundedSpatialHelper.TryGetExtremePoint(bounded, dir1, dir2, dir3, out extremePoint);
        }
        
        /// <summary>
        /// Attempts to get an extreme point in a direction.
        /// </summary>
        /// <param name="dir1">The most significant <see cref="OblaLio.Geometry.Direction"/>.</param>
        /// <param name="dir2">The second most significant sort <see cref="OblaLio.Geometry.Direction"/>.</param>
        /// <param name="dir3">The least significant sort <see cref="OblaLio.Geometry.Direction"/>. Sorts the <see cref="OblaLio.Geometry.Point3D"/>.</param>
        /// <param name="modelerBehavior">The kind of <see cref="OblaLio.Geometry.ModelerBehavior"/> to invoke.</param>
        /// <param name="extremePoint">When this method returns true, this <see cref="OblaLio.Geometry.Point3D"/> argument contains the extreme point at the given directions; otherwise it is <see cref="OblaLio.Geometry.Point3D.Origin"/>.</param>
        /// <returns>True when there is an extreme point for the specified directions.</returns>
        public bool TryGetExtremePoint(OblaLio.Geometry.Direction dir1, OblaLio.Geometry.Direction dir2, OblaLio.Geometry.Direction dir3, OblaLio.Geometry.ModelerBehavior modelerBehavior, out OblaLio.Geometry.Point3D extremePoint) {
            OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan bounded;
            // Same guard as the overload without modelerBehavior. modelerBehavior is only passed
            // on to BoundedSpatialHelper when the bounded geometry exists.
            if ((this.TryGetBoundedGeometry(out bounded) == false)) {
                return TryGetHelper.Failed(out extremePoint);
            }
            return OblaLio.Modeler.BoundedSpatialHelper.TryGetExtremePoint(bounded, dir1, dir2, dir3, modelerBehavior, out extremePoint);
        }
        #endregion
        
        #region ISpatial Members
        
        /// <summary>
        /// Returns the exact closest point to this geometry from the specified input point.
        /// </summary>
        /// <param name="point">The <see cref="OblaLio.Geometry.Point3D"/> to check.</param>
        /// <returns>The point-geometry projection in the form of a <see cref="OblaLio.Geometry.Point3D"/> for the closest point on the geometry.</returns>
        public OblaLio.Geometry.Point3D ProjectPoint(OblaLio.Geometry.Point3D point) {
            // The query point is carried into the master frame, the projection is done there, and
            // the closest point is carried back with TransformFromMaster. The result is in the
            // same frame as the input point. Dropping the outer multiplication would return a
            // master-frame point.
            return (this.TransformFromMaster * ((OblaLio.Geometry.ISpatial)(this.Master)).ProjectPoint((this.TransformToMaster * point)));
        }
        
        /// <summary>
        /// Determines when the geometry contains or coincides with the input point.
        /// </summary>
        /// <param name="point">The <see cref="OblaLio.Geometry.Point3D"/> to check.</param>
        /// <returns>True if the input point is in the geometry, or coincides with it.</returns>
        public bool ContainsPoint(OblaLio.Geometry.Point3D point) {
            // Only the inverse mapping is needed here because the answer is a bool. The input
            // point must be in the occurrence frame, as it is for ProjectPoint.
            return ((OblaLio.Geometry.ISpatial)(this.Master)).ContainsPoint((this.TransformToMaster * point));
        }
        #endregion
        
        #region IDatumLineOcc Members
        
        /// <summary>
        /// The <see cref="OblaLio.Geometry.ITrimmedCurve"/> defining the datum.
        /// </summary>
        public OblaLio.Geometry.ITrimmedCurve TrimmedLine {
            get {
                OblaLio.Geometry.ITrimmedCurve line = this.Master.TrimmedLine;
                if ((line != null)) {
                    // The trimmed curve is rebuilt with TransformFromMaster, so its bounds and
                    // extreme points are in the occurrence frame, matching Line.
                    return OblaLio.Geometry.TrimmedCurve.Create(line, this.TransformFromMaster);
                }
                else {
                    // A missing master trimmed line gives null here, which makes
                    // TryGetBoundedGeometry and both TryGetExtremePoint overloads fail instead of
                    // throwing.
                    return null;
                }
            }
        }
        #endregion
        
        #region IHasLinkedVisibility Members
        
        VisibilityLinkageType IHasLinkedVisibility.LinkedVisibilityType {
            get {
                return ((IHasLinkedVisibility)(this.Master)).LinkedVisibilityType;
            }
        }
        
        bool IHasLinkedVisibility.HasSpecialVisibilityParent {
            get {
                return ((IHasLinkedVisibility)(this.Master)).HasSpecialVisibilityParent;
            }
        }
        
        IHasVisibility IHasLinkedVisibility.SpecialVisibilityParent {
            get {
                // The master's special visibility parent is mapped to its equivalent occurrence,
                // so the result lives in this occurrence's context. The two flags above are
                // returned from the master as they are.
                return base.GetEquivalentOccurrence<IHasVisibility>(((IHasLinkedVisibility)(this.Master)).SpecialVisibilityParent);
            }
        }
        #endregion
        
        #region IBoundedGeometricOcc Members
        
        /// <summary>
        /// Gets the <see cref="IBoundedGeometric"/> that represents the design information of this <see cref="IBoundedGeometricOcc"/>.
        /// </summary>
        /// <value>The <see cref="IBoundedGeometric"/> that represents the design information of this <see cref="IBoundedGeometricOcc"/>.</value>
        IBoundedGeometric IOccurrence<IBoundedGeometric>.Original {
            get {
                return this.Original;
            }
        }
        
        /// <summary>
        /// Gets the <see cref="IBoundedGeometric"/> that represents the master information of this <see cref="IBoundedGeometricOcc"/>.
        /// </summary>
        /// <value>The <see cref="IBoundedGeometric"/> that represents the master information of this <see cref="IBoundedGeometricOcc"/>.</value>
        IBoundedGeometric IOccurrence<IBoundedGeometric>.Master {
            get {
                return this.Master;
            }
        }
        #endregion
        
        #region IDatumLineOcc Members
        
        /// <summary>
        /// Gets the <see cref="IDatumLine"/> that represents the design information of the <see cref="IDatumLineOcc"/>.
        /// </summary>
        IDatumLine IDatumLineOcc.Original {
            get {
                return this.Original;
            }
        }
        
        /// <summary>
        /// Gets the <see cref="IDatumLine"/> that represents the master information of the <see cref="IDatumLineOcc"/>.
        /// </summary>
        IDatumLine IDatumLineOcc.Master {
            get {
                return this.Master;
            }
        }
        #endregion
    }
}

namespace OblaLio
{
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.Xml.Serialization;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Represents a point on a face.
    /// </summary>
    /// <seealso cref="OblaLio.IDerivedPointGeometry" />
    /// <seealso cref="OblaLio.DerivedGeometryBase" />
    [Serializable]
    public class PointOnFace : DerivedGeometryBase, IDerivedPointGeometry
    {
        /// <summary>
        /// The face is held by moniker so the point can be re-evaluated after edits and in other
        /// contexts.
        /// </summary>
        private readonly IMoniker<IDesignFace> faceMoniker;
        /// <summary>
        /// Holds proportions of the face's UV box, not raw surface parameters: 0 to 1 spans the box
        /// in each direction. For example, (0.5, 0.5) is the box centre, whatever the face's actual
        /// parameter range.
        /// </summary>
        private readonly ParamUV paramUV;

        #region ICopyFreezeable<IDerivedGeometry> Members

        /// <summary>
        /// Gets a frozen copy of this instance.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="freezePredicate">The freeze predicate.</param>
        /// <returns>OblaLio.IDerivedGeometry.</returns>
        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            // The copy is shallow; the face moniker is shared, and the context and predicate are
            // ignored.
            return (IDerivedGeometry)this.MemberwiseClone();
        }

        #endregion

        #region ICopyFreezeable<IDerivedObject> Members

        /// <summary>
        /// Gets a frozen copy of this instance.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="freezePredicate">The freeze predicate.</param>
        /// <returns>IDerivedObject.</returns>
        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return GetFrozenCopy(context, freezePredicate);
        }

        #endregion

        #region ICopyReversible<IDerivedGeometry> Members

        /// <summary>
        /// Gets this instance reversed copy.
        /// </summary>
        /// <returns>ICopyReversible&lt;IDerivedGeometry&gt;.</returns>
        public IDerivedGeometry GetReversedCopy()
        {
            // A point has no direction, so reversing returns an unchanged copy.
            return (IDerivedGeometry)this.MemberwiseClone();
        }

        #endregion

        #region ICopyReversible<IDerivedObject> Members

        /// <summary>
        /// Gets this instance reversed copy.
        /// </summary>
        /// <returns>ICopyReversible&lt;IDerivedObject&gt;.</returns>
        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return GetReversedCopy();
        }

        #endregion

        #region PointOnFace Members

        /// <summary>
        /// Check to see if the evaluation is of type <see cref="IDesignFace"/>
        /// </summary>
        /// <param name="evaluation">The evaluation.</param>
        /// <returns><c>true</c> if [is valid] [the specified evaluation]; otherwise, <c>false</c>.</returns>
        public static bool IsValid(IEvaluation evaluation)
        {
            // Only checks the type; a null evaluation gives false.
            return evaluation is IDesignFace;
        }

        /// <summary>
        /// Try to create a valid PointOnFace.
        /// </summary>
        /// <param name="designFace">The design face.</param>
        /// <param name="point">The point.</param>
        /// <returns>PointOnFace.</returns>
        public static PointOnFace TryCreate(IDesignFace designFace, Point3D point)
        {
            if (designFace == null)
                return null;

            try
            {
                // The point is first projected onto the face's surface, so a point off the face is
                // stored as its nearest surface position, not rejected.
                ParamUV paramUV = designFace.ModelerFace.ProjectPointToSurface(point).Param;

                // Raw parameters become proportions of the UV box. For example, a U interval of 2
                // to 6 with U = 3 gives 0.25. This keeps the point in the same relative place if
                // the face's parameterisation is rescaled.
                double u = designFace.ModelerFace.BoxUV.IntervalU.GetProportion(paramUV.U);
                double v = designFace.ModelerFace.BoxUV.IntervalV.GetProportion(paramUV.V);
                return PointOnFace.TryCreate(designFace, new ParamUV(u, v));
            }
            catch (Exception)
            {
            }

            // Any failure during projection or conversion gives null rather than an exception.
            return null;
        }

        /// <summary>
        /// Try to create a valid PointOnFace.
        /// </summary>
        /// <param name="designFace">The design face.</param>
        /// <param name="paramUV">The parameter uv.</param>
        /// <returns>PointOnFace.</returns>
        public static PointOnFace TryCreate(IDesignFace designFace, ParamUV paramUV)
        {
            // ParamUV is taken as proportions without range checks; values outside 0 to 1 are
            // stored as given.
            if (designFace == null)
                return null;
            else
                return new PointOnFace(designFace, paramUV);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PointOnFace" /> class.
        /// </summary>
        /// <param name="designFace">The design face.</param>
        /// <param name="paramUV">The parameter uv.</param>
        protected PointOnFace(IDesignFace designFace, ParamUV paramUV)
        {
            // A null design face throws here; the TryCreate overloads guard against that before
            // calling.
            this.paramUV = paramUV;
            this.faceMoniker = designFace.Moniker;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PointOnFace"/> class.
        /// </summary>
        /// <param name="faceMoniker">The face moniker.</param>
        /// <param name="paramUV">The parameter uv.</param>
        protected PointOnFace(IMoniker<IDesignFace> faceMoniker, ParamUV paramUV)
        {
            // A null moniker is accepted; every evaluation then returns null or false.
            this.faceMoniker = faceMoniker;
            this.paramUV = paramUV;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PointOnFace"/> class.
        /// </summary>
        /// <param name="other">The other.</param>
        protected PointOnFace(PointOnFace other)
          : base(other)
        {
            // A null other leaves both fields at their defaults: no moniker and a zero ParamUV.
            if (other != null)
            {
                this.faceMoniker = other.faceMoniker;
                this.paramUV = other.paramUV;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PointOnFace"/> class.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <param name="faceMoniker">The face moniker.</param>
        protected PointOnFace(PointOnFace other, IMoniker<IDesignFace> faceMoniker)
          : this(other)
        {
            // A null replacement keeps the copied moniker; the UV proportions are always kept, so
            // a survivor face gets the point at the same relative position.
            if (faceMoniker != null)
                this.faceMoniker = faceMoniker;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PointOnFace"/> class.
        /// </summary>
        protected PointOnFace()
        {

        }

        #endregion

        #region IDerivedObject Members

        /// <summary>
        /// Derived object of this instance given the context and project to paper space option.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="forcePaperSpace">if set to <c>true</c> [force paper space].</param>
        /// <returns>object.</returns>
        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return this.GetDerivedGeometry(context, forcePaperSpace);
        }

        #endregion

        #region IDerivedGeometry Members

        /// <summary>
        /// Determinants the specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>ICollection&lt;IEvaluation&gt;.</returns>
        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            // The only determinant is the face; what the helper returns for an unresolved or null
            // moniker is left to it.
            return DerivedGeometryHelper.CreateSingleDeterminantCollection(context, (IMoniker)this.faceMoniker);
        }

        /// <summary>
        /// Determines whether the specified document is valid.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <returns><c>true</c> if the specified document is valid; otherwise, <c>false</c>.</returns>
        public bool IsValid(IDocument doc)
        {
            // Unlike the curve classes there is no resolution instruction, so validity depends on
            // the face moniker alone. Indirect resolution also counts.
            return this.faceMoniker != null && ((IMoniker)this.faceMoniker).IsResolvable(doc, (IDefinition)null);
        }

        /// <summary>
        /// Determines whether [is valid or get survivors] [the specified document].
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="survivors">The survivors.</param>
        /// <returns><c>true</c> if [is valid or get survivors] [the specified document]; otherwise, <c>false</c>.</returns>
        public bool IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedPointGeometry> survivors)
        {
            // No moniker means no survivors and invalid.
            if (this.faceMoniker == null)
                return TryGetHelper.FailedCollection(out survivors);

            if (this.faceMoniker.IsDirectlyResolvable(doc, (IDefinition)null))
            {
                survivors = EmptyCollection<IDerivedPointGeometry>.Default;
                return true;
            }

            // Survivors keep the UV proportions and only swap the face. False is returned even
            // when survivors exist, signalling this instance itself is no longer valid.
            survivors = doc.GetSurvivors((IMoniker)this.faceMoniker).Select<IMoniker, PointOnFace>(survivor => new PointOnFace(this, survivor.ConvertToTypedMoniker<IDesignFace>())).ToArray<PointOnFace>();
            return false;
        }

        /// <summary>
        /// Determines whether [is dependent on] [the specified eval].
        /// </summary>
        /// <param name="eval">The eval.</param>
        /// <returns><c>true</c> if [is dependent on] [the specified eval]; otherwise, <c>false</c>.</returns>
        public bool IsDependentOn(IEvaluation eval)
        {
            if (this.faceMoniker == null)
                return false;
            IDesignFace designFace = eval as IDesignFace;
            // Only design faces can be dependencies; any other evaluation, or null, gives false.
            return designFace != null && this.faceMoniker.ResolvesTo((IEvaluation)designFace);
        }

        /// <summary>
        /// Gets the derived geometry given the context and project to paper space option.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="forcePaperSpace">if set to <c>true</c> [force paper space].</param>
        /// <returns>OblaLio.Geometry.IGeometry.</returns>
        OblaLio.Geometry.IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return this.GetDerivedGeometry(context, forcePaperSpace);
        }

        /// <summary>
        /// Equals the data.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns><c>true</c> if the data is equal, <c>false</c> otherwise.</returns>
        protected override bool EqualData(IDerivedGeometry other)
        {
            PointOnFace pointOnFace = other as PointOnFace;
            if (pointOnFace == null)
                return false;
            // UV values are compared with tolerance rather than exact equality, so points built by
            // projecting nearly the same location compare equal.
            return object.Equals((object)this.faceMoniker, (object)pointOnFace.faceMoniker) && Accuracy.EqualDoubles(this.paramUV.U, pointOnFace.paramUV.U) && Accuracy.EqualDoubles(this.paramUV.V, pointOnFace.paramUV.V);
        }
        #endregion

        #region IDerivedTrimmedGeometry Members

        /// <summary>
        /// Gets the point.
        /// </summary>
        /// <returns>Nullable&lt;Point3D&gt;.</returns>
        private Point3D? GetPoint(IEvalContext context)
        {
            if (this.faceMoniker == null)
            {
                return (Point3D?)null;
            }
            else
            {
                IDesignFace designFace = this.faceMoniker.Resolve(context);
                // Evaluates by proportion, matching how the UV was stored, so the point follows
                // the face's current parameter box. This is resolved fresh on every call.
                return (designFace != null) ? new Point3D?(((ITrimmedSurface)designFace.ModelerFace).EvalProportion(paramUV.U, paramUV.V).Point) : (Point3D?)null;
            }
        }

        /// <summary>
        /// Derived point on face.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>OblaLio.Geometry.PointGeometryCurve.</returns>
        private OblaLio.Geometry.PointGeometryCurve GetDerivedPointGeometryCurve(IEvalContext context)
        {
            Point3D? nullable = this.GetPoint(context);
            // No resolvable face means no geometry, not an error.
            return !nullable.HasValue ? null : new OblaLio.Geometry.PointGeometryCurve(nullable.Value);
        }

        #endregion

        #region IDerivedNormalGeometry Members

        /// <summary>
        /// Tries to get normal.
        /// </summary>
        /// <param name="normal">The normal.</param>
        /// <returns><c>true</c> if it succeeds, <c>false</c> otherwise.</returns>
        public bool TryGetNormal(IEvalContext context, out Direction normal)
        {
            if (this.faceMoniker == null)
                return TryGetHelper.Failed(out normal);
            IDesignFace designFace = this.faceMoniker.Resolve(context);
            if (designFace == null)
                return TryGetHelper.Failed(out normal);
            // The surface normal is evaluated at the stored proportions before any orientation
            // correction.
            normal = designFace.ModelerFace.EvalProportion(paramUV.U, paramUV.V).Normal;
            // A nominal face reports orientation through its own reversed flag; any other face
            // uses the modeler face's flag. Either way the normal is flipped to match the face's
            // orientation.
            bool isReversed = designFace is INominalFace nominalFace ? ((IGeometric)nominalFace).IsReversed : designFace.ModelerFace.IsReversed;
            if (isReversed)
                normal = -normal;
            return true;
        }

        #endregion

        #region IDerivedGeometry<IPointCurve> Members

        /// <summary>
        /// Gets the derived geometry.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="forcePaperSpace">if set to <c>true</c> [force paper space].</param>
        /// <returns>OblaLio.Geometry.IPointCurve.</returns>
        public OblaLio.Geometry.IPointCurve GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return this.GetDerivedPointGeometryCurve(context);
        }

        #endregion

        #region IDerivedPointGeometry Members

        /// <summary>
        /// Makes a copy of a point on face at another location.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="newPoint">The new point.</param>
        /// <returns>IDerivedPointGeometry.</returns>
        public IDerivedPointGeometry CopyAndSetForm(IEvalContext context, Point3D newPoint)
        {
            // Builds a new point on the currently resolved face by projecting newPoint; an
            // unresolvable face or missing moniker gives null. The copy does not inherit base data
            // from this instance.
            return this.faceMoniker != null ? TryCreate(this.faceMoniker.Resolve(context), newPoint) : null;
        }

        #endregion

        #region IDerivedBoundedGeometry Members

        /// <summary>
        /// Gets the bounded geometry.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="plane">The plane.</param>
        /// <param name="implicitSplineProjections">if set to <c>true</c> [implicit spline projections].</param>
        /// <param name="forcePaperSpace">if set to <c>true</c> [force paper space].</param>
        /// <returns>OblaLio.Geometry.IBoundedSpatial.</returns>
        public OblaLio.Geometry.IBoundedSpatial GetBoundedGeometry(IEvalContext context, OblaLio.Geometry.IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            return this.GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
        }

        #endregion

        #region IDerivedProjectedTrimmedCurve Members

        /// <summary>
        /// Gets the projected geometry.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="plane">The plane.</param>
        /// <param name="implicitSplineProjections">if set to <c>true</c> [implicit spline projections].</param>
        /// <param name="forcePaperSpace">if set to <c>true</c> [force paper space].</param>
        /// <returns>OblaLio.Geometry.ITrimmedCurve.</returns>
        public OblaLio.Geometry.ITrimmedCurve GetProjectedGeometry(IEvalContext context, OblaLio.Geometry.IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            // The lambda supplies the point-specific projection to the shared helper, which also
            // receives forcePaperSpace; implicitSplineProjections is not used for a point.
            return GetProjectedGeometry(context, plane, forcePaperSpace, () =>
            {
                // GetPoint is evaluated again below; both calls re-resolve the face, so the check
                // and the use each read the document.
                if (context == null || plane == null || null == this.GetPoint(context))
                    return null;
                return TrimmedCurve.Create(new OblaLio.Geometry.PointGeometryCurve(plane.ProjectPoint(this.GetPoint(context).Value).Point));
            });
        }

        #endregion

        #region IHasProjectedExtremes Members

        /// <summary>
        /// Tries to get projection reference height.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="plane">The plane.</param>
        /// <param name="forcePaperSpace">if set to <c>true</c> [force paper space].</param>
        /// <param name="heightRange">The height range.</param>
        /// <param name="defaultHeight">The default height.</param>
        /// <returns><c>true</c> if it succeeds, <c>false</c> otherwise.</returns>
        public bool TryGetProjectionReferenceHeight(IEvalContext context, OblaLio.Geometry.IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight)
        {
            Point3D? point = this.GetPoint(context);
            if (!point.HasValue)
            {
                heightRange = Interval.Empty;
                defaultHeight = 0.0;
                return false;
            }
            // Only the point's own position is used; heightRange and defaultHeight come from the
            // helper for a single point against the plane.
            return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(point.Value, plane, out heightRange, out defaultHeight);
        }

        #endregion

        #region IHasExtremes Members

        /// <summary>
        /// Tries to get extreme point.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="forcePaperSpace">if set to <c>true</c> [force paper space].</param>
        /// <param name="dir1">The dir1.</param>
        /// <param name="dir2">The dir2.</param>
        /// <param name="dir3">The dir3.</param>
        /// <param name="extremePoint">The extreme point.</param>
        /// <returns><c>true</c> if it succeeds, <c>false</c> otherwise.</returns>
        public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            Point3D? point = this.GetPoint(context);
            if (!point.HasValue)
            {
                // On failure extremePoint is set to the origin only to satisfy the out parameter;
                // callers must check the return value.
                extremePoint = Point3D.Origin;
                return false;
            }
            // A point is its own extreme in every direction, so dir1, dir2 and dir3 are not
            // needed.
            extremePoint = point.Value;
            return true;
        }

        #endregion

        #region ICopyRemappable<IDerivedGeometry> Members

        /// <summary>
        /// Tries to create a remapped copy.
        /// </summary>
        /// <param name="myOldContext">My old context.</param>
        /// <param name="myNewContext">My new context.</param>
        /// <param name="remapDelegate">The remap delegate.</param>
        /// <param name="copy">The copy.</param>
        /// <returns><c>true</c> if it succeeds, <c>false</c> otherwise.</returns>
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry derivedGeometry;
            // Adapter to the IDerivedObject interface; success and copy come straight from the
            // typed overload.
            bool answer = TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out derivedGeometry);
            copy = derivedGeometry;
            return answer;
        }

        /// <summary>
        /// Tries to create a remapped copy.
        /// </summary>
        /// <param name="myOldContext">My old context.</param>
        /// <param name="myNewContext">My new context.</param>
        /// <param name="remapDelegate">The remap delegate.</param>
        /// <param name="copy">The copy.</param>
        /// <returns><c>true</c> if it succeeds, <c>false</c> otherwise.</returns>
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
        {
            copy = (IDerivedGeometry)null;
            if (this.faceMoniker == null)
                return false;

            // The face must resolve in the old context before the delegate can map it; otherwise
            // there is nothing to remap.
            IDesignFace designFace = this.faceMoniker.Resolve(myOldContext);
            if (designFace == null)
                return false;

            // Anything the delegate maps to that is not a design face, including null, means no
            // copy.
            IDesignFace newDesignFace = remapDelegate((IEvaluation)designFace)  as IDesignFace;

            if (newDesignFace == null)
                return false;
                    
            // The target moniker is taken in the new context; the UV proportions are carried over
            // unchanged.
            copy = (IDerivedGeometry)new PointOnFace(this, newDesignFace.GetTargetMoniker(myNewContext));
            return true;
        }

        /// <summary>
        /// Tries the create remapped copy.
        /// </summary>
        /// <param name="remapDelegate">The remap delegate.</param>
        /// <param name="copy">The copy.</param>
        /// <returns><c>true</c> if it succeeds, <c>false</c> otherwise.</returns>
        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry copyDerivedGeometry;
            // Adapter to the IDerivedObject interface with no checks of its own.
            bool answer = TryCreateRemappedCopy(remapDelegate, out copyDerivedGeometry);
            copy = copyDerivedGeometry;
            return answer;
        }

        #endregion

        #region ICopyRemappable<IDerivedObject> Members

        /// <summary>
        /// Tries the create remapped copy.
        /// </summary>
        /// <param name="remapDelegate">The remap delegate.</param>
        /// <param name="copy">The copy.</param>
        /// <returns><c>true</c> if it succeeds, <c>false</c> otherwise.</returns>
        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            copy = (IDerivedGeometry)null;
            // The delegate receives the moniker even when it is null; only a design-face moniker
            // yields a copy, and any other result, including null, fails.
            switch (remapDelegate(this.faceMoniker))
            {
                case IMoniker<IDesignFace> moniker2:
                    copy = (IDerivedGeometry)new PointOnFace(this, moniker2);
                    return true;

                default:
                    return false;
            }
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
	/// <summary>
	/// Defines a circle derived from a sphere: the circle through the sphere's origin,
	/// normal to its Z direction, with the sphere's radius.
	/// </summary>
	[Serializable]
	public class CircleOfSphere : DerivedGeometryBase, IDerivedCircleGeometry, IDerivedFaceGeometry, IDerivedTrimmedCurveGeometry, IDerivedProjectedTrimmedCurve, IDerivedBoundedGeometry, IHasResolutionInstruction
	{
		private readonly IMoniker<IGeometric> sphereMoniker;
        private ExtensibleEnum<ResolutionInstruction>? resolutionInstruction;

        #region Copying methods

        /// <summary>
        /// Creates a reversed deep copy of the current state.
        /// Origin and direction of every underlying entity are adjusted so that
        /// they are identical to the original.
        /// </summary>
        public IDerivedGeometry GetReversedCopy()
        {
            return new CircleOfSphere(this, DerivedGeometryBase.ReverseResolutionInstruction((ResolutionInstruction?)this.resolutionInstruction));
        }

        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return this.GetReversedCopy();
        }

        /// <summary>
        /// Creates a frozen deep copy of the derived geometry state.
        /// </summary>
        /// <param name="context">The context in which the original state should be evaluated (may be null).</param>
        /// <param name="freezePredicate">Used to decide which elements of the geometry instruction to freeze (i.e. by making them non-definitions).</param>
        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return (IDerivedGeometry)this.MemberwiseClone();
        }

        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return this.GetFrozenCopy(context, freezePredicate);
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the resolution instruction modifying how the piece of geometry must be resolved.
        /// </summary>
        public ResolutionInstruction? ResolutionInstruction
        {
            get
            {
                return (ResolutionInstruction?)this.resolutionInstruction;
            }
            set
            {
                this.resolutionInstruction = (ExtensibleEnum<ResolutionInstruction>?)value;
            }
        }

        #endregion

        /// <summary>
        /// Tries to create a new CircleOfSphere instance from a sphere geometry.
        /// </summary>
        /// <param name="geometric">The sphere geometry.</param>
        /// <returns>
        /// A new CircleOfSphere instance, or null if the geometry is not a sphere 
        /// geometry.</returns>
        /// If a new CircleOfSphere instance is returned, it may not be valid
        /// at the time of the call.  (The instance may be invalid because GetProjectedGeometry
        /// or GetDerivedGeometry may return null.)
        public static CircleOfSphere TryCreate(IGeometric geometric)
        {
            if (geometric == null)
            {
                return null;
            }
            if (geometric.GetGeometry<OblaLio.Geometry.ISphere>() == null)
            {
                return null;
            }
            return new CircleOfSphere(geometric, null);
        }

        /// <summary>
        /// Creates a new instance of the <see cref="CircleOfSphere"/> geometry with a moniker pointing to a surface that 
        /// will be resolved to a sphere geometry based on the given context.
        /// </summary>
        public CircleOfSphere(IGeometric geometric, ResolutionInstruction? resolutionInstruction)
        {
            Argument.IsNotNull("geometric", geometric);
            if (geometric.GetGeometry<OblaLio.Geometry.ISphere>() == null)
            {
                throw new ArgumentException(string.Format(Properties.Resources.NoteASphereException, geometric));
            }
            this.sphereMoniker = geometric.Moniker;
            this.resolutionInstruction = (ExtensibleEnum<ResolutionInstruction>?)resolutionInstruction;
        }

        /// <summary>
        /// Internal copy constructor that shallow copies the contents of this object.
        /// </summary>
        /// <param name="other">The other object to initialize this object from.</param>
        protected CircleOfSphere(CircleOfSphere other)
            : base(other)
        {
            if (other != null)
            {
                this.sphereMoniker = other.sphereMoniker;
                this.resolutionInstruction = other.resolutionInstruction;
            }
        }

        /// <summary>
        /// Internal copy constructor that shallow copies the contents of this object.
        /// </summary>
        /// <param name="other">The other object to initialize this object from.</param>
        /// <param name="resolutionInstruction">New resolution instruction for this copy.</param>
        protected CircleOfSphere(CircleOfSphere other, ResolutionInstruction? resolutionInstruction)
            : base(other)
        {
            if (other != null)
            {
                this.sphereMoniker = other.sphereMoniker;
            }
            this.resolutionInstruction = (ExtensibleEnum<ResolutionInstruction>?)resolutionInstruction;
        }

        protected CircleOfSphere(CircleOfSphere other, IMoniker<IGeometric> sphereMoniker)
            : this(other)
        {
            if (sphereMoniker != null)
            {
                this.sphereMoniker = sphereMoniker;
            }
        }

        /// <summary>
        /// Internal default constructor only used for XML serialization
        /// </summary>
        protected CircleOfSphere()
        {
        }

        /// <summary>
        /// Gets the modeler face corresponding to a moniker at the specified context.
        /// </summary>
        public IFace GetFace(IEvalContext context)
        {
			if (this.resolutionInstruction.HasValue)
			{
				if (this.resolutionInstruction.Value.HasUnknownValue)
				{
					return null;
				}
			}
			if (context == null)
            {
                return null;
            }
            if (this.sphereMoniker == null)
            {
                return null;
            }
            INominalFace nominalFace = this.sphereMoniker.Resolve(context) as INominalFace;
            if (nominalFace == null)
            {
                return null;
            }
            return nominalFace.ModelerFace;
        }

        /// <summary>
        /// Gets the sphere geometry corresponding to a moniker at the specified context.
        /// </summary>
        public ISphere GetSphere(IEvalContext context)
        {
			if (this.resolutionInstruction.HasValue)
			{
				if (this.resolutionInstruction.Value.HasUnknownValue)
				{
					return null;
				}
			}
			if (context == null)
            {
                return null;
            }
            if (this.sphereMoniker == null)
            {
                return null;
            }
            IGeometric resolved = this.sphereMoniker.Resolve(context);
            if (resolved == null)
            {
                return null;
            }
            return resolved.GetGeometry<OblaLio.Geometry.ISphere>();
        }

        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        #region IHasDeterminants

        /// <summary>
        /// Gets all the evaluations that this geometric operation depends upon in a given context.
        /// </summary>
        /// <returns>An <see cref="ICollection{IEvaluation}"/> containing references to the dependencies.
        /// Will never return null, but may return an empty collection if there are no dependencies.</returns>
        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            return DerivedGeometryHelper.CreateSingleDeterminantCollection(context, this.sphereMoniker);
        }
        #endregion

        #region ICheckIsValid

        /// <summary>
        /// Returns true of all elements of the definition can be resolved at this time.
        /// </summary>
        /// <param name="doc">The document to evaluate in (can be null).</param>
        public bool IsValid(IDocument doc)
		{
			if (this.resolutionInstruction.HasValue)
			{
				if (this.resolutionInstruction.Value.HasUnknownValue)
				{
					return false;
				}
			}
			if (this.sphereMoniker == null)
			{
				return false;
			}
			return this.sphereMoniker.IsResolvable(doc, null);
		}

        /// <summary>
        /// Checks whether all definitions can be resolved at this time, and if not, attempts to find
        /// similar geometry in the same document that might serve as a suitable replacement.
        /// </summary>
        /// <param name="doc">The document to evaluate in (can be null).</param>
        /// <param name="survivors">If the method returns false, this may be filled with geometry
        /// that can be considered higher-level survivors of the destroyed pieces of geometry in this definition
        /// (if any can be found).  If the method returns true, the value will be an empty list.</param>
        /// <returns>True if everything is in order (i.e. things resolve and there is nothing to replace).</returns>
        public bool IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedTrimmedCurveGeometry> survivors)
        {
			if (this.resolutionInstruction.HasValue && this.resolutionInstruction.Value.HasUnknownValue || this.sphereMoniker == null)
			{
				return TryGetHelper.FailedCollection<IDerivedTrimmedCurveGeometry>(out survivors);
			}
			if (this.sphereMoniker.IsDirectlyResolvable(doc, null))
			{
				survivors = EmptyCollection<IDerivedTrimmedCurveGeometry>.Default;
				return true;
			}
			survivors = (from survivor in doc.GetSurvivors(this.sphereMoniker)
			select new CircleOfSphere(this, survivor.ConvertToTypedMoniker<IGeometric>())).ToArray<CircleOfSphere>();
			return false;
        }
        #endregion

        #region IEvaluation

        /// <summary>
        /// Determines whether this evaluation is dependent on another evaluation.
        /// </summary>
        /// <param name="eval">The other evaluation.</param>
        /// <returns>True if this evaluation depends on the other evaluation; false otherwise.</returns>
        public bool IsDependentOn(IEvaluation eval)
        {
            IGeometric geometric = eval as IGeometric;
            if (geometric == null)
            {
                return false;
            }
			if (this.sphereMoniker == null)
			{
				return false;
			}
			return this.sphereMoniker.ResolvesTo(geometric);
		}
        #endregion

        IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        /// <summary>
        /// Creates a curve corresponding to a circle on the sphere that is located on the 
        /// specified plane.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <param name="plane">The plane where the circle is located.</param>
        /// <returns>A circle, or null if the definition could not be resolved in the current context and
        /// derived piece of geometry does not exist.</returns>
        ICircle IDerivedCircleGeometry.GetDerivedGeometryByPlane(IEvalContext context, IPlane plane)
        {
            return GetDerivedGeometry(context, false);
        }

        #region DerivedGeometryBase implementation

        /// <summary>
        /// Determines whether this object equals another object.
        /// </summary>
        /// <param name="other">The other underlying derived geometry object (assumed
        /// to already have verified that it is of the same type).</param>
        /// <returns>True if both objects are equal; false otherwise.</returns>
        protected override bool EqualData(IDerivedGeometry other)
        {
            CircleOfSphere otherCircleOfSphere = other as CircleOfSphere;
            if (otherCircleOfSphere == null)
            {
                return false;
            }
			if (object.Equals(this.sphereMoniker, otherCircleOfSphere.sphereMoniker))
			{
				ExtensibleEnum<ResolutionInstruction>? value = this.resolutionInstruction;
				ExtensibleEnum<ResolutionInstruction>? value2 = otherCircleOfSphere.resolutionInstruction;
				if (value.HasValue != value2.HasValue)
				{
					return false;
				}
				return !value.HasValue || value.GetValueOrDefault() == value2.GetValueOrDefault();
			}
			return false;
		}
        #endregion

        #region IDerivedGeometry

        /// <summary>
        /// Creates the circle corresponding to the sphere.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <param name="forcePaperSpace">Whether drafting style (i.e. in paper space)
        /// constructions should be used.</param>
        /// <returns>A circle, or null of the definition could not be resolved in the current context and
        /// derived piece of geometry does not exist.</returns>
        public ICircle GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            ISphere sphere = GetSphere(context);
            if (sphere == null)
            {
                return null;
            }
            return new OblaLio.Geometry.Circle(sphere.Origin, sphere.DirZ, sphere.Radius);
        }
        #endregion

        #region IDerivedProjectedTrimmedCurve implementation
        public ITrimmedCurve[] GetProjectedSideCurves(IEvalContext context, OblaLio.Geometry.IPlane plane)
        {
            return EmptyArray<ITrimmedCurve>.Default;
        }
        #endregion

        #region IDerivedFaceGeometry

        /// <summary>
        /// Gets the modeler face corresponding to this surface at the specified context.
        /// </summary>
        IFace IDerivedFaceGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return GetFace(context);
        }
        #endregion

        #region IDerivedBoundedGeometry

        public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            return GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace); // Closed curves are always bounded
        }
        #endregion

        #region IDerivedTrimmedCurveGeometry

        /// <summary>
        /// Creates the circle corresponding to the sphere trimmed by the U range of the sphere face.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <param name="forcePaperSpace">Whether drafting style (i.e. in paper space)
        /// constructions should be used.</param>
        /// <returns>A circle, or null of the definition could not be resolved in the current context and
        /// derived piece of geometry does not exist.</returns>
        ITrimmedCurve IDerivedTrimmedCurveGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            ISphere sphere = GetSphere(context);
            if (sphere == null)
            {
                return null;
            }
            IFace face = GetFace(context);
            if (face == null)
            {
                return null;
            }
            OblaLio.Geometry.Interval trimsU = face.BoxUV.IntervalU;
            OblaLio.Geometry.Circle circle = new OblaLio.Geometry.Circle(sphere.Origin, sphere.DirZ, sphere.Radius);
            return new TrimmedCurve(circle, trimsU);
        }
        #endregion

        #region IDerivedProjectedTrimmedCurve implementation

        /// <summary>
        /// Creates the full circle of the sphere lying in the provided plane,
        /// with its center optionally projected onto that plane.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <param name="plane">Plane.</param>
        /// <param name="implicitSplineProjections">Whether spline projections can be computed implicitly.</param>
        /// <param name="doProject">Whether projection should be performed.</param>
        /// <param name="forcePaperSpace">Whether drafting style (i.e. in paper space)
        /// constructions should be used.</param>
        /// <returns>A trimmed curve, or null of the definition could not be resolved in the current context and
        /// derived piece of geometry does not exist.</returns>
        private ITrimmedCurve DoGetProjectedGeometry(IEvalContext context, OblaLio.Geometry.IPlane plane, bool implicitSplineProjections, bool doProject, bool forcePaperSpace)
        {
            if (plane == null || context == null)
            {
                return null;
            }
            ISphere sphere = GetSphere(context);
            if (sphere == null)
            {
                return null;
            }
            IFace face = GetFace(context);
            if (face == null)
            {
                return null;
            }
            // We don't take into account the face trims here.
            Point3D origin = sphere.Origin;
            if (doProject)
            {
                origin = plane.ProjectPoint(origin).Point;
            }
            Circle circle = new Circle(origin, plane.DirX, plane.DirY, sphere.Radius);
            Interval interval = new Interval(0.0, 6.2831853071795862);
            return new TrimmedCurve(circle, interval);
        }

        /// <summary>
        /// Creates the full circle of the sphere projected onto the provided plane.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <param name="plane">Plane.</param>
        /// <param name="implicitSplineProjections">Whether spline projections can be computed implicitly.</param>
        /// <param name="forcePaperSpace">Whether drafting style (i.e. in paper space)
        /// constructions should be used.</param>
        /// <returns>A trimmed curve, or null of the definition could not be resolved in the current context and
        /// derived piece of geometry does not exist.</returns>
        public ITrimmedCurve GetProjectedGeometry(IEvalContext context, OblaLio.Geometry.IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            return GetProjectedGeometry(context, plane, forcePaperSpace, () => this.DoGetProjectedGeometry(context, plane, implicitSplineProjections, true, forcePaperSpace));
        }

        public bool TryGetProjectionReferenceHeight(IEvalContext context, OblaLio.Geometry.IPlane plane, bool forcePaperSpace, out OblaLio.Geometry.Interval heightRange, out double defaultHeight)
        {
            ITrimmedCurve projectedCurve = this.DoGetProjectedGeometry(context, plane, false, false, forcePaperSpace);
            if (projectedCurve == null)
            {
                heightRange = OblaLio.Geometry.Interval.Empty;
                defaultHeight = 0.0;
                return false;
            }
            return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(projectedCurve, plane, out heightRange, out defaultHeight);
        }
        #endregion

        #region IHasExtremes implementation
        public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            return DerivedGeometryHelper.TryGetExtremePoint(context, this.sphereMoniker, dir1, dir2, dir3, out extremePoint);
        }
        #endregion

        #region ICopyRemappable implementation
        /// <summary>
        /// Attempts to create a copy of this derived geometry with the underlying evaluations
        /// remapped using the provided delegate.
        /// </summary>
        /// <param name="myOldContext">Context on which the current evaluation should be based (may be null).</param>
        /// <param name="myNewContext">Context in which the copy should be evaluated (may be null).</param>
        /// <param name="remapDelegate">Delegate to substitute the underlying evaluations.
        /// This may be expensive and hard to implement, so it will generally be called as little as possible
        /// based on the context.</param>
        /// <param name="copy">Will be set to a remapped copy if the method returns true.</param>
        /// <returns>True if the remapped copy could be made (e.g.if all the dependencies could be remapped successfully).</returns>
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry tmp;
            bool result = this.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out tmp);
            copy = tmp;
            return result;
        }

        /// <summary>
        /// Attempts to create a copy of this derived geometry with the underlying evaluations
        /// remapped using the provided delegate.
        /// </summary>
        /// <param name="myOldContext">Context on which the current evaluation should be based (may be null).</param>
        /// <param name="myNewContext">Context in which the copy should be evaluated (may be null).</param>
        /// <param name="remapDelegate">Delegate to substitute the underlying evaluations.
        /// This may be expensive and hard to implement, so it will generally be called as little as possible
        /// based on the context.</param>
        /// <param name="copy">Will be set to a remapped copy if the method returns true.</param>
        /// <returns>True if the remapped copy could be made (e.g.if all the dependencies could be remapped successfully).</returns>
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;

			if (sphereMoniker == null)
            {
                return false;
            }
            IGeometric oldObject = sphereMoniker.Resolve(myOldContext);
            if (oldObject == null)
            {
                return false;
            }
            IGeometric newObject = remapDelegate(oldObject) as IGeometric;
            if (newObject == null)
            {
                return false;
            }
            copy = new CircleOfSphere(this, newObject.GetTargetMoniker(myNewContext));
            return true;
        }
        #endregion
        #region ICopyRemappable (keeping this for backwards compatibility) implementation

        /// <summary>
        /// Attempts to create a copy of this derived geometry with the underlying evaluations
        /// remapped using the provided delegate.
        /// </summary>
        /// <param name="remapDelegate">Delegate to substitute the underlying monikers.
        /// This may be expensive and hard to implement, so it will generally be called as little as possible.</param>
        /// <param name="copy">Will be set to a remapped copy if the method returns true.</param>
        /// <returns>True if the remapped copy could be made (e.g.if all the dependencies could be remapped successfully).</returns>
        /// Remapping can be used for various purposes, such as to rebase underneath edits one level.
        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry tmp;
            bool result = this.TryCreateRemappedCopy(remapDelegate, out tmp);
            copy = tmp;
            return result;
        }

        /// <summary>
        /// Attempts to create a copy of this derived geometry with the underlying evaluations
        /// remapped using the provided delegate.
        /// </summary>
        /// <param name="remapDelegate">Delegate to substitute the underlying monikers.
        /// This may be expensive and hard to implement, so it will generally be called as little as possible.</param>
        /// <param name="copy">Will be set to a remapped copy if the method returns true.</param>
        /// <returns>True if the remapped copy could be made (e.g.if all the dependencies could be remapped successfully).</returns>
        /// Remapping can be used for various purposes, such as to rebase underneath edits one level.
        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;
            IMoniker<IGeometric> newObject = remapDelegate(this.sphereMoniker) as IMoniker<IGeometric>;
            if (newObject == null)
            {
                return false;
            }
            copy = new CircleOfSphere(this, newObject);
            return true;
        }
        #endregion
    }
}

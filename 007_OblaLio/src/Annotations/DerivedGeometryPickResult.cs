using OblaLio.Geometry;

namespace OblaLio.Annotations
{
	/// <summary>
	/// This type contains information about a pick on a derived curve in an annotation.
	/// </summary>
	/// <remarks>
	/// Initializes a new instance of the <see cref="DerivedGeometryPickResult"/> struct.
	/// </remarks>
	/// <param name="present">The present.</param>
	/// <param name="dimensionSpaceDerivedCurve">The dimension space derived curve.</param>
	/// <param name="dimensionSpaceRootModel">The dimension space root model.</param>
	/// <param name="dimensionSpaceEval">The dimension space eval.</param>
	/// <param name="dimensionSpaceContext">The dimension space context.</param>
	/// <param name="presentationSpaceEval">The presentation space eval.</param>
	/// <param name="view">The view.</param>
	public struct DerivedGeometryPickResult
	{
		/// <summary>
		/// Gets or sets the original.
		/// </summary>
		/// <value>The original.</value>
		public IDerivedBoundedGeometry Original
		{
			// Original is separate from DimensionSpaceDerivedCurve. The constructor sets it to
			// null, and it is not part of Equals or GetHashCode.
			get { return originalDimensionSpaceDerivedCurve; }
			set { originalDimensionSpaceDerivedCurve = value; }
		}

		/// <summary>
		/// This field and originalDimensionSpaceDerivedCurve are settable, so a copy of the struct
		/// can change without affecting the original.
		/// </summary>
		private IDerivedBoundedGeometry dimensionSpaceDerivedCurve;
		private readonly IEvaluation dimensionSpaceRootModel;
		private readonly IEvaluation dimensionSpaceEval;
		private readonly IEvaluation presentationSpaceEval;
		private readonly IAnnotationView view;
		private readonly IEvalContext dimensionSpaceContext;
		private readonly IDimensionPresentation dimensionPresentation;
		private IDerivedBoundedGeometry originalDimensionSpaceDerivedCurve;

		public DerivedGeometryPickResult(IDimensionPresentation present, IDerivedBoundedGeometry dimensionSpaceDerivedCurve,
			IEvaluation dimensionSpaceRootModel, IEvaluation dimensionSpaceEval,
			IEvalContext dimensionSpaceContext,
			IEvaluation presentationSpaceEval, IAnnotationView view)
		{
			this.originalDimensionSpaceDerivedCurve = null;
			this.dimensionSpaceDerivedCurve = dimensionSpaceDerivedCurve;
			this.dimensionSpaceRootModel = dimensionSpaceRootModel;
			this.dimensionSpaceEval = dimensionSpaceEval;
			this.dimensionSpaceContext = dimensionSpaceContext;
			this.presentationSpaceEval = presentationSpaceEval;
			this.view = view;
			this.dimensionPresentation = present;
		}

		/// <summary>
		/// View and presentation may be null and count as 0. The other four members are
		/// dereferenced directly, so a null one throws here. The root model is hashed but not
		/// compared in Equals, so equal values still share a hash only when their root models hash
		/// alike.
		/// </summary>
		public override int GetHashCode()
		{
			var viewHash = this.view != null ? this.view.GetHashCode() : 0;
			var presentationHash = this.dimensionPresentation != null ? this.dimensionPresentation.GetHashCode() : 0;
			return this.dimensionSpaceDerivedCurve.GetHashCode() ^
			       this.dimensionSpaceRootModel.GetHashCode() ^
			       this.dimensionSpaceEval.GetHashCode() ^
			       this.presentationSpaceEval.GetHashCode() ^ viewHash ^ presentationHash;
		}

		public override bool Equals(object obj)
		{
			if (obj is DerivedGeometryPickResult)
			{
				var other = (DerivedGeometryPickResult)obj;
				// Each member is compared the same way: Equals when both sides are non-null, and
				// otherwise reference equality, so two nulls match and a null never matches a
				// non-null. The root model and context are not compared.
				if (other.dimensionSpaceDerivedCurve != null && this.dimensionSpaceDerivedCurve != null)
				{
					if (!other.dimensionSpaceDerivedCurve.Equals(this.dimensionSpaceDerivedCurve))
						return false;
				}
				else if (other.DimensionSpaceDerivedCurve != this.dimensionSpaceDerivedCurve)
					return false;
				if (other.dimensionSpaceEval != null && this.dimensionSpaceEval != null)
				{
					if (!other.dimensionSpaceEval.Equals(this.dimensionSpaceEval))
						return false;
				}
				else if (other.dimensionSpaceEval != this.dimensionSpaceEval)
					return false;
				if (other.presentationSpaceEval != null && this.presentationSpaceEval != null)
				{
					if (!other.presentationSpaceEval.Equals(this.presentationSpaceEval))
						return false;
				}
				else if (other.presentationSpaceEval != this.presentationSpaceEval)
					return false;
				if (other.view != null && this.view != null)
				{
					if (!other.view.Equals(this.view))
						return false;
				}
				else if (other.view != this.view)
					return false;
				if (other.dimensionPresentation != null && this.dimensionPresentation != null)
				{
					if (!other.dimensionPresentation.Equals(this.dimensionPresentation))
						return false;
				}
				else if (other.dimensionPresentation != this.dimensionPresentation)
					return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Gets the presentation.
		/// </summary>
		/// <value>The presentation.</value>
		public IDimensionPresentation Presentation
		{
			get { return this.dimensionPresentation; }
		}

		public IDerivedBoundedGeometry DimensionSpaceDerivedCurve
		{
			get { return dimensionSpaceDerivedCurve; }
			set { this.dimensionSpaceDerivedCurve = value; }
		}

		public IEvaluation DimensionSpaceRootModel
		{
			get { return dimensionSpaceRootModel; }
		}

		public IEvaluation DimensionSpaceEval
		{
			get { return dimensionSpaceEval; }
		}

		public IEvaluation PresentationSpaceEval
		{
			get { return presentationSpaceEval; }
		}

		public IAnnotationView View
		{
			get { return view; }
		}

		/// <summary>
		/// Gets the transform to dimension space.
		/// </summary>
		/// <value>The transform to dimension space.</value>
		public Matrix TransformToDimensionSpace
		{
			get
			{
				// Without a view, dimension space and presentation space are the same, so the
				// identity matrix is returned.
				if (this.view != null)
					return this.view.Transform.Inverse;
				return Matrix.Identity;
			}
		}

		/// <summary>
		/// Gets the transform to presentation space.
		/// </summary>
		/// <value>The transform to presentation space.</value>
		public Matrix TransformToPresentationSpace
		{
			get
			{
				// The view transform maps dimension space to presentation space, and its inverse
				// is used for the opposite direction.
				if (this.view != null)
					return this.view.Transform;
				return Matrix.Identity;
			}
		}

		public IEvalContext DimensionSpaceDerivedCurveContext
		{
			get { return this.dimensionSpaceContext; }
		}

		/// <summary>
		/// Indicates whether the presentation space is different from the dimension space
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is presentation in different space; otherwise, <c>false</c>.
		/// </value>
		public bool IsPresentationInDifferentSpace
		{
			// Having a view is the only test used for a separate presentation space.
			get { return this.view != null; }
		}

		public bool IsPoint(IPlane presentationSpacePlane, bool forcePaperSpace)
		{
			// Only a trimmed curve whose underlying curve is a point curve counts. A null plane or
			// projection, or any other result, gives false.
			var presentationProjSpatial = this.GetPresentationProjectedGeometry(presentationSpacePlane, forcePaperSpace) as ITrimmedCurve;

			if (presentationProjSpatial == null)
				return false;
			var pointCurve = presentationProjSpatial.GetCurve<IPointCurve>();
			if (pointCurve != null)
				return true;
			return false;
		}

		/// <summary>
		/// Gets a projection curve of the derived curve in presentation space using given plane as projection plane
		/// </summary>
		/// <param name="presentationSpacePlane">The plane where the presentation space is fitted into.</param>
		/// <param name="forcePaperSpace">if set to <c>true</c> use paper space coordinates if available.</param>
		/// <returns>
		/// A projection curve of the derived curve projected on the dimension space plane.
		/// </returns>
		public IBoundedSpatial GetPresentationProjectedGeometry(IPlane presentationSpacePlane, bool forcePaperSpace)
		{
			// A null plane gives null rather than throwing. The derived curve itself is not
			// checked for null.
			if (presentationSpacePlane == null)
				return null;

			var projected = this.DimensionSpaceDerivedCurve.GetBoundedGeometry(this.DimensionSpaceDerivedCurveContext,
				presentationSpacePlane, true, forcePaperSpace);

			if (projected == null)
				return null;

			var presentationProjected = projected as ITrimmedCurve;
			if (presentationProjected != null)
				return presentationProjected;
			return projected;
		}
	}
}

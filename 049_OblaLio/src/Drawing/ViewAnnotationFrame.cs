namespace OblaLio.Drawing
{
	using System.Collections.Generic;
	using OblaLio.Collections;
	using OblaLio.Geometry;

	/// <summary>
	/// Class representing an ViewAnnotationFrame, a frame of reference locked to the view orientation.
	/// </summary>
	public class ViewAnnotationFrame : TransformInstance, IViewAnnotationFrame
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ViewAnnotationFrame"/> class.
		/// </summary>
		/// <param name="context">The contect for this instance.</param>
		/// <param name="def">The style definition for this instance.</param>
		protected internal ViewAnnotationFrame(IEvalContext context, IViewAnnotationFrameDef def)
			: base(context, def)
		{ }

		/// <inheritdoc/>
		public IMoniker<IViewAnnotationFrame> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IViewAnnotationFrame>(sourceContext);
		}

		/// <inheritdoc/>
		public IMoniker<IViewAnnotationFrame> Moniker
		{
			get { return GetMoniker<IViewAnnotationFrame>(Context); }
		}

		/// <summary>
		/// Gets the definition.
		/// </summary>
		/// <value>The definition.</value>
		public new IViewAnnotationFrameDef Definition
		{
			get { return (IViewAnnotationFrameDef)base.Definition; }
		}

		/// <summary>
		/// Gets the parent.
		/// </summary>
		/// <value>The parent.</value>
		public new IDrawingSheet Parent
		{
			get { return (IDrawingSheet)base.Parent; }
			set { base.Parent = value; }
		}

		IEvaluation IEvaluation.Parent
		{
			get { return base.Parent; }
			set { base.Parent = value; }
		}

		/// <summary>
		/// Check if we need to update the cached annotation data because the orientation of an orientation element has changed, and update it as needed.
		/// </summary>
		protected void CheckUpdate()
		{
			// The cached state object checks whether the view's orientation element has changed
			// since the cache was filled and refreshes the cached data as needed.
			this.cachedDataState.CheckUpdate(this);
		}

		/// <inheritdoc/>
		public override void RecordUpdateState(IUpdateState state)
		{
			// The orientation element's update state is recorded alongside this frame's own state,
			// so a change to the view orientation alone is enough to mark this frame out of date.
			base.RecordUpdateState(state);
			IOrientationElement orientationElement;
			if (TryGetOrientationElement(this.View, out orientationElement))
				state.AddState(orientationElement.UpdateState);
		}

		/// <inheritdoc/>
		public override void Update()
		{
			base.Update();

			// Clearing all three caches together keeps them consistent: the plane is built from
			// the frame, and the frame's origin comes from the bounding box.
			this.cachedFrame = null;
			this.cachedPlane = null;
			this.cachedBoundingBox = Box.Empty;
		}

		IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker
		{
			get { return GetMoniker<IFramedEvaluation>(Context); }
		}

		IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IFramedEvaluation>(sourceContext);
		}

		IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker
		{
			get { return GetMoniker<IFramedEvaluation>(Context); }
		}

		IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IFramedEvaluation>(sourceContext);
		}

		IMoniker<OblaLio.Annotations.IAnnotationFrame> OblaLio.Annotations.IAnnotationFrame.Moniker
		{
			get { return GetMoniker<OblaLio.Annotations.IAnnotationFrame>(Context); }
		}

		IMoniker<OblaLio.Annotations.IAnnotationFrame> OblaLio.Annotations.IAnnotationFrame.GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<OblaLio.Annotations.IAnnotationFrame>(sourceContext);
		}

		OblaLio.Annotations.IAnnotationFrameDef OblaLio.Annotations.IAnnotationFrame.Definition
		{
			get { return this.Definition; }
		}

		IMoniker<OblaLio.Annotations.IAnnotationFrame> IHasMoniker<OblaLio.Annotations.IAnnotationFrame>.Moniker
		{
			get { return GetMoniker<OblaLio.Annotations.IAnnotationFrame>(Context); }
		}

		IMoniker<OblaLio.Annotations.IAnnotationFrame> IHasMoniker<OblaLio.Annotations.IAnnotationFrame>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<OblaLio.Annotations.IAnnotationFrame>(sourceContext);
		}

		IMoniker<IComponent> IComponent.Moniker
		{
			get { return GetMoniker<IComponent>(Context); }
		}

		IMoniker<IComponent> IComponent.GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IComponent>(sourceContext);
		}

		IComponentDef IComponent.Definition
		{
			get { return (IComponentDef)Definition; }
		}

		/// <inheritdoc/>
		public Matrix LastEvaluatedTransform
		{
			// The frame carries no transform of its own, so reads always return identity and
			// writes are ignored.
			get { return Matrix.Identity; }
			set { }
		}

		IMoniker<IComponent> IHasMoniker<IComponent>.Moniker
		{
			get { return GetMoniker<IComponent>(Context); }
		}

		IMoniker<IComponent> IHasMoniker<IComponent>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IComponent>(sourceContext);
		}

		IMoniker<IPlanarEvaluation> IPlanarEvaluation.Moniker
		{
			get { return GetMoniker<IPlanarEvaluation>(Context); }
		}

		IMoniker<IPlanarEvaluation> IPlanarEvaluation.GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IPlanarEvaluation>(sourceContext);
		}

		IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.Moniker
		{
			get { return GetMoniker<IPlanarEvaluation>(Context); }
		}

		IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IPlanarEvaluation>(sourceContext);
		}

		/// <summary>
		/// Try to get the orientation element for a view.
		/// </summary>
		/// <param name="view">The input view.</param>
		/// <param name="orientationElement">When this method returns, contains the orientation element, if successful.</param>
		/// <returns><see langword="true"/> if the orientation element was resolved, otherwise <see langword="false"/>.</returns>
		public static bool TryGetOrientationElement(IDrawingView view, out IOrientationElement orientationElement)
		{
			// The out value is set before any early return, so callers get null whenever the
			// result is false.
			orientationElement = null;
			if (view == null)
				return false;

			orientationElement = view.Orientation;
			return orientationElement != null;
		}

		/// <inheritdoc/>
		public ICollection<IEvaluation> Determinants
		{
			get
			{
				IOrientationElement orientationElement;
				// The orientation element is the only determinant; when no view or orientation
				// resolves, nothing is reported.
				if (TryGetOrientationElement(this.View, out orientationElement))
					return CollectionHelper.Create<IEvaluation>(orientationElement);
				else
					return EmptyCollection<IEvaluation>.Default;
			}
		}

		/// <inheritdoc/>
		public Matrix Transformation
		{
			get { return Matrix.Identity; }
		}

		/// <summary>
		/// Gets the view.
		/// </summary>
		/// <value>The resolved view, or <see langword="null"/> if there was a problem resolving the view.</value>
		public IDrawingView View
		{
			get
			{
				IMoniker<IDrawingView> viewMoniker = this.ViewMoniker;
				if (viewMoniker == null)
					return null;

				// The view is resolved through the moniker on every access and is never stored, so
				// it can become null at any time if resolution fails.
				return viewMoniker.Resolve(Context);
			}
		}

		/// <summary>
		/// Gets the transform of the view orientation, or the identity if there is no view.
		/// </summary>
		public Matrix ViewOrientTransform
		{
			get
			{
				IDrawingView view = View;
				if (view == null)
					return Matrix.Identity;
				// A resolved view is assumed to have a non-null Orientation here, whereas
				// TryGetOrientationElement allows it to be null.
				return view.Orientation.Transform;
			}
		}

		/// <summary>
		/// Gets the view moniker.
		/// </summary>
		/// <value>The view moniker.</value>
		public IMoniker<IDrawingView> ViewMoniker
		{
			get { return this.Definition.ViewMoniker; }
		}

		/// <inheritdoc />
		public IPart Source
		{
			get
			{
				IDrawingView view = View;
				if (view == null)
					return null;
				return view.RootPartMaster;
			}
			set { throw Error.ReadOnly; }
		}

		IEvalSpace IInstance.Source
		{
			get { return this.Source; }
			set { throw Error.NotSupportedException(this); }
		}

		/// <inheritdoc />
		public IPartOcc SourceOccurrence
		{
			get
			{
				IDrawingView view = View;
				if (view == null)
					return null;
				return view.SourceOccurrence;
			}
		}

		/// <inheritdoc />
		public override Matrix Transform
		{
			get { return Matrix.Identity; }
			set { throw Error.ReadOnly; }
		}

		/// <inheritdoc />
		public Box GetBoundingBox(Matrix trans)
		{
			// This runs before the cache is read, so a bounding box computed under an older
			// orientation is never returned.
			this.CheckUpdate();
			IDrawingView view = this.View;
			if (view == null)
				return Box.Empty;

			// Only the identity-transform box is cached; any other transform is recomputed on each
			// call.
			if (trans.IsIdentity)
			{
				// An empty result doubles as the "not computed" marker, so a view whose box really
				// is empty gets recomputed on every call.
				if (cachedBoundingBox.IsEmpty)
					this.cachedBoundingBox = DrawingViewHelper.GetModelBoundingBox(view, Matrix.Identity);
				return this.cachedBoundingBox;
			}
			else
			{
				return DrawingViewHelper.GetModelBoundingBox(view, trans);
			}
		}

		/// <inheritdoc />
		public IFrame Frame
		{
			get
			{
				this.CheckUpdate();
				if (this.cachedFrame == null)
				{
					Box box = GetBoundingBox(Matrix.Identity);
					// The frame is centred on the model bounding box, and falls back to the origin
					// when the box is empty.
					Point3D origin = box.IsEmpty ? Point3D.Origin : box.Center;
					IDrawingView view = View;
					// When no view resolves, World is returned without being cached, so a later
					// call tries again once a view resolves.
					if (view == null)
						return OblaLio.Geometry.Frame.World;
					// The inverse of the view orientation supplies the in-view X and Y directions
					// expressed in model space, so annotations stay aligned with the view.
					Matrix transform = view.Orientation.Transform.Inverse;
					this.cachedFrame = new Frame(origin, transform.DirX, transform.DirY);
				}
				return this.cachedFrame;
			}
		}

		/// <inheritdoc />
		public bool IsPlaneImmutable
		{
			get { return false; }
		}

		/// <inheritdoc />
		public IPlane Plane
		{
			get
			{
				this.CheckUpdate();
				if (this.cachedPlane == null)
				{
					// The plane is derived from the frame's origin and X/Y directions, so it
					// always lies in the same plane as the frame.
					IFrame frame = this.Frame;
					this.cachedPlane = new Plane(frame.Origin, frame.DirX, frame.DirY);
				}
				return this.cachedPlane;
			}
		}

		#region Cached data

		private CachedDataState cachedDataState;

		private Box cachedBoundingBox = Box.Empty;
		private IFrame cachedFrame;
		private IPlane cachedPlane;

		#endregion
	}
}

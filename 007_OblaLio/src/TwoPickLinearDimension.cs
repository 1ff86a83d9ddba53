/*
 * Builds and evaluates a linear dimension between two picked items, measured horizontally,
 * vertically or as a free distance according to the definition's alignment direction. The cached
 * path, the view path and the remap path all end in a single internal builder that calls
 * DimensionCreationHelper.CreatePlanarMainLinearDimensionGeometry. Only the result with identity
 * transforms is kept in dimGeometry, which Update clears. The side flags BitOne and BitTwo come
 * from the definition and are flipped when the sketch proxy reports a reversed line; every
 * geometry path passes on these adjusted flags.
 */
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Sketch;

namespace OblaLio
{
	public class TwoPickLinearDimension : PlanarLinearDimension, ITwoPickLinearDimension
	{
		/// <summary>
		/// Follows the same master/occurrence round trip as the diameter creator, mapping both
		/// items to their masters inside an active component sketch. Only parent and itemA are
		/// checked for null.
		/// </summary>
		public static ITwoPickLinearDimension Create(IFramedEvaluation parent, IDerivedGeometry itemA, IDerivedGeometry itemB, AlignmentDirection alignmentDirection)
		{
			Argument.IsNotNull("parent", parent);
			Argument.IsNotNull("itemA", itemA);

			//Get the real parent if we are in an active sketch
			IDatumOcc datumOcc = SketchHelper.IsSketchingInComponent() ? parent as IDatumOcc : null;
			if (datumOcc != null)
			{
				//Get the master references
				DimensionCreationHelper.TryGetMasterDerivedGeometry(ref itemA, datumOcc);
				DimensionCreationHelper.TryGetMasterDerivedGeometry(ref itemB, datumOcc);

				//Get the setsketchsurface root (we need to attach to the setsketchsurface root so the update order works out)
				parent = Occurrence.GetMaster(parent);
			}

			if (parent == null)
				return null;

			ITwoPickLinearDimension retVal = new TwoPickLinearDimensionDef(parent.Definition, itemA, itemB, alignmentDirection).GetEvaluation(parent.Context);

			//Get the occurrence again
			if (datumOcc != null)
				retVal = datumOcc.GetEquivalentOccurrence(retVal);

			return retVal;
		}
		protected internal TwoPickLinearDimension(IEvalContext context, ITwoPickLinearDimensionDef def): base(context, def)
		{
		}

		public IMoniker<ITwoPickLinearDimension> GetTargetMoniker(IEvalContext sourceContext)
		{
			return base.GetMoniker<ITwoPickLinearDimension>(sourceContext);
		}
		public IMoniker<ITwoPickLinearDimension> Moniker
		{
			get { return base.GetMoniker<ITwoPickLinearDimension>(base.Context); }
		}

		public new ITwoPickLinearDimensionDef Definition
		{
			get { return (ITwoPickLinearDimensionDef)base.Definition; }
		}

		/// <summary>
		/// Exposes the base Parent through this type; IsDependentOn compares against it.
		/// </summary>
		public new IFramedEvaluation Parent
		{
			get { return base.Parent; }
			set { base.Parent = value; }
		}

		#region IPlanarDimension

		/// <summary>
		/// The explicit implementations in this region and the next return monikers for this same
		/// evaluation, typed as IPlanarDimension or IPlanarEvaluation and built from the given
		/// source context or from the dimension's own context.
		/// </summary>
		IMoniker<IPlanarDimension> IHasMoniker<IPlanarDimension>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return base.GetMoniker<IPlanarDimension>(sourceContext);
		}
		IMoniker<IPlanarDimension> IHasMoniker<IPlanarDimension>.Moniker
		{
			get { return base.GetMoniker<IPlanarDimension>(base.Context); }
		}
		IMoniker<IPlanarDimension> IPlanarDimension.Moniker
		{
			get { return base.GetMoniker<IPlanarDimension>(base.Context); }
		}
		IMoniker<IPlanarDimension> IPlanarDimension.GetTargetMoniker(IEvalContext sourceContext)
		{
			return base.GetMoniker<IPlanarDimension>(sourceContext);
		}

		#endregion // IPlanarDimension

		#region IPlanarEvaluation

		IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return base.GetMoniker<IPlanarEvaluation>(sourceContext);
		}
		IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.Moniker
		{
			get { return base.GetMoniker<IPlanarEvaluation>(base.Context); }
		}
		IMoniker<IPlanarEvaluation> IPlanarEvaluation.Moniker
		{
			get { return base.GetMoniker<IPlanarEvaluation>(base.Context); }
		}
		IMoniker<IPlanarEvaluation> IPlanarEvaluation.GetTargetMoniker(IEvalContext sourceContext)
		{
			return base.GetMoniker<IPlanarEvaluation>(sourceContext);
		}

		#endregion // IPlanarEvaluation

		public override IOccurrence CreateOccurrence(IInstance instance)
		{
			return new TwoPickLinearDimensionOcc((ITransformInstance)instance, this);
		}

		public new void Update()
		{
			base.Update();

			dimGeometry = null;
		}

		/// <summary>
		/// Records the base state first, then adds the update state of every non-null determinant
		/// of both items, so a change in either item's sources becomes part of this dimension's
		/// state. A null item adds nothing.
		/// </summary>
		private void RecordExternalDeterminantUpdateState(IUpdateState state)
		{
			base.RecordUpdateState(state);

			void CollectStates(IDerivedGeometry item)
			{
				if (item != null)
				{
					foreach (IEvaluation det in item.Determinants(this.Context))
						if (det != null)
							state.AddState(det.UpdateState);
				}
			}

			CollectStates(ItemOne);
			CollectStates(ItemTwo);
		}

		/// <summary>
		/// Routes callers through the version that also collects both items' determinant states.
		/// </summary>
		public void RecordUpdateState(IUpdateState state)
		{
			RecordExternalDeterminantUpdateState(state);
		}

		public AlignmentDirection AlignmentDirection
		{
			get { return Definition.AlignmentDirection; }
			set { Definition.AlignmentDirection = value; }
		}

		public IDerivedGeometry ItemOne
		{
			get { return Definition.ItemOne; }
			set { Definition.ItemOne = value; }
		}
		public IDerivedGeometry ItemTwo
		{
			get { return Definition.ItemTwo; }
			set { Definition.ItemTwo = value; }
		}

		/// <summary>
		/// When the proxy reports line one as reversed, the stored flag is inverted on read, while
		/// the setter stores the raw value. For example, setting true reads back as false while
		/// LineOneReversed is true.
		/// </summary>
		public bool BitOne
		{
			get
			{
				bool flipSides = Definition.BitOne;
				if (this.SuperSketchDimensionProxy is DistanceDimensionProxy dp)
				{
					// HelpPoints is read and its value discarded, so its getter runs before the
					// reversal flag is checked.
					_ = dp.HelpPoints;
					if (dp.LineOneReversed)
						flipSides = !flipSides;
				}

				return flipSides;
			}
			set { Definition.BitOne = value; }
		}

		/// <summary>
		/// Mirrors BitOne, using the proxy's LineTwoReversed.
		/// </summary>
		public bool BitTwo
		{
			get
			{
				bool flipSides = Definition.BitTwo;
				if (this.SuperSketchDimensionProxy is DistanceDimensionProxy dp)
				{
					_ = dp.HelpPoints;
					if (dp.LineTwoReversed)
						flipSides = !flipSides;
				}

				return flipSides;
			}
			set { Definition.BitTwo = value; }
		}

		public bool IsPlanar
		{
			get { return true; }
		}

		/// <summary>
		/// Any alignment other than horizontal or vertical is reported as a plain distance
		/// constraint.
		/// </summary>
		public override DimensionConstraintType DimensionConstraintType
		{
			get
			{
				switch (AlignmentDirection)
				{
					case AlignmentDirection.Horizontal:
						return DimensionConstraintType.Horizontal;

					case AlignmentDirection.Vertical:
						return DimensionConstraintType.Vertical;

					default:
						return DimensionConstraintType.Distance;
				}
			}
		}

		/// <summary>
		/// Holds the geometry with identity transforms; filled lazily by Geometry and reset by
		/// Update.
		/// </summary>
		private ILinearDimensionGeometry dimGeometry;
		private ILinearDimensionGeometry Geometry
		{
			get
			{
				CheckUpdate();

				if (dimGeometry == null)
					dimGeometry = CreateGeometryData();
				return dimGeometry;
			}
		}

		public override ILinearDimensionGeometry CalculateGeometry()
		{
			return Geometry;
		}
		public override ILinearDimensionGeometry CalculateGeometry(RemapEvaluation RemapReferences)
		{
			return CreateGeometryData(RemapReferences);
		}

		/// <summary>
		/// Each side's matrix is composed with its view's transform, for example m0 times the
		/// transform of view0, and then adjusted for view annotation frames. The result is rebuilt
		/// on every call and is never cached.
		/// </summary>
		public override ILinearDimensionGeometry CalculateGeometry(DimensionCalculationFlags flags, Matrix m0, Matrix m1, IAnnotationView view0, IAnnotationView view1, bool trimFirstReference, bool trimSecondReference, IPlane plane)
		{
			Matrix transform0 = m0 * AnnotationViewHelper.GetTransform(view0);
			Matrix transform1 = m1 * AnnotationViewHelper.GetTransform(view1);

			TryApplyViewAnnotationFrameTransforms(ref transform0, ref transform1);
			return CreateGeometryData(view0, view1, transform0, transform1, trimFirstReference, trimSecondReference, plane, ForcePaperSpace, this.BitOne, this.BitTwo);
		}

		private ILinearDimensionGeometry CreateGeometryData()
		{
			if (!TryGetPlane(out var plane))
				return InvalidDimensionData.Instance;

			return CreateGeometryData(null, null, Matrix.Identity, Matrix.Identity, false, false, plane, ForcePaperSpace, this.BitOne, this.BitTwo);
		}
		/// <summary>
		/// Shared by the cached and view paths. An item that is not bounded geometry reaches the
		/// internal builder as null.
		/// </summary>
		private ILinearDimensionGeometry CreateGeometryData(IAnnotationView view0, IAnnotationView view1, Matrix side0Transform, Matrix side1Transform, bool trimFirstReference, bool trimSecondReference, IPlane plane, bool forcePaperSpace, bool bit1, bool bit2)
		{
			if (!Definition.HasValidAlignmentDirection)
				return InvalidDimensionData.Instance;

			return CreateGeometryDataInternal(ItemOne as IDerivedBoundedGeometry, ItemTwo as IDerivedBoundedGeometry, side0Transform, side1Transform, view0, view1,
			AlignmentDirection, trimFirstReference, trimSecondReference, plane, forcePaperSpace, bit1, bit2);
		}
		/// <summary>
		/// Both items must yield remapped copies; if either one fails, the result is the invalid
		/// instance.
		/// </summary>
		private ILinearDimensionGeometry CreateGeometryData(RemapEvaluation RemapReferences)
		{
			if (!TryGetPlane(out var plane))
				return InvalidDimensionData.Instance;

			if (!DerivedGeometryHelper.TryCreateRemappedCopy<IDerivedBoundedGeometry>(ItemOne as IDerivedBoundedGeometry, Context, Context, RemapReferences, out var item0))
				return InvalidDimensionData.Instance;
			if (!DerivedGeometryHelper.TryCreateRemappedCopy<IDerivedBoundedGeometry>(ItemTwo as IDerivedBoundedGeometry, Context, Context, RemapReferences, out var item1))
				return InvalidDimensionData.Instance;

			return CreateGeometryDataInternal(item0, item1, Matrix.Identity, Matrix.Identity, null, null, AlignmentDirection, false, false, plane, ForcePaperSpace, this.BitOne, this.BitTwo);
		}
		/// <summary>
		/// Horizontal requests straight text alignment (true) and vertical requests false; any
		/// other direction passes null. The helper's linearCurves output is not used further.
		/// </summary>
		private ILinearDimensionGeometry CreateGeometryDataInternal(IDerivedBoundedGeometry item0, IDerivedBoundedGeometry item1, Matrix transform0, Matrix transform1, IAnnotationView view0, IAnnotationView view1, AlignmentDirection alignment, bool trimFirstReference, bool trimSecondReference, IPlane plane, bool forcePaperSpace, bool bit1, bool bit2)
		{
			bool? alignTextStraight = null;
			if (alignment == AlignmentDirection.Horizontal)
				alignTextStraight = true;
			if (alignment == AlignmentDirection.Vertical)
				alignTextStraight = false;

			var cornerNormal = DimensionCreationHelper.CreatePlanarMainLinearDimensionGeometry(item0, item1,
					transform0, transform1, view0, view1, 
					trimFirstReference: trimFirstReference, trimSecondReference: trimSecondReference,
					plane, alignTextStraight, null, 
					Context, this.CreatedInVersion,
					forcePaperSpace,
					bit1, bit2, out var linearCurves);

			return cornerNormal;
		}

		/// <summary>
		/// The parent counts as a dependency in addition to whatever the base reports.
		/// </summary>
		public override bool IsDependentOn(IEvaluation eval)
		{
			if (eval == Parent)
				return true;
			return base.IsDependentOn(eval);
		}

		/// <summary>
		/// Returns a new two-element array on every call, ordered ItemOne then ItemTwo; either
		/// entry may be null.
		/// </summary>
		public override System.Collections.Generic.IList<IDerivedGeometry> Items
		{
			get { return new IDerivedGeometry[] { ItemOne, ItemTwo }; }
		}
	}
}

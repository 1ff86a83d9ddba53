/*
 * Base ordinate dimension measured from a single curve, ItemA, along a stored AlignmentDirection.
 * The default build fills two caches together: the dimension geometry and the projected trimmed
 * curve that the helper resolves. Update clears both, while the view-based and remap-based
 * overloads build fresh geometry and leave the caches alone.
 * DimensionCreationHelper.CreateMainOrdinateDimensionGeometry is told to use projected points for
 * Horizontal, not to for Vertical, and gets null for any other direction.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio;

public class BaseOrdinateDimension : OrdinateDimension, IBaseOrdinateDimension, IOrdinateDimension, IPlanarLinearDimension, ILinearDimension, IDimension, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDimension>, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IValidEvaluation, IHasMoniker<ILinearDimension>, IPlanarDimension, IHasMoniker<IPlanarDimension>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, IHasMoniker<IPlanarLinearDimension>, IHasMoniker<IOrdinateDimension>, IHasMoniker<IBaseOrdinateDimension>
{
	private ILinearDimensionGeometry dimGeometry;

	/// <summary>
	/// Filled by the same CreateGeometryData call as dimGeometry; invalid builds leave it null.
	/// </summary>
	private ITrimmedCurve resolvedProjectedTrimmedCurve;

	public static IBaseOrdinateDimension Create(IFramedEvaluation parent, IDerivedGeometry itemA, AlignmentDirection alignmentDirection)
	{
		Argument.IsNotNull("parent", parent);
		Argument.IsNotNull("itemA", itemA);
		return new BaseOrdinateDimensionDef(parent.Definition, itemA, alignmentDirection).GetEvaluation(parent.Context);
	}

	protected internal BaseOrdinateDimension(IEvalContext context, IBaseOrdinateDimensionDef def)
		: base(context, def)
	{
	}

	public IMoniker<IBaseOrdinateDimension> GetTargetMoniker(IEvalContext sourceContext)
	{
		return GetMoniker<IBaseOrdinateDimension>(sourceContext);
	}

	public IMoniker<IBaseOrdinateDimension> Moniker => GetMoniker<IBaseOrdinateDimension>(base.Context);

	public new IBaseOrdinateDimensionDef Definition => (IBaseOrdinateDimensionDef)base.Definition;

	public new IFramedEvaluation Parent
	{
		get
		{
			return base.Parent;
		}
		set
		{
			base.Parent = value;
		}
	}

	public void Update()
	{
		base.Update();
		dimGeometry = null;
		resolvedProjectedTrimmedCurve = null;
	}

	/// <summary>
	/// Records the base state, then the update state of each determinant of ItemA; a null ItemA
	/// fails the is test and adds nothing.
	/// </summary>
	private void RecordExternalDeterminantUpdateState(IUpdateState state)
	{
		base.RecordUpdateState(state);
		if (ItemA is IDerivedGeometry derivedGeometry)
		{
			foreach (IEvaluation item in derivedGeometry.Determinants(base.Context))
			{
				state.AddState(item.UpdateState);
			}
		}
	}

	/// <summary>
	/// Hides the base method so callers through this type also get ItemA's determinants.
	/// </summary>
	public new void RecordUpdateState(IUpdateState state)
	{
		RecordExternalDeterminantUpdateState(state);
	}

	public ITrimmedCurve ResolvedProjectedTrimmedCurve
	{
		get
		{
			CheckUpdate();
			// Rebuilds when either cache is empty, so if a build leaves the curve null, for
			// example with no plane or an invalid direction, each read of this property builds
			// again.
			if (resolvedProjectedTrimmedCurve == null || dimGeometry == null)
			{
				dimGeometry = CreateGeometryData(out resolvedProjectedTrimmedCurve);
			}
			return resolvedProjectedTrimmedCurve;
		}
	}

	public AlignmentDirection AlignmentDirection
	{
		get
		{
			return Definition.AlignmentDirection;
		}
		set
		{
			Definition.AlignmentDirection = value;
		}
	}

	public IDerivedGeometry ItemA
	{
		get
		{
			return Definition.ItemA;
		}
		set
		{
			Definition.ItemA = value;
		}
	}

	private ILinearDimensionGeometry Geometry
	{
		get
		{
			CheckUpdate();
			// Only dimGeometry is tested here, and invalid builds still return a non-null
			// InvalidDimensionData, so they are not repeated.
			if (dimGeometry == null)
			{
				dimGeometry = CreateGeometryData(out resolvedProjectedTrimmedCurve);
			}
			return dimGeometry;
		}
	}

	public override ILinearDimensionGeometry CalculateGeometry()
	{
		return Geometry;
	}

	public override ILinearDimensionGeometry CalculateGeometry(RemapEvaluation RemapReferences)
	{
		// The curve resolved by the remapped build is discarded, and the caches are not touched.
		return CreateGeometryData(RemapReferences, out var _);
	}

	public override ILinearDimensionGeometry CalculateGeometry(DimensionCalculationFlags flags, Matrix m1, Matrix m2, IAnnotationView view0, IAnnotationView view1, bool trimFirstReference, bool trimSecondReference, IPlane plane)
	{
		// Each view's transform may be adjusted by TryApplyViewAnnotationFrameTransforms; the
		// build then receives view0 and its transform with the caller's plane.
		Matrix matrix = AnnotationViewHelper.GetTransform(view0);
		Matrix matrix2 = AnnotationViewHelper.GetTransform(view1);
		TryApplyViewAnnotationFrameTransforms(ref matrix, ref matrix2);
		return CreateGeometryData(view0, view1, matrix, trimFirstReference, trimSecondReference, plane, out var _);
	}

	private ILinearDimensionGeometry CreateGeometryData(out ITrimmedCurve resolvedProjectedTrimmedCurve)
	{
		// Setting the out curve to null first means each early return clears the caller's cached
		// curve.
		resolvedProjectedTrimmedCurve = null;
		if (!TryGetPlane(out var plane))
		{
			return InvalidDimensionData.Instance;
		}
		return CreateGeometryData(null, null, Matrix.Identity, trimFirstReference: false, trimSecondReference: false, plane, out resolvedProjectedTrimmedCurve);
	}

	private ILinearDimensionGeometry CreateGeometryData(IAnnotationView view0, IAnnotationView view1, Matrix side0Transform, bool trimFirstReference, bool trimSecondReference, IPlane plane, out ITrimmedCurve resolvedProjectedTrimmedCurve)
	{
		resolvedProjectedTrimmedCurve = null;
		if (!Definition.HasValidAlignmentDirection)
		{
			return InvalidDimensionData.Instance;
		}
		if (!Definition.HasValidAlignmentDirection)
		{
			return InvalidDimensionData.Instance;
		}
		// Example: Horizontal gives true and Vertical gives false; any other direction leaves null
		// for the helper to decide.
		bool? useProjectedPoints = null;
		if (AlignmentDirection == AlignmentDirection.Horizontal)
		{
			useProjectedPoints = true;
		}
		if (AlignmentDirection == AlignmentDirection.Vertical)
		{
			useProjectedPoints = false;
		}
		// An ItemA that is not an IDerivedProjectedTrimmedCurve is passed as null.
		return DimensionCreationHelper.CreateMainOrdinateDimensionGeometry(ItemA as IDerivedProjectedTrimmedCurve, side0Transform, view0, trimFirstReference, plane, useProjectedPoints, null, base.Context, CreatedInVersion, ForcePaperSpace, out resolvedProjectedTrimmedCurve);
	}

	/// <summary>
	/// Same direction mapping, applied to a remapped copy of ItemA with no view, an identity
	/// transform and no trimming; the direction is validated before the copy is made.
	/// </summary>
	private ILinearDimensionGeometry CreateGeometryData(RemapEvaluation RemapReferences, out ITrimmedCurve resolvedProjectedTrimmedCurve)
	{
		resolvedProjectedTrimmedCurve = null;
		if (!Definition.HasValidAlignmentDirection)
		{
			return InvalidDimensionData.Instance;
		}
		if (!DerivedGeometryHelper.TryCreateRemappedCopy<IDerivedProjectedTrimmedCurve>(ItemA as IDerivedProjectedTrimmedCurve, base.Context, base.Context, RemapReferences, out var projectedTrimmedCurve))
		{
			return InvalidDimensionData.Instance;
		}
		if (!TryGetPlane(out var plane))
		{
			return InvalidDimensionData.Instance;
		}
		bool? useProjectedPoints = null;
		if (AlignmentDirection == AlignmentDirection.Horizontal)
		{
			useProjectedPoints = true;
		}
		if (AlignmentDirection == AlignmentDirection.Vertical)
		{
			useProjectedPoints = false;
		}
		return DimensionCreationHelper.CreateMainOrdinateDimensionGeometry(projectedTrimmedCurve, Matrix.Identity, null, trimFirstReference: false, plane, useProjectedPoints, null, base.Context, CreatedInVersion, ForcePaperSpace, out resolvedProjectedTrimmedCurve);
	}

	/// <summary>
	/// Always reports planar, hiding the base value.
	/// </summary>
	public new bool IsPlanar => true;

	public override bool IsDependentOn(IEvaluation eval)
	{
		// Direct dependence on the parent is reported before the base check runs.
		if (eval == Parent)
		{
			return true;
		}
		return base.IsDependentOn(eval);
	}

	/// <summary>
	/// A new one-element array is built on each read.
	/// </summary>
	public override IList<IDerivedGeometry> Items => new IDerivedGeometry[1] { ItemA };
}

/*
 * Angular dimension between two referenced curves, ItemA and ItemB, plus two flags, BitA and BitB,
 * all read and written through the definition object. DimensionCreationHelper builds the geometry
 * from both curves, the sketch plane and the flags. The no-argument path caches its result in
 * dimGeometry until Update clears it, while the view-based and remap-based paths build fresh
 * geometry on each call. Create builds the definition under a parent, switching to the master
 * parent and items when sketching inside a component occurrence.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio;

public class AngularDimension : Dimension, IAngularDimension, IHandleDCMInvertReferences
{
	private IAngularDimensionGeometry dimGeometry;

	public override string DimensionPrefixFormat => string.Empty;

	public override DimensionStringFormat ValueFormat => DimensionStringFormat.Angular;

	public override DimensionConstraintType DimensionConstraintType => OblaLio.DimensionConstraintType.Angular;

	private IAngularDimensionGeometry Geometry
	{
		get
		{
			// CheckUpdate runs first, then the ?? assignment builds geometry only while
			// dimGeometry is null, so repeated reads share one result.
			CheckUpdate();
			return dimGeometry ?? (dimGeometry = CreateGeometryData());
		}
	}

	/// <summary>
	/// Default build with no views, identity transforms and no trimming; without a plane it returns
	/// the shared InvalidDimensionData instance instead of calling the helper.
	/// </summary>
	private IAngularDimensionGeometry CreateGeometryData()
	{
		if (!TryGetPlane(out var plane))
		{
			return InvalidDimensionData.Instance;
		}
		return CreateGeometryData(null, null, Matrix.Identity, Matrix.Identity, trimFirstReference: false, trimSecondReference: false, plane);
	}

	private IAngularDimensionGeometry CreateGeometryData(IAnnotationView view1, IAnnotationView view2, Matrix side1Transform, Matrix side2Transform, bool trimFirstReference, bool trimSecondReference, IPlane plane)
	{
		// An item that is not an IDerivedProjectedTrimmedCurve reaches the helper as null through
		// the as casts.
		return DimensionCreationHelper.CreatePlanarAngularDimensionGeometry(ItemA as IDerivedProjectedTrimmedCurve, ItemB as IDerivedProjectedTrimmedCurve, view1, view2, trimFirstReference, trimSecondReference, BitA, BitB, side1Transform, side2Transform, plane, base.Context, CreatedInVersion, ForcePaperSpace);
	}

	/// <summary>
	/// Measures remapped copies of both items, leaving the stored items unchanged; if either copy
	/// fails or no plane is found, the result is InvalidDimensionData.
	/// </summary>
	private IAngularDimensionGeometry CreateGeometryData(RemapEvaluation RemapReferences)
	{
		if (!DerivedGeometryHelper.TryCreateRemappedCopy<IDerivedProjectedTrimmedCurve>(ItemA as IDerivedProjectedTrimmedCurve, base.Context, base.Context, RemapReferences, out var projectedTrimmedCurve))
		{
			return InvalidDimensionData.Instance;
		}
		if (!DerivedGeometryHelper.TryCreateRemappedCopy<IDerivedProjectedTrimmedCurve>(ItemB as IDerivedProjectedTrimmedCurve, base.Context, base.Context, RemapReferences, out var projectedTrimmedCurve2))
		{
			return InvalidDimensionData.Instance;
		}
		if (!TryGetPlane(out var plane))
		{
			return InvalidDimensionData.Instance;
		}
		return DimensionCreationHelper.CreatePlanarAngularDimensionGeometry(projectedTrimmedCurve, projectedTrimmedCurve2, null, null, trimFirstReference: false, trimSecondReference: false, BitA, BitB, Matrix.Identity, Matrix.Identity, plane, base.Context, CreatedInVersion, ForcePaperSpace);
	}

	public IAngularDimensionGeometry CalculateGeometry()
	{
		return Geometry;
	}

	public IAngularDimensionGeometry CalculateGeometry(DimensionCalculationFlags flags, Matrix m1, Matrix m2, IAnnotationView view0, IAnnotationView view1, bool trimFirstReference, bool trimSecondReference, IPlane plane)
	{
		// Each side's transform comes from its view, and TryApplyViewAnnotationFrameTransforms may
		// adjust both by reference before the uncached build.
		Matrix side1Transform = AnnotationViewHelper.GetTransform(view0);
		Matrix side2Transform = AnnotationViewHelper.GetTransform(view1);
		TryApplyViewAnnotationFrameTransforms(ref side1Transform, ref side2Transform);
		return CreateGeometryData(view0, view1, side1Transform, side2Transform, trimFirstReference, trimSecondReference, plane);
	}

	public IAngularDimensionGeometry CalculateGeometry(RemapEvaluation RemapReferences)
	{
		return CreateGeometryData(RemapReferences);
	}

	/// <summary>
	/// The explicit IDimension members forward to the typed overloads, so base-interface callers
	/// get the same angular geometry.
	/// </summary>
	IDimensionGeometryData IDimension.CalculateGeometry(DimensionCalculationFlags flags, Matrix m1, Matrix m2, IAnnotationView view1, IAnnotationView view2, bool trimFirstReference, bool trimSecondReference, IPlane plane)
	{
		return CalculateGeometry(flags, m1, m2, view1, view2, trimFirstReference, trimSecondReference, plane);
	}

	IDimensionGeometryData IDimension.CalculateGeometry(RemapEvaluation RemapReferences)
	{
		return CalculateGeometry(RemapReferences);
	}

	IDimensionGeometryData IDimension.CalculateGeometry()
	{
		return CalculateGeometry();
	}

	/// <summary>
	/// Both invert methods swap ItemA and ItemB through a temporary; this one then flips BitA, the
	/// end variant flips BitB.
	/// </summary>
	public void InvertStartReference()
	{
		IDerivedGeometry itemB = Definition.ItemB;
		Definition.ItemB = Definition.ItemA;
		Definition.ItemA = itemB;
		Definition.BitA = !Definition.BitA;
	}

	public void InvertEndReference()
	{
		IDerivedGeometry itemB = Definition.ItemB;
		Definition.ItemB = Definition.ItemA;
		Definition.ItemA = itemB;
		Definition.BitB = !Definition.BitB;
	}

	/// <summary>
	/// The item and flag properties write straight into the definition rather than into this
	/// evaluation.
	/// </summary>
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

	public IDerivedGeometry ItemB
	{
		get
		{
			return Definition.ItemB;
		}
		set
		{
			Definition.ItemB = value;
		}
	}

	public bool BitA
	{
		get
		{
			return Definition.BitA;
		}
		set
		{
			Definition.BitA = value;
		}
	}

	public bool BitB
	{
		get
		{
			return Definition.BitB;
		}
		set
		{
			Definition.BitB = value;
		}
	}

	public override bool IsValid => Geometry.IsValid;

	public override double Value => Geometry.Value;

	public override bool IsDependentOn(IEvaluation eval)
	{
		return ItemA.IsDependentOn(eval) || ItemB.IsDependentOn(eval);
	}

	/// <summary>
	/// A new two-element array is allocated on every read, so changing it does not alter the items.
	/// </summary>
	public override IList<IDerivedGeometry> Items => new IDerivedGeometry[2]
	{
		ItemA,
		ItemB
	};

	/// <summary>
	/// Adds the update state of every determinant of both items in this context to the base state.
	/// </summary>
	public void RecordUpdateState(IUpdateState state)
	{
		base.RecordUpdateState(state);
		foreach (IEvaluation item in ItemA.Determinants(base.Context))
		{
			state.AddState(item.UpdateState);
		}
		foreach (IEvaluation item2 in ItemB.Determinants(base.Context))
		{
			state.AddState(item2.UpdateState);
		}
	}

	public void Update()
	{
		base.Update();
		// Clearing the cache after the base update makes the next Geometry read rebuild.
		dimGeometry = null;
	}

	/// <summary>
	/// Returns null when an occurrence parent has no master. When sketching in a component with an
	/// IDatumOcc parent, the parent and both items are replaced by their masters, and the new
	/// evaluation is mapped back to its equivalent occurrence under datumOcc.
	/// </summary>
	public static IAngularDimension Create(IFramedEvaluation parent, IDerivedGeometry itemA, IDerivedGeometry itemB, bool bitOne, bool bitTwo)
	{
		Argument.IsNotNull("parent", parent);
		Argument.IsNotNull("itemA", itemA);
		Argument.IsNotNull("itemB", itemB);
		IDatumOcc datumOcc = (SketchHelper.IsSketchingInComponent() ? (parent as IDatumOcc) : null);
		if (datumOcc != null)
		{
			DimensionCreationHelper.TryGetMasterDerivedGeometry(ref itemA, datumOcc);
			DimensionCreationHelper.TryGetMasterDerivedGeometry(ref itemB, datumOcc);
			parent = Occurrence.GetMaster<IFramedEvaluation>(parent);
		}
		if (parent == null)
		{
			return null;
		}
		IAngularDimension angularDimension = new AngularDimensionDef(parent.Definition, itemA, itemB, bitOne, bitTwo).GetEvaluation(parent.Context);
		if (datumOcc != null)
		{
			angularDimension = datumOcc.GetEquivalentOccurrence(angularDimension);
		}
		return angularDimension;
	}

	protected internal AngularDimension(IEvalContext context, IAngularDimensionDef def)
		: base(context, def)
	{
	}

	public IMoniker<IAngularDimension> GetTargetMoniker(IEvalContext sourceContext)
	{
		return GetMoniker<IAngularDimension>(sourceContext);
	}

	public IMoniker<IAngularDimension> Moniker => GetMoniker<IAngularDimension>(base.Context);

	public new IAngularDimensionDef Definition => (IAngularDimensionDef)base.Definition;

	public override IOccurrence CreateOccurrence(IInstance instance)
	{
		// The explicit cast throws InvalidCastException if instance is not an ITransformInstance.
		return new AngularDimensionOcc((ITransformInstance)instance, this);
	}
}

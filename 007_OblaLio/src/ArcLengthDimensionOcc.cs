/*
 * Occurrence of an arc-length dimension that keeps no data of its own: its item and flag
 * properties and each CalculateGeometry overload forward to the Master evaluation.
 */
using OblaLio.Geometry;

namespace OblaLio;

public class ArcLengthDimensionOcc : DimensionOcc, IArcLengthDimensionOcc
{
	public ArcLengthDimensionOcc(ITransformInstance instance, IDimension original)
		: base(instance, original)
	{
	}

	public IMoniker<IArcLengthDimension> Moniker => this.GetMoniker<IArcLengthDimension>(base.Context);

	public override IOccurrence CreateOccurrence(IInstance instance)
	{
		// Passes this occurrence as the original, so the new occurrence chains from this one.
		return new ArcLengthDimensionOcc((ITransformInstance)instance, this);
	}

	public IArcLengthDimension Master => (IArcLengthDimension)base.Master;

	public new IArcLengthDimension Original => (IArcLengthDimension)base.Original;

	/// <summary>
	/// Definition returns null here; ItemA and BitA are reached through Master instead.
	/// </summary>
	public new IArcLengthDimensionDef Definition => null;

	IMoniker<IArcLengthDimension> IHasMoniker<IArcLengthDimension>.Moniker => Moniker;

	public IMoniker<IArcLengthDimension> GetTargetMoniker(IEvalContext sourceContext)
	{
		return this.GetMoniker<IArcLengthDimension>(sourceContext);
	}

	/// <summary>
	/// The setters write through to the master, so a change made through this occurrence alters the
	/// master's data.
	/// </summary>
	public IDerivedGeometry ItemA
	{
		get
		{
			return Master.ItemA;
		}
		set
		{
			Master.ItemA = value;
		}
	}

	public bool BitA
	{
		get
		{
			return Master.BitA;
		}
		set
		{
			Master.BitA = value;
		}
	}

	public new IArcLengthDimensionGeometry CalculateGeometry()
	{
		return Master.CalculateGeometry();
	}

	public IArcLengthDimensionGeometry CalculateGeometry(DimensionCalculationFlags flags, Matrix m1, Matrix m2, IAnnotationView view1, IAnnotationView view2, bool trimFirstReference, bool trimSecondReference, IPlane plane)
	{
		return Master.CalculateGeometry(flags, m1, m2, view1, view2, trimFirstReference, trimSecondReference, plane);
	}

	public IArcLengthDimensionGeometry CalculateGeometry(RemapEvaluation RemapReferences)
	{
		return Master.CalculateGeometry(RemapReferences);
	}
}

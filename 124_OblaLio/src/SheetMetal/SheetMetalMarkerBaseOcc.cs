/*
 * Presents a sheet-metal marker as seen through a transformed instance. UV and Move act on Master,
 * so they reposition the one shared marker. Point, Frame and geometry are the master's values
 * carried through TransformFromMaster on each read. Face is mapped into this instance from
 * Original and cannot be assigned here.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;


namespace OblaLio.SheetMetal;

public class SheetMetalMarkerBaseOcc : TransformOcc, ISheetMetalMarkerBaseOcc, ISheetMetalMarkerBase, IGeometric, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IGeometric>, IHasMoniker<ISheetMetalMarkerBase>, IOccurrence<ISheetMetalMarkerBase>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>
{
	public new ISheetMetalMarkerBase Original => (ISheetMetalMarkerBase)base.Original;

	public new ISheetMetalMarkerBase Master => (ISheetMetalMarkerBase)base.Master;

	public new IMoniker<ISheetMetalMarkerBase> Moniker => GetMoniker<ISheetMetalMarkerBase>(base.Context);

	public new ISheetMetalMarkerBaseDef Definition => (ISheetMetalMarkerBaseDef)base.Definition;

	public new IPart Parent
	{
		get
		{
			return (IPart)base.Parent;
		}
		set
		{
			throw Occurrence.ErrorNotSupported;
		}
	}

	IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker => GetMoniker<IGeometric>(base.Context);

	IMoniker<IGeometric> IGeometric.Moniker => GetMoniker<IGeometric>(base.Context);

	public INominalFace Face
	{
		get
		{
			return GetOccurrence(Original.Face);
		}
		set
		{
			// Assigning a face through an occurrence always throws; Move is the route that reaches
			// the master.
			throw Occurrence.ErrorNotSupported;
		}
	}

	public ParamUV UV
	{
		get
		{
			return Master.UV;
		}
		set
		{
			// Writes to Master, so the new UV appears in every occurrence of that marker.
			Master.UV = value;
		}
	}

	/// <summary>
	/// Point and Frame are computed in master space and then moved by TransformFromMaster. The
	/// frame is a transformed copy, so the master's own frame is left untouched.
	/// </summary>
	public Point3D Point => TransformFromMaster * Master.Point;

	public IFrame Frame => Master.Frame.CreateTransformedCopy(TransformFromMaster);

	public bool IsReversed => ((IGeometric)Master).IsReversed;

	public SheetMetalMarkerBaseOcc(ITransformInstance instance, ISheetMetalMarkerBase original)
		: base(instance, original)
	{
	}

	public override IOccurrence CreateOccurrence(IInstance instance)
	{
		return new SheetMetalMarkerBaseOcc((ITransformInstance)instance, this);
	}

	public IMoniker<ISheetMetalMarkerBase> GetTargetMoniker(IEvalContext sourceContext)
	{
		return GetMoniker<ISheetMetalMarkerBase>(sourceContext);
	}

	/// <summary>
	/// Delegates wholly to Master, where Face is set before UV.
	/// </summary>
	public void Move(INominalFace face, ParamUV paramUV)
	{
		Master.Move(face, paramUV);
	}

	IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
	{
		return GetMoniker<IGeometric>(sourceContext);
	}

	IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
	{
		return GetMoniker<IGeometric>(sourceContext);
	}

	/// <summary>
	/// Fails when the master has no geometry; otherwise returns the master's geometry transformed
	/// into this instance, and succeeds only if that copy is non-null.
	/// </summary>
	public bool TryGetGeometry(out IGeometry geometry)
	{
		if (((IGeometric)Master).TryGetGeometry(out geometry))
		{
			geometry = geometry.CreateTransformedCopy(TransformFromMaster);
			return geometry != null;
		}
		return false;
	}

	/// <summary>
	/// Returns null both when no geometry is available and when it is not of type TGeometry.
	/// </summary>
	public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
	{
		IGeometry geometry;
		if (TryGetGeometry(out geometry))
		{
			return geometry as TGeometry;
		}
		return null;
	}

	/// <summary>
	/// Asks Master directly, so the type test uses the untransformed geometry.
	/// </summary>
	public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
	{
		return ((IGeometric)Master).IsGeometry<TGeometry>();
	}
}

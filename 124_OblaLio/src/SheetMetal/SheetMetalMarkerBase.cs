/*
 * Models a marker placed on a face at a UV parameter, with a fallback point and axis directions
 * kept in its definition. Face resolves the definition's face moniker in this context. Point,
 * Frame and the geometry accessors are recomputed from that face and UV on each read. Setting UV
 * evaluates the surface, then writes UV, point and the frame's directions back into the
 * definition. For that reason Face must be set first, which is the order Move follows.
 */
using OblaLio.Geometry;

namespace OblaLio.SheetMetal;

public class SheetMetalMarkerBase : Evaluation, ISheetMetalMarkerBase, IGeometric, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IGeometric>, IHasMoniker<ISheetMetalMarkerBase>
{
	public new ISheetMetalMarkerBaseDef Definition => (ISheetMetalMarkerBaseDef)base.Definition;

	public new IPart Parent
	{
		get
		{
			return (IPart)base.Parent;
		}
		set
		{
			base.Parent = value;
		}
	}

	IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker => GetMoniker<IGeometric>(base.Context);

	IMoniker<IGeometric> IGeometric.Moniker => GetMoniker<IGeometric>(base.Context);

	public new IMoniker<ISheetMetalMarkerBase> Moniker => GetMoniker<ISheetMetalMarkerBase>(base.Context);

	/// <summary>
	/// Always false for this marker.
	/// </summary>
	public bool IsReversed => false;

	public INominalFace Face
	{
		get
		{
			return Definition.Face.Resolve(base.Context);
		}
		set
		{
			Definition.Face = value.Moniker;
		}
	}

	public Point3D Point
	{
		get
		{
			INominalFace face = Face;
			// With no face, or a deleted one, the point stored when UV was last set is returned
			// instead of evaluating a surface; the same fallback applies when evaluation yields
			// null.
			if (face == null || ((IDeleteStateProvider)face).IsDeleted)
			{
				return Definition.Point;
			}
			ISurfaceEvaluation surfaceEvaluation = ((IHasSurface)((IDesignFace)face).ModelerFace).Evaluate(UV);
			if (surfaceEvaluation != null)
			{
				return surfaceEvaluation.Point;
			}
			return Definition.Point;
		}
	}

	public ParamUV UV
	{
		get
		{
			return Definition.UV;
		}
		set
		{
			// Evaluates before any write, so a UV that cannot be evaluated throws and leaves the
			// stored UV, point and directions unchanged. Face must resolve to a design face here.
			ISurfaceEvaluation surfaceEvaluation = ((IHasSurface)((IDesignFace)Face).ModelerFace).Evaluate(value);
			if (surfaceEvaluation == null)
			{
				throw Error.UnexpectedCaseException("Cannot evaluate UV point");
			}
			Definition.UV = value;
			Definition.Point = surfaceEvaluation.Point;
			// Frame is read only after UV and Point are stored, so it reflects the new position;
			// reading it earlier would store the directions of the old UV.
			IFrame frame = Frame;
			Definition.DirectionU = ((IHasFrame)frame).DirX;
			Definition.DirectionV = ((IHasFrame)frame).DirY;
		}
	}

	public virtual IFrame Frame
	{
		get
		{
			INominalFace face = Face;
			if (face == null)
			{
				return new Frame(Point, Direction.DirZ);
			}
			// Takes the two parameter curves passing through UV. Only when both are straight lines
			// is the frame built from Point and their two directions. Otherwise it falls back to a
			// DirZ frame at Point, just as it does when there is no face.
			ITrimmedCurve vParamCurve = ((IHasSurface)((IDesignFace)face).ModelerFace).GetUParamCurve(UV.V);
			ITrimmedCurve uParamCurve = ((IHasSurface)((IDesignFace)face).ModelerFace).GetVParamCurve(UV.U);
			ILine line = ((IHasCurve)vParamCurve).GetCurve<ILine>();
			ILine line2 = ((IHasCurve)uParamCurve).GetCurve<ILine>();
			if (line == null || line2 == null)
			{
				return new Frame(Point, Direction.DirZ);
			}
			return new Frame(Point, ((IHasDirection)line).Direction, ((IHasDirection)line2).Direction);
		}
	}

	protected internal SheetMetalMarkerBase(IEvalContext context, ISheetMetalMarkerBaseDef def)
		: base(context, (IDefinition)def)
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

	public void RecordUpdateState(IUpdateState state)
	{
		base.RecordUpdateState(state);
	}

	public void Update()
	{
		base.Update();
	}

	IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
	{
		return GetMoniker<IGeometric>(sourceContext);
	}

	IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
	{
		return GetMoniker<IGeometric>(sourceContext);
	}

	public bool TryGetGeometry(out IGeometry geometry)
	{
		// The frame serves as the marker's geometry; success depends only on Frame being non-null.
		geometry = Frame;
		return geometry != null;
	}

	TGeometry IGeometric.GetGeometry<TGeometry>()
	{
		return Frame as TGeometry;
	}

	public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
	{
		return Frame is TGeometry;
	}

	/// <summary>
	/// Face is assigned before UV because the UV setter evaluates the new UV on the current Face;
	/// swapping the two would evaluate it on the old face.
	/// </summary>
	public void Move(INominalFace face, ParamUV paramUV)
	{
		Face = face;
		UV = paramUV;
	}
}

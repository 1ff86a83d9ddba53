/*
 * Maps an evaluation to a scripting SelectionType by testing its runtime interfaces one after
 * another and returning the first match. It falls back to Unknown when nothing matches, which
 * includes null.
 */
using OblaLio;
using OblaLio.Sketch;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Extensions
{
	public static class InternalExtensions
	{
		public static SelectionType GetScriptType(this IEvaluation eval)
		{
			// Order decides overlaps: ISegmentPoint is tested before ISegment, and IDatum before
			// IDatumPoint and IDatumAxis, so an object implementing both gets the earlier type.
			// ISegment and IWireCurve both give Curve.
			if(eval is OblaLio.IComponent)
				return SelectionType.Instance;
			else if(eval is OblaLio.IPart)
				return SelectionType.Part;
			else if(eval is INominalBody)
				return SelectionType.Body;
			else if(eval is INominalFace)
				return SelectionType.Face;
			else if(eval is INominalEdge)
				return SelectionType.Edge;
			else if(eval is ISegmentPoint)
				return SelectionType.Vertex;
			else if(eval is ISegment)
				return SelectionType.Curve;
			else if (eval is IWireCurve)
				return SelectionType.Curve;
			else if(eval is IDatum)
				return SelectionType.Datum;
			else if(eval is OblaLio.IDatumPoint)
				return SelectionType.DatumPoint;
			else if(eval is IDatumAxis)
				return SelectionType.DatumAxis;
			else if(eval is IMesh)
				return SelectionType.Mesh;
			else if(eval is IMeshPoint)
				return SelectionType.MeshPoint;
			else if(eval is OblaLio.ICoordinateSystem)
				return SelectionType.CoordinateSystem;
			else if(eval is IDCMSketchCurveContainer)
				return SelectionType.Sketch;
			else if(eval is INominalHole)
				return SelectionType.Hole;
			else
				return SelectionType.Unknown;
		}
	}	
}

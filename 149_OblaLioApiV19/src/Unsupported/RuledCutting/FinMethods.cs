/*
 * Extensions that read a fin's edge through the fin's orientation: start and end vertices and
 * points, travel direction, the edge's other fin and a normal line at the edge midpoint. Each one
 * fetches fin.Edge and flips by the fin's IsReversed flag; the point and direction forms also
 * weigh the edge's own flag.
 */
using System.Linq;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;

namespace OblaLio.Api.V19.Unsupported.RuledCutting
{
	using OblaLio.Api.V19.Modeler;

	internal static class FinMethods
	{
		public static Vertex GetStartVertex(this Fin fin)
		{
			Edge edge = fin.Edge;
			return fin.IsReversed ? edge.EndVertex : edge.StartVertex;
		}

		public static Vertex GetEndVertex(this Fin fin)
		{
			Edge edge = fin.Edge;
			return fin.IsReversed ? edge.StartVertex : edge.EndVertex;
		}

		public static Point GetStartPoint(this Fin fin)
		{
			Edge edge = fin.Edge;
			// The point form compares both flags, so when fin and edge are both reversed they
			// cancel and the edge's StartPoint is used; the vertex forms check the fin flag alone.
			return fin.IsReversed == edge.IsReversed ? edge.StartPoint : edge.EndPoint;
		}

		public static Point GetEndPoint(this Fin fin)
		{
			Edge edge = fin.Edge;
			return fin.IsReversed == edge.IsReversed ? edge.EndPoint : edge.StartPoint;
		}

		public static Direction GetDirection(this Fin fin)
		{
			Edge edge = fin.Edge;
			Line line = edge.GetGeometry<Line>();
			if (line != null)
			{
				Direction dir = line.Direction;
				if (fin.IsReversed != edge.IsReversed)
					dir = -dir;
				return dir;
			}

			Point start = fin.GetStartPoint();
			Vector chord = fin.GetEndPoint() - start;
			// A chord as long as the edge means the edge runs straight; any curved edge yields
			// Direction.Zero.
			if (Accuracy.EqualLengths(chord.Magnitude, edge.Length))
				return chord.Direction;
			return Direction.Zero;
		}

		public static Fin GetOtherFin(this Fin fin)
		{
			// Gives the default value when the edge has no fin other than this one.
			return fin.Edge.Fins.FirstOrDefault(otherFin => otherFin != fin);
		}

		/// <summary>
		/// Gets the normal std at the midpoint of the curve, which points to the left of the direction traveling along the curve.
		/// The line starts at the center of the edge.
		/// </summary>
		public static Line GetOutwardNormal(this Fin fin)
		{
			Edge edge = fin.Edge;
			Face face = fin.Loop.Face;

			CurveEvaluation cEval = edge.EvalProportion(0.5);
			Direction curveDir = edge.IsReversed ? -cEval.Tangent : cEval.Tangent;
			Direction upDir = face.ProjectPoint(cEval.Point).Normal;
			Direction stdOut = Direction.Cross(curveDir, upDir);

			return Line.Create(cEval.Point, fin.IsReversed ? -stdOut : stdOut);
		}
	}
}

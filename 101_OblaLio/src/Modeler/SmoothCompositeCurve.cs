using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio.Modeler
{
	/// <summary>
	/// A composite curve class which keeps track of the tangency of the underlying curves
	/// </summary>
	public sealed class SmoothCompositeCurve : CompositeCurve
	{
		/// <summary>
		/// Gets the angle tolerance between adjacent curves to be considered smooth
		/// </summary>
		public double AngleTolerance
		{
			// Read-only after construction; the only other assignment is in the two-tolerance
			// constructor.
			get { return angleTol; }
		}

		/// <summary>
		/// Default when a constructor does not supply a tangent tolerance.
		/// </summary>
		private double angleTol = UIAccuracy.AngularThreshold;

		/// <summary>
		/// Constructs an empty composite curve
		/// </summary>
		public SmoothCompositeCurve()
		{
		}

		/// <summary>
		/// Constructs an empty composite curve with the specified vertex tolerance
		/// </summary>
		/// <param name="vertexTolSquared">The vertex tolerance squared</param>
		/// <param name="tangentTol">The tangent tolerance</param>
		public SmoothCompositeCurve(double vertexTolSquared, double tangentTol) : base(vertexTolSquared)
		{
			// Named tangentTol here but compared against an angle in IsSmooth, so it must be in
			// the same angular units as AngleHelper.GetAngle.
			angleTol = tangentTol;
		}

		/// <summary>
		/// Constructs a composite curve from a single trimmed curve.
		/// </summary>
		/// <param name="singleCurve">The curve to use to construct the composite curve.</param>
		public SmoothCompositeCurve(ITrimmedCurve singleCurve) : base(singleCurve)
		{
		}

		/// <summary>
		/// Returns true if the curve section can be added to the tail of a composite curve
		/// </summary>
		/// <param name="curve">The curve to add</param>
		/// <param name="thisEnd">true if adding to the end of the current curve section, false otherwise</param>
		/// <param name="curveOrEdgeStart">true if the start of the curve is joining, false otherwise</param>
		/// <returns>true if the curve section can be added</returns>
		protected override bool Addable(ITrimmedCurve curve, bool thisEnd, bool curveOrEdgeStart)
		{
			// The base join test runs first, so smoothness is only checked once the ends actually
			// meet within the vertex tolerance.
			if (!base.Addable(curve, thisEnd, curveOrEdgeStart))
				return false;

			// The joining end is fixed by the caller here, so there is no retry with the other
			// end.
			return IsSmooth(curve, thisEnd, curveOrEdgeStart);
		}

		/// <summary>
		/// Returns true if the curve section can be added to the tail of a composite curve
		/// </summary>
		/// <param name="curve">The curve to add</param>
		/// <param name="thisEnd">true if adding to the end of the current curve section, false otherwise</param>
		/// <param name="curveOrEdgeStart">Returns true if the start of the curve is joining, false otherwise</param>
		/// <returns>true if the curve section can be added</returns>
		protected override bool Addable(ITrimmedCurve curve, bool thisEnd, out bool curveOrEdgeStart)
		{
			// The base decides which end of the curve joins; smoothness is then tested for that
			// end.
			if (!base.Addable(curve, thisEnd, out curveOrEdgeStart))
				return false;

			if (IsSmooth(curve, thisEnd, curveOrEdgeStart))
				return true;
			// Retries with the opposite end through the fixed-end overload; on success
			// curveOrEdgeStart is updated to report that end.
			if (!Addable(curve, thisEnd, !curveOrEdgeStart))
				return false;
			curveOrEdgeStart = !curveOrEdgeStart;
			return true;
		}

		private bool IsSmooth(ITrimmedCurve curve, bool thisEnd, bool curveOrEdgeStart)
		{
			// The first curve has no neighbour to compare against, so it is always smooth.
			if (trimmedCurves.Count == 0)
				return true;

			// Tangent of this composite at the end being extended.
			Direction curveTan = thisEnd ? EndTangent : StartTangent;
			// When the joining end of the new curve matches the side being extended (end to start
			// or start to end), its outward tangent is flipped only once; otherwise it is flipped
			// again so both directions run the same way along the chain.
			bool invert = thisEnd != curveOrEdgeStart;
			Direction curveToAdd;
			IEdge edge = curve as IEdge;
			// Edges use EdgeHelper, presumably because an edge's direction relative to its
			// underlying curve can differ from a plain trimmed curve.
			if (edge != null)
				curveToAdd = curveOrEdgeStart ? -EdgeHelper.StartTangentOut(edge) : EdgeHelper.EndTangentOut(edge);
			else
				curveToAdd = curveOrEdgeStart ? -TrimmedCurve.StartTangentOut(curve) : TrimmedCurve.EndTangentOut(curve);
			if (invert)
				curveToAdd = -curveToAdd;
			// Strictly less than, so an angle exactly equal to the tolerance is not smooth.
			return AngleHelper.GetAngle(curveTan, curveToAdd) < angleTol;
		}
	}

	/// <summary>
	/// A helper class for building SmoothCompositeCurve objects
	/// </summary>
	public class SmoothCompositeCurveHelper : BaseCompositeCurveHelper<SmoothCompositeCurve>
	{
		/// <summary>
		/// Creates a collection of smooth composite curves from a collection of curves
		/// </summary>
		/// <param name="trCurves">The source collection of curves</param>
		/// <param name="vertexTolSquared">The vertex tolerance squared</param>
		/// <param name="angleTol">The tangent tolerance</param>
		/// <returns>An enumerable collection of composite curves</returns>
		public static ICollection<SmoothCompositeCurve> Create(ICollection<ITrimmedCurve> trCurves, double vertexTolSquared, double angleTol)
		{
			// The cut flag from the full overload is discarded here.
			bool? isCut;
			return Create(trCurves, vertexTolSquared, angleTol, out isCut);
		}
	}
}

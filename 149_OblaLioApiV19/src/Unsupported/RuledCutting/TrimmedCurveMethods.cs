/*
 * Extensions on trimmed curves that honour the reversal flag: reversing, evaluating at a fraction,
 * transforming, splitting into equal parts or at a parameter, and testing for closed circles and
 * ellipses. Split pieces are built on the geometry with unreversed bounds. Parameters outside the
 * bounds are shifted by one period before they are checked.
 */
using System.Collections.Generic;
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19.Unsupported.RuledCutting
{
	internal static class TrimmedCurveMethods
	{

		public static ITrimmedCurve GetReverse(this ITrimmedCurve segment)
		{
			// A segment rebuilt from its geometry and bounds is unreversed, so a reversed input
			// needs nothing more and an unreversed one is flipped.
			if (segment.IsReversed)
				return CurveSegment.Create(segment.Geometry, segment.Bounds);
			else
				return CurveSegment.Create(segment.Geometry, segment.Bounds).CreateReversedCopy();
		}

		public static CurveEvaluation EvalProportion(this ITrimmedCurve segment, double proportion)
		{
			// The bounds indexer turns the fraction into a curve parameter; on a reversed segment,
			// 0.25 evaluates at 0.75 of the bounds.
			double param = segment.IsReversed ? 1.0 - proportion : proportion;
			return segment.Geometry.Evaluate(segment.Bounds[param]);
		}

		public static Point GetMidPoint(this ITrimmedCurve segment)
		{
			return segment.EvalProportion(0.5).Point;
		}

		public static bool IsA<TCurve>(this ITrimmedCurve segment) where TCurve : Curve
		{
			return segment.GetGeometry<TCurve>() != null;
		}

		public static ITrimmedCurve CreateTransformedCopy(this ITrimmedCurve trimmedCurve, Matrix trans)
		{
			if (trimmedCurve.IsReversed)
				return CurveSegment.Create(trimmedCurve.Geometry.CreateTransformedCopy(trans), trimmedCurve.Bounds).CreateReversedCopy();
			else
				return CurveSegment.Create(trimmedCurve.Geometry.CreateTransformedCopy(trans), trimmedCurve.Bounds);
		}

		public static bool TrySplitSegment(this ITrimmedCurve segment, int numParts, out ICollection<ITrimmedCurve> splitTrimmedCurves)
		{
			double delta = 1.0 / numParts;
			splitTrimmedCurves = new List<ITrimmedCurve>();

			ITrimmedCurve sourceSegment = segment;
			// Pieces are cut from the unreversed segment, so they run along the geometry even when
			// the input is reversed.
			if (segment.IsReversed)
				sourceSegment = segment.GetReverse();

			for (int i = 0; i < numParts; i++)
			{
				double param0 = i * delta;
				double param1 = (i + 1) * delta;

				ITrimmedCurve tc;
				// With numParts 4, the fractions 0, 0.25, 0.5, 0.75 and 1 bound the pieces. A
				// failed piece is skipped and makes the result false, while numParts 0 yields an
				// empty list and true.
				if (TryExtractSegment(sourceSegment, sourceSegment.Bounds[param0], sourceSegment.Bounds[param1], out tc))
					splitTrimmedCurves.Add(tc);
			}

			return splitTrimmedCurves.Count == numParts;
		}

		private static bool TryExtractSegment(this ITrimmedCurve segment, double startParam, double endParam, out ITrimmedCurve extractedSegment)
		{
			Curve curve = segment.Geometry;
			Interval interval = segment.Bounds;

			// Shifts by one period only; a non-periodic curve has period 0, so an out-of-range
			// parameter stays out and fails the check below.
			if (startParam < interval.Start)
				startParam += curve.Parameterization.GetPeriod();
			else if (startParam > interval.End)
				startParam -= curve.Parameterization.GetPeriod();

			if (endParam < interval.Start)
				endParam += curve.Parameterization.GetPeriod();
			else if (endParam > interval.End)
				endParam -= curve.Parameterization.GetPeriod();

			if (interval.Start <= startParam && startParam <= interval.End &&
				interval.Start <= endParam && endParam <= interval.End)
			{
				extractedSegment = CurveSegment.Create(curve, Interval.Create(startParam, endParam));
				return true;
			}

			return TryGetHelper.Failed(out extractedSegment);
		}

		public static bool TrySplitSegment(this ITrimmedCurve segment, double param, out ITrimmedCurve before, out ITrimmedCurve after)
		{
			Curve curve = segment.Geometry;
			Interval interval = segment.Bounds;

			// Uses the same wrapping as the extraction, but with length tolerance, so a parameter
			// just outside an end still splits there.
			if (Accuracy.CompareLengths(param, interval.Start) < 0)
				param += curve.Parameterization.GetPeriod();
			else if (Accuracy.CompareLengths(param, interval.End) > 0)
				param -= curve.Parameterization.GetPeriod();

			if (Accuracy.CompareLengths(param, interval.Start) < 0 || Accuracy.CompareLengths(param, interval.End) > 0)
				return TryGetHelper.Failed(out before, out after);

			before = CurveSegment.Create(curve, Interval.Create(interval.Start, param));
			after = CurveSegment.Create(curve, Interval.Create(param, interval.End));
			return true;
		}

		public static bool IsCompleteCircle(this ITrimmedCurve segment)
		{
			return segment.IsA<Circle>() && segment.StartPoint == segment.EndPoint;
		}

		public static bool IsCompleteEllipse(this ITrimmedCurve segment)
		{
			return segment.IsA<Ellipse>() && segment.StartPoint == segment.EndPoint;
		}
	}
}

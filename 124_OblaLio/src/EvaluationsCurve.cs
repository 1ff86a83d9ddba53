/*
 * Wraps a trimmed curve together with the evaluations it came from and a start and end fraction of
 * that curve. Create keeps only those evaluations that are segments with a trimmed curve, joins
 * their curves with CompositeCurve.CreateSingleTrimmedCurve, and returns null if joining gives
 * nothing. Trimmed turns two points into fractions, and TrimmedCurve turns the fractions into the
 * curve piece between them.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
	/// <exclude />
	public class EvaluationsCurve
	{
		public static EvaluationsCurve Create(ICollection<IEvaluation> evaluations)
		{
			return Create(evaluations, 0.0, 1.0, true);
		}

		public static EvaluationsCurve Create(ICollection<IEvaluation> evaluations, double start, double end, bool requireSingle)
		{
			IList<IEvaluation> definingEvaluations = new List<IEvaluation>();
			IList<ITrimmedCurve> trimmedCurves = new List<ITrimmedCurve>();
			foreach (IEvaluation eval in evaluations)
			{
				ISegment segment = eval as ISegment;
				ITrimmedCurve trimmedCurve;
				// Evaluations that are not segments, or that have no trimmed curve, are skipped,
				// so DefiningEvaluations lists only the evaluations that shaped the curve.
				if (segment != null && segment.TryGetTrimmedCurve(out trimmedCurve))
				{
					definingEvaluations.Add(segment);
					trimmedCurves.Add(trimmedCurve);
				}
			}
			ITrimmedCurve trimmed = CompositeCurve.CreateSingleTrimmedCurve(trimmedCurves, requireSingle);
			if (trimmed == null)
			{
				return null;
			}
			return new EvaluationsCurve(trimmed, definingEvaluations, start, end);
		}

		/// <summary>
		/// Built this way, DefiningEvaluations is null.
		/// </summary>
		public EvaluationsCurve(ITrimmedCurve fullCurve)
		{
			this.fullCurve = fullCurve;
			this.definingEvaluations = null;
			// With start 0 and end 1 the fractions cover the whole interval, so TrimmedCurve gives
			// the full curve in its own direction.
			this.start = 0.0;
			this.end = 1.0;
		}
		private EvaluationsCurve(ITrimmedCurve fullCurve, IList<IEvaluation> definingEvaluations, double start, double end)
		{
			this.start = start;
			this.end = end;
			this.fullCurve = fullCurve;
			this.definingEvaluations = definingEvaluations;
		}

		private ITrimmedCurve fullCurve;
		private IList<IEvaluation> definingEvaluations;
		private double start;
		private double end;

		public IList<IEvaluation> DefiningEvaluations { get { return this.definingEvaluations; } }
		public ITrimmedCurve FullCurve { get { return this.fullCurve; } }
		public ITrimmedCurve TrimmedCurve
		{
			get
			{
				// Equal fractions describe an empty piece, so the result is null.
				if (Accuracy.EqualDoubles(this.start, this.end))
				{
					return null;
				}
				else if (this.end - this.start < 0.0)
				{
					// A negative span means the direction is reversed. The curve is reversed first
					// and the fractions are mirrored. For example, start 0.75 and end 0.25 take
					// the reversed interval from fraction 0.25 to 0.75.
					ITrimmedCurve trimmedCurve = Geometry.TrimmedCurve.ReverseTrimmedCurve(this.fullCurve);
					return new TrimmedCurve(trimmedCurve.Curve, new Interval(trimmedCurve.Interval[1.0 - this.start], trimmedCurve.Interval[1.0 - this.end]));
				}
				else if (!Accuracy.EqualDoubles(this.start, 0.0) || !Accuracy.EqualDoubles(this.end, 1.0))
				{
					// For example, an interval from 2 to 6 with fractions from 0.25 to 0.5 gives
					// the piece from parameter 3 to parameter 4.
					return new TrimmedCurve(this.fullCurve.Curve, new Interval((this.fullCurve.Interval[this.start] + 0), (this.fullCurve.Interval[this.end] + 0)));
				}
				else
				{
					return this.fullCurve;
				}
			}
		}
		public double Start { get { return this.start; } }
		public double End { get { return this.end; } }
		public EvaluationsCurve Trimmed(Point3D startPoint, Point3D endPoint)
		{
			// Both points are projected onto the full curve and their parameters scaled to
			// fractions. On an interval from 2 to 6, a parameter of 3 gives (3-2)/4 = 0.25. If the
			// end point projects before the start point, end is less than start and TrimmedCurve
			// returns the reversed piece.
			double projstart = this.FullCurve.ProjectPoint(startPoint).Param;
			double projend = this.FullCurve.ProjectPoint(endPoint).Param;
			double start = (projstart - this.FullCurve.Interval.Start) / this.FullCurve.Interval.Span;
			double end = (projend - this.FullCurve.Interval.Start) / this.FullCurve.Interval.Span;
			return new EvaluationsCurve(this.FullCurve, this.definingEvaluations, start, end);
		}
	}
}

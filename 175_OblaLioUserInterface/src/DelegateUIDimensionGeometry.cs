/*
 * Wraps another dimension geometry and reports a value transformed by a caller-supplied converter.
 * Evaluation forwards every geometric query to the wrapped evaluation unchanged and applies the
 * converter only to Value. The wrapper never coincides with anything and offers no solution set.
 * It compares values by their integer parts.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
	public class DelegateUIDimensionGeometry : IUIDimensionGeometry
	{
		private readonly IUIDimensionGeometry subject;
		private readonly Converter<double, double> customDelegate;

		public DelegateUIDimensionGeometry(IUIDimensionGeometry subject, Converter<double, double> customDelegate)
		{
			this.subject = subject;
			this.customDelegate = customDelegate;
		}

		#region Implementation of IUIDimensionGeometry

		public IUIDimensionGeometryEvaluation Evaluate(Point3D targetPoint)
		{
			return new Evaluation(this, subject.Evaluate(targetPoint));
		}

		public bool IsValidFor(Point3D targetPoint)
		{
			return subject.IsValidFor(targetPoint);
		}

		public bool EqualValues(double a, double b)
		{
			// Values are equal when their truncated integers match. For example, 2.9 and 2.1 both
			// give 2, and −0.5 and 0.5 both give 0.
			return (int)a == (int)b;
		}

		public ValueInfo ValueInfo
		{
			get { return subject.ValueInfo; }
		}

		public bool CoincidentWith(IUIDimensionGeometry other)
		{
			// No other geometry is ever treated as coincident, not even another wrapper around the
			// same subject.
			return false;
		}

		public ICollection<IHasGeometry> GetSolutionSet(IPlane sketchPlane, double value)
		{
			// With no solution set, the wrapped dimension cannot be solved for a value through
			// this geometry.
			return EmptyCollection<IHasGeometry>.Default;
		}

		#endregion

		private class Evaluation : IUIDimensionGeometryEvaluation
		{
			private readonly DelegateUIDimensionGeometry geometry;
			private readonly IUIDimensionGeometryEvaluation baseEvaluation;

			public Evaluation(DelegateUIDimensionGeometry geometry, IUIDimensionGeometryEvaluation baseEvaluation)
			{
				this.geometry = geometry;
				this.baseEvaluation = baseEvaluation;
			}

			#region Implementation of IUIDimensionGeometryEvaluation

			public double Value
			{
				// The converter runs on each read. For example, with x => x * 2, a base value of 3
				// reads as 6.
				get { return geometry.customDelegate(baseEvaluation.Value); }
			}

			public ILine GetEndAnchorLine(Direction dirZ)
			{
				return baseEvaluation.GetEndAnchorLine(dirZ);
			}

			public ILine GetStartAnchorLine(Direction dirZ)
			{
				return baseEvaluation.GetStartAnchorLine(dirZ);
			}

			public Point3D StartPoint
			{
				get { return baseEvaluation.StartPoint; }
			}

			public Point3D? BasePoint
			{
				get { return baseEvaluation.BasePoint; }
			}

			public Point3D TargePoint
			{
				get { return baseEvaluation.TargePoint; }
			}

			public IPlane GetPlane(Direction preferredDirZ)
			{
				return baseEvaluation.GetPlane(preferredDirZ);
			}

			public ITrimmedCurve GetBaseCurve(
				double modelSpaceOffset,
				IPlane dimensionPlane,
				ILine startAnchorLine,
				ILine endAnchorLine)
			{
				// Offset curves come from the wrapped evaluation and use its caching, with the
				// untransformed geometry.
				return baseEvaluation.GetBaseCurve(modelSpaceOffset, dimensionPlane, startAnchorLine, endAnchorLine);
			}

			#endregion
		}
	}
}

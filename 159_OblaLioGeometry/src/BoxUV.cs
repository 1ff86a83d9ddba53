/*
 * Holds a rectangle in (u, v) parameter space as one Interval per direction, and counts it as
 * empty when either interval is empty. Unite and Intersect handle empty operands directly, while
 * Contains, ContainsClampedParam and Inflate throw on them. Points inside the box come from
 * Interval's indexer with one proportion per axis, which Center and GetCorner build on. The
 * projection helpers fold projected points together with Unite, starting from Empty, then pad the
 * result.
 */
using System.Collections;
using System.Collections.Generic;
using System;

namespace OblaLio.Geometry {
	[Serializable()]
	public struct BoxUV {
		private Interval intervalU;
		private Interval intervalV;

		public static readonly BoxUV Empty;

		/// <summary>
		/// Builds a degenerate box whose intervals start and end at the single parameter.
		/// </summary>
		public BoxUV(ParamUV param)
			: this(new Interval(param.U, param.U), new Interval(param.V, param.V)) {
		}

		/// <summary>
		/// Orders each coordinate so the smaller value is passed first: (3, 1) and (1, 2) give u
		/// from 1 to 3 and v from 1 to 2.
		/// </summary>
		public BoxUV(ParamUV param1, ParamUV param2)
			: this(
				new Interval(Math.Min(param1.U, param2.U), Math.Max(param1.U, param2.U)),
				new Interval(Math.Min(param1.V, param2.V), Math.Max(param1.V, param2.V))) {
		}

		public BoxUV(Interval intervalU, Interval intervalV) {
			this.intervalU = intervalU;
			this.intervalV = intervalV;
		}

		public Interval IntervalU {
			get { return intervalU; }
		}

		public Interval IntervalV {
			get { return intervalV; }
		}

		public bool IsEmpty {
			get { return intervalU.IsEmpty || intervalV.IsEmpty; }
		}

		public ParamUV this[double proportionU, double proportionV] {
			get { return Proportion(proportionU, proportionV); }
		}

		public ParamUV Proportion(double proportionU, double proportionV) {
			return new ParamUV(IntervalU[proportionU], IntervalV[proportionV]);
		}

		public ParamUV Center {
			get { return Proportion(0.5, 0.5); }
		}

		/// <summary>
		/// Compares each axis with Interval.SameAs rather than comparing the fields directly.
		/// </summary>
		public static bool operator ==(BoxUV first, BoxUV second) {
			return first.IntervalU.SameAs(second.IntervalU) && first.IntervalV.SameAs(second.IntervalV);
		}

		public static bool operator !=(BoxUV first, BoxUV second) {
			return !(first == second);
		}

		/// <summary>
		/// The emptiness check comes first, so an empty box never reports as negative.
		/// </summary>
		public bool IsNegative(double toleranceU, double toleranceV) {
			if (IsEmpty) {
				return false;
			}

			return IntervalU.IsNegative(toleranceU) || IntervalV.IsNegative(toleranceV);
		}

		/// <summary>
		/// An empty operand acts as the identity, so a union can be folded starting from Empty.
		/// </summary>
		public static BoxUV Unite(BoxUV first, BoxUV second) {
			if (first.IsEmpty) {
				return second;
			}

			if (second.IsEmpty) {
				return first;
			}

			return new BoxUV(Interval.Unite(first.IntervalU, second.IntervalU), Interval.Unite(first.IntervalV, second.IntervalV));
		}

		/// <summary>
		/// The same per-axis tolerance feeds both the interval intersection and the negativity
		/// check. Boxes that do not overlap within tolerance therefore yield Empty rather than an
		/// inverted box.
		/// </summary>
		public static BoxUV Intersect(BoxUV first, BoxUV second, double toleranceU, double toleranceV) {
			if (first.IsEmpty || second.IsEmpty) {
				return Empty;
			}

			BoxUV intersection = new BoxUV(
				Interval.Intersect(first.IntervalU, second.IntervalU, toleranceU),
				Interval.Intersect(first.IntervalV, second.IntervalV, toleranceV));

			return intersection.IsNegative(toleranceU, toleranceV) ? Empty : intersection;
		}

		public bool Contains(ParamUV param) {
			if (IsEmpty) {
				throw Error.InvalidMethodOnEmptyObjectException(GetType());
			}

			return IntervalU.Contains(param.U) && IntervalV.Contains(param.V);
		}

		/// <summary>
		/// Clamps each coordinate with ClampMin against the box's start and tests it with that
		/// parameterization's Epsilon. U is checked first and returns false early.
		/// </summary>
		public bool ContainsClampedParam(IHasSurface surface, ParamUV param) {
			if (IsEmpty) {
				throw Error.InvalidMethodOnEmptyObjectException(GetType());
			}

			IParameterization parameterizationU = surface.ParameterizationU;
			IParameterization parameterizationV = surface.ParameterizationV;

			if (!IntervalU.Contains(parameterizationU.ClampMin(param.U, IntervalU.Start), parameterizationU.Epsilon)) {
				return false;
			}

			return IntervalV.Contains(parameterizationV.ClampMin(param.V, IntervalV.Start), parameterizationV.Epsilon);
		}

		public BoxUV Inflate(double delta) {
			if (IsEmpty) {
				throw Error.InvalidMethodOnEmptyObjectException(GetType());
			}

			return new BoxUV(IntervalU.Inflate(delta), IntervalV.Inflate(delta));
		}

		public BoxUV Inflate(double deltaU, double deltaV) {
			if (IsEmpty) {
				throw Error.InvalidMethodOnEmptyObjectException(GetType());
			}

			return new BoxUV(IntervalU.Inflate(deltaU), IntervalV.Inflate(deltaV));
		}

		/// <summary>
		/// Left or right picks u at proportion 0 or 1, and bottom or top picks v at 0 or 1.
		/// Anything else uses 0.5, so LeftCenter gives (IntervalU[0], IntervalV[0.5]).
		/// </summary>
		public ParamUV GetCorner(LocationUV location) {
			double u;
			if (location == LocationUV.TopLeft || location == LocationUV.BottomLeft || location == LocationUV.LeftCenter) {
				u = IntervalU[0d];
			}
			else if (location == LocationUV.TopRight || location == LocationUV.BottomRight || location == LocationUV.RightCenter) {
				u = IntervalU[1d];
			}
			else {
				u = IntervalU[0.5];
			}

			double v;
			if (location == LocationUV.BottomRight || location == LocationUV.BottomLeft || location == LocationUV.BottomCenter) {
				v = IntervalV[0d];
			}
			else if (location == LocationUV.TopRight || location == LocationUV.TopLeft || location == LocationUV.TopCenter) {
				v = IntervalV[1d];
			}
			else {
				v = IntervalV[0.5];
			}

			return new ParamUV(u, v);
		}

		/// <summary>
		/// Yields the corners lazily in a loop order: bottom-left, bottom-right, top-right,
		/// top-left. Each enumeration recomputes them from the current intervals.
		/// </summary>
		public IEnumerable<ParamUV> WalkCorners {
			get {
				yield return GetCorner(LocationUV.BottomLeft);
				yield return GetCorner(LocationUV.BottomRight);
				yield return GetCorner(LocationUV.TopRight);
				yield return GetCorner(LocationUV.TopLeft);
			}
		}

		/// <summary>
		/// Division becomes multiplication by the reciprocal. A divisor of 0 gives an infinite
		/// factor rather than an exception.
		/// </summary>
		public static BoxUV operator /(BoxUV box, double divisor) {
			return 1d / divisor * box;
		}

		public static BoxUV operator *(BoxUV box, double factor) {
			return factor * box;
		}

		/// <summary>
		/// Both scalar operators end here, scaling each interval by the factor.
		/// </summary>
		public static BoxUV operator *(double factor, BoxUV box) {
			return new BoxUV(factor * box.IntervalU, factor * box.IntervalV);
		}

		public override bool Equals(object obj) {
			return obj is BoxUV && this == (BoxUV)obj;
		}

		public override int GetHashCode() {
			throw new InvalidOperationException();
		}

		public override string ToString() {
			if (IsEmpty) {
				return "BoxUV: empty";
			}

			return string.Format("BoxUV: u = {0}, v = {1}", IntervalU, IntervalV);
		}

		/// <summary>
		/// Projects the eight corners of the 3D box instead of its whole volume.
		/// </summary>
		public static BoxUV GetExtentFromBoundingBoxProjectedOntoAPlane(Box boundingBox, IPlane plane, double padding) {
			return GetExtentFromPointsProjectedOntoPlane(boundingBox.Corners, plane, padding);
		}

		public static BoxUV GetExtentFromPointsProjectedOntoPlane(ICollection<Point3D> points, IPlane plane, double padding) {
			BoxUV extent = BoxUV.Empty;
			foreach (Point3D point in points) {
				extent = BoxUV.Unite(extent, new BoxUV(plane.ProjectPoint(point).Param));
			}

			// Padding is a fraction of the smaller span, applied equally to both axes. For
			// example, spans 10 and 4 with padding 0.1 inflate both intervals by 0.4.
			double offset = Math.Min(extent.IntervalU.Span * padding, extent.IntervalV.Span * padding);
			Interval intervalU = extent.IntervalU.Inflate(offset);
			Interval intervalV = extent.IntervalV.Inflate(offset);
			return new BoxUV(intervalU, intervalV);
		}

		/// <summary>
		/// Wraps this box in a PIBoxUV.
		/// </summary>
		public PIBoxUV ToTransferObject() {
			return new PIBoxUV(this);
		}
	}
}

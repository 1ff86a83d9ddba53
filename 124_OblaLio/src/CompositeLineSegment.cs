/*
 * Derives a straight line segment from two derived points. Each point is evaluated in a context to
 * a point curve, and its Origin becomes an endpoint. GetLineSegment builds the segment only when
 * both evaluations succeed and the origins differ, and the axis, trimmed curve, projection,
 * extreme-point and reference-height queries all go through it, so either failure gives null or
 * false. Validity, determinants, dependency, freezing and remapping are delegated to the two
 * points and their answers combined. Survivor candidates pair each surviving start with each
 * surviving end.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
	[Serializable]
	public class CompositeLineSegment : DerivedGeometryBase, IDerivedLineSegment, IDerivedAxisGeometry, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>, IHasXmlUnknownData, IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>, IDerivedTrimmedCurveGeometry, IHasExtremes, IDerivedProjectedTrimmedCurve, IDerivedBoundedGeometry, IHasProjectedExtremes, IStaticDerivedGeometry
	{
		/// <summary>
		/// Start point of the segment; pointB is the end point.
		/// </summary>
		private IDerivedPointGeometry pointA;

		private IDerivedPointGeometry pointB;

		/// <summary>
		/// Reversal returns a shallow copy with the start and end points swapped.
		/// </summary>
		public IDerivedGeometry GetReversedCopy()
		{
			// Cloning keeps any base-class state, and swapping the two point references reverses
			// the segment's direction.
			CompositeLineSegment copy = (CompositeLineSegment)MemberwiseClone();
			copy.pointA = pointB;
			copy.pointB = pointA;
			return copy;
		}

		IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
		{
			return GetReversedCopy();
		}

		public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
		{
			CompositeLineSegment copy = (CompositeLineSegment)MemberwiseClone();
			// Each endpoint is frozen on its own. If a point is null or its frozen copy is not a
			// point geometry, the clone keeps the original reference.
			if (pointA != null && ((ICopyFreezeable<IDerivedGeometry>)pointA).GetFrozenCopy(context, freezePredicate) is IDerivedPointGeometry frozenA)
			{
				copy.pointA = frozenA;
			}
			if (pointB != null && ((ICopyFreezeable<IDerivedGeometry>)pointB).GetFrozenCopy(context, freezePredicate) is IDerivedPointGeometry frozenB)
			{
				copy.pointB = frozenB;
			}
			return copy;
		}

		IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
		{
			return GetFrozenCopy(context, freezePredicate);
		}

		public IDerivedPointGeometry StartPoint
		{
			get
			{
				return pointA;
			}
		}

		public IDerivedPointGeometry EndPoint
		{
			get
			{
				return pointB;
			}
		}

		/// <summary>
		/// Matches by exact equality of evaluated origins and checks the start first.
		/// </summary>
		public bool TryGetPoint(Point3D point, IEvalContext context, bool forcePaperSpace, out IDerivedPointGeometry result)
		{
			result = null;
			if (context == null)
			{
				return false;
			}
			if (!TryGetPointCurves(context, forcePaperSpace, out var pointACurve, out var pointBCurve))
			{
				return false;
			}
			// If both endpoints evaluate to the same origin, the start point is the one returned.
			if (pointACurve.Origin == point)
			{
				result = StartPoint;
				return true;
			}
			if (pointBCurve.Origin == point)
			{
				result = EndPoint;
				return true;
			}
			return false;
		}

		public CompositeLineSegment(IDerivedPointGeometry pointA, IDerivedPointGeometry pointB)
		{
			this.pointA = pointA;
			this.pointB = pointB;
		}

		protected CompositeLineSegment()
		{
		}

		object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
		{
			return GetDerivedGeometry(context, forcePaperSpace);
		}

		public ICollection<IEvaluation> Determinants(IEvalContext context)
		{
			// Collects the determinants of both endpoints into one Set, skipping an endpoint that
			// is null.
			Set<IEvaluation> set = new Set<IEvaluation>();
			if (pointA != null)
			{
				set.AddRange(((IHasDeterminants)pointA).Determinants(context));
			}
			if (pointB != null)
			{
				set.AddRange(((IHasDeterminants)pointB).Determinants(context));
			}
			return set;
		}

		public bool IsValid(IDocument doc)
		{
			// Both endpoints must be present and each must itself be valid.
			if (pointA == null || pointB == null)
			{
				return false;
			}
			return ((ICheckIsValid)pointA).IsValid(doc) && ((ICheckIsValid)pointB).IsValid(doc);
		}

		public bool IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedTrimmedCurveGeometry> survivors)
		{
			if (pointA == null || pointB == null)
			{
				return TryGetHelper.FailedCollection<IDerivedTrimmedCurveGeometry>(out survivors);
			}
			// A valid endpoint contributes only itself, and an invalid one contributes its
			// survivors.
			bool bothValid = true;
			if (!pointA.IsValidOrGetSurvivors(doc, out var survivorsA))
			{
				bothValid = false;
			}
			else
			{
				// Replaces the valid point's output with a one-element array so it can still be
				// paired in the loops below.
				survivorsA = new IDerivedPointGeometry[1] { pointA };
			}
			if (!pointB.IsValidOrGetSurvivors(doc, out var survivorsB))
			{
				bothValid = false;
			}
			else
			{
				survivorsB = new IDerivedPointGeometry[1] { pointB };
			}
			// Only when both endpoints are valid is the segment valid, with no candidates.
			if (bothValid)
			{
				survivors = EmptyCollection<IDerivedTrimmedCurveGeometry>.Default;
				return true;
			}
			// Builds the cross product of endpoint survivors. For example, a valid start and an
			// end with 2 survivors give 1 × 2 = 2 candidate segments. An invalid endpoint with no
			// survivors gives none.
			survivors = new List<IDerivedTrimmedCurveGeometry>();
			foreach (IDerivedPointGeometry item in survivorsA)
			{
				foreach (IDerivedPointGeometry item2 in survivorsB)
				{
					survivors.Add(new CompositeLineSegment(item, item2));
				}
			}
			return false;
		}

		public bool IsDependentOn(IEvaluation eval)
		{
			// Dependent if either endpoint is.
			if (pointA != null && ((IHasDeterminants)pointA).IsDependentOn(eval))
			{
				return true;
			}
			if (pointB != null && ((IHasDeterminants)pointB).IsDependentOn(eval))
			{
				return true;
			}
			return false;
		}

		IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			return GetDerivedGeometry(context, forcePaperSpace);
		}

		protected override bool EqualData(IDerivedGeometry other)
		{
			if (!(other is CompositeLineSegment compositeLineSegment))
			{
				return false;
			}
			// Compares the point references held, not their evaluated positions.
			if (pointA == compositeLineSegment.pointA)
			{
				return pointB == compositeLineSegment.pointB;
			}
			return false;
		}

		/// <summary>
		/// Expects both points to be set, and fails when either point curve cannot be evaluated.
		/// </summary>
		private bool TryGetPointCurves(IEvalContext context, bool forcePaperSpace, out IPointCurve pointACurve, out IPointCurve pointBCurve)
		{
			pointACurve = null;
			pointBCurve = null;
			if (context == null)
			{
				return false;
			}
			pointACurve = pointA.GetDerivedGeometry(context, forcePaperSpace);
			pointBCurve = pointB.GetDerivedGeometry(context, forcePaperSpace);
			if (pointACurve == null || pointBCurve == null)
			{
				return false;
			}
			return true;
		}

		private LineSegment GetLineSegment(IEvalContext context, bool forcePaperSpace)
		{
			if (!TryGetPointCurves(context, forcePaperSpace, out var pointACurve, out var pointBCurve))
			{
				return null;
			}
			// Coincident endpoints give no segment, so a zero-length segment is never built.
			if (pointACurve.Origin == pointBCurve.Origin)
			{
				return null;
			}
			return new LineSegment(pointACurve.Origin, pointBCurve.Origin);
		}

		public ILine GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			// Returns the segment's Axis, or null when no segment can be built.
			return GetLineSegment(context, forcePaperSpace)?.Axis;
		}

		ITrimmedCurve IDerivedTrimmedCurveGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			return GetLineSegment(context, forcePaperSpace);
		}

		public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
		{
			extremePoint = Point3D.Origin;
			LineSegment lineSegment = GetLineSegment(context, forcePaperSpace);
			if (lineSegment == null)
			{
				return false;
			}
			return BoundedSpatialHelper.TryGetExtremePoint(lineSegment, dir1, dir2, dir3, out extremePoint);
		}

		public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
		{
			return GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
		}

		public ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
		{
			return GetProjectedGeometry(context, plane, forcePaperSpace, () => GetProjectedGeometryCore());
			ITrimmedCurve GetProjectedGeometryCore()
			{
				LineSegment lineSegment = GetLineSegment(context, forcePaperSpace);
				if (lineSegment == null)
				{
					return null;
				}
				// Projects each endpoint onto the plane separately and joins the projected points.
				return new LineSegment(plane.ProjectPoint(lineSegment.StartPoint).Point, plane.ProjectPoint(lineSegment.EndPoint).Point);
			}
		}

		public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight)
		{
			// The out values are defaulted so callers get defined values even on failure.
			heightRange = default(Interval);
			defaultHeight = 0.0;
			LineSegment lineSegment = GetLineSegment(context, forcePaperSpace);
			if (lineSegment == null)
			{
				return false;
			}
			return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(lineSegment, plane, out heightRange, out defaultHeight);
		}

		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
		{
			bool result = TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out IDerivedGeometry copy2);
			copy = copy2;
			return result;
		}

		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
		{
			// Both endpoints must remap successfully and stay point geometries. Otherwise the
			// result is false and copy stays null.
			copy = null;
			if (pointA == null || pointB == null)
			{
				return false;
			}
			if (!((ICopyRemappable<IDerivedGeometry>)pointA).TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out var copy2))
			{
				return false;
			}
			if (!((ICopyRemappable<IDerivedGeometry>)pointB).TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out var copy3))
			{
				return false;
			}
			if (!(copy2 is IDerivedPointGeometry remappedA) || !(copy3 is IDerivedPointGeometry remappedB))
			{
				return false;
			}
			copy = new CompositeLineSegment(remappedA, remappedB);
			return true;
		}

		public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
		{
			bool result = TryCreateRemappedCopy(remapDelegate, out IDerivedGeometry copy2);
			copy = copy2;
			return result;
		}

		public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
		{
			// Remaps each endpoint with the same moniker delegate; the first failure stops and
			// returns false.
			copy = null;
			if (!((ICopyRemappable<IDerivedGeometry>)pointA).TryCreateRemappedCopy(remapDelegate, out var copy2))
			{
				return false;
			}
			if (!((ICopyRemappable<IDerivedGeometry>)pointB).TryCreateRemappedCopy(remapDelegate, out var copy3))
			{
				return false;
			}
			if (!(copy2 is IDerivedPointGeometry remappedA) || !(copy3 is IDerivedPointGeometry remappedB))
			{
				return false;
			}
			copy = new CompositeLineSegment(remappedA, remappedB);
			return true;
		}
	}
}

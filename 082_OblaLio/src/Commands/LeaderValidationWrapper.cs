/*
 * Reduces an annotation leader to its point count and the locations of its first and last points,
 * then compares two such summaries. Every difference it finds is primary. The live-leader
 * constructor fills these values, and the string setters let a stored summary be rebuilt from
 * invariant-culture text.
 */
using System;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio.Commands
{
	[Serializable]
	public class LeaderValidationWrapper : ValidationWrapper
	{
		private int pointCount;

		private Point3D firstPoint;

		private Point3D lastPoint;

		[ValidationProperty]
		public int PointCount
		{
			get
			{
				return pointCount;
			}
			set
			{
				pointCount = value;
			}
		}

		[ValidationProperty]
		public string FirstPoint
		{
			get
			{
				return StringHelper.ConvertToInvariantString(firstPoint);
			}
			set
			{
				firstPoint = value.ConvertFromInvariantStringTo<Point3D>();
			}
		}

		[ValidationProperty]
		public string LastPoint
		{
			get
			{
				return StringHelper.ConvertToInvariantString(lastPoint);
			}
			set
			{
				lastPoint = value.ConvertFromInvariantStringTo<Point3D>();
			}
		}

		public LeaderValidationWrapper()
		{
		}

		public LeaderValidationWrapper(ILeader leader)
			: base(leader)
		{
			pointCount = leader.Points.Count;
			// With no points, firstPoint keeps its default value.
			if (leader.Points.Count > 0)
			{
				IAnnotationLeaderPoint firstMember = leader.Points.GetFirstMember();
				firstPoint = firstMember.Location;
			}
			// The last point is read only when there are at least two points, so a one-point
			// leader keeps lastPoint at its default instead of repeating the first point.
			if (leader.Points.Count > 1)
			{
				IAnnotationLeaderPoint lastMember = leader.Points.GetLastMember();
				lastPoint = lastMember.Location;
			}
		}

		public override string Label
		{
			get
			{
				return Resources.ValidationLeaderLabel;
			}
		}

		public override string LabelPlural
		{
			get
			{
				return Resources.ValidationLeadersLabel;
			}
		}

		public override MatchResult Compare(ValidationWrapper otherWrapper, CompareTolerance tolerance)
		{
			LeaderValidationWrapper wrapper = otherWrapper as LeaderValidationWrapper;
			if (wrapper == null)
			{
				throw new NotPossibleException();
			}
			MatchResult matchResult = new MatchResult();
			// The count is checked separately because the first and last points alone cannot tell
			// a two-point leader from a longer one with the same ends.
			if (pointCount != wrapper.PointCount)
			{
				matchResult.AddDifference("PointCount", PropertyDifference.Type.Primary);
			}
			if (!EqualPoints(firstPoint, wrapper.firstPoint))
			{
				matchResult.AddDifference("FirstPoint", PropertyDifference.Type.Primary);
			}
			if (!EqualPoints(lastPoint, wrapper.lastPoint))
			{
				matchResult.AddDifference("LastPoint", PropertyDifference.Type.Primary);
			}
			return matchResult;
		}
	}
}

/*
 * Snapshots an edge point's position and evaluated point type for validation and compares two
 * snapshots. A snapshot is taken either from a live edge point or rebuilt through the property
 * setters. Both differences that Compare can find are primary.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio.Commands
{
	[Serializable]
	public class EdgePointValidationWrapper : ValidationWrapper
	{
		private Point3D point;

		private PointType pointType;

		[ValidationProperty]
		public string Point
		{
			get
			{
				return StringHelper.ConvertToInvariantString(point);
			}
			set
			{
				point = value.ConvertFromInvariantStringTo<Point3D>();
			}
		}

		[ValidationProperty]
		public PointType PointType
		{
			get
			{
				return pointType;
			}
			set
			{
				pointType = value;
			}
		}

		public EdgePointValidationWrapper()
		{
		}

		public EdgePointValidationWrapper(IEdgePoint edgePoint)
			: base(edgePoint)
		{
			point = edgePoint.Point;
			// The point type is derived from the point's evaluation rather than read directly from
			// the edge point.
			pointType = edgePoint.Evaluation.GetPointType();
		}

		public override string Label
		{
			get
			{
				return Resources.ValidationEdgePointLabel;
			}
		}

		public override string LabelPlural
		{
			get
			{
				return Resources.ValidationEdgePointsLabel;
			}
		}

		public override MatchResult Compare(ValidationWrapper otherWrapper, CompareTolerance tolerance)
		{
			// A wrapper of any other type throws, so callers must pair snapshots of the same kind.
			EdgePointValidationWrapper wrapper = otherWrapper as EdgePointValidationWrapper;
			if (wrapper == null)
			{
				throw new NotPossibleException();
			}
			MatchResult matchResult = new MatchResult();
			if (!EqualPoints(point, wrapper.point))
			{
				matchResult.AddDifference("Point", PropertyDifference.Type.Primary);
			}
			if (pointType != wrapper.pointType)
			{
				matchResult.AddDifference("PointType", PropertyDifference.Type.Primary);
			}
			return matchResult;
		}
	}
}

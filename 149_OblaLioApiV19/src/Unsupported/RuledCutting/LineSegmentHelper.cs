/*
 * Merges segments lying along a line into one segment that spans their extreme projections onto
 * it.
 */
using System.Collections.Generic;
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19.Unsupported.RuledCutting
{
	internal static class LineSegmentHelper
	{
		public static LineSegment GetContinuousLine(ICollection<LineSegment> lineSegments, Line line)
		{
			double? minParam = null;
			double? maxParam = null;
			foreach (LineSegment segment in lineSegments)
			{
				foreach (Point point in segment.Points())
				{
					// Each endpoint's line parameter widens the min/max range; an empty collection
					// leaves both null, so .Value below throws.
					double param = line.ProjectPoint(point).Param;
					if (minParam == null || param < minParam)
						minParam = param;
					if (maxParam == null || param > maxParam)
						maxParam = param;
				}
			}
			return new LineSegment(line.Evaluate(minParam.Value).Point, line.Evaluate(maxParam.Value).Point);
		}
	}
}

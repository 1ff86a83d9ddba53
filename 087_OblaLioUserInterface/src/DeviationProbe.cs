/*
 * A plain record of one deviation measurement: its two end points, distance, direction and label.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	public class DeviationProbe
	{
		public Point3D SourcePoint;
		public Point3D TargetPoint;
		public double Distance;
		public Direction ProbeDir;
		public string Text;
	}
}

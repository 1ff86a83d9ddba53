/*
 * Holds an arc's start, middle and end points in private mutable fields and returns each one
 * through its own accessor method.
 */
namespace OblaLio.UserInterface
{
	#region Using directives
	using OblaLio.Geometry;

	#endregion
	
	public class SketchSweepArcCommand
	{
		private Point3D startPoint;
		
		private Point3D midPoint;
		
		private Point3D endPoint;
		
      	public Point3D StartPoint()
		{
			return this.startPoint;
		}
		
		public Point3D MidPoint()
		{
			return this.midPoint;
		}
		
		public Point3D EndPoint()
		{
			return this.endPoint;
		}
	}
}

/*
 * Keeps the three points defining an arc in readonly fields, fixed once the object is built, and
 * exposes each through its own accessor method.
 */
namespace OblaLio.UserInterface
{
    using OblaLio.Geometry;

	public class SketchThreePointArcCommand
	{
		private readonly Point3D startPoint;
		
		private readonly Point3D midPoint;
		
		private readonly Point3D endPoint;
        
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
